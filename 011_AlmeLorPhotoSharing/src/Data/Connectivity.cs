using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Provides the connectivity of the local peer.
	/// </summary>
	[Flags]
	public enum Connectivity
	{
		/// <summary>The connectivity is unknown, which may happen if the P2P service has not been initialized or does not reply to requests.</summary>
		Unknown=-1,
		
		/// <summary>P2P connections may be initiated from the outside, or one is already open. Therefore the peer is opened on the Internet and sharing with peers behind firewalls is possible.</summary>
		Full=0,
		
		/// <summary>P2P connections are not working because the peer itself does not allow External coonnections (or not ports are available), but third party sharing is possible.</summary>
		Firewalled=1,
		
		/// <summary>The P2P service is off.</summary>
		NoP2P=2,
		
		/// <summary>The web service is unavailable. Note that this may happen in the very first period after the start, since the propagation of the firewall status may not be finished when the service is checked.</summary>
		NoWebService=4,
		
		/// <summary>The server is in maintenance mode.</summary>
		Maintenance=8,

		// Names the client uses for the members above.
		Locked = NoWebService,
		PeerToPeerLocked = NoP2P
	}
}
