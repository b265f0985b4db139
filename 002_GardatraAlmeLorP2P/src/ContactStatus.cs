using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Status of a contact, how it is and can be contacted by other peers.
	/// </summary>
	/// <include file='include/p2p.doc.xml' path='xx/enum[@name="ContactStatus"]/overview/*'/>
	[Flags]
	public enum ContactStatus : byte
	{
		/// <summary>
		/// <para>The default state of a contact.</para>
		/// <para>Contact by IP-Address and TCP/UDP-Port using: <see cref="MsgCheckFirewall">CheckFirewall</see></para>
		/// <para>or <see cref="MsgKeepConnected">KeepConnected</see> if trusted.</para>
		/// </summary>
		Default	= 0,

		/// <summary>
		/// Peer lives behind a firewall.
		/// <para><see cref="Firewalled"/> must always be set when using the status together with <see cref="Web"/>.</para>
		/// </summary>
		Firewalled	= 1,

		/// <summary>
		/// Peer can be contacted via an HTTP-Port using <see cref="MsgHttpRequest"/>.
		/// Set this flag together with <see cref="Firewalled"/>.
		/// </summary>
		Web	= 2, 

		/// <summary>
		/// A peer running the application, reachable directly or only behind its firewall.
		/// </summary>
		Application = Default,
		ApplicationFirewalled = Firewalled,
		OK = Default,
	}
}
