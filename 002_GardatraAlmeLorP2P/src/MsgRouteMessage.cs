/*
 * Wraps another message with a destination user id so it can be passed on. The inner message is
 * written and read with the version stored in this object, not the version passed to Serialize or
 * Deserialize, so Version must be set before Deserialize on an instance made with the
 * parameterless constructor.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgRouteMessage.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.RouteMessage)]
	public class MsgRouteMessage : P2PMessage
	{
		private P2PMessage message;
		private Guid destination;
		private ProtocolVersion version;

		public MsgRouteMessage()
		{
		}

		public MsgRouteMessage(Guid destination, P2PMessage message, ProtocolVersion version)
		{
			this.destination = destination;
			this.message = message;
			this.version = version;
		}

		public P2PMessage Message
		{
			get { return message; }
		}

		public Guid UserId
		{
			get { return destination; }
			set { destination = value; }
		}

		public ProtocolVersion Version
		{
			get { return version; }
			set { version = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(destination);
			SerializeMessage(message, writer, this.version);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			destination = reader.ReadGuid();
			message = DeserializeMessage(reader, this.version);
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			int size = message.GetMessageSize(this.version);
			
			// -1 means its not supported by the destination client
			if(size<=0)
				return size;

			// Example: an 18-byte inner message gives 22 + 18 = 40, of which the first 16 are the
			// destination Guid.
			return (16+2+2+2)+size;
		}

	}
}
