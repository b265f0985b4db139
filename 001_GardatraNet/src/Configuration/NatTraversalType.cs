namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Defines a any type of NAT traversal provider.
	/// </summary>
	public enum NatTraversalType
	{
		/// <summary>
		/// No type.
		/// </summary>
		None,
		/// <summary>
		/// A UPnP enabled device.
		/// </summary>
		Upnp
	}
}
