namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Which side opened the connection.
	/// </summary>
	public enum ConnectionInitiator
	{
		/// <summary>
		/// Locally initialized connection.
		/// </summary>
		Local,
		/// <summary>
		/// Incoming connection.
		/// </summary>
		Remote,
	}
}
