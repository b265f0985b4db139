using System;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using Gardatra.IO.Interop;

namespace Gardatra.IO
{
	/// <summary>
	/// Represents a shell shortcut (link).
	/// </summary>
	public abstract class ShellShortcut: IDisposable
	{
		private string fileName;

		/// <summary>
		/// A string shortcut value that contains the directory that is assigned when
		/// the shortcut is selected from the start menu or from a toolbar.
		/// </summary>
		public abstract string WorkingDirectory 
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the file name of the icon.
		/// </summary>
		public abstract string IconFileName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the zero-based icon index.
		/// </summary>
		public abstract int IconIndex
		{
			get;
			set;
		}

		#region Public

		/// <summary>
		/// Gets or sets the window style.
		/// </summary>
		/// <remarks>
		/// Only the following values are accepted:
		/// - ProcessWindowStyle.Normal
		/// - ProcessWindowStyle.Maximixed
		/// - ProcessWindowStyle.Minimized
		/// </remarks>
		public abstract ProcessWindowStyle WindowStyle 
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the hotkeys for this shortcut.
		/// </summary>
		public abstract ShortcutHotkeys Hotkey 
		{
			get;
			set;
		}

		/// <summary>
		/// Writes the shortcut to disk.
		/// </summary>
		public abstract void Save();

		#endregion
		#region Protected

		/// <summary>
		/// Initializes a new instance of the <see cref="ShellShortcut"/> class with the specified file name.
		/// </summary>
		/// <param name="fileName">File name of the shortcut.</param>
		protected ShellShortcut(string fileName)
		{
			// An empty name throws ArgumentException; a null name fails here when Length is read.
			if (fileName.Length == 0) {
				throw new ArgumentException(Messages.Message[ResIO.InvalidFileName]);
			}
			this.fileName = fileName;
		}
		#endregion

		#region Static
		/// <summary>
		/// Opens an existing shell shortcut.
		/// </summary>
		/// <param name="fileName">Name of the shortcut file to be open.</param>
		/// <returns>New instance of a shortcut.</returns>
		/// <remarks>
		/// The format of the shortcut is determined by the file extension.
		/// </remarks>
		public static ShellShortcut FromFile(string fileName)
		{
			// Existence is checked first, so a missing file reports FileNotFoundException rather
			// than a format error.
			if (!File.Exists(fileName))
			{
				throw new FileNotFoundException(String.Format(CultureInfo.CurrentCulture, Messages.Message[ResIO.ShortcutFileNotFound], fileName));
			}

			// The extension is compared case-insensitively with the invariant culture, so ".LNK"
			// matches. Any other extension, or none, throws IOException.
			string ext = Path.GetExtension(fileName);
			if (String.Compare(ext, ".lnk", true, CultureInfo.InvariantCulture) == 0)
			{
				return new FileShortcut(fileName);
			}
			else if (String.Compare(ext, ".url", true, CultureInfo.InvariantCulture) == 0)
			{
				return new UrlShortcut(fileName);
			}
			else 
			{
				throw new IOException(Messages.Message[ResIO.UnknownShortcutFormat]);
			}
		}
		#endregion

		/// <summary>
		/// Releases all the resources associated with the <see cref="ShellShortcut"/> instance.
		/// </summary>
		~ShellShortcut()
		{
			Dispose(false);
		}

		/// <summary>
		/// The file name of the shortcut.
		/// </summary>
		public string FileName 
		{
			get 
			{
				return fileName;
			}
		}

		#region Not Exposed

		/// <summary>
		/// Closes the SellShortcut and releases the resources.
		/// </summary>
		/// <remarks>
		/// Call the <see cref="Save"/> method to save the shortcut back to disk before closing it.
		/// </remarks>
		public virtual void Close()
		{
			// Close does not save. Changes are lost unless Save is called first.
			Dispose(true);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ShellShortcut"/> instance.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing) 
		{
			// Subclasses release their own resources and then call this. Finalization is
			// suppressed only on an explicit dispose.
			if (disposing) 
			{
				GC.SuppressFinalize(this);
			}
		}

        /// <summary>
        /// Same effect as Close.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
        }
		#endregion
	}
}
