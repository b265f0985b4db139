/*
 * Creates a GDI+ font from a System.Drawing.Font and a device context handle by way of a LOGFONT;
 * a nonzero status throws, and Font exposes the raw handle until Dispose deletes it.
 */
using System;
using System.Runtime.InteropServices;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	internal class GdiPlusFont : IDisposable
	{
		private IntPtr nativeFont;

		public GdiPlusFont (IntPtr hdc, System.Drawing.Font font)
		{
			NativeGdi.LOGFONT logFont = new NativeGdi.LOGFONT ();
			// ToLogFont fills the LOGFONT in place, so it has to run before
			// GdipCreateFontFromLogfontW reads it.
			font.ToLogFont (logFont);
			Int32 status = GdiPlus.GdipCreateFontFromLogfontW (new HandleRef (null, hdc), logFont, out nativeFont);
			if (status != 0)
				throw GdiPlus.StatusException (status);
		}

		public void Dispose ()
		{
			if (nativeFont != IntPtr.Zero)
			{
				GdiPlus.GdipDeleteFont (new HandleRef (this, nativeFont));
				nativeFont = IntPtr.Zero;
			}
		}

		public IntPtr Font
		{
			get { return nativeFont; }
		}
	}
}
