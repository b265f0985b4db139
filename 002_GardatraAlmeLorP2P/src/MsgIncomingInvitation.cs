/*
 * Delivers an invitation from another user: ids, name fields, country, a free-text message and,
 * from Version3, a user number. Deserialize reads the fields in exactly the order Serialize writes
 * them, so any change must be made in both methods.
 */
using System;
using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgIncomingInvitation.
	/// </summary>
	[MessageIdAttribute (MessageIdentifier.IncomingInvitation)]
	public class MsgIncomingInvitation : P2PMessage
	{
		private Guid messageId;
		private Guid userId;
		private string firstName;
		private string lastName;
		private string nickname;
		private string country;
		private string message;
		/// <summary>
		/// Stays 0 on a new instance deserialized below Version3, since the number is then not
		/// read.
		/// </summary>
		private int userNumber;

		public MsgIncomingInvitation()
		{
		}

		/// <summary>
		/// Parameter order (nickname before first and last names, user number before message)
		/// differs from the wire order used by Serialize.
		/// </summary>
		public MsgIncomingInvitation(Guid messageId, Guid userId, string nickname, string firstName, string lastName, string country, int userNumber, string message)
		{
			this.messageId = messageId;
			this.userId = userId;
			this.nickname = nickname;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country = country;
			this.message = message;
			this.userNumber = userNumber;
		}
		public Guid MessageId
		{
			get { return messageId; }
			set { messageId = value; }
		}
		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}
		public string Nickname
		{
			get { return nickname; }
			set { nickname = value; }
		}
		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}
		public string LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}
		public string Country
		{
			get { return country; }
			set { country = value; }
		}
		public string Message
		{
			get { return message; }
			set { message = value; }
		}
		public int UserNumber
		{
			get { return userNumber; }
			set { userNumber = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(messageId);
			writer.Write(userId);
			writer.Write(firstName);
			writer.Write(lastName);
			writer.Write(nickname);
			writer.Write(country);

			// The user number sits between the country and the message, so sender and reader must
			// use the same version to agree on where the message starts.
			if(version>=ProtocolVersion.Version3)
				writer.Write(userNumber);

			writer.Write(message);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			messageId = reader.ReadGuid();
			userId = reader.ReadGuid();
			firstName = reader.ReadString();
			lastName = reader.ReadString();
			nickname = reader.ReadString();
			country = reader.ReadString();

			if(version>=ProtocolVersion.Version3)
				userNumber = reader.ReadInt32();

			message = reader.ReadString();
		}
	}
}
