/*
 * Carries the routing server's Guid as the whole payload. Serialize and Deserialize exchange just
 * those 16 bytes, which is the size GetMessageSize returns.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;

	/// <summary>
	/// Sent by a routing server.
	/// </summary>
	[MessageId(MessageIdentifier.ServerRoutingConnect)]
	public class MsgServerRoutingConnect : P2PMessage
	{
		private Guid		serverId;

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgServerRoutingConnect"/> class.
		/// </summary>
		public MsgServerRoutingConnect()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgServerRoutingConnect"/> class.
		/// </summary>
		/// <param name="serverId">Unique identifier of the routing server.</param>
		public MsgServerRoutingConnect(Guid serverId)
		{
			this.serverId = serverId;
		}

		/// <summary>
		/// Unique identifier of the routing server.
		/// </summary>
		public Guid ServerId
		{
			get { return this.serverId; }
			set { this.serverId = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(this.serverId);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.serverId = reader.ReadGuid();
		}

		public override int GetMessageSize(ProtocolVersion version)
		{
			// This is the size of one Guid, and it must change together with Serialize if fields
			// are added.
			return 16;
		}
	}
}
