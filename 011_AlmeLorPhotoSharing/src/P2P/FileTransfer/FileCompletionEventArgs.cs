/*
 * Tells FileCompleted handlers whether a finished download passed its checks and cleared its final
 * path.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	using System;

	internal class FileCompletionEventArgs : EventArgs
	{
		private bool completed;

		public FileCompletionEventArgs(bool completed)
		{
			this.completed = completed;
		}

		public bool Completed
		{
			get { return completed; }
		}
	}
}
