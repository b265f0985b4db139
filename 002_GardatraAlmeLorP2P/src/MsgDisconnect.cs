/*
 * Tells the peer why the connection ends, sending the reason as a single 16-bit value.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgDisconnect.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.Disconnect)]
	public class MsgDisconnect : P2PMessage
	{
		private DisconnectReason reason;

		public MsgDisconnect()
		{
		}

		public MsgDisconnect(DisconnectReason reason)
		{
			this.reason = reason;
		}

		public DisconnectReason Reason
		{
			get { return reason; }
			set { reason = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			// The enum is narrowed to Int16, matching the two bytes GetMessageSize reports;
			// Deserialize casts it back without checking that it is a defined value.
			writer.Write((Int16)reason);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			reason = (DisconnectReason)reader.ReadInt16();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 2; // short reason
		}
	}
}
