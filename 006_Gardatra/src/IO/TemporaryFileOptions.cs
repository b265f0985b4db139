using System;

namespace Gardatra.IO
{
	/// <summary>
	/// Specifies various details of a temporarily generated file.
	/// </summary>
	/// <seealso cref="Gardatra.IO.Path.GetTemporaryFileName(Gardatra.IO.TemporaryFileOptions)"/>
	[Flags]
	public enum TemporaryFileOptions
	{
		/// <summary>
		/// Flags may be combined; RemoveExtension | InsertHint equals 5.
		/// </summary>
		None = 0,
		RemoveExtension = 1,
		InsertSuffix = 2,
		InsertHint = 4,
		PathOnly = 8,
		KeepLongVariant = 16,
		UseExistingFiles = 32
	}

}
