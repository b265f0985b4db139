using System;

namespace Gardatra.Net
{
	public abstract class MailContact
	{
		private MailContactType type;
		private string email;
		private string name;

		#region Construction

		/// <summary>
		/// An empty or null name falls back to the email, which is what HasName relies on.
		/// </summary>
		protected internal MailContact(MailContactType type, string name, string email)
		{
			this.type = type;
			this.email = email;
			if(name == null || name.Length == 0)
				this.name = email;
			else
				this.name = name;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the mail address of the contact.
		/// </summary>
		public string Email
		{
			get { return this.email; }
		}

		/// <summary>
		/// Gets whether the contact has a valid name.
		/// </summary>
		/// <remarks>
		/// If a contact does not have a name, the <see cref="MailContact"/>.Name property returns the contact's mail address.
		/// </remarks>
		public bool HasName
		{
			// This compares references; a real name spelled the same as the address also reads as
			// having no name.
			get { return (this.email != this.name); }
		}

		/// <summary>
		/// Gets the contact's name.
		/// </summary>
		/// <remarks>
		/// If a contact does not have a name, this property returns the contact's mail address.
		/// </remarks>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets the MailContactType where the contact info comes from.
		/// </summary>
		public MailContactType Type
		{
			get { return this.type; }
		}

		#endregion

		#region Internals

		/// <summary>
		/// Returns whether this contact belongs to any of the given source flags; the
		/// sub-collection indexer filters on it.
		/// </summary>
		internal abstract bool Match(MailContactTypes types);

		#endregion
	}
}
