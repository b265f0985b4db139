/*
 * Carries two lists of contact descriptions, the contacts and the other peers, in one message.
 * Serialize and Deserialize run the same private helper over each list in the same order, contacts
 * first, so both sides must keep that order. Each entry is a Guid, an address whose encoding
 * depends on the protocol version, a port and a one-byte status.
 */
using System;
using System.Net;

namespace Gardatra.AlmeLor.P2P
{
	[MessageIdAttribute(MessageIdentifier.SendOnlineContacts)]
	public class MsgContacts : P2PMessage
	{
		/// <summary>
		/// Both collections are created here and never replaced; Deserialize appends into them, so
		/// a reused instance keeps its old entries.
		/// </summary>
		private ContactDescriptionCollection contacts = new ContactDescriptionCollection();
		private ContactDescriptionCollection otherPeers = new ContactDescriptionCollection();

		public MsgContacts()
		{
		}

		public ContactDescriptionCollection Contacts
		{
			get { return contacts; }
		}

		public ContactDescriptionCollection OtherPeers
		{
			get { return otherPeers; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			SerializeCollection(contacts, writer, version);
			SerializeCollection(otherPeers, writer, version);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			DeserializeCollection(contacts, reader, version);
			DeserializeCollection(otherPeers, reader, version);
		}

		private static void SerializeCollection(ContactDescriptionCollection collection, MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(collection.Count);

			foreach(ContactDescription contact in collection)
			{
				writer.Write(contact.ContactId);

				// Version1 packs the first four address bytes into a 32-bit value widened to
				// Int64, which the reader turns back into an address with IPAddress(long); later
				// versions leave the encoding to the writer.
				if(version==ProtocolVersion.Version1)
					writer.Write((Int64)BitConverter.ToUInt32(contact.IPAddress.GetAddressBytes(), 0));
				else
					writer.Write(contact.IPAddress);

				writer.WritePort(contact.Port);
				writer.Write((byte)contact.Status);
			}
		}

		private static void DeserializeCollection(ContactDescriptionCollection collection, MessageReader reader, ProtocolVersion version)
		{
			// A zero or negative count reads no entries.
			int count = reader.ReadInt32();

			for(int i=0;i<count;i++)
			{
				ContactDescription newContact = new ContactDescription();

				newContact.ContactId = reader.ReadGuid();

				if(version==ProtocolVersion.Version1)
					newContact.IPAddress = new IPAddress(reader.ReadInt64());
				else
					newContact.IPAddress = reader.ReadIPAddress();

				newContact.Port = reader.ReadPort();
				newContact.Status = (ContactStatus)reader.ReadByte();

				collection.Add(newContact);
			}
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			// Uses a fixed 23 bytes per entry whatever the version, e.g. 2 contacts and 1 peer
			// give 8 + 3*23 = 77.
			return (sizeof(Int32)*2)+((contacts.Count+otherPeers.Count)*23); // total contacts * size of contact description
		}
	}
}
