/*
 * Reads an Internet shortcut once, in the constructor. Every line is trimmed, and a bracketed
 * header turns collection on or off. Key=value lines inside [InternetShortcut] go into a
 * case-insensitive table, where a later duplicate overwrites an earlier one. The getters read from
 * that table, and every setter and Save throw NotSupportedException.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Gardatra.IO
{
	/// <summary>
	/// Internet shortcut (.url file): the [InternetShortcut] section of an INI-style file. It can
	/// only be read; changes throw.
	/// </summary>
	public class UrlShortcut : ShellShortcut
	{
		private const string Section = "[InternetShortcut]";
		/// <summary>
		/// Ignoring case lets a line such as "url=..." answer a lookup for "URL".
		/// </summary>
		private System.Collections.Hashtable values = new System.Collections.Hashtable(StringComparer.OrdinalIgnoreCase);

		public UrlShortcut(string fileName) : base(fileName)
		{
			bool inSection = false;
			bool found = false;
			foreach (string rawLine in System.IO.File.ReadAllLines(fileName))
			{
				string line = rawLine.Trim();
				if (line.StartsWith("["))
				{
					// A second [InternetShortcut] section starts collecting again; any other
					// header stops it.
					inSection = string.Compare(line, Section, true, CultureInfo.InvariantCulture) == 0;
					found |= inSection;
				}
				else if (inSection && line.IndexOf('=') > 0)
				{
					// The line is split at its first '=', so values may contain '='. A line that
					// starts with '=' has no key and is skipped.
					values[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
				}
			}
			// A file with no [InternetShortcut] header throws even if it holds key=value lines.
			if (!found)
				throw new IOException(Messages.Message[ResIO.InvalidUrlShortcutFile]);
		}

		public string Url
		{
			// Null when the key is missing.
			get { return (string)values["URL"]; }
		}

		public override string WorkingDirectory
		{
			get { return (string)values["WorkingDirectory"]; }
			set { throw new NotSupportedException(Messages.Message[ResIO.CannotModifyUrlShortcut]); }
		}

		public override string IconFileName
		{
			get { return (string)values["IconFile"]; }
			set { throw new NotSupportedException(Messages.Message[ResIO.CannotModifyUrlShortcut]); }
		}

		public override int IconIndex
		{
			get { return ReadInt32("IconIndex"); }
			set { throw new NotSupportedException(Messages.Message[ResIO.CannotModifyUrlShortcut]); }
		}

		public override ProcessWindowStyle WindowStyle
		{
			get
			{
				// ShowCommand holds SW_ show values; a missing or unreadable value reads as 0 and
				// so as Normal.
				switch (ReadInt32("ShowCommand"))
				{
					case 2:
					case 7:
						return ProcessWindowStyle.Minimized;
					case 3:
						return ProcessWindowStyle.Maximized;
					default:
						return ProcessWindowStyle.Normal;
				}
			}
			set { throw new NotSupportedException(Messages.Message[ResIO.CannotModifyUrlShortcut]); }
		}

		public override ShortcutHotkeys Hotkey
		{
			// A missing or unreadable HotKey becomes 0.
			get { return (ShortcutHotkeys)ReadInt32("HotKey"); }
			set { throw new NotSupportedException(Messages.Message[ResIO.CannotModifyUrlShortcut]); }
		}

		public override void Save()
		{
			throw new NotSupportedException(Messages.Message[ResIO.CannotModifyUrlShortcut]);
		}

		private int ReadInt32(string name)
		{
			string value = (string)values[name];
			int result;
			// Missing and unparsable values both give 0, so they cannot be told apart from a
			// stored 0.
			return (value != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result)) ? result : 0;
		}
	}
}
