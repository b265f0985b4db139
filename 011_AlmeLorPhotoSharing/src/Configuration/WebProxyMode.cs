namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Describes the proxy mode in which the environment can be.
	/// </summary>
	public enum WebProxyMode
	{
		/// <summary>No proxy is used, the connections will be established without proxy.</summary>
		None,
		
		/// <summary>Proxies will be resolved using the system default proxy.</summary>
		Automatic,
		
		/// <summary>The server specified in the settings will be used as a proxy. This proxy may be used without caching. If internal addresses should be excluded, use a proxy object.</summary>
		Custom,

		// Names the client uses for the members above.
		Ie = Automatic
	}
}
