namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Represents the method that handles the HttpRequestReceived event of a
	/// <see cref="PeerConnection"/>.
	/// </summary>
	public delegate void HttpRequestEventHandler(object sender, HttpRequestEventArgs e);
}
