using System;

namespace Gardatra.Net
{
	/// <summary>
	/// Supported proxy transports.
	/// </summary>
	/// <seealso cref="Gardatra.Net.TcpProxyClient"/>
	/// <seealso cref="Gardatra.Net.TcpProxyServer"/>
	public enum TcpProxyType
	{
		/// <summary>
		/// No proxy service specified.
		/// </summary>
		None = 0,
		/// <summary>
		/// Use SOCKS Protocol Version 4 (see http://ftp.icm.edu.pl/packages/socks/socks4/SOCKS4.protocol).
		/// </summary>
		Socks4 = 1,
		/// <summary>
		/// Use SOCKS Protocol Version 4A - Simple Extension to SOCKS V4 to allow domain name support.
		/// </summary>
		Socks4A = 2,
		/// <summary>
		/// Use SOCKS Protocol Version 5 as per IETF Draft (see http://www.ietf.org/rfc/rfc1928.txt).
		/// </summary>
		Socks5 = 3,
		/// <summary>
		/// Use HTTP (usually HTTPS) CONNECT method.
		/// </summary>
		HttpConnect = 4,
	}

}
