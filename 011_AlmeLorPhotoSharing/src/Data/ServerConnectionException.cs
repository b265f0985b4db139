using System;

namespace AlmeLor.PhotoSharing.Data
{
	///<summary>
	///	The exception that is thrown when there was a problem
	///	trying to connect to the server.
	///</summary>
	public class ServerConnectionException : System.Exception
	{
		///<summary>
		///	Create a new instance of ServerConnectionException.	
		///</summary>
		public ServerConnectionException() {}
		///<summary>
		///	Create a new instance of ServerConnectionException.	
		///</summary>
		///<param name="message">
		///	<para>
		///		An explanation of the reason for the exception
		///	</para>
		///</param>
		public ServerConnectionException(System.String message) : base(message) {}

		///<summary>
		///	Create a new instance of ServerConnectionException.		
		///</summary>
		///<param name="message">
		///	<para>
		///		An explanation of the reason for the exception
		///	</para>
		///</param>
		///<param name="innerException">
		///	<para>
		///		The exception that is the cause of the current exception.
		///		If <code>null</code>,there is no inner exception.
		///	</para>
		///</param>
		public ServerConnectionException(System.String message, System.Exception innerException) : base(message, innerException) {}
	}
}
