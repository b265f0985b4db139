using System.ComponentModel;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Contains data describing a query suspend event notification.
	/// </summary>
	public class PowerSuspendQueryEventArgs : CancelEventArgs
	{
		/// <summary>
		/// The reason is fixed when the query is created and cannot be changed by handlers.
		/// </summary>
		private PowerSuspendReason reason;

		internal PowerSuspendQueryEventArgs(PowerSuspendReason reason)
		{
			this.reason = reason;
		}

		/// <summary>
		/// Gets the reason that triggered the system to suspend operation.
		/// </summary>
		public PowerSuspendReason Reason
		{
			get { return reason; }
		}
	}
}
