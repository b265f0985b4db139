/*
 * Wraps the uxtheme.dll theme API for the theme classes. Each public wrapper converts
 * System.Drawing.Rectangle arguments to NativeGdi.RECT through an explicit conversion and forwards
 * them to a private extern that is bound by EntryPoint to the API function of the same name. The
 * wrapper returns that function's HRESULT unchanged. A theme handle comes from OpenThemeData and
 * is released with CloseThemeData, and the drawing and measuring calls take that handle and a
 * device context as HandleRef, so the objects owning them stay alive until the call returns.
 * Overloads that take an IntPtr in place of a rectangle pass null to the native call, so the
 * optional rectangle is always omitted, whatever pointer is given.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Themes.Interop {
	/// <summary>
	/// The uxtheme functions that the theme classes call; Rectangle arguments are passed on as RECT.
	/// </summary>
	internal sealed class Theme {
		/// <summary>
		/// Only static members are used, and the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private Theme() {}

		/// <summary>
		/// Sent as DrawThemeText's second flags argument, only when the gray mode is Grayed;
		/// otherwise that argument is 0.
		/// </summary>
		private const int DTT_GRAYED = 0x1;

		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error give the reason when OpenThemeData returns
		/// IntPtr.Zero because no theme data matches classList.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr OpenThemeData(HandleRef hWnd, string classList);

		[DllImport("uxtheme.dll")]
		public static extern int CloseThemeData(HandleRef hTheme);

		[DllImport("uxtheme.dll")]
		public static extern bool IsThemeActive();

		/// <summary>
		/// NativeGdi.RECT is a reference type here, since the overloads pass null for it, so each
		/// RECT goes as a pointer and null becomes a null pointer.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground")]
		private static extern int DrawThemeBackgroundNative(HandleRef hTheme, HandleRef hdc, int partId, int stateId, [In] NativeGdi.RECT rect, [In] NativeGdi.RECT clipRect);

		public static int DrawThemeBackground(HandleRef hTheme, HandleRef hdc, int partId, int stateId, Rectangle rect, Rectangle clipRect) {
			return DrawThemeBackgroundNative(hTheme, hdc, partId, stateId, (NativeGdi.RECT)rect, (NativeGdi.RECT)clipRect);
		}

		/// <summary>
		/// clipRect is IntPtr.Zero: the whole of rect is painted.
		/// </summary>
		public static int DrawThemeBackground(HandleRef hTheme, HandleRef hdc, int partId, int stateId, Rectangle rect, IntPtr clipRect) {
			// The clipRect value is never read, so even a non-zero pointer draws the whole rect
			// without clipping.
			return DrawThemeBackgroundNative(hTheme, hdc, partId, stateId, (NativeGdi.RECT)rect, null);
		}

		[DllImport("uxtheme.dll", EntryPoint = "DrawThemeText", CharSet = CharSet.Unicode)]
		private static extern int DrawThemeTextNative(HandleRef hTheme, HandleRef hdc, int partId, int stateId, string text, int count, int textFlags, int textFlags2, [In] NativeGdi.RECT rect);

		public static int DrawThemeText(HandleRef hTheme, HandleRef hdc, int partId, int stateId, string text, int count, ThemeTextOptions options, ThemeTextGrayMode grayMode, Rectangle rect) {
			// The options become the DT_* text flags. For example, ThemeTextGrayMode.Grayed sends
			// 0x1 as the second flags value, and any other mode sends 0.
			return DrawThemeTextNative(hTheme, hdc, partId, stateId, text, count, (int)options, grayMode == ThemeTextGrayMode.Grayed ? DTT_GRAYED : 0, (NativeGdi.RECT)rect);
		}

		[DllImport("uxtheme.dll", EntryPoint = "GetThemeTextExtent", CharSet = CharSet.Unicode)]
		private static extern int GetThemeTextExtentNative(HandleRef hTheme, HandleRef hdc, int partId, int stateId, string text, int count, int textFlags, [In] NativeGdi.RECT boundingRect, [In, Out] NativeGdi.RECT extentRect);

		/// <summary>
		/// Both rectangles are already RECT objects. extentRect is marshalled in and out, so the
		/// caller's object receives the measured extent.
		/// </summary>
		public static int GetThemeTextExtent(HandleRef hTheme, HandleRef hdc, int partId, int stateId, string text, int count, ThemeTextOptions options, NativeGdi.RECT boundingRect, NativeGdi.RECT extentRect) {
			return GetThemeTextExtentNative(hTheme, hdc, partId, stateId, text, count, (int)options, boundingRect, extentRect);
		}

		[DllImport("uxtheme.dll", EntryPoint = "DrawThemeEdge")]
		private static extern int DrawThemeEdgeNative(HandleRef hTheme, HandleRef hdc, int partId, int stateId, [In] NativeGdi.RECT destRect, int edge, int flags, [In, Out] NativeGdi.RECT contentRect);

		public static int DrawThemeEdge(HandleRef hTheme, HandleRef hdc, int partId, int stateId, Rectangle rect, ThemeBorderStyles edge, ThemeBorderOptions options, out NativeGdi.RECT contentRect) {
			// A fresh RECT is created before the call so that the native function has an object to
			// fill, and the caller gets it back through the out parameter.
			contentRect = new NativeGdi.RECT();
			return DrawThemeEdgeNative(hTheme, hdc, partId, stateId, (NativeGdi.RECT)rect, (int)edge, (int)options, contentRect);
		}

		/// <summary>
		/// contentRect is IntPtr.Zero: the content rectangle is not returned.
		/// </summary>
		public static int DrawThemeEdge(HandleRef hTheme, HandleRef hdc, int partId, int stateId, Rectangle rect, ThemeBorderStyles edge, ThemeBorderOptions options, IntPtr contentRect) {
			// Passing null means the content rectangle is not returned; the pointer value given is
			// ignored.
			return DrawThemeEdgeNative(hTheme, hdc, partId, stateId, (NativeGdi.RECT)rect, (int)edge, (int)options, null);
		}

		/// <summary>
		/// The color comes back as a COLORREF in the int, with red in the low byte, then green,
		/// then blue.
		/// </summary>
		[DllImport("uxtheme.dll")]
		public static extern int GetThemeColor(HandleRef hTheme, int partId, int stateId, int propId, out int color);

		[DllImport("uxtheme.dll", EntryPoint = "GetThemeMargins")]
		private static extern int GetThemeMarginsNative(HandleRef hTheme, HandleRef hdc, int partId, int stateId, int propId, [In] NativeGdi.RECT rect, out Margins margins);

		public static int GetThemeMargins(HandleRef hTheme, HandleRef hdc, int partId, int stateId, int propId, Rectangle rect, out Margins margins) {
			return GetThemeMarginsNative(hTheme, hdc, partId, stateId, propId, (NativeGdi.RECT)rect, out margins);
		}

		[DllImport("uxtheme.dll", EntryPoint = "DrawThemeIcon")]
		private static extern int DrawThemeIconNative(HandleRef hTheme, HandleRef hdc, int partId, int stateId, [In] NativeGdi.RECT rect, IntPtr imageList, int imageIndex);

		/// <summary>
		/// imageList is an image list handle, and imageIndex picks the image in it that is drawn
		/// into rect.
		/// </summary>
		public static int DrawThemeIcon(HandleRef hTheme, HandleRef hdc, int partId, int stateId, Rectangle rect, IntPtr imageList, int imageIndex) {
			return DrawThemeIconNative(hTheme, hdc, partId, stateId, (NativeGdi.RECT)rect, imageList, imageIndex);
		}

		[DllImport("uxtheme.dll", EntryPoint = "DrawThemeParentBackground")]
		private static extern int DrawThemeParentBackgroundNative(IntPtr hWnd, IntPtr hdc, [In] NativeGdi.RECT rect);

		/// <summary>
		/// Unlike the other wrappers, this one takes raw IntPtr handles, so the caller must keep
		/// the window and device context alive for the call.
		/// </summary>
		public static int DrawThemeParentBackground(IntPtr hWnd, IntPtr hdc, Rectangle rect) {
			return DrawThemeParentBackgroundNative(hWnd, hdc, (NativeGdi.RECT)rect);
		}
	}
}
