using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Possible servant status flags.
	/// </summary>
	[Flags]
	public enum ServantStatus : byte
	{
		/// <summary>
		/// Default peer status. 
		/// A peer is Default until it discovers that its behind a firewall.
		/// </summary>
		Default = 0x00,
		/// <summary>
		/// Firewalled peer cannot be connected to directly.
		/// </summary>
		Firewalled = 0x01,
		/// <summary>
		/// The peer is not online.
		/// </summary>
		Offline = 0x02,
		/// <summary>
		/// The peer's trial period has ended.
		/// </summary>
		TrialOver = 0x04,
		/// <summary>
		/// The peer accepts connections from users who are not its contacts.
		/// </summary>
		AcceptsGuests = 0x08,
		/// <summary>
		/// A peer running the application, reachable directly or only behind its firewall.
		/// </summary>
		Application = Default,
		ApplicationFirewalled = Firewalled
	}
}
