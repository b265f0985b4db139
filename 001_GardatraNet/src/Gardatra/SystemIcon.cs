using System;
using System.Drawing;
using Microsoft.Win32;

namespace Gardatra.Win32
{
	/// <summary>
	/// Icons that the system registers for file types.
	/// </summary>
	internal static class SystemIcon
	{
		/// <summary>
		/// Reads the DefaultIcon ("file,index") of the type registered for an extension such as
		/// ".jpg" and extracts that icon.
		/// </summary>
		public static Icon GetIconByExtension(string extension, bool largeIcon)
		{
			string fileType = (string) Registry.ClassesRoot.OpenSubKey(extension).GetValue(String.Empty);
			string iconLocation = (string) Registry.ClassesRoot.OpenSubKey(fileType + "\\DefaultIcon").GetValue(String.Empty);
			int separator = iconLocation.LastIndexOf(',');
			int index = separator < 0 ? 0 : Int32.Parse(iconLocation.Substring(separator + 1));
			string file = (separator < 0 ? iconLocation : iconLocation.Substring(0, separator)).Trim('"');
			return Icon.FromHandle(DisplayIcon.FromResourceFile(Environment.ExpandEnvironmentVariables(file), index, largeIcon));
		}
	}
}
