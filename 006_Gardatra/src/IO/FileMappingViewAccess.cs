using System;

namespace Gardatra.IO
{
	/// <summary>
	/// Specifies file access to the view.
	/// </summary>
	/// <seealso cref="Gardatra.IO.FileMapping"/>
	[Flags]
	public enum FileMappingViewAccess
	{
		/// <summary>
		/// Copy-on-write access, when a write occurs,
		///  the system commits a copy of the changed page to the paging file
		///  and changes the page protection to PAGE_READWRITE.
		/// </summary>
		Copy		= 1,
		/// <summary>
		/// Read-write access.
		/// </summary>
		Write		= 2,
		/// <summary>
		/// Read-only access.
		/// </summary>
		Read		= 4,
		/// <summary>
		/// Execute access, the file mapping object must have been created with SEC_IMAGE.
		/// </summary>
		Execute		= 8
	}

}
