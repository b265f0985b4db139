/*
 * Carries the sender's highest understood protocol version, encoded as a 32-bit integer under
 * every protocol version, so the message size is fixed at 4 bytes.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;

	[MessageId(MessageIdentifier.ServerProtocolVersion)]
	public class MsgServerProtocolVersion : P2PMessage
	{
		private ProtocolVersion		serverVersion;

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgServerProtocolVersion"/> class.
		/// </summary>
		public MsgServerProtocolVersion()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgServerProtocolVersion"/> class.
		/// </summary>
		/// <param name="serverVersion">Highest protocol version understood by the sender.</param>
		public MsgServerProtocolVersion(ProtocolVersion serverVersion)
		{
			this.serverVersion = serverVersion;
		}

		/// <summary>
		/// Highest protocol version understood by the sender.
		/// </summary>
		public ProtocolVersion Version
		{
			get { return this.serverVersion; }
			set { this.serverVersion = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write((int) this.serverVersion);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			// The integer is cast without a range check, so a value that names no ProtocolVersion
			// member is kept as it is.
			this.serverVersion = (ProtocolVersion) reader.ReadInt32();
		}

		public override int GetMessageSize(ProtocolVersion version)
		{
			return 4;
		}
	}
}
