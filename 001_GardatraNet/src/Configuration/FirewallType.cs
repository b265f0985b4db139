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
		InternetConnectionFirewallSP2
	}
}
