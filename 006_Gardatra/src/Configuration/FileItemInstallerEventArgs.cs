using System;

namespace Gardatra.Configuration
{
	/// <summary>
	///		Represents event arguments when file item being installed.
	/// </summary>
	public class FileItemInstallerEventArgs: EventArgs
	{
		private string path;
		private FileItemType type;

		/// <summary>
		///		Initializes new instance of event argument.
		/// </summary>
		/// <param name="path">Path to current installing file item.</param>
		/// <param name="type">The current installing item type.</param>
		public FileItemInstallerEventArgs(string path, FileItemType type)
		{
			// Both values are stored unchanged and exposed read-only for handlers of file
			// installation progress.
			this.path = path;
			this.type = type;
		}

		/// <summary>
		///		Gets the path to current installing file item.
		/// </summary>
		public string Path
		{
			get
			{
				return path;
			}
		}

		/// <summary>
		///		Gets the current installing file item type.
		/// </summary>
		public FileItemType Type
		{
			get
			{
				return type;
			}
		}

	}
}
