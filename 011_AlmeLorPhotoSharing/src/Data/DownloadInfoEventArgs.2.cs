using System;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.WebServices.AlmeLor3;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Defines event data for the event notifying about a download command.
	/// </summary>
	public class DownloadInfoEventArgs : EventArgs
	{
		#region Private members

		private Command command;
		private long ticks;

		#endregion

		#region Public properties

		/// <summary>
		/// The command that notifies about.
		/// </summary>
		public Command Command
		{
			get {return command;}
		}

		/// <summary>
		/// The ticks assocated with the download.
		/// </summary>
		public long Ticks
		{
			get {return ticks;}
		} 
		#endregion

		#region Constructors

		/// <summary>
		/// Internal, so only this assembly can create these arguments. Both values are fixed once
		/// built, since neither property has a setter.
		/// </summary>
		internal DownloadInfoEventArgs(Command command,long ticks)
		{
			this.command=command;
			this.ticks=ticks;
		}

		#endregion
	}

	/// <summary>
	/// The delegate for a download info event.
	/// </summary>
	public delegate void DownloadInfoEventHandler(object sender,DownloadInfoEventArgs e);
}
