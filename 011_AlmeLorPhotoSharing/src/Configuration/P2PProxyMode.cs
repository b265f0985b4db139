namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Describes the proxy mode in which the environment is.
	/// </summary>
	public enum P2PProxyMode
	{
		/// <summary>No proxy is used, the connections will be established without proxy.</summary>
		None,

		/// <summary>Proxies will be determined automatically (the client is queried, firewalls are penetrated...).</summary>
		Automatic,

		/// <summary>The specified proxy is used with the Socks version 4.</summary>
		Socks4,

		/// <summary>The specified proxy is used with the Socks version 4A.</summary>
		Socks4A,

		/// <summary>The specified proxy is used with the Socks version 5.</summary>
		Socks5,

		/// <summary>The specified proxy is used with the http protocol, CONNECT method.</summary>
		HttpConnect,
	}
}
