using System;

namespace Gardatra.IO
{
	/// <summary>
	/// Enumerates the available file access rights.
	/// </summary>
	[Flags]
	public enum AccessRights
	{
		/// <summary>
		/// Null privileges.
		/// </summary>
		None		= 0,
		/// <summary>
		/// Read privilege.
		/// </summary>
		Read		= 1,
		/// <summary>
		/// Write privilege.
		/// </summary>
		Write		= 2,
		/// <summary>
		/// Read and write privileges.
		/// </summary>
		ReadWrite	= Read|Write,
		Create		= ReadWrite|4,
		Delete		= ReadWrite|8

	}

}
