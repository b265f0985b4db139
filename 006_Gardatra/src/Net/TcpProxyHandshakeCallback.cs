using System;

namespace Gardatra.Net
{
	/// <summary>
	/// Used to report the status of the protocol engine to the proxy client.
	/// </summary>
	/// <param name="error">The error code.</param>
	internal delegate void TcpProxyHandshakeCallback(Exception error);
}
