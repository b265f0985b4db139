namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Operation modes for the P2PClient
	/// </summary>
	public enum P2PClientMode
	{
		/// <summary>
		/// Uses Native AlmeLor P2P Protocol.
		/// </summary>
		AlmeLorP2P,
		/// <summary>
		/// Forwads whole HTTP requests via P2P.
		/// </summary>
		Http
	}
}
