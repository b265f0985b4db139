using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Small shell-style helpers for the user interface: shortening texts to a width, measuring
	/// them, formatting byte sizes and checking saved window bounds against the screens.
	/// </summary>
	public sealed class LightweightShell
	{
		private const string Ellipsis = "...";

		private LightweightShell() {}

		/// <summary>
		/// Tells whether a window with these bounds would be seen on one of the screens.
		/// </summary>
		public static bool ValidateRectangle(Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return false;
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.IntersectsWith(bounds))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Cuts a text to at most maxLength characters, ending it with an ellipsis.
		/// </summary>
		public static string GetShortenedString(string text, int maxLength)
		{
			if (text == null || text.Length <= maxLength)
				return text;
			if (maxLength <= Ellipsis.Length)
				return text.Substring(0, Math.Max(maxLength, 0));
			return text.Substring(0, maxLength - Ellipsis.Length) + Ellipsis;
		}

		/// <summary>
		/// Shortens a text to the width of the control, in the control's font.
		/// </summary>
		public static string GetShortenedString(Control control, string text)
		{
			return GetShortenedString(control, text, control.Font, control.Width);
		}

		/// <summary>
		/// Shortens a text to the given width, in the control's font.
		/// </summary>
		public static string GetShortenedString(Control control, string text, int width)
		{
			return GetShortenedString(control, text, control.Font, width);
		}

		/// <summary>
		/// Shortens a text to the given width by putting an ellipsis in place of its middle, so that
		/// both the start and the end (e.g. of a path) stay readable.
		/// </summary>
		public static string GetShortenedString(Control control, string text, Font font, int width)
		{
			if (text == null || text.Length == 0 || TextRenderer.MeasureText(text, font).Width <= width)
				return text;
			int head = text.Length / 2;
			int tail = text.Length - head;
			string result = Ellipsis;
			while (head > 0 || tail > 0)
			{
				if (head >= tail)
					head--;
				else
					tail--;
				result = text.Substring(0, head) + Ellipsis + text.Substring(text.Length - tail);
				if (TextRenderer.MeasureText(result, font).Width <= width)
					break;
			}
			return result;
		}

		/// <summary>
		/// Measures a text in the control's font.
		/// </summary>
		public static Size MeasureString(Control control, string text)
		{
			return TextRenderer.MeasureText(text, control.Font);
		}

		/// <summary>
		/// Formats a byte count with three significant digits, e.g. "532 bytes", "1.20 KB",
		/// "15.3 MB".
		/// </summary>
		public static string FormatByteSize(long size)
		{
			string[] units = new string[] { "KB", "MB", "GB", "TB", "PB" };
			if (size < 1024)
				return string.Format(CultureInfo.CurrentCulture, "{0} bytes", size);
			double value = size;
			int unit = -1;
			while (value >= 1000 && unit < units.Length - 1)
			{
				value /= 1024;
				unit++;
			}
			string format = value >= 100 ? "{0:0} {1}" : (value >= 10 ? "{0:0.0} {1}" : "{0:0.00} {1}");
			return string.Format(CultureInfo.CurrentCulture, format, value, units[unit]);
		}
	}
}
