namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Defines the state of an NatTraversal port mapping.
	/// </summary>
	public enum NatTraversalActivity
	{
		/// <summary>
		/// The port mapping is not active.
		/// </summary>
		Off,
		/// <summary>
		/// The port mapping is activated after calling Lock.
		/// </summary>
		Locked,
		/// <summary>
		/// The port mapping is activated after calling Add.
		/// </summary>
		Enabled,
		/// <summary>
		/// The name callers use for <see cref="Enabled"/>: ports can be mapped.
		/// </summary>
		PortMapping = Enabled
	}
}
