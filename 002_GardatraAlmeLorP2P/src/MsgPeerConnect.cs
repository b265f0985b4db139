/*
 * Opens a peer session, carrying username and password as raw byte buffers plus a user id, the
 * listening port and a contact status.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	[MessageIdAttribute(MessageIdentifier.PeerConnect)]
	public class MsgPeerConnect : P2PMessage
	{
		private Byte[] username;
		private Byte[] password;
		private Guid userId;
		/// <summary>
		/// Held as Int32 but sent through WritePort, which GetMessageSize counts as 2 bytes.
		/// </summary>
		private Int32 port;
		private ContactStatus status;

		public MsgPeerConnect()
		{
		}
		
		public Byte[] Username
		{
			get { return username; }
			set { username = value; }
		}
		
		public Byte[] Password
		{
			get { return password; }
			set { password = value; }
		}
		
		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}
		
		public Int32 Port
		{
			get { return port; }
			set { port = value; }
		}

		public ContactStatus Status
		{
			get { return status; }
			set { status = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.WriteBuffer(username);
			writer.WriteBuffer(password);

			writer.Write(userId);
			writer.WritePort(port);

			writer.Write((Byte)status);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			username = reader.ReadBuffer();
			password = reader.ReadBuffer();
			userId = reader.ReadGuid();
			port = reader.ReadPort();

			status = (ContactStatus)reader.ReadByte();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			// Assumes a 4-byte length before each buffer and needs both buffers set; e.g. a 5-byte
			// username and an 8-byte password give 4+5+4+8+16+2+1 = 40.
			return 4 + username.Length + 4 + password.Length + 16 + 2 + 1;
		}
	}
}
