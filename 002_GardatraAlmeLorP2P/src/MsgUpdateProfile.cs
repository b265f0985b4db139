/*
 * Carries a peer's updated nickname, first name, last name and country as four strings, and its
 * MinProtocol attribute marks it as needing Version3. The strings carry no names on the wire, so
 * the shared field order in Serialize and Deserialize is the only thing that ties each one to its
 * property. The protocol version argument is not consulted.
 */
namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Notifies that a peer updated its profile.
	/// </summary>
	[MinProtocol(ProtocolVersion.Version3)]
	[MessageId(MessageIdentifier.UpdateProfile)]
	public class MsgUpdateProfile : P2PMessage
	{
		private string		nickname;
		private string		firstName;
		private string		lastName;
		private string		country;

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgUpdateProfile"/> class.
		/// </summary>
		public MsgUpdateProfile()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgUpdateProfile"/> class.
		/// </summary>
		/// <param name="nickname">New nickname.</param>
		/// <param name="firstName">New first name.</param>
		/// <param name="lastName">New last name.</param>
		/// <param name="country">New country.</param>
		public MsgUpdateProfile(string nickname, string firstName, string lastName, string country)
		{
			this.nickname = nickname;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country= country;
		}

		/// <summary>
		/// New nickname.
		/// </summary>
		public string Nickname
		{
			get { return this.nickname; }
			set { this.nickname = value; }
		}

		/// <summary>
		/// New first name.
		/// </summary>
		public string FirstName
		{
			get { return this.firstName; }
			set { this.firstName = value; }
		}

		/// <summary>
		/// New last name.
		/// </summary>
		public string LastName
		{
			get { return this.lastName; }
			set { this.lastName = value; }
		}

		/// <summary>
		/// New country.
		/// </summary>
		public string Country
		{
			get { return this.country; }
			set { this.country = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			// This order must match Deserialize exactly. Swapping two writes would quietly swap
			// the fields on the receiving side.
			writer.Write(this.nickname);
			writer.Write(this.firstName);
			writer.Write(this.lastName);
			writer.Write(this.country);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.nickname = reader.ReadString();
			this.firstName = reader.ReadString();
			this.lastName = reader.ReadString();
			this.country = reader.ReadString();
		}
	}
}
