/*
 * Carries a peer's new ContactStatus as a 32-bit integer, marked by its MinProtocol attribute as
 * needing Version3, with a fixed size of 4 bytes.
 */
namespace Gardatra.AlmeLor.P2P
{
	[MessageId(MessageIdentifier.UpdatePeerStatus)]
	[MinProtocol(ProtocolVersion.Version3)]
	public class MsgUpdatePeerStatus : P2PMessage
	{
		private ContactStatus		status;

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgUpdatePeerStatus"/> class.
		/// </summary>
		public MsgUpdatePeerStatus()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgUpdatePeerStatus"/> class.
		/// </summary>
		/// <param name="status">The peer's new status.</param>
		public MsgUpdatePeerStatus(ContactStatus status)
		{
			this.status = status;
		}

		/// <summary>
		/// The peer's new status.
		/// </summary>
		public ContactStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write((int) this.status);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			// The integer is cast to ContactStatus without checking that it names a defined
			// member.
			this.status = (ContactStatus) reader.ReadInt32();
		}

		public override int GetMessageSize(ProtocolVersion version)
		{
			return 4;
		}
	}
}
