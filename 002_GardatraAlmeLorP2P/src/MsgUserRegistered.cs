/*
 * Announces a newly registered peer with its Guid, names, nickname and country, plus a user number
 * that appears on the wire only from Version3. Serialize and Deserialize must get the same
 * version. Otherwise the two sides disagree on whether the final Int32 is present.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;

	/// <summary>
	/// Sent by a newly registered peer.
	/// </summary>
	[MessageId(MessageIdentifier.UserRegistered)]
	public class MsgUserRegistered : P2PMessage
	{
		private Guid			userId;
		private string			firstName;
		private string			lastName;
		private string			nickname;
		private string			country;
		private int				userNumber;

		public MsgUserRegistered()
		{
		}

		public MsgUserRegistered(Guid userId, string firstName, string lastName, string nickname, string country, int userNumber)
		{
			this.userId = userId;
			this.firstName = firstName;
			this.lastName = lastName;
			this.nickname = nickname;
			this.country = country;
			this.userNumber = userNumber;
		}

		public Guid UserId
		{
			get { return this.userId; }
			set { this.userId = value; }
		}

		public string FirstName
		{
			get { return this.firstName; }
			set { this.firstName = value; }
		}

		public string LastName
		{
			get { return this.lastName; }
			set { this.lastName = value; }
		}

		public string Nickname
		{
			get { return this.nickname; }
			set { this.nickname = value; }
		}

		public string Country
		{
			get { return this.country; }
			set { this.country = value; }
		}

		public int UserNumber
		{
			get { return this.userNumber; }
			set { this.userNumber = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			// The field order here must mirror Deserialize, since the strings are positional.
			writer.Write(this.userId);
			writer.Write(this.firstName);
			writer.Write(this.lastName);
			writer.Write(this.nickname);
			writer.Write(this.country);
			// Earlier versions omit the user number entirely. A receiver on such a connection
			// leaves userNumber at its previous value, which is 0 for a new instance.
			if (version >= ProtocolVersion.Version3)
			{
				writer.Write(this.userNumber);
			}
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.userId = reader.ReadGuid();
			this.firstName = reader.ReadString();
			this.lastName = reader.ReadString();
			this.nickname = reader.ReadString();
			this.country = reader.ReadString();
			if (version >= ProtocolVersion.Version3)
			{
				this.userNumber = reader.ReadInt32();
			}
		}
	}
}
