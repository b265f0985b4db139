/*
 * Requests a connection to a user, identified only by its Guid; the body is that 16-byte value in
 * every version.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	[MessageIdAttribute(MessageIdentifier.RequestConnection)]
	public class MsgRequestConnection : P2PMessage
	{
		private Guid userId;

		/// <summary>
		/// Leaves UserId as Guid.Empty until Deserialize or the setter fills it.
		/// </summary>
		public MsgRequestConnection()
		{}

		public MsgRequestConnection(Guid userId)
		{
			this.userId = userId;
		}

		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(userId);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			userId = reader.ReadGuid();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 16;
		}
	}
}
