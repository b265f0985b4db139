/*
 * Event data giving the reason for a quota event and, when there is one, the submission concerned.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class QuotaEventArgs : EventArgs
	{
		QuotaEventReason reason;
		Submission submission;
		
		
		/// <summary>
		/// Used when no submission is involved; Submission then returns null.
		/// </summary>
		public QuotaEventArgs(QuotaEventReason reason) : this(reason, null)
		{}


		public QuotaEventArgs(QuotaEventReason reason, Submission submission)
		{
			this.reason = reason;
			this.submission = submission;
		}
		
		
		public QuotaEventReason Reason
		{
			get
			{
				return reason;
			}
		}
		
		
		public Submission Submission
		{
			get
			{
				return submission;
			}
		}
		
	}
}
