using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Contains data describing a power operation event notification.
	/// </summary>
	public class PowerOperationEventArgs : EventArgs
	{
		private PowerSuspendReason reason;

		/// <summary>
		/// Reason tells handlers whether the operation concerns suspend, standby or another cause.
		/// </summary>
		internal PowerOperationEventArgs(PowerSuspendReason reason)
		{
			this.reason = reason;
		}

		/// <summary>
		/// Gets the reason that triggered the power operation event.
		/// </summary>
		public PowerSuspendReason Reason
		{
			get { return reason; }
		}
	}
}
