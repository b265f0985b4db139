/*
 * Draws a slice of a string using glyphs and advance widths from GetCharacterPlacement instead of
 * GDI+ text layout. FromGraphics wraps the device context of a Graphics in a native GDI+ graphics
 * handle that the renderer owns. DrawString measures the whole text, takes the glyphs from start
 * for length positions, places each one at an explicit point and draws them with
 * GdipDrawDriverString. The handle is deleted by Dispose or by the finalizer, whichever runs
 * first.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using Gardatra.Windows.Forms.Gdi;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	public class FormattedTextRenderer : IDisposable
	{
		private IntPtr nativeGraphics;
		private Graphics graphics;

		private FormattedTextRenderer(IntPtr nativeGraphics, Graphics graphics)
		{
			this.nativeGraphics = nativeGraphics;
			// The field is assigned before the check, so the finalizer of an instance rejected
			// here sees a zero handle and deletes nothing.
			if (nativeGraphics == IntPtr.Zero)
			{
				throw new ArgumentNullException("nativeGraphics");
			}
			this.graphics = graphics;
		}

		~FormattedTextRenderer() 
		{
			Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only the native handle is released, not the wrapped Graphics; zeroing it makes a
			// second call do nothing.
			if (nativeGraphics != IntPtr.Zero)
			{
				GdiPlus.GdipDeleteGraphics(new HandleRef(this, nativeGraphics));
				nativeGraphics = IntPtr.Zero;
			}
		}

		public static FormattedTextRenderer FromGraphics(Graphics graphics)
		{
			using(DeviceContext dc = DeviceContext.FromGraphics(graphics, false))
			{
				IntPtr nativeGraphics = IntPtr.Zero;
				int status = GdiPlus.GdipCreateFromHDC(new HandleRef(null, dc.Handle), 
					out nativeGraphics);

				// A nonzero GDI+ status becomes an exception and no renderer is built.
				if (status != 0)
				{
					throw GdiPlus.StatusException(status);
				}

				return new FormattedTextRenderer(nativeGraphics, graphics);
			}
		}

		public float DrawString(
			string text, Font font, Color color, PointF pt, int start, int length)
		{
			try
			{
				using(DeviceContext dc = DeviceContext.FromGraphics(graphics, false))
				{
					using(GdiPlusFont gdiPlusFont = new GdiPlusFont(dc.Handle, font))
					{
						using(GdiFont hfont = new GdiFont(font.ToHfont(), false))
						{
							using (NativeGdi.GCP_RESULTS gcpResults = new NativeGdi.GCP_RESULTS(text))
							{
								using(dc.SelectObject(hfont))
								{
									// The whole text is measured with the font's GDI handle
									// selected into the DC, so DX holds an advance width for each
									// position; a zero return throws the last Win32 error.
									if(NativeGdi.GetCharacterPlacement(
										new HandleRef(dc, dc.Handle), 
										text, 
										text.Length, 
										0, 
										gcpResults, 
										0) == 0)
									{
										Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
									}
								}

								// The glyph origins lie on the baseline, one cell ascent, in design
								// units, below pt.Y; multiplying by Size / EmHeight converts it to
								// font units. For example, ascent 1854 at size 10 with em height
								// 2048 gives about 9.1.
								float ascent = 
									font.FontFamily.GetCellAscent(
									font.Style);          

								float y = pt.Y + 
									ascent * 
									font.Size / 
									font.FontFamily.GetEmHeight(
									font.Style);

								float x = pt.X;

								GdiPlus.GPPOINTF[] gpPointf = new GdiPlus.GPPOINTF[length];

								int[] offsets = gcpResults.DX;

								int currentIndex = 0;

								float newX = x;

								// Each glyph takes the current x, then x advances by its DX width;
								// with start 2, length 3, widths 7, 8 and 9 and pt.X 10, glyphs
								// sit at 10, 17 and 25, and 34 is returned.
								for (int i = start; i < start + length; i++)
								{
									gpPointf[currentIndex].X = x;
									gpPointf[currentIndex].Y = y;
									x = x + offsets[i];
									newX = x;
									currentIndex ++;
								}

								string s = gcpResults.Glyphs.Substring(start, length);

								using(GdiPlusBrush brush = new GdiPlusBrush(color))
								{
									int status = GdiPlus.GdipDrawDriverString(
										new HandleRef(this, nativeGraphics), 
										s,
										s.Length,
										new HandleRef(gdiPlusFont, gdiPlusFont.Font), 
										new HandleRef(brush, brush.Brush),
										gpPointf,
										0,
										IntPtr.Zero);

									if (status != 0)
									{
										throw GdiPlus.StatusException(status);
									}
								}

								// The result is pt.X plus the widths of the drawn glyphs, or pt.X
								// itself when length is zero.
								return newX;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Any failure, including a start or length outside the text, is rethrown wrapped
				// with the text in its message.
				throw new Exception(
					string.Format("An error occurred during string rendering : '{0}'.", text), ex);
			}
		}
	}
}
