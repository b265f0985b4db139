/*
 * Carries a servant cookie Guid, an integer buffer value and an UpdateAction, written in that
 * order. The action is narrowed to one byte, which gives a fixed size of 21 bytes.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;

	/// <summary>
	/// Provides to a servant an updated copy of the submission data.
	/// </summary>
	[MessageId(MessageIdentifier.UpdateData)]
	public class MsgUpdateData : P2PMessage
	{
		private Guid		servantCookie;
		private int			buffer;
		private UpdateAction	action;

		public MsgUpdateData()
		{
		}

		public MsgUpdateData(Guid servantCookie, int buffer, UpdateAction action)
		{
			this.servantCookie = servantCookie;
			this.buffer = buffer;
			this.action = action;
		}

		public Guid ServantCookie
		{
			get
			{
				return this.servantCookie;
			}
			set
			{
				this.servantCookie = value;
			}
		}

		public int Buffer
		{
			get
			{
				return this.buffer;
			}
			set
			{
				this.buffer = value;
			}
		}

		public UpdateAction Action
		{
			get
			{
				return this.action;
			}
			set
			{
				this.action = value;
			}
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(this.servantCookie);
			writer.Write(this.buffer);
			// Only the low byte of the action is written, and Deserialize reads it back with
			// ReadByte.
			writer.Write((byte) this.action);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.servantCookie = reader.ReadGuid();
			this.buffer = reader.ReadInt32();
			this.action = (UpdateAction) reader.ReadByte();
		}

		public override int GetMessageSize(ProtocolVersion version)
		{
			// The size is 16 bytes of Guid, 4 of Int32 and 1 of action byte.
			return 21;
		}
	}
}
