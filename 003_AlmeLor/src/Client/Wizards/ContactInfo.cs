/*
 * Wraps a Contact for display in a wizard list. ToString shows the author's display name, and two
 * wrappers are equal only when they hold the same Contact instance.
 */
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Helpers;


namespace AlmeLor.Client.Wizards
{
	internal class ContactInfo
	{
		#region Construction
		public ContactInfo(Contact contact)
		{
			this.contact = contact;
		}

		#endregion Construction

		#region Public Instance Properties

		public Contact Contact
		{
			get { return contact; }
			// Replacing the contact changes both the displayed text and which wrappers compare
			// equal.
			set { contact = value; }
		}


		#endregion Public Instance Properties

		#region Public Instance Methods
		public override string ToString()
		{
			return ContactListHelper.GetAuthorDisplayName(contact);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The casts to object force a reference comparison even if Contact defines its own ==. For
		/// example, two wrappers around equal-valued but distinct Contact objects are not equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			ContactInfo ContactInfo = obj as ContactInfo;
			return ((ContactInfo != null) && ((object)ContactInfo.contact == (object)contact));
		}

		#endregion Public Instance Methods

		#region Private Instance Fields

		private Contact contact;

		#endregion Private Instance Fields
	}
}
