// Stand-in for the shell's link object (IShellLink, IPersistFile) where there is no Windows shell.
namespace Gardatra.IO.Interop
{
	using System;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Stand-in for the shell's ShellLink object where the Windows shell is missing (Mono on Unix):
	/// it keeps the link's target, arguments, working folder, description, icon, hotkey and show
	/// command, and its IPersistFile saves and loads them in an own simple .lnk format (a header
	/// line, then the values length-prefixed in UTF-8), not the Windows binary format.
	/// </summary>
	internal sealed class ManagedShellLink : NativeMethods.IShellLinkA, NativeMethods.IPersistFile
	{
		private const string Header = "Gardatra shell link 1";
		private static readonly Guid ClassId = new Guid("00021401-0000-0000-C000-000000000046");

		private string path = "";
		private string arguments = "";
		private string workingDirectory = "";
		private string description = "";
		private string iconPath = "";
		private int iconIndex;
		private short hotkey;
		private int showCmd = NativeMethods.SW_SHOWNORMAL;
		private string currentFile;
		private bool dirty;

		/// <summary>
		/// Copies as much of the text as the caller's buffer holds, less the terminator, as the
		/// shell does.
		/// </summary>
		private static void Fill(StringBuilder buffer, string text, int capacity)
		{
			buffer.Length = 0;
			buffer.Append(text.Length < capacity ? text : text.Substring(0, Math.Max(capacity - 1, 0)));
		}

		private string Set(string value)
		{
			dirty = true;
			return value == null ? "" : value;
		}

		public void GetPath(StringBuilder file, int maxPath, out NativeMethods.WIN32_FIND_DATAA findData, NativeMethods.SLGP_FLAGS flags)
		{
			findData = new NativeMethods.WIN32_FIND_DATAA();
			Fill(file, path, maxPath);
		}

		public void GetIDList(out IntPtr idList)
		{
			throw new NotSupportedException();
		}

		public void SetIDList(IntPtr idList)
		{
			throw new NotSupportedException();
		}

		public void GetDescription(StringBuilder name, int maxName)
		{
			Fill(name, description, maxName);
		}

		public void SetDescription(string name)
		{
			description = Set(name);
		}

		public void GetWorkingDirectory(StringBuilder dir, int maxPath)
		{
			Fill(dir, workingDirectory, maxPath);
		}

		public void SetWorkingDirectory(string dir)
		{
			workingDirectory = Set(dir);
		}

		public void GetArguments(StringBuilder args, int maxPath)
		{
			Fill(args, arguments, maxPath);
		}

		public void SetArguments(string args)
		{
			arguments = Set(args);
		}

		public void GetHotkey(out short hotkey)
		{
			hotkey = this.hotkey;
		}

		public void SetHotkey(short hotkey)
		{
			dirty = true;
			this.hotkey = hotkey;
		}

		public void GetShowCmd(out int showCmd)
		{
			showCmd = this.showCmd;
		}

		public void SetShowCmd(int showCmd)
		{
			dirty = true;
			this.showCmd = showCmd;
		}

		public void GetIconLocation(StringBuilder iconPath, int iconPathLength, out int icon)
		{
			Fill(iconPath, this.iconPath, iconPathLength);
			icon = iconIndex;
		}

		public void SetIconLocation(string iconPath, int icon)
		{
			this.iconPath = Set(iconPath);
			iconIndex = icon;
		}

		public void SetRelativePath(string pathRel, int reserved)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Nothing to look for: the target is kept as a plain path.
		/// </summary>
		public void Resolve(IntPtr hwnd, int flags)
		{
		}

		public void SetPath(string file)
		{
			path = Set(file);
		}

		public void GetClassID(out Guid classId)
		{
			classId = ClassId;
		}

		public int IsDirty()
		{
			return dirty ? 0 : 1;	// S_OK, S_FALSE
		}

		public void Load(string fileName, int mode)
		{
			using (BinaryReader reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.UTF8))
			{
				if (reader.ReadString() != Header)
				{
					throw new IOException("Not a shell link: " + fileName);
				}
				path = reader.ReadString();
				arguments = reader.ReadString();
				workingDirectory = reader.ReadString();
				description = reader.ReadString();
				iconPath = reader.ReadString();
				iconIndex = reader.ReadInt32();
				hotkey = reader.ReadInt16();
				showCmd = reader.ReadInt32();
			}
			currentFile = fileName;
			dirty = false;
		}

		/// <summary>
		/// A null name saves to the current file.
		/// </summary>
		public void Save(string fileName, bool remember)
		{
			string target = fileName == null ? currentFile : fileName;
			using (BinaryWriter writer = new BinaryWriter(new FileStream(target, FileMode.Create, FileAccess.Write), Encoding.UTF8))
			{
				writer.Write(Header);
				writer.Write(path);
				writer.Write(arguments);
				writer.Write(workingDirectory);
				writer.Write(description);
				writer.Write(iconPath);
				writer.Write(iconIndex);
				writer.Write(hotkey);
				writer.Write(showCmd);
			}
			if (remember || fileName == null)
			{
				currentFile = target;
				dirty = false;
			}
		}

		public void SaveCompleted(string fileName)
		{
		}

		public void GetCurFile(out string fileName)
		{
			fileName = currentFile;
		}
	}
}
