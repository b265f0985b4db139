namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Values are implicit, so a default-initialized state is NotConnected.
	/// </summary>
	public enum P2PConnectionState
	{
		NotConnected,
		Disconnected,
		Connecting,
		Connected,
		Error,
		/// <summary>
		/// Names under which callers test the states above.
		/// </summary>
		Waiting = NotConnected,
		Closed = Disconnected,
		ConnectionClosed = Disconnected,
		ConnectionFailed = Error,
		Broken = Error
	}
}
