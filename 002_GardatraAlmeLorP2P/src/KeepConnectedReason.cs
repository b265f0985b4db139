namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Information to remote client why it should keep open the connection.
	/// </summary>
	public enum KeepConnectedReason : short
	{
		/// <summary>
		/// The local client is firewalled and want to stay in touch after finishing a file exchange.
		/// </summary>
		Firewall,
		/// <summary>
		/// The local client wants to stay in touch for information exchange.
		/// </summary>
		KeepAlive,
		/// <summary>
		/// Sent to idle connections to keep them open.
		/// </summary>
		IdleTimeout = KeepAlive,
	}
}
