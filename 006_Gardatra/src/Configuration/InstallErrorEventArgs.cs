using System;

namespace Gardatra.Configuration
{
    /// <summary>
    /// Provides data related to the InstallErrorEventHandler delegate.
    /// </summary>
    public class InstallErrorEventArgs : EventArgs 
    {
        /// <summary>
        /// The exception is stored as given, null included.
        /// </summary>
        public InstallErrorEventArgs(Exception exception)
        {
            this.exception = exception;
        }

        /// <summary>
        /// Gets the installation error.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
        }

        private Exception exception;
    }
}
