/*
 * Tells the peer to drop the data of one photo, identified by a client cookie and a photo id.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgRemoveData.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.RemoveData)]
	public class MsgRemoveData : P2PMessage
	{
		private Guid clientCookie;
		private Guid photoId;

		public MsgRemoveData()
		{
		}

		/// <summary>
		/// The arguments map directly to the two wire fields, cookie first.
		/// </summary>
		public MsgRemoveData(Guid clientCookie, Guid photoId)
		{
			this.clientCookie = clientCookie;
			this.photoId = photoId;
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

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(clientCookie);
			writer.Write(photoId);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			// Reads the Guids in the order Serialize writes them; both are 16 bytes, so a swap
			// would go undetected.
			clientCookie = reader.ReadGuid();
			photoId = reader.ReadGuid();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 32; // client cookie + photo id
		}
	}
}
