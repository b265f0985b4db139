using System;

namespace Gardatra.Configuration
{
    /// <summary>
    /// Provides data related to the LaunchApplicationInstallerEventHandler delegate.
    /// </summary>
    public class LaunchApplicationInstallerEventArgs : EventArgs 
    {
        /// <summary>
        /// ApplicationPath arrives already wrapped in double quotes by LaunchApplication.
        /// </summary>
        public LaunchApplicationInstallerEventArgs(string applicationPath, string arguments)
        {
            this.applicationPath = applicationPath;
            this.arguments = arguments;
        }

		/// <summary>
		/// Gets the application.
		/// </summary>
		public string ApplicationPath
		{
			get
			{
				return applicationPath;
			}
		}

		/// <summary>
		/// Gets the command line arguments.
		/// </summary>
		public string Arguments
		{
			get
			{
				return arguments;
			}
		}

		private string applicationPath;
		private string arguments;
    }
}
