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
		Firewalled = 0x01
	}
}
