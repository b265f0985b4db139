using System;
using System.IO;

namespace Gardatra.IO
{
	/// <summary>
	/// Facts about the drive that holds a path.
	/// </summary>
	public sealed class Drive
	{
		private Drive()
		{
		}

		/// <summary>
		/// The kind of the drive that holds the path (a root such as "C:\" or any path on it).
		/// </summary>
		public static DriveType GetDriveType(string path)
		{
			return (DriveType) new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).DriveType;
		}

		/// <summary>
		/// Bytes free for the current user on the drive that holds the path.
		/// </summary>
		public static long GetDiskFreeSpace(string path)
		{
			return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace;
		}
	}
}
