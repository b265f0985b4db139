using System;

namespace Gardatra.Configuration
{
    /// <summary>
    /// Provides data related to the InstallEventHandler delegate.
    /// </summary>
    public class InstallEventArgs : EventArgs 
    {
        public InstallEventArgs(string installTemporaryFolder, string installFilename)
        {
            this.installTemporaryFolder = installTemporaryFolder;
            this.installFilename = installFilename;
        }

		/// <summary>
		/// Gets the installation temporary location.
		/// </summary>
		public string InstallTemporaryFolder
		{
			get
			{
				return installTemporaryFolder;
			}
		}

		/// <summary>
		/// Gets the installation filename.
		/// </summary>
		public string InstallFilename
		{
			get
			{
				return installFilename;
			}
		}

		/// <summary>
		/// Set by a handler to request cancellation; its effect rests with whoever raises the
		/// event.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}


		String installTemporaryFolder;
		String installFilename;
		bool cancel;
    }
}
