using System;

namespace Gardatra.Net.Configuration
{
	#region Documentation

	/// <summary>
	/// Environment configuration for network functionality
	/// </summary>
	/// <remarks>
	/// <b>Features:</b> 
	/// <list type="bullet">
	///		<item>
	///		Simple definition and retrievement of Internet Firewall permissions
	///		</item>
	///		<item>
	///		Simple definition and retrievement of NAT Traversal permissions
	///		</item>
	/// </list>
	/// </remarks>
	internal class NamespaceDoc
	{
		// private ctor to prevent generating a public default one
		private NamespaceDoc()
		{}
	}
	#endregion
}
