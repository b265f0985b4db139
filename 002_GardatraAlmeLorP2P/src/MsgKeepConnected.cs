/*
 * Sends a keep-connected request with a reason encoded as one 16-bit value.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	[MessageIdAttribute(MessageIdentifier.KeepConnected)]
	public class MsgKeepConnected : P2PMessage
	{
		/// <summary>
		/// Has no access modifier, so it is private by default.
		/// </summary>
		KeepConnectedReason reason;

		public MsgKeepConnected()
		{
		}

		public MsgKeepConnected(KeepConnectedReason reason)
		{
			this.reason = reason;
		}

		public KeepConnectedReason Reason
		{
			get { return reason; }
			set { reason = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write((Int16)reason);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			// The cast back does not check that the value is a defined KeepConnectedReason.
			reason = (KeepConnectedReason)reader.ReadInt16();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 2; // short reason
		}
	}
}
