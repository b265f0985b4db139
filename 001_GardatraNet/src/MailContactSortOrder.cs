namespace Gardatra.Net
{
	/// <summary>
	/// Defines the sort order of a Contacts collection.
	/// </summary>
	public enum MailContactSortOrder
	{
		/// <summary>
		/// Do not sort the Contacts.
		/// </summary>
		None,

		/// <summary>
		/// Sort the contacts by their name.
		/// </summary>
		Name,

		/// <summary>
		/// Sort the contacts by their mail address.
		/// </summary>
		Email,

		/// <summary>
		/// Another name callers use for <see cref="Name"/>.
		/// </summary>
		FullNameAscending = Name
	}
}
