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
		Error
	}
}
