namespace Gardatra.IO
{
	/// <summary>
	/// Representation of the type of the attached drive unit.
	/// </summary>
	/// <seealso cref="Gardatra.IO.Drive"/>
	public enum DriveType : int
	{
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown		= 0,
		/// <summary>
		/// No root directory.
		/// </summary>
		NoRootDir	= 1,
		/// <summary>
		/// Removable drive.
		/// </summary>
		Removable	= 2,
		/// <summary>
		/// Fixed drive.
		/// </summary>
		Fixed		= 3,
		/// <summary>
		/// Network drive or mounted volume.
		/// </summary>
		Remote		= 4,
		/// <summary>
		/// CD-ROM drive.
		/// </summary>
		CDRom		= 5,
		/// <summary>
		/// In-memory volume stored in RAM.
		/// </summary>
		RamDisk		= 6

	}

}
