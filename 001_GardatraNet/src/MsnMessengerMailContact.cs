namespace Gardatra.Net
{
	/// <summary>
	/// A contact from MSN Messenger.
	/// </summary>
	public class MsnMessengerMailContact : MailContact
	{
		private bool online;
		private bool self;

		/// <summary>
		/// The online state is captured when the object is built and does not follow later status
		/// changes.
		/// </summary>
		internal MsnMessengerMailContact(string name, string email, bool online, bool self) : base(MailContactType.MsnMessenger, name, email)
		{
			this.online = online;
			this.self = self;
		}

		/// <summary>
		/// Gets whether the user is online with his MSN Messenger.
		/// </summary>
		public bool IsOnline
		{
			get { return online; }
		}

		/// <summary>
		/// Gets whether the contact is the local user.
		/// </summary>
		public bool IsSelf
		{
			get { return self; }
		}

		/// <summary>
		/// True whenever the MsnMessenger flag is set, whatever other flags are also set.
		/// </summary>
		internal override bool Match(MailContactTypes types)
		{
			return ((types & MailContactTypes.MsnMessenger)!=0);
		}
	}
}
