namespace Gardatra.Net
{
	/// <summary>
	/// A contact from Microsoft Outlook Express.
	/// </summary>
	public class OutlookExpressMailContact : MailContact
	{
		private string firstName, lastName, nickname;

		/// <summary>
		/// The name parts are stored as given and may be null or empty.
		/// </summary>
		internal OutlookExpressMailContact(string name, string email, string firstName, string lastName, string nickname) : base(MailContactType.OutlookExpress, name, email)
		{
			this.firstName = firstName;
			this.lastName = lastName;
			this.nickname = nickname;
		}

		/// <summary>
		/// Gets the contact's first name.
		/// </summary>
		public string FirstName
		{
			get { return this.firstName; }
		}

		/// <summary>
		/// Gets the contact's last name.
		/// </summary>
		public string LastName
		{
			get { return this.lastName; }
		}

		/// <summary>
		/// Gets the contact's nick name.
		/// </summary>
		/// <remarks>
		/// The nickname is an optional vale and often omitted. In this case the property is an empty string.
		/// </remarks>
		public string Nickname
		{
			get { return this.nickname; }
		}

		/// <summary>
		/// Indicates if first name, last name or nickname is specified.
		/// </summary>
		public bool HasDetails
		{
			// Null and empty strings both count as not specified.
			get { return ((firstName != null && firstName.Length > 0) || (lastName != null && lastName.Length > 0) || (nickname != null && nickname.Length > 0)); }
		}

		/// <summary>
		/// True whenever the OutlookExpress flag is set.
		/// </summary>
		internal override bool Match(MailContactTypes types)
		{
			return ((types & MailContactTypes.OutlookExpress)!=0);
		}
	}
}
