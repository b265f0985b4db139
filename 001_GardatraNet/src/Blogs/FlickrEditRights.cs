namespace Gardatra.Net.Blogs
{
	/// <summary>
	/// Specifies who is allowed to edit photos in a group.
	/// </summary>
	public enum FlickrEditRights
	{
		/// <summary>
		/// Only you can edit
		/// </summary>
		Author		= 0x0,
		/// <summary>
		/// Only friends and family can edit
		/// </summary>
		FriendsFamily,
		/// <summary>
		/// Only your contacts can edit
		/// </summary>
		Contacts,
		/// <summary>
		/// Everyone can edit
		/// </summary>
		Everyone
	}
}
