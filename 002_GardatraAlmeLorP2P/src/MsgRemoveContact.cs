/*
 * Asks the peer to remove a contact, giving a reason and, when known, the contact id.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	[MessageIdAttribute(MessageIdentifier.RemoveContact)]
	public class MsgRemoveContact : P2PMessage
	{
		private Guid contactId;
		private RemoveReason reason = RemoveReason.NotGiven;

		public MsgRemoveContact()
		{}

		public MsgRemoveContact(RemoveReason reason)
		{
			this.reason = reason;
		}

		public MsgRemoveContact(Guid contactId, RemoveReason reason)
		{
			this.contactId = contactId;
			this.reason = reason;
		}

		public Guid ContactId
		{
			get { return contactId; }
		}

		public RemoveReason Reason
		{
			get { return reason; }
			set { reason = value; }
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			// The choice looks at the whole underlying stream, so it holds only when that stream
			// carries just this body: 2 bytes means reason only, anything else means a Guid first.
			if(reader.BaseStream.Length==2)
			{
				// make sure that if old versions of pix have got this message
				// to not get confused ...
				reason = (RemoveReason)reader.ReadInt16();
			}
			else
			{
				contactId = reader.ReadGuid();
				reason = (RemoveReason)reader.ReadInt16();
			}
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			// An empty contact id is left out, giving a 2-byte body that the length check in
			// Deserialize reads as reason only.
			if(contactId!=Guid.Empty)
				writer.Write(contactId);

			writer.Write((Int16)reason);
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 18; // contact id + reason
		}
	}
}
