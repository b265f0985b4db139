namespace Gardatra.Net.Blogs
{
	using System;

	/// <summary>
	/// Specifies accessrights for groups.
	/// </summary>
	[Flags]
	public enum FlickrAccessRights
	{
		/// <summary>
		///	No permissions
		/// </summary>
		None				= 0,
		/// <summary>
		/// Visible to family
		/// </summary>
		Family				= 0x1,
		/// <summary>
		/// Visible to friends
		/// </summary>
		Friends				= 0x2,
		/// <summary>
		/// Visible to public
		/// </summary>
		Public				= 0x4,
		/// <summary>
		/// Viisbel to everyone
		/// </summary>
		Everyone			= 0x7
	}
}
