using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Gardatra.Windows.Forms.Interop {
	/// <summary>
	/// The gdi32 and user32 drawing functions, structures and constants that this library calls.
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

			public RECT() {}

			public RECT(int l, int t, int r, int b) {
				this.l = l;
				this.t = t;
				this.r = r;
				this.b = b;
			}

			public Rectangle ToRectangle() {
				return Rectangle.FromLTRB(l, t, r, b);
			}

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
			private int lStructSize = Marshal.SizeOf(typeof(GCP_RESULTS));
			private IntPtr lpOutString;
			private IntPtr lpOrder;
			private IntPtr lpDx;
			private IntPtr lpCaretPos;
			private IntPtr lpClass;
			private IntPtr lpGlyphs;
			private int nGlyphs;
			private int nMaxFit;

			public GCP_RESULTS(string text) {
				nGlyphs = text.Length;
				lpDx = Marshal.AllocHGlobal(nGlyphs * 4 + 4);
				lpGlyphs = Marshal.AllocHGlobal(nGlyphs * 2 + 2);
			}

			/// <summary>The advance of each glyph.</summary>
			public int[] DX {
				get {
					int[] dx = new int[nGlyphs];
					Marshal.Copy(lpDx, dx, 0, nGlyphs);
					return dx;
				}
			}

			/// <summary>The glyph indices, one character each.</summary>
			public string Glyphs {
				get { return Marshal.PtrToStringUni(lpGlyphs, nGlyphs); }
			}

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

		[DllImport("gdi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int GetCharacterPlacement(HandleRef hdc, string text, int count, int maxExtent, [In, Out] GCP_RESULTS results, int flags);

		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdc, int x, int y, int width, int height, IntPtr hdcSource, int xSource, int ySource, int rop);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateSolidBrush(int color);

		[DllImport("gdi32.dll")]
		public static extern int ExcludeClipRect(IntPtr hdc, int left, int top, int right, int bottom);

		[DllImport("gdi32.dll")]
		public static extern int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom);

		[DllImport("gdi32.dll")]
		public static extern int OffsetClipRgn(IntPtr hdc, int x, int y);

		[DllImport("gdi32.dll")]
		public static extern bool OffsetWindowOrgEx(IntPtr hdc, int x, int y, IntPtr point);

		[DllImport("gdi32.dll")]
		public static extern bool RestoreDC(IntPtr hdc, int savedDC);

		[DllImport("gdi32.dll")]
		public static extern int SaveDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern int SelectClipRgn(IntPtr hdc, IntPtr hRgn);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(HandleRef hdc, HandleRef hObject);

		[DllImport("user32.dll")]
		public static extern int FillRect(IntPtr hdc, [In] RECT rect, IntPtr hBrush);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgnClip, int flags);

		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

		[DllImport("user32.dll")]
		public static extern IntPtr GetSysColorBrush(int index);

		[DllImport("user32.dll")]
		public static extern bool GetMenuItemRect(IntPtr hWnd, IntPtr hMenu, int item, [In, Out] RECT rect);
	}
}
