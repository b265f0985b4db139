/*
 * Declines an invitation identified by a message id, giving a reason sent as a 16-bit value.
 */
using System;
using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgRefuseInvitation.
	/// </summary>
	[MessageIdAttribute (MessageIdentifier.RefuseInvitation)]
	public class MsgRefuseInvitation : P2PMessage
	{
		private Guid messageId;
		private RefuseReason reason;

		public MsgRefuseInvitation()
		{
		}

		public MsgRefuseInvitation(Guid messageId, RefuseReason reason)
		{
			this.messageId = messageId;
			this.reason = reason;
		}
		public Guid MessageId
		{
			get { return messageId; }
			set { messageId = value; }
		}
		public RefuseReason Reason
		{
			get { return reason; }
			set { reason = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(messageId);
			// The reason enum is narrowed to Int16 and cast back in Deserialize without range
			// checks.
			writer.Write((Int16)reason);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			messageId = reader.ReadGuid();
			reason = (RefuseReason)reader.ReadInt16();
		}

        /// <summary>
        /// Neither field depends on the version, so the size is fixed.
        /// </summary>
        public override int GetMessageSize(ProtocolVersion version)
		{
			return 16+2; // message id + reason
		}

	}
}
