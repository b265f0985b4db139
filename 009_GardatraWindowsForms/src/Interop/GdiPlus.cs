/*
 * Declares the gdiplus.dll flat calls that create and delete fonts, solid brushes and graphics
 * objects and that draw text at given glyph positions. Each create call's out pointer must later
 * go to its matching delete call, and any non-zero status can be turned into an exception by
 * StatusException.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Windows.Forms.Interop {
	/// <summary>
	/// The flat GDI+ functions that this library calls directly.
	/// </summary>
	internal sealed class GdiPlus {
		private GdiPlus() {}

		/// <summary>
		/// Two floats laid out in order, so an array of these reaches GdipDrawDriverString as one
		/// position per glyph.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct GPPOINTF {
			public float X;
			public float Y;
		}

		/// <summary>
		/// Turns a GDI+ status other than Ok into an exception.
		/// </summary>
		public static Exception StatusException(int status) {
			// Maps status 2 to ArgumentException, 3 to OutOfMemoryException and 6 to
			// NotImplementedException; every other value, 0 included, becomes an ExternalException
			// whose ErrorCode is the status.
			switch (status) {
				case 2: return new ArgumentException();
				case 3: return new OutOfMemoryException();
				case 6: return new NotImplementedException();
				default: return new ExternalException("GDI+ status " + status, status);
			}
		}

		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode)]
		public static extern int GdipCreateFontFromLogfontW(HandleRef hdc, [In] NativeGdi.LOGFONT logFont, out IntPtr font);

		[DllImport("gdiplus.dll")]
		public static extern int GdipDeleteFont(HandleRef font);

		[DllImport("gdiplus.dll")]
		public static extern int GdipCreateSolidFill(int argb, out IntPtr brush);

		[DllImport("gdiplus.dll")]
		public static extern int GdipDeleteBrush(HandleRef brush);

		[DllImport("gdiplus.dll")]
		public static extern int GdipCreateFromHDC(HandleRef hdc, out IntPtr graphics);

		[DllImport("gdiplus.dll")]
		public static extern int GdipDeleteGraphics(HandleRef graphics);

		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode)]
		public static extern int GdipDrawDriverString(HandleRef graphics, string text, int length, HandleRef font, HandleRef brush, GPPOINTF[] positions, int flags, IntPtr matrix);
	}
}
