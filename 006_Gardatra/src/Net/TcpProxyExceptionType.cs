namespace Gardatra.Net
{
	/// <summary>
	/// Specifies the exception type of the TCP proxy communication error.
	/// </summary>
	public enum TcpProxyExceptionType
	{
		/// <summary>
		/// Unknown type of the exception error, this result can always follow one
		///  or more exceptions.
		/// </summary>
		Unknown						= 0,
		/// <summary>
		/// Used to report that the protocol engine recognized an invalid port parameter.
		/// </summary>
		InvalidPort					= 1,
		/// <summary>
		/// Used to report that the protocol engine recognized an invalid host name.
		/// </summary>
		InvalidHost					= 2,
		/// <summary>
		/// Used to report that the protocol engine recognized an incompatible end-point
		///  address family (e.g. an IPv4 client was used to contact an IPv6 server).
		/// </summary>
		InvalidAddressFamily		= 3,
		/// <summary>
		/// Used to report that the protocol engine could not establish a communication
		///  link with the proxy server.
		/// </summary>
		ConnectionFailed			= 4,
		/// <summary>
		/// Used to report that the protocol engine is unable to communicate with the
		///  remote host, or the remote host signaled some form of failure (e.g. the remote
		///  host resolution is not possible).
		/// </summary>
		ServerFailure				= 5,
		/// <summary>
		/// Used to report internal errors of the protocol engine.
		/// </summary>
		InvalidMethod				= 6,
		/// <summary>
		/// Values from 7 onward are numbered consecutively; keep them fixed, since code may compare
		/// or store the numeric value.
		/// </summary>
		AuthenticationNotAccepted	= 7,
		AuthenticationNotSupported	= 8,
		RequestRejected				= 9,
		RemoteConnectionFailed		= 10,
		AuthenticationFailed		= 11,
		SendFailed					= 12,
		ReceiveFailed				= 13
	}

}
