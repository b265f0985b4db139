namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Specifies the protocol of a port.
	/// </summary>
	internal enum PORT_PROTOCOL :byte
	{
		/// <summary>
		/// TCP protocol
		/// </summary>
		PORT_PROTOCOL_TCP = 6,
		/// <summary>
		/// UDP protocol
		/// </summary>
		PORT_PROTOCOL_UDP = 17
	}
}
