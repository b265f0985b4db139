using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Defines the internal state for a <see cref="P2PListener"/>.
	/// </summary>
	public enum ListenerState
	{
		/// <summary>
		/// <see cref="P2PListener"/> is not yet able to accept P2P requests.
		/// </summary>
		Uninitialized,
		/// <summary>
		/// <see cref="P2PListener"/> is open and listening for connection requests.
		/// </summary>
		Listening,
		/// <summary>
		/// The <see cref="Socket"/> hosting the <see cref="P2PListener"/> open been successfully closed.
		/// </summary>
		Closed,
		/// <summary>
		/// The <see cref="P2PListener"/> has failed to fulfill a task.
		/// </summary>
		Error,
	}
}
