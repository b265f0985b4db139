using System;

namespace Gardatra.IO
{
	/// <summary>
	/// Represents special folder(s) actions.
	/// </summary>
	/// <seealso cref="Gardatra.IO.Directory.GetSpecialFolder()"/>
	[Flags]
	public enum SpecialFolderActions
	{
		/// <summary>
		/// Flag values, combinable, for example CurrentValue | CreateIfNotExist equals 6.
		/// </summary>
		DefaultValue = 1,
		CurrentValue = 2,
		CreateIfNotExist = 4
	}

}
