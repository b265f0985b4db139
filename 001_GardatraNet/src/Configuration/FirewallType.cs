using Gardatra.Net.Configuration.Interop;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Defines a firewall relevant type of networking connections.
	/// </summary>
	public enum FirewallType
	{
		/// <summary>
		/// For some reason the type of the connection could not be determined.
		/// </summary>
		Unknown,
		/// <summary>
		/// The type is a Windows XP IPv4 Internet Connection Firewall(ICF).
		/// </summary>
		InternetConnectionFirewall,
		/// <summary>
		/// The type is a Windows XP SP2 IPv4 Internet Connection Firewall(ICF).
		/// </summary>
		InternetConnectionFirewallSP2,
		/// <summary>
		/// Other names callers use for <see cref="InternetConnectionFirewall"/>.
		/// </summary>
		WindowsXPSP1 = InternetConnectionFirewall,
		IcfV1 = InternetConnectionFirewall,
		/// <summary>
		/// Another name callers use for <see cref="InternetConnectionFirewallSP2"/>.
		/// </summary>
		WindowsXPSP2 = InternetConnectionFirewallSP2
	}
}
