namespace Gardatra.Net
{
	using System;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Runtime.Serialization;

	/// <summary>
	/// The exception that is thrown when a the <see cref="TcpProxySocket"/> error has occurred.
	/// </summary>
	[Serializable]
	public class TcpProxyException : Exception
	{

		/// <summary>
		/// The error type.
		/// </summary>
		private TcpProxyExceptionType exceptionType = TcpProxyExceptionType.Unknown;

		#region Constructors...

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyException"/> class.
		/// </summary>
		public TcpProxyException() : this(TcpProxyExceptionType.Unknown)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyException"/> class.
		/// </summary>
		/// <param name="message">
		/// The exception text.
		/// </param>
		public TcpProxyException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyException"/> class.
		/// </summary>
		/// <param name="message">
		/// The exception text.
		/// </param>	
		/// <param name="innerException">
		/// Inner exception
		/// </param>
		public TcpProxyException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyException"/> class.
		/// </summary>
		/// <param name="proxyError">
		/// The error type.
		/// </param>	
		public TcpProxyException(TcpProxyExceptionType proxyError) : this(ProxyErrorToString(proxyError))
		{
			// The chained constructor has already set the message text from this type. Storing the
			// type lets callers branch on ProxyError instead of reading the message.
			this.exceptionType = proxyError;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyException"/> class.
		/// </summary>
		/// <param name="proxyError">
		/// The error type.
		/// </param>	
		/// <param name="innerException">
		/// Inner exception
		/// </param>
		public TcpProxyException(TcpProxyExceptionType proxyError, Exception innerException) : this(ProxyErrorToString(proxyError), innerException)
		{
			// Same as the typed constructor above, with the inner exception kept for the cause.
			this.exceptionType = proxyError;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyException"/> class.
		/// </summary>
		/// <param name="info">
		/// Serialization info.
		/// </param>	
		/// <param name="context">
		/// Streaming context.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected TcpProxyException(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
			// GetObjectData writes no error type, so a deserialized instance always reports
			// Unknown, whatever type it was thrown with.
			this.exceptionType = TcpProxyExceptionType.Unknown;
		}
	
		#endregion

		#region Imports...

		/// <summary>
		/// Gets the error type that has occurred.
		/// </summary>
		public TcpProxyExceptionType ProxyError
		{
			get { return this.exceptionType; }
		}

		/// <summary>
		/// Gets serialization info.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">Streaming context.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// call base impl.
			base.GetObjectData(info, context);
		}
	
		#endregion
		
		#region Helper members...

		/// <summary>
		/// Converts a <see cref="TcpProxyExceptionType"/> to a string message.
		/// </summary>
		/// <param name="proxyError">
		/// The error type.
		/// </param>
		/// <returns>
		/// The message text for the error type.
		/// </returns>		
		private static string ProxyErrorToString(TcpProxyExceptionType proxyError)
		{
			// The text comes from the shared Messages table, keyed by the error type.
			return Messages.Message[proxyError];
		}

		#endregion
	}
}
