using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Identifiers for the different messages used by the P2P Protocol.
	/// </summary>
	[CLSCompliant(false)] // for ushort.
	public enum MessageIdentifier : ushort
	{
		/// <summary>
		/// Values are explicit because they travel as 16-bit codes, and entries are grouped by
		/// purpose, not value. Keep existing numbers unchanged, and scan the whole list before
		/// adding one, since duplicates compile silently. The HTTP proxy codes below are the first
		/// two bytes of the request line read little-endian: bytes 'G','E' give 0x4547, 'H','E'
		/// give 0x4548 and 'P','O' give 0x4F50. This lets a raw HTTP request be told apart from a
		/// native message by its leading ushort. New native codes must not collide with those
		/// values.
		/// </summary>
		ClientConnect                     = 0x0000, 
		PeerConnect                       = 0x0001, 
		ServerConnect                     = 0x0013, 
		Disconnect                        = 0x0002, 
		KeepConnected                     = 0x0003, 
		ClientVersion                     = 0x0018, 
		SubmissionList                    = 0x001c, 
		RequestConnection                 = 0x0020, 
		ServerProtocolVersion             = 0x0022, 
		UpdatePeerStatus                  = 0x0024, 
		IncomingInvitation                = 0x0012, 
		AcceptInvitation                  = 0x0014, 
		RefuseInvitation                  = 0x0015, 
		SendOnlineContacts                = 0x0004, 
		RemoveContact                     = 0x000f, 
		UserRegistered                    = 0x0019, 
		UserIconChanged                   = 0x0026, 
		UpdateProfile                     = 0x0027, 
		NewSubmission                     = 0x0006, 
		RemoveSubmission                  = 0x000d, 
		GetPhotoData                      = 0x0007, 
		GetSubmissionData                 = 0x0008, 
		DataQueued                        = 0x000a, 
		UpdateData                        = 0x000b, 
		RemoveData                        = 0x000c, 
		SendData                          = 0x0009, 
		ProposeData                       = 0x001a, 
		AcceptData                        = 0x001b, 
		AbortData                         = 0x001d, 
		ModifySubmission                  = 0x0021, 
		BoostData                         = 0x0023, 
		ModifySubmissionAccessRights      = 0x0025, 
		SendMessage                       = 0x000e, 
		SendContacts                      = 0x0010, 
		RequestSubmission                 = 0x0011, 
		RouteMessage                      = 0x001e, 
		ServerRoutingConnect              = 0x001f, 
		ContactList                       = SendOnlineContacts, 
		AcceptedInvitation                = AcceptInvitation, 
		RefusedInvitation                 = RefuseInvitation, 
		/// <summary>
		/// Identifier of a Get HTTP message used for P2P HTTP proxy.
		/// </summary>
		HttpGet                           = 0x4547, // 'GE'
		/// <summary>
		/// Identifier of a Head HTTP message used for P2P HTTP proxy.
		/// </summary>
		HttpHead                          = 0x4548, // 'HE'
		/// <summary>
		/// Identifier of a Post HTTP message used for P2P HTTP proxy.
		/// </summary>
		HttpPost                          = 0x4F50  // "PO"
	}
}
