using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Delegate for Network message event handlers. 
	/// </summary>
	public delegate void P2PMessageEventHandler(object sender, P2PMessageEventArgs e);
}
