using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Contains data describing a progress event notification during the installation or
	/// uninstallation of a file entry in the configuration installer.
	/// </summary>
	public class ProgressInstallerEventArgs : FileItemInstallerEventArgs
	{
		/// <summary>
		/// Adds progress to the path and type that the base class carries.
		/// </summary>
		private Progress progress;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressInstallerEventArgs"/> class.
		/// </summary>
		/// <param name="path">The full path of the installation or uninstallation file entry
		/// in progress.</param>
		/// <param name="type">The type indication of the installation or uninstallation file entry
		/// in progress.</param>
		/// <param name="progress">Indicates the progress of the file entry being installed
		/// or uninstalled.</param>
		public ProgressInstallerEventArgs(String path, FileItemType type, Progress progress) :
			base(path, type)
		{
			// Progress is fixed at construction; each step gets a new instance.
			this.progress = progress;
		}

		/// <summary>
		/// Gets the progress indication of the file entry being installed or uninstalled.
		/// </summary>
		public Progress Progress
		{
			get { return progress; }
		}
	}
}
