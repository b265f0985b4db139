using System;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Names the submission whose new photos the user asked to see.
	/// </summary>
	public class NewPhotoEventArgs : EventArgs
	{
		private Submission submission;

		public NewPhotoEventArgs(Submission submission)
		{
			this.submission = submission;
		}

		public Submission Submission
		{
			get { return this.submission; }
		}
	}
}
