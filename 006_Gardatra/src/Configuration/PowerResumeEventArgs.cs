namespace Gardatra.Configuration
{
	/// <summary>
	/// Contains data describing a power operation resume event notification.
	/// </summary>
	public class PowerResumeEventArgs : PowerOperationEventArgs
	{
		private bool resumeFromFailure;

		/// <summary>
		/// resumeFromFailure is passed through from the broadcast and is not derived here.
		/// </summary>
		internal PowerResumeEventArgs(PowerSuspendReason reason, bool resumeFromFailure) :
			base(reason)
		{
			this.resumeFromFailure = resumeFromFailure;
		}

		/// <summary>
		/// Gets a value indicating whether resume system is proceeding from
		/// a previous partial completion of suspension.
		/// </summary>
		public bool ResumeFromFailure
		{
			get { return resumeFromFailure; }
		}
	}
}
