/*
 * Reads and writes a folder's shell customization as key=value lines in its desktop.ini. Every
 * property goes through GetValue or SetValue, which re-read the file on each call; SetValue
 * rewrites the whole file and marks the folder as a system folder, and Reset undoes both.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Gardatra.IO
{
	/// <summary>
	/// The shell's look of a folder, kept in its desktop.ini ([.ShellClassInfo]); the folder
	/// carries the system attribute while it has one.
	/// </summary>
	public class FolderInfo
	{
		private const string Section = "[.ShellClassInfo]";
		private string path;

		public FolderInfo(string path)
		{
			this.path = path;
		}

		private string IniPath
		{
			get { return Path.Combine(path, "desktop.ini"); }
		}

		public bool IsSystemFolder
		{
			get { return (System.IO.File.GetAttributes(path) & FileAttributes.System) != 0; }
		}

		public bool ConfirmFileOperations
		{
			// A missing key reads as null, not "0", so confirmation defaults to on.
			get { return GetValue("ConfirmFileOp") != "0"; }
			set { SetValue("ConfirmFileOp", value ? "1" : "0"); }
		}

		public string IconFile
		{
			get { return GetValue("IconFile"); }
			set { SetValue("IconFile", value); }
		}

		public int IconIndex
		{
			get
			{
				string value = GetValue("IconIndex");
				// A missing key reads as 0; a non-numeric value makes Int32.Parse throw
				// FormatException.
				return value == null ? 0 : Int32.Parse(value);
			}
			set { SetValue("IconIndex", value.ToString()); }
		}

		public string InfoTip
		{
			get { return GetValue("InfoTip"); }
			set { SetValue("InfoTip", value); }
		}

		/// <summary>
		/// Takes the customization away: deletes desktop.ini and clears the folder's system
		/// and read-only attributes, so the folder can be deleted like any other.
		/// </summary>
		public void Reset()
		{
			if (System.IO.File.Exists(IniPath))
			{
				System.IO.File.SetAttributes(IniPath, FileAttributes.Normal);
				System.IO.File.Delete(IniPath);
			}
			// Replaces every folder attribute with plain Directory, dropping hidden and others
			// too.
			System.IO.File.SetAttributes(path, FileAttributes.Directory);
		}

		private string GetValue(string key)
		{
			if (!System.IO.File.Exists(IniPath))
				return null;
			foreach (string line in System.IO.File.ReadAllLines(IniPath))
			{
				// The first line with this prefix wins, whatever section it sits in.
				if (line.StartsWith(key + "="))
					return line.Substring(key.Length + 1);
			}
			return null;
		}

		private void SetValue(string key, string value)
		{
			ArrayList lines = new ArrayList();
			if (System.IO.File.Exists(IniPath))
			{
				// The hidden and system bits are cleared first so the file can be rewritten.
				System.IO.File.SetAttributes(IniPath, FileAttributes.Normal);
				foreach (string line in System.IO.File.ReadAllLines(IniPath))
				{
					// Every old line for the key is dropped, so the key is never duplicated.
					if (!line.StartsWith(key + "="))
						lines.Add(line);
				}
			}
			if (lines.IndexOf(Section) == -1)
				lines.Insert(0, Section);
			// The key goes right after the header, e.g. "[.ShellClassInfo]", "IconIndex=3",
			// "InfoTip=x".
			lines.Insert(lines.IndexOf(Section) + 1, key + "=" + value);
			System.IO.File.WriteAllLines(IniPath, (string[]) lines.ToArray(typeof(string)), Encoding.Unicode);
			System.IO.File.SetAttributes(IniPath, FileAttributes.Hidden | FileAttributes.System);
			System.IO.File.SetAttributes(path, System.IO.File.GetAttributes(path) | FileAttributes.System);
		}
	}
}
