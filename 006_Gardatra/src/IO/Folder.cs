namespace Gardatra.IO
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text.RegularExpressions;
	using Microsoft.Win32;

	/// <summary>
	/// Folder helpers on top of <see cref="System.IO.Directory"/>: special folders, temporary
	/// folders, recursive copy and deletion, and filtered file lists.
	/// </summary>
	public sealed class Folder
	{
		private Folder()
		{
		}

		public static bool Exists(string path)
		{
			return Directory.Exists(path);
		}

		/// <summary>
		/// Path of a special folder; the <see cref="SpecialFolder"/> values are the shell's folder
		/// ids, which <see cref="Environment.SpecialFolder"/> shares. Empty when Windows has no such
		/// folder; elsewhere (Mono on Unix, which answers many of them with an empty string) a
		/// folder of that name under the user's data folder, e.g. ~/.local/share/ProgramFiles.
		/// </summary>
		public static string GetFolderPath(SpecialFolder folder)
		{
			string path = Environment.GetFolderPath((Environment.SpecialFolder)(int)folder);
			if (path.Length == 0 && Environment.OSVersion.Platform != PlatformID.Win32NT)
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ((Environment.SpecialFolder)(int)folder).ToString());
			return path;
		}

		/// <summary>
		/// The first of the folders that the platform has.
		/// </summary>
		public static string GetBestSpecialFolderPath(params SpecialFolder[] folders)
		{
			foreach (SpecialFolder folder in folders)
			{
				string path = GetFolderPath(folder);
				if (path != null && path.Length != 0)
					return path;
			}
			return null;
		}

		/// <summary>
		/// Path of a special folder of the user with the given registry identifier, read from the
		/// user's "Shell Folders" key; null when not found.
		/// </summary>
		public static string GetSpecialFolderPath(string userIdentifier, SpecialFolder folder)
		{
			string valueName = null;
			switch (folder)
			{
				case SpecialFolder.LocalApplicationData: valueName = "Local AppData"; break;
				case SpecialFolder.ApplicationData: valueName = "AppData"; break;
				case SpecialFolder.PersonalDocuments: valueName = "Personal"; break;
				case SpecialFolder.PersonalPictures: valueName = "My Pictures"; break;
				case SpecialFolder.DesktopFolder: valueName = "Desktop"; break;
			}
			if (valueName != null)
			{
				using (RegistryKey key = Registry.Users.OpenSubKey(userIdentifier + "\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders"))
				{
					string path = key == null ? null : key.GetValue(valueName) as string;
					if (path != null && path.Length != 0)
						return path;
				}
			}
			return null;
		}

		public static bool IsPathValid(string path)
		{
			if (path == null || path.Trim().Length == 0 || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			try
			{
				Path.GetFullPath(path);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
			catch (NotSupportedException)
			{
				return false;
			}
			catch (PathTooLongException)
			{
				return false;
			}
		}

		/// <summary>
		/// True when the folder holds nothing but files matching <paramref name="ignoredPatterns"/>.
		/// </summary>
		public static bool IsEmpty(string path, params string[] ignoredPatterns)
		{
			if (Directory.GetDirectories(path).Length != 0)
				return false;
			foreach (string file in Directory.GetFiles(path))
			{
				if (!Matches(Path.GetFileName(file), ignoredPatterns))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Deletes the folder if <see cref="IsEmpty"/> says so, the ignored files with it; true when
		/// the folder was deleted or did not exist.
		/// </summary>
		public static bool DeleteIfEmpty(string path, params string[] ignoredPatterns)
		{
			if (!Directory.Exists(path))
				return true;
			if (!IsEmpty(path, ignoredPatterns))
				return false;
			return DeleteRecursive(path);
		}

		/// <summary>
		/// Deletes the folder with everything in it, read-only files included; true when it is gone.
		/// </summary>
		public static bool DeleteRecursive(string path)
		{
			if (path == null || !Directory.Exists(path))
				return true;
			foreach (string file in Directory.GetFiles(path))
				File.Delete(file, true);
			foreach (string directory in Directory.GetDirectories(path))
				DeleteRecursive(directory);
			try
			{
				Directory.Delete(path, false);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return !Directory.Exists(path);
		}

		public static void Copy(string sourcePath, string destinationPath)
		{
			Copy(sourcePath, destinationPath, false);
		}

		/// <summary>
		/// Copies the folder and everything in it; existing files are replaced only when
		/// <paramref name="overwrite"/> is set.
		/// </summary>
		public static void Copy(string sourcePath, string destinationPath, bool overwrite)
		{
			Directory.CreateDirectory(destinationPath);
			foreach (string file in Directory.GetFiles(sourcePath))
				File.Copy(file, Path.Combine(destinationPath, Path.GetFileName(file)), overwrite, true);
			foreach (string directory in Directory.GetDirectories(sourcePath))
				Copy(directory, Path.Combine(destinationPath, Path.GetFileName(directory)), overwrite);
		}

		/// <summary>
		/// Files of the folder matching <paramref name="filter"/>, less those matching one of
		/// <paramref name="excludedPatterns"/>.
		/// </summary>
		public static string[] GetFiles(string path, string filter, string[] excludedPatterns)
		{
			ArrayList result = new ArrayList();
			foreach (string file in Directory.GetFiles(path, filter))
			{
				if (!Matches(Path.GetFileName(file), excludedPatterns))
					result.Add(file);
			}
			return (string[])result.ToArray(typeof(string));
		}

		/// <summary>
		/// Files of the folder whose extension (".jpg") is one of <paramref name="extensions"/>,
		/// case ignored.
		/// </summary>
		public static string[] GetFiles(string path, ICollection extensions)
		{
			ArrayList result = new ArrayList();
			foreach (string file in Directory.GetFiles(path))
			{
				foreach (string extension in extensions)
				{
					if (string.Compare(Path.GetExtension(file), extension, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						result.Add(file);
						break;
					}
				}
			}
			return (string[])result.ToArray(typeof(string));
		}

		/// <summary>
		/// What the current user may do in the folder, found by trying: listing gives Read,
		/// creating a file gives Create (and Write), deleting it again gives Delete.
		/// </summary>
		public static AccessRights GetAccessRights(string path)
		{
			AccessRights rights = AccessRights.None;
			try
			{
				Directory.GetFileSystemEntries(path);
				rights |= AccessRights.Read;
			}
			catch
			{
			}
			string probe = Path.Combine(path, "~" + Guid.NewGuid().ToString("N") + ".tmp");
			try
			{
				System.IO.File.Create(probe).Close();
				rights |= AccessRights.Create;
				System.IO.File.Delete(probe);
				rights |= AccessRights.Delete;
			}
			catch
			{
			}
			return rights;
		}

		/// <summary>
		/// A folder path beside <paramref name="path"/> ending in <paramref name="suffix"/> that
		/// nothing uses yet.
		/// </summary>
		public static string GetTemporaryFolderPath(string path, string suffix)
		{
			path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
			string candidate = path + suffix;
			for (int hint = 2; Directory.Exists(candidate) || System.IO.File.Exists(candidate); hint++)
				candidate = path + "~" + hint + suffix;
			return candidate;
		}

		public static string CreateTemporaryFolder(string path, string suffix)
		{
			string folder = GetTemporaryFolderPath(path, suffix);
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Creates a new folder in the temporary folder whose name starts with <paramref name="prefix"/>.
		/// </summary>
		public static string CreateTemporaryFolder(string prefix)
		{
			return CreateTemporaryFolder(Path.Combine(Path.GetTempPath(), prefix), "");
		}

		private static bool Matches(string name, string[] patterns)
		{
			if (patterns == null)
				return false;
			foreach (string pattern in patterns)
			{
				string expression = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
				if (Regex.IsMatch(name, expression, RegexOptions.IgnoreCase))
					return true;
			}
			return false;
		}
	}
}
