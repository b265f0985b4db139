using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Contains event data for submissions changed events.
	/// </summary>
	public class MultipleSubmissionsEventArgs : EventArgs
	{
		/// <summary>
		/// The collection is passed by reference, so listeners share it with the sender.
		/// </summary>
		internal MultipleSubmissionsEventArgs(SubmissionCollection submissions, ItemAction action, ChangeReason reason)
		{
			this.submissions = submissions;
			this.action = action;
			this.reason = reason;
		}

		/// <summary>
		/// Gets the changed submissions.
		/// </summary>
		/// <value>The changed submissions.</value>
		public SubmissionCollection Submissions
		{
			get
			{
				return this.submissions;
			}
		}

		/// <summary>
		/// Gets the change action.
		/// </summary>
		/// <value>The change action.</value>
		public ItemAction Action
		{
			get
			{
				return this.action;
			}
		}

		/// <summary>
		/// Gets the change reason.
		/// </summary>
		/// <value>The change reason.</value>
		public ChangeReason Reason
		{
			get
			{
				return this.reason;
			}
		}

		#region Private Members
		private SubmissionCollection submissions;
		private ItemAction action;
		private ChangeReason reason;
		#endregion
	}
}
