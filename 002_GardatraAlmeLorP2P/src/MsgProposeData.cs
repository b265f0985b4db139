/*
 * Proposes data for a photo, linking a client cookie and photo id to a servant cookie; the body is
 * just those three Guids in that order.
 */
using System;
using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgProposeData.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.ProposeData)]
	public class MsgProposeData : P2PMessage
	{
		private Guid clientCookie;
		private Guid photoId;
		private Guid servantCookie;

		public MsgProposeData()
		{
		}

		/// <summary>
		/// Constructor parameters follow the same order as the wire layout.
		/// </summary>
		public MsgProposeData(Guid clientCookie, Guid photoId, Guid servantCookie)
		{
			this.clientCookie = clientCookie;
			this.photoId = photoId;
			this.servantCookie = servantCookie;
		}

		public Guid ClientCookie
		{
			get { return clientCookie; }
			set { clientCookie = value; }
		}

		public Guid PhotoId
		{
			get { return photoId; }
			set { photoId = value; }
		}

		public Guid ServantCookie
		{
			get { return servantCookie; }
			set { servantCookie = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(clientCookie);
			writer.Write(photoId);
			writer.Write(servantCookie);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			// Reads in the order Serialize writes: client cookie, photo id, servant cookie; since
			// all three are 16-byte Guids, swapping two lines would silently mix them up.
			clientCookie = reader.ReadGuid();
			photoId = reader.ReadGuid();
			servantCookie = reader.ReadGuid();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 48; // client cookie + photo id + servant cookie
		}
	}
}
