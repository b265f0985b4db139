namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Defines the level of protection of a firewall.
	/// </summary>
	public enum FirewallActivity
	{
		/// <summary>
		/// The firewall is off.
		/// </summary>
		Off,
		/// <summary>
		/// The firewall is on.
		/// </summary>
		Protected,
		/// <summary>
		/// The firewall is on and does not allow any incomming connections.
		/// </summary>
		Shielded,
		/// <summary>
		/// Other names callers use for <see cref="Protected"/>.
		/// </summary>
		Enabled = Protected,
		PacketFilter = Protected,
		Permissions = Protected
	}
}
