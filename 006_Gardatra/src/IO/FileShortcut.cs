using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Gardatra.IO 
{
	using Gardatra.IO.Interop;

	/// <summary>
	/// Represents a shell link (.lnk) shortcut.
	/// </summary>
	public class FileShortcut: ShellShortcut 
	{
		/// <summary>
		/// This is the ANSI form of the interface, so strings pass through the system code page.
		/// </summary>
		NativeMethods.IShellLinkA shellLink;

		/// <summary>
		/// Initializes a new instance of the <see cref="FileShortcut"/> class.
		/// </summary>
		/// <param name="fileName">File name of the shortcut</param>
		public FileShortcut(string fileName) : base(fileName)
		{
			Initialize();
		}


		/// <summary>
		/// Opens an existing shell shortcut.
		/// </summary>
		/// <param name="fileName">Name of the shortcut file to be open.</param>
		/// <returns>New instance of a shortcut.</returns>
		public static FileShortcut FromFile(string fileName) 
		{
			if (!File.Exists(fileName)) 
			{
				throw new FileNotFoundException(Messages.Message[ResIO.ShortcutFileNotFound], fileName);
			}

			return new FileShortcut(fileName);
		}

		/// <summary>
		/// Gets or sets the arguments passed to the target when the shortcut is run.
		/// </summary>
		public virtual string Arguments
		{
			get
			{
				// The returned text is limited to the buffer capacity: 1024 characters here and
				// for Description, and 260 for paths.
				StringBuilder buffer = new StringBuilder(1024);
				shellLink.GetArguments(buffer, buffer.Capacity);
				return buffer.ToString();
			}
			set
			{
				shellLink.SetArguments(value);
			}
		}

		/// <summary>
		/// Gets or sets the description of the start menu item.
		/// </summary>
		public virtual string Description
		{
			get
			{
				StringBuilder buffer = new StringBuilder(1024);
				shellLink.GetDescription(buffer, buffer.Capacity);
				return buffer.ToString();
			}
			set
			{
				shellLink.SetDescription(value);
			}
		}

		/// <summary>
		/// Gets or sets the name of the file the shortcut executes.
		/// </summary>
		public virtual string TargetFileName
		{
			get
			{
				NativeMethods.WIN32_FIND_DATAA findData;
				StringBuilder buffer = new StringBuilder(PathUtility.MaximumPathLength);
				// SLGP_UNCPRIORITY asks for the UNC form of the target path where one exists.
				shellLink.GetPath(buffer, buffer.Capacity, out findData, NativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY);
				return buffer.ToString();
			}
			set
			{
				shellLink.SetPath(value);
			}
		}

		/// <summary>
		/// A string shortcut value that contains the directory that is assigned when
		/// the shortcut is selected from the start menu or from a toolbar.
		/// </summary>
		public override string WorkingDirectory 
		{
			get {
				StringBuilder buffer = new StringBuilder(PathUtility.MaximumPathLength);
				shellLink.GetWorkingDirectory(buffer, buffer.Capacity);
				return buffer.ToString();
			}
			set {
				shellLink.SetWorkingDirectory(value);
			}
		}

		/// <summary>
		/// Gets or sets the file name of the icon.
		/// </summary>
		public override string IconFileName
		{
			get 
			{
				StringBuilder buffer = new StringBuilder(PathUtility.MaximumPathLength);
				int iIcon;
				shellLink.GetIconLocation(buffer, buffer.Capacity, out iIcon);
				return buffer.ToString();
			}
			set 
			{
				// The icon file and index are set in one call, so the current index is read first
				// to keep it. The IconIndex setter does the same with the file name.
				shellLink.SetIconLocation(value, IconIndex);
			}
		}

		/// <summary>
		/// Gets or sets the hotkeys for this shortcut.
		/// </summary>
		public override ShortcutHotkeys Hotkey 
		{
			get 
			{
				short hotkey;
				shellLink.GetHotkey(out hotkey);
				return(ShortcutHotkeys)hotkey;
			}
			set 
			{
				shellLink.SetHotkey((short)value);
			}
		}

		/// <summary>
		/// Gets or sets the zero-based icon index.
		/// </summary>
		public override int IconIndex
		{
			get 
			{
				StringBuilder buffer = new StringBuilder(PathUtility.MaximumPathLength);
				int iIcon;
				shellLink.GetIconLocation(buffer, buffer.Capacity, out iIcon);
				return iIcon;
			}
			set 
			{
				shellLink.SetIconLocation(IconFileName, value);
			}
		}

		/// <summary>
		/// Gets or sets the window style.
		/// </summary>
		/// <remarks>
		/// Only the following values are accepted:
		/// - ProcessWindowStyle.Normal
		/// - ProcessWindowStyle.Maximixed
		/// - ProcessWindowStyle.Minimized
		/// </remarks>
		public override ProcessWindowStyle WindowStyle 
		{
			get 
			{
				int style;
				shellLink.GetShowCmd(out style);
				// Both minimized show commands read back as Minimized. Any other value reads as
				// Normal.
				switch (style)
				{
					case NativeMethods.SW_SHOWMINIMIZED:
					case NativeMethods.SW_SHOWMINNOACTIVE:
						return ProcessWindowStyle.Minimized;
					case NativeMethods.SW_SHOWMAXIMIZED:
						return ProcessWindowStyle.Maximized;
					default:
						return ProcessWindowStyle.Normal;
				}
			}
			set 
			{
				int style;
				switch (value)
				{
					case ProcessWindowStyle.Normal:
						style = NativeMethods.SW_SHOWNORMAL;
						break;
					case ProcessWindowStyle.Minimized:
						// Minimized is stored as SW_SHOWMINNOACTIVE, which the getter maps back to
						// Minimized.
						style = NativeMethods.SW_SHOWMINNOACTIVE;
						break;
					case ProcessWindowStyle.Maximized:
						style = NativeMethods.SW_SHOWMAXIMIZED;
						break;
					default:
						throw new ArgumentException(Messages.Message[ResIO.UnsupportedWindowStyle]);
				}
				shellLink.SetShowCmd(style);
			}
		}

		/// <summary>
		/// Closes the SellShortcut and releases the resources.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			// The COM object is released on both the dispose and finalizer paths. The null check
			// makes a second call do nothing.
			if (shellLink != null) 
			{
				// The managed stand-in of the shell link (off Windows) has no COM object to release.
				if (Marshal.IsComObject(shellLink)) Marshal.ReleaseComObject(shellLink);
				shellLink = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Writes the shortcut to disk.
		/// </summary>
		public override void Save()
		{
			// Saves to FileName. Passing true makes that file the object's current file.
			NativeMethods.IPersistFile persistor = (NativeMethods.IPersistFile)shellLink;
			persistor.Save(FileName, true);
		}

		/// <summary>
		/// Provides access to the underlying shell link.
		/// </summary>
		protected object ShellLink 
		{
			get 
			{
				return shellLink;
			}
		}


		/// <summary>
		/// An existing file is loaded. Otherwise the shortcut starts empty and the file is created
		/// by Save.
		/// </summary>
		void Initialize() 
		{
			try 
			{
				// Any failure to create the COM object or cast it is reported as IOException.
				this.shellLink = NativeMethods.CreateShellLink();
			} 
			catch (Exception exception) 
			{
				throw new IOException(Messages.Message[ResIO.NoShellLinkInterface], exception);
			} 
			catch 
			{
				throw new IOException(Messages.Message[ResIO.NoShellLinkInterface]);
			}

			// Load the existing shortcut if the file already exists.
			if (FileName.Length != 0 && File.Exists(FileName)) 
			{
				NativeMethods.IPersistFile persistor;
				
				try 
				{
					persistor = (NativeMethods.IPersistFile) shellLink;
				} 
				catch (Exception exception) 
				{
					throw new IOException(Messages.Message[ResIO.NoPersistFileInterface], exception);
				} 
				catch 
				{
					throw new IOException(Messages.Message[ResIO.NoPersistFileInterface]);
				}

				// Mode 0 opens the file for reading; the file is written only by Save.
				persistor.Load(FileName, 0);
			}

		}
	}

}
