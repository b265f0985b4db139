/*
 * Carries a fixed 20-byte evidence block and, from Version3 on, the server's highest protocol
 * version as a 32-bit integer. GetMessageSize reports 20 or 24 bytes, matching what Serialize
 * writes for the given version.
 */
namespace Gardatra.AlmeLor.P2P
{
	[MessageId(MessageIdentifier.ServerConnect)]
	public class MsgServerConnect : P2PMessage
	{
		private ProtocolVersion serverVersion;
		private byte[] evidence;

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgServerConnect"/> class.
		/// </summary>
		public MsgServerConnect()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgServerConnect"/> class.
		/// </summary>
		/// <param name="evidence">User password encrypted with the evidence.</param>
		/// <param name="serverVersion">Highest protocol version supported by the server.</param>
		public MsgServerConnect(byte[] evidence, ProtocolVersion serverVersion)
		{
			this.evidence = evidence;
			this.serverVersion = serverVersion;
		}

		/// <summary>
		/// User password encrypted with the evidence.
		/// </summary>
		public byte[] Evidence
		{
			get { return this.evidence; }
			set { this.evidence = value; }
		}

		/// <summary>
		/// Highest protocol version supported by the server.
		/// </summary>
		public ProtocolVersion ServerVersion
		{
			get { return this.serverVersion; }
			set { this.serverVersion = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			// Always writes exactly the first 20 bytes, so Evidence must hold at least that many.
			writer.Write(this.evidence, 0, 20);
			if (version >= ProtocolVersion.Version3)
			{
				writer.Write((int) this.serverVersion);
			}
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.evidence = reader.ReadBytes(20);
			// The version field is read whenever bytes remain after the evidence, whatever the
			// version argument says; with none left, serverVersion keeps its previous value.
			if (reader.BaseStream.Position != reader.BaseStream.Length)
			{
				this.serverVersion = (ProtocolVersion) reader.ReadInt32();
			}
		}

		public override int GetMessageSize(ProtocolVersion version)
		{
			return version >= ProtocolVersion.Version3 ? 24 : 20;
		}
	}
}
