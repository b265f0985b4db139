/*
 * Sets the Locked flag on a submission's load state for the life of a using block, stopping its
 * downloads, uploads and shared resources on entry; Dispose clears the flag and requests the
 * submission again.
 */
using System;

using AlmeLor.PhotoSharing.P2P;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// LoadStateLock is used to lock a submission's load state outside the data layer between invocations of SetLoadState.
	/// </summary>
	internal class LoadStateLock : IDisposable
	{
		public LoadStateLock(Submission submission)
		{
			this.submission = submission;

			if(submission != null)
			{
				submission.SetLoadState(submission.LoadState | LoadState.Locked, false);

				submission.NotifyInvalidateStorage(EventArgs.Empty);

				Context.Current.Session.Needs.AbortSubmissionDownload(submission);

				P2PContext.Current.AbortSubmissionUploads(submission);
				P2PContext.Current.UploadManager.ResourceManager.RemoveSubmissionResources(submission);
			}
		}

		public void Dispose()
		{
			try
			{
				// Skipped if the submission has left the session meanwhile; any exception here is
				// swallowed, so Dispose never throws.
				if(submission != null && Context.Current.Session.Submissions.Contains(submission))
				{
					submission.SetLoadState(submission.LoadState & ~LoadState.Locked, false);

					if(submission.Visible)
						Context.Current.Session.Needs.SetSubmissionNeeded(submission, false);
				}
			}
			catch
			{
			}
		}

		private Submission submission;
	}
}
