using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Contains data describing a progress event notification.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		private Progress progress;
		/// <summary>
		/// Cancel starts false and is only read back by whoever raised the event.
		/// </summary>
		private bool cancel;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
		/// </summary>
		/// <param name="progress">Indicates the progress of the file entry being installed
		/// or uninstalled.</param>
		public ProgressEventArgs(Progress progress)
		{
			this.progress = progress;
		}

		/// <summary>
		/// Gets the progress indication of the file entry being installed or uninstalled.
		/// </summary>
		public Progress Progress
		{
			get { return progress; }
		}

		/// <summary>
		/// Cancels the installation or uninstallation of the current file entry.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}
}
