using System;

namespace Gardatra.Configuration
{
	/// <summary>
	///		Represents event arguments when file item installation failed.
	/// </summary>
	public class ErrorInstallerEventArgs: EventArgs
	{
	
		private Exception error;


		/// <summary>
		///		Initializes new instance of event argument.
		/// </summary>
		/// <param name="error">The error occured during installation.</param>
		public ErrorInstallerEventArgs(Exception error)
		{
			// The exception is stored as given, without a null check.
			this.error = error;
		}

		/// <summary>
		///		Gets the error occured during installation.
		/// </summary>
		public Exception Error
		{
			get
			{
				return error;
			}
		}


	}
}
