/*
 * Each public method first tests Win32.IsWindows, calls the private DllImport of the same entry
 * point only when it is true, and otherwise returns the type's default: 0, false or IntPtr.Zero.
 * RECT and LOGFONT are classes, so they travel by reference and can be filled in place.
 * GCP_RESULTS owns unmanaged buffers; it must be created for the text, passed to
 * GetCharacterPlacement, read through DX and Glyphs, and only then disposed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Gardatra.Windows.Forms.Interop {
	/// <summary>
	/// The gdi32 and user32 drawing functions, structures and constants that this library calls.
	/// Where these libraries do not exist (Mono on Linux), each function stands in with an empty
	/// result and draws nothing, as Win32 does.
	/// </summary>
	internal sealed class NativeGdi {
		private NativeGdi() {}

		public const int MAX_PATH = 260;
		public const int IDOK = 1;
		public const int IDCANCEL = 2;

		/// <summary>
		/// A class, so that it can be passed as an optional (null) pointer and filled in place.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RECT {
			public int l;
			public int t;
			public int r;
			public int b;

			/// <summary>
			/// Leaves all four edges at 0, ready for a call that fills it in place.
			/// </summary>
			public RECT() {}

			public RECT(int l, int t, int r, int b) {
				this.l = l;
				this.t = t;
				this.r = r;
				this.b = b;
			}

			/// <summary>
			/// Rectangle.FromLTRB treats r and b as far edges, so RECT(10, 20, 110, 70) becomes a
			/// Rectangle at (10, 20) that is 100 wide and 50 high.
			/// </summary>
			public Rectangle ToRectangle() {
				return Rectangle.FromLTRB(l, t, r, b);
			}

			/// <summary>
			/// Right and Bottom are X+Width and Y+Height, so converting a Rectangle here and back
			/// through ToRectangle gives the same rectangle.
			/// </summary>
			public static explicit operator RECT(Rectangle rectangle) {
				return new RECT(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct POINT {
			public int x;
			public int y;

			public POINT(int x, int y) {
				this.x = x;
				this.y = y;
			}

			public Point ToPoint() {
				return new Point(x, y);
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class LOGFONT {
			/// <summary>
			/// Laid out as the Unicode LOGFONT, so GdipCreateFontFromLogfontW receives a pointer to
			/// it; lfFaceName marshals into a fixed 32-character buffer, and a longer name is cut
			/// short.
			/// </summary>
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}

		/// <summary>
		/// GCP_RESULTS with its buffers, sized for one text; Dispose frees them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class GCP_RESULTS : IDisposable {
			/// <summary>
			/// Set from this class's own marshalled size at construction, as the size the native
			/// call reads first.
			/// </summary>
			private int lStructSize = Marshal.SizeOf(typeof(GCP_RESULTS));
			/// <summary>
			/// lpOutString, lpOrder, lpCaretPos and lpClass are never assigned, so they stay
			/// IntPtr.Zero and no buffer is passed for them.
			/// </summary>
			private IntPtr lpOutString;
			private IntPtr lpOrder;
			private IntPtr lpDx;
			private IntPtr lpCaretPos;
			private IntPtr lpClass;
			private IntPtr lpGlyphs;
			private int nGlyphs;
			private int nMaxFit;

			/// <summary>
			/// nGlyphs starts as the text length; lpDx gets 4 bytes and lpGlyphs 2 bytes per
			/// character, each with one element to spare, so "abc" allocates 16 and 8 bytes and an
			/// empty string still allocates 4 and 2.
			/// </summary>
			public GCP_RESULTS(string text) {
				nGlyphs = text.Length;
				lpDx = Marshal.AllocHGlobal(nGlyphs * 4 + 4);
				lpGlyphs = Marshal.AllocHGlobal(nGlyphs * 2 + 2);
			}

			/// <summary>The advance of each glyph.</summary>
			public int[] DX {
				// Copies nGlyphs ints out of lpDx when read, so after GetCharacterPlacement it
				// follows the count written back into this object; it is only read before Dispose,
				// while lpDx is still allocated.
				get {
					int[] dx = new int[nGlyphs];
					Marshal.Copy(lpDx, dx, 0, nGlyphs);
					return dx;
				}
			}

			/// <summary>The glyph indices, one character each.</summary>
			public string Glyphs {
				// Reads nGlyphs 16-bit values from lpGlyphs; each character of the result is a
				// glyph index, not text.
				get { return Marshal.PtrToStringUni(lpGlyphs, nGlyphs); }
			}

			/// <summary>
			/// Frees each buffer once and zeroes its pointer, so a second Dispose frees nothing.
			/// </summary>
			public void Dispose() {
				if (lpDx != IntPtr.Zero) {
					Marshal.FreeHGlobal(lpDx);
					lpDx = IntPtr.Zero;
				}
				if (lpGlyphs != IntPtr.Zero) {
					Marshal.FreeHGlobal(lpGlyphs);
					lpGlyphs = IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// SetLastError lets a caller read Marshal.GetLastWin32Error after a zero result; [In, Out]
		/// copies the fields the call wrote, nGlyphs among them, back into results.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "GetCharacterPlacement")]
		private static extern int GetCharacterPlacementNative(HandleRef hdc, string text, int count, int maxExtent, [In, Out] GCP_RESULTS results, int flags);

		public static int GetCharacterPlacement(HandleRef hdc, string text, int count, int maxExtent, GCP_RESULTS results, int flags) {
			// Off Windows the result is 0, and results keeps the values it was constructed with.
			if (!Win32.IsWindows) {
				return default(int);
			}
			return GetCharacterPlacementNative(hdc, text, count, maxExtent, results, flags);
		}

		[DllImport("gdi32.dll", EntryPoint = "BitBlt")]
		private static extern bool BitBltNative(IntPtr hdc, int x, int y, int width, int height, IntPtr hdcSource, int xSource, int ySource, int rop);

		/// <summary>
		/// Copies a width by height block from hdcSource at (xSource, ySource) to hdc at (x, y)
		/// with raster operation rop; off Windows nothing is copied and the result is false.
		/// </summary>
		public static bool BitBlt(IntPtr hdc, int x, int y, int width, int height, IntPtr hdcSource, int xSource, int ySource, int rop) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return BitBltNative(hdc, x, y, width, height, hdcSource, xSource, ySource, rop);
		}

		[DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
		private static extern IntPtr CreateCompatibleDCNative(IntPtr hdc);

		/// <summary>
		/// Off Windows the context is IntPtr.Zero, and passing it on to DeleteDC only gives another
		/// false.
		/// </summary>
		public static IntPtr CreateCompatibleDC(IntPtr hdc) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return CreateCompatibleDCNative(hdc);
		}

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		private static extern bool DeleteDCNative(IntPtr hdc);

		public static bool DeleteDC(IntPtr hdc) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return DeleteDCNative(hdc);
		}

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		private static extern bool DeleteObjectNative(IntPtr hObject);

		public static bool DeleteObject(IntPtr hObject) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return DeleteObjectNative(hObject);
		}

		[DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
		private static extern IntPtr CreateSolidBrushNative(int color);

		/// <summary>
		/// color is a COLORREF int of the kind ColorTranslator.ToWin32 produces, not the ARGB that
		/// GdipCreateSolidFill takes.
		/// </summary>
		public static IntPtr CreateSolidBrush(int color) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return CreateSolidBrushNative(color);
		}

		[DllImport("gdi32.dll", EntryPoint = "ExcludeClipRect")]
		private static extern int ExcludeClipRectNative(IntPtr hdc, int left, int top, int right, int bottom);

		/// <summary>
		/// ExcludeClipRect removes the rectangle from the clipping region of hdc, and
		/// IntersectClipRect below keeps only the rectangle; off Windows both return 0 and clipping
		/// is unchanged.
		/// </summary>
		public static int ExcludeClipRect(IntPtr hdc, int left, int top, int right, int bottom) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return ExcludeClipRectNative(hdc, left, top, right, bottom);
		}

		[DllImport("gdi32.dll", EntryPoint = "IntersectClipRect")]
		private static extern int IntersectClipRectNative(IntPtr hdc, int left, int top, int right, int bottom);

		public static int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return IntersectClipRectNative(hdc, left, top, right, bottom);
		}

		[DllImport("gdi32.dll", EntryPoint = "OffsetClipRgn")]
		private static extern int OffsetClipRgnNative(IntPtr hdc, int x, int y);

		public static int OffsetClipRgn(IntPtr hdc, int x, int y) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return OffsetClipRgnNative(hdc, x, y);
		}

		[DllImport("gdi32.dll", EntryPoint = "OffsetWindowOrgEx")]
		private static extern bool OffsetWindowOrgExNative(IntPtr hdc, int x, int y, IntPtr point);

		/// <summary>
		/// point is a raw pointer that receives the previous origin; IntPtr.Zero asks for none.
		/// </summary>
		public static bool OffsetWindowOrgEx(IntPtr hdc, int x, int y, IntPtr point) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return OffsetWindowOrgExNative(hdc, x, y, point);
		}

		[DllImport("gdi32.dll", EntryPoint = "RestoreDC")]
		private static extern bool RestoreDCNative(IntPtr hdc, int savedDC);

		/// <summary>
		/// The level to restore is the non-zero value that SaveDC returned; off Windows SaveDC
		/// gives 0 and this returns false for any level.
		/// </summary>
		public static bool RestoreDC(IntPtr hdc, int savedDC) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return RestoreDCNative(hdc, savedDC);
		}

		[DllImport("gdi32.dll", EntryPoint = "SaveDC")]
		private static extern int SaveDCNative(IntPtr hdc);

		public static int SaveDC(IntPtr hdc) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return SaveDCNative(hdc);
		}

		[DllImport("gdi32.dll", EntryPoint = "SelectClipRgn")]
		private static extern int SelectClipRgnNative(IntPtr hdc, IntPtr hRgn);

		/// <summary>
		/// An hRgn of IntPtr.Zero removes the clipping region from hdc.
		/// </summary>
		public static int SelectClipRgn(IntPtr hdc, IntPtr hRgn) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return SelectClipRgnNative(hdc, hRgn);
		}

		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		private static extern IntPtr SelectObjectNative(HandleRef hdc, HandleRef hObject);

		/// <summary>
		/// Returns the object that was selected into hdc before, to be selected back afterwards;
		/// HandleRef keeps the wrappers of both handles alive until the call returns.
		/// </summary>
		public static IntPtr SelectObject(HandleRef hdc, HandleRef hObject) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return SelectObjectNative(hdc, hObject);
		}

		[DllImport("user32.dll", EntryPoint = "FillRect")]
		private static extern int FillRectNative(IntPtr hdc, [In] RECT rect, IntPtr hBrush);

		/// <summary>
		/// [In] keeps the marshaller from copying the RECT back, so rect is unchanged by the fill.
		/// </summary>
		public static int FillRect(IntPtr hdc, RECT rect, IntPtr hBrush) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return FillRectNative(hdc, rect, hBrush);
		}

		[DllImport("user32.dll", EntryPoint = "GetDC")]
		private static extern IntPtr GetDCNative(IntPtr hWnd);

		public static IntPtr GetDC(IntPtr hWnd) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return GetDCNative(hWnd);
		}

		[DllImport("user32.dll", EntryPoint = "GetDCEx")]
		private static extern IntPtr GetDCExNative(IntPtr hWnd, IntPtr hRgnClip, int flags);

		public static IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgnClip, int flags) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return GetDCExNative(hWnd, hRgnClip, flags);
		}

		[DllImport("user32.dll", EntryPoint = "GetWindowDC")]
		private static extern IntPtr GetWindowDCNative(IntPtr hWnd);

		public static IntPtr GetWindowDC(IntPtr hWnd) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return GetWindowDCNative(hWnd);
		}

		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		private static extern int ReleaseDCNative(IntPtr hWnd, IntPtr hdc);

		/// <summary>
		/// Every context from GetDC, GetDCEx or GetWindowDC is paired with ReleaseDC on the same
		/// window; off Windows all four return zero and nothing is released.
		/// </summary>
		public static int ReleaseDC(IntPtr hWnd, IntPtr hdc) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return ReleaseDCNative(hWnd, hdc);
		}

		[DllImport("user32.dll", EntryPoint = "GetSysColorBrush")]
		private static extern IntPtr GetSysColorBrushNative(int index);

		public static IntPtr GetSysColorBrush(int index) {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return GetSysColorBrushNative(index);
		}

		[DllImport("user32.dll", EntryPoint = "GetMenuItemRect")]
		private static extern bool GetMenuItemRectNative(IntPtr hWnd, IntPtr hMenu, int item, [In, Out] RECT rect);

		/// <summary>
		/// Fills rect in place with the item's rectangle through [In, Out]; off Windows rect keeps
		/// what it held and the result is false.
		/// </summary>
		public static bool GetMenuItemRect(IntPtr hWnd, IntPtr hMenu, int item, RECT rect) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return GetMenuItemRectNative(hWnd, hMenu, item, rect);
		}
	}
}
