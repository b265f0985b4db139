using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// A function that fires an event from an exception.
	/// </summary>
	internal delegate void ExceptionDelegate(Exception exception,DateTime begin,DateTime end);
	
	/// <summary>
	/// The event delegate for any exception that occurred in the application.
	/// </summary>
	public delegate void ExceptionEventHandler(object sender,ExceptionEventArgs e);
}
