/*
 * Wraps a GDI+ solid-fill brush built from a Color's ARGB value; a nonzero creation status throws,
 * and Brush hands out the raw handle for GDI+ calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	internal class GdiPlusBrush : IDisposable
	{
		private IntPtr nativeBrush;

		public GdiPlusBrush (Color color)
		{
			Int32 status = GdiPlus.GdipCreateSolidFill (color.ToArgb (), out nativeBrush);
			if (status != 0)
				throw GdiPlus.StatusException (status);
		}

		public void Dispose ()
		{
			// Zeroing the field after deletion makes a second Dispose do nothing.
			if (nativeBrush != IntPtr.Zero)
			{
				GdiPlus.GdipDeleteBrush (new HandleRef(this, nativeBrush));
				nativeBrush = IntPtr.Zero;
			}
		}

		public IntPtr Brush
		{
			get { return nativeBrush; }
		}
	}
}
