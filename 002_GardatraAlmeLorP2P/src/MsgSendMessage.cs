/*
 * Carries one text message, written and read as a single string whatever the protocol version.
 */
namespace Gardatra.AlmeLor.P2P
{
	[MessageId(MessageIdentifier.SendMessage)]
	public class MsgSendMessage : P2PMessage
	{
		private string	message;

		public MsgSendMessage()
		{

		}

		public string Message
		{
			get { return this.message; }
			set { this.message = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(this.message);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.message = reader.ReadString();
		}
	}
}
