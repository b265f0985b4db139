using System;
using System.Runtime.InteropServices;
using Gardatra.Drawing;
using System.Drawing;

namespace Gardatra
{
	public static class DisplayIcon
	{
		public static System.Drawing.Image FromResourceFile(string dllFile, int resIndex)
		{
			IntPtr fillIconBig;
			IntPtr otherIcon;

			try
			{
				// Any exception from the native call is swallowed and turned into a null result,
				// so callers cannot tell a missing file from an invalid index.
				int success = ExtractIconEx_Arrays(dllFile, resIndex, out fillIconBig, out otherIcon, 1);
			}
			catch { return null; }

			if (otherIcon != IntPtr.Zero) DestroyIcon(otherIcon);

			// A zero handle means no large icon exists at resIndex; Icon.FromHandle would fail on
			// it.
			if (fillIconBig == IntPtr.Zero) return null;

			// The returned Icon does not own the native handle, so the handle is not destroyed
			// when the Icon is disposed; it is destroyed here once the bitmap is copied from it.
			Icon i = Icon.FromHandle(fillIconBig);
			Bitmap bitmap = i.ToBitmap();
			DestroyIcon(fillIconBig);
			return bitmap;
		}

		/// <summary>
		/// Returns the raw large icon handle even when largeIcon is false; the caller owns it, and
		/// IntPtr.Zero signals failure.
		/// </summary>
		public static IntPtr FromResourceFile(string dllFile, int resIndex, bool largeIcon)
		{
			IntPtr fillIconBig;
			IntPtr otherIcon;

			try
			{
				int success = ExtractIconEx_Arrays( dllFile, resIndex, 
                    out fillIconBig, out otherIcon, 1);
			}
			catch { return IntPtr.Zero; }
			
			if (otherIcon != IntPtr.Zero) DestroyIcon(otherIcon);
			return fillIconBig;
		}

		/// <summary>
		/// API for extracting the Large Icons from the System Resources Library (Dlls, Exe, Ocx, ect)
		/// </summary>
		/// <param name="szFileName"></param>
		/// <param name="nIconIndex"></param>
		/// <param name="phiconLarge"></param>
		/// <param name="phiconSmall"></param>
		/// <param name="nIcons"></param>
		/// <returns></returns>
		[DllImport("Shell32.dll", EntryPoint = "ExtractIconEx")]
        public static extern int ExtractIconEx_Arrays([MarshalAs(UnmanagedType.LPTStr)]string szFileName, int nIconIndex,
		out IntPtr phiconLarge, out IntPtr phiconSmall, uint nIcons);

		[DllImport("User32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Finds the icon associated with a file extension from the registry
		/// </summary>
		/// <param name="fileExtension">The file extension</param>
		/// <returns></returns>
		public static Bitmap IconForFileExtension(string fileExtension)
		{
			// A leading dot is always added, so pass the extension without one. The result is
			// scaled to 16 by 16 pixels whatever the source size.
			return new Bitmap(Win32.SystemIcon.GetIconByExtension('.' + fileExtension, true).ToBitmap(), 16, 16);
		}
	}
}
