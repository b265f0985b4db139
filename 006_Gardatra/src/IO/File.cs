namespace Gardatra.IO
{
	using System;
	using System.IO;
	using System.Text;

	/// <summary>
	/// File helpers on top of <see cref="System.IO.File"/>: deletion that reports its result,
	/// safe and temporary file names, and file sizes.
	/// </summary>
	public sealed class File
	{
		private const string WindowsInvalidChars = "\\/:*?\"<>|";

		private File()
		{
		}

		public static bool Exists(string path)
		{
			return System.IO.File.Exists(path);
		}

		public static void Delete(string path)
		{
			System.IO.File.Delete(path);
		}

		/// <summary>
		/// Deletes the file; with <paramref name="force"/> a read-only file is deleted too and
		/// a failure is answered with false instead of an exception. True when the file is gone.
		/// </summary>
		public static bool Delete(string path, bool force)
		{
			if (path == null || !System.IO.File.Exists(path))
				return true;
			if (!force)
			{
				System.IO.File.Delete(path);
				return true;
			}
			try
			{
				ResetReadOnly(path);
				System.IO.File.Delete(path);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return !System.IO.File.Exists(path);
		}

		public static void Move(string sourceFileName, string destFileName)
		{
			System.IO.File.Move(sourceFileName, destFileName);
		}

		public static void Copy(string sourceFileName, string destFileName)
		{
			System.IO.File.Copy(sourceFileName, destFileName);
		}

		public static void Copy(string sourceFileName, string destFileName, bool overwrite)
		{
			System.IO.File.Copy(sourceFileName, destFileName, overwrite);
		}

		/// <summary>
		/// Copies the file; with <paramref name="force"/> a read-only target is overwritten too.
		/// </summary>
		public static void Copy(string sourceFileName, string destFileName, bool overwrite, bool force)
		{
			if (force && overwrite && System.IO.File.Exists(destFileName))
				ResetReadOnly(destFileName);
			System.IO.File.Copy(sourceFileName, destFileName, overwrite);
		}

		public static FileStream Create(string path)
		{
			return System.IO.File.Create(path);
		}

		public static FileStream Open(string path, FileMode mode)
		{
			return System.IO.File.Open(path, mode);
		}

		public static FileStream Open(string path, FileMode mode, FileAccess access)
		{
			return System.IO.File.Open(path, mode, access);
		}

		public static FileStream OpenRead(string path)
		{
			return System.IO.File.OpenRead(path);
		}

		public static DateTime GetLastWriteTime(string path)
		{
			return System.IO.File.GetLastWriteTime(path);
		}

		public static void ResetReadOnly(string path)
		{
			FileAttributes attributes = System.IO.File.GetAttributes(path);
			if ((attributes & FileAttributes.ReadOnly) != 0)
				System.IO.File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
		}

		/// <summary>
		/// Size the file takes on disk; files are not compressed here, so it is the file length.
		/// </summary>
		public static long GetCompressedFileSize(string path)
		{
			return new FileInfo(path).Length;
		}

		/// <summary>
		/// The short form of the path; long and short forms are the same on this platform.
		/// </summary>
		public static string GetShortPath(string path)
		{
			return Path.GetFullPath(path);
		}

		/// <summary>
		/// Root of the volume that holds the path, e.g. "C:\" or "/".
		/// </summary>
		public static string GetVolumePath(string path)
		{
			return Path.GetPathRoot(Path.GetFullPath(path));
		}

		/// <summary>
		/// True when the path is well formed and names a file, whether or not it exists.
		/// </summary>
		public static bool IsPathValid(string path)
		{
			if (path == null || path.Trim().Length == 0 || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			try
			{
				return Path.GetFileName(Path.GetFullPath(path)).Length != 0;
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
		/// Turns a name into a valid file name: invalid characters become '_', and an empty
		/// result gives <paramref name="defaultName"/>.
		/// </summary>
		public static string GetSafeFileName(string name, string defaultName)
		{
			if (name == null)
				return defaultName;
			StringBuilder builder = new StringBuilder(name.Trim());
			char[] invalid = Path.GetInvalidFileNameChars();
			for (int i = 0; i < builder.Length; i++)
			{
				if (Array.IndexOf(invalid, builder[i]) >= 0 || WindowsInvalidChars.IndexOf(builder[i]) >= 0 || builder[i] < ' ')
					builder[i] = '_';
			}
			string result = builder.ToString().TrimEnd('.', ' ');
			return result.Length == 0 ? defaultName : result;
		}

		public static string GetTemporaryFilePath(string path)
		{
			return GetTemporaryFilePath(path, ".tmp", TemporaryFileOptions.PathOnly);
		}

		/// <summary>
		/// A path beside <paramref name="path"/> ending in <paramref name="suffix"/> that no file
		/// uses yet ("name~2.tmp", ... on conflicts); unless PathOnly is given, the file is created
		/// empty to reserve it. UseExistingFiles takes the first candidate even if it exists.
		/// </summary>
		public static string GetTemporaryFilePath(string path, string suffix, TemporaryFileOptions options)
		{
			string directory = Path.GetDirectoryName(Path.GetFullPath(path));
			string name = Path.GetFileName(path);
			string extension = "";
			if ((options & (TemporaryFileOptions.RemoveExtension | TemporaryFileOptions.InsertSuffix)) != 0)
			{
				extension = Path.GetExtension(name);
				name = Path.GetFileNameWithoutExtension(name);
				if ((options & TemporaryFileOptions.RemoveExtension) != 0)
					extension = "";
			}
			int hint = (options & TemporaryFileOptions.InsertHint) != 0 ? 1 : 0;
			string candidate;
			while (true)
			{
				candidate = Path.Combine(directory, name + (hint > 0 ? "~" + hint : "") + suffix + extension);
				if ((options & TemporaryFileOptions.UseExistingFiles) != 0 || (!System.IO.File.Exists(candidate) && !Directory.Exists(candidate)))
					break;
				hint++;
			}
			if ((options & TemporaryFileOptions.PathOnly) == 0)
				System.IO.File.Create(candidate).Close();
			return candidate;
		}
	}
}
