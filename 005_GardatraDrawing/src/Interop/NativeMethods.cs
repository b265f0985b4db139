using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Gardatra.Drawing.Interop
{
    /// <summary>
    /// Native methods
    /// </summary>
    /// <reference path="http://www.pinvoke.net/"/>
    internal class NativeMethods {
		#region Enums

		/// <summary>
		/// IconIndex
		/// </summary>
		/// <reference path="http://www.pinvoke.net/"/>
		public enum ICON_INDEX {
			/// <summary>
			/// Each value is a resource identifier passed to LoadImage in place of a name pointer,
			/// so the numbers must match the system definitions exactly.
			/// </summary>
			IDI_APPLICATION = 32512,
			IDI_HAND = 32513,
			IDI_QUESTION = 32514,
			IDI_EXCLAMATION = 32515,
			IDI_ASTERISK = 32516,
			IDI_WINLOGO = 32517
		}

		/// <summary>
		/// STREAM_SEEK_*
		/// </summary>
		/// <reference path="http://www.pinvoke.net/"/>
		public const int STREAM_SEEK_SET = 0x0;
		/// <summary>
		/// Origin values for IStream.Seek; they are passed as the dwOrigin argument unchanged.
		/// </summary>
		public const int STREAM_SEEK_CUR = 0x1;
		public const int STREAM_SEEK_END = 0x2;

		/// <summary>
		/// The GDI+ status of a call that succeeded.
		/// </summary>
		public const int Ok = 0;

		/// <summary>
		/// IMAGE_*
		/// </summary>
		/// <reference path="http://www.pinvoke.net/"/>
		public enum IMAGE_TYPE {
			/// <summary>
			/// Values go to LoadImage as the type argument and must keep these exact numbers.
			/// </summary>
			IMAGE_BITMAP = 0,
			IMAGE_ICON = 1,
			IMAGE_CURSOR = 2,
			IMAGE_ENHMETAFILE = 3
		}

		/// <summary>
		/// LR_*
		/// </summary>
		/// <reference path="http://www.pinvoke.net/"/>
		[Flags]
		public enum LOADIMAGE_FLAGS {
			/// <summary>
			/// Zero means no flag is set, so it can be combined with the others without changing
			/// them.
			/// </summary>
			LR_DEFAULTCOLOR = 0x00000000, //default flag
			LR_MONOCHROME = 0x00000001,
			LR_COLOR = 0x00000002,
			LR_COPYRETURNORG = 0x00000004,
			LR_COPYDELETEORG = 0x00000008,
			LR_LOADFROMFILE = 0x00000010,
			LR_LOADTRANSPARENT = 0x00000020,
			LR_DEFAULTSIZE = 0x00000040,
			LR_VGACOLOR = 0x00000080,
			LR_LOADMAP3DCOLORS = 0x00001000,
			LR_CREATEDIBSECTION = 0x00002000,
			LR_COPYFROMRESOURCE = 0x00004000,
			/// <summary>
			/// The flag values are single bits and are meant to be combined with bitwise OR.
			/// </summary>
			LR_SHARED = 0x00008000, // Windows 4.0 or greater.
		}

		/// <summary>
		/// SystemMetric
		/// </summary>
		/// <reference path="http://www.pinvoke.net/"/>
		public enum SYSTEM_METRIC {
			/// <summary>
			/// Metric codes for GetSystemMetrics; the numbers must match the system definitions.
			/// </summary>
			SM_CXSMICON = 49,
			SM_CYSMICON = 50
		}
		#endregion

		#region Structs
		/// <summary>
		/// Sequential layout keeps the fields in declaration order, so the struct matches the
		/// four-integer rectangle that GdipBitmapLockBits reads by reference.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct GdiPlusRECT
		{
			/// <summary>
			/// Field order X, Y, Width, Height is part of the native layout; reordering or adding
			/// fields breaks the call.
			/// </summary>
			public int X;
			public int Y;
			public int Width;
			public int Height;

			/// <summary>
			/// Left and Top give the origin, so a Rectangle at (10, 20) of size 30 by 40 becomes
			/// X=10, Y=20, Width=30, Height=40.
			/// </summary>
			public GdiPlusRECT(System.Drawing.Rectangle rect)
			{
				X = rect.Left;
				Y = rect.Top;
				Width = rect.Width;
				Height = rect.Height;
			}
		}

		#endregion

		#region Interfaces
		/// <summary>
		/// The method order below defines the COM vtable slots, so methods must not be reordered,
		/// removed or inserted.
		/// </summary>
		[ComImport]
		[Guid("0000000C-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IStream
		{
			/// <summary>
			/// The int return carries the native result code because PreserveSig is not disabled
			/// here.
			/// </summary>
			int Read([In] IntPtr buf, [In] int len);

			int Write([In] IntPtr buf, [In] int len);
			/// <summary>
			/// Stream offsets and sizes are 64-bit, so they are marshalled as I8 in both
			/// directions.
			/// </summary>
			[return: MarshalAs(UnmanagedType.I8)]
			long Seek([In, MarshalAs(UnmanagedType.I8)] long dlibMove, [In] int dwOrigin);
			void SetSize([In, MarshalAs(UnmanagedType.I8)] long libNewSize);
			[return: MarshalAs(UnmanagedType.I8)]
			long CopyTo([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In, MarshalAs(UnmanagedType.I8)] long cb, [Out, MarshalAs(UnmanagedType.LPArray)] long[] pcbRead);
			void Commit([In] int grfCommitFlags);
			void Revert();
			void LockRegion([In, MarshalAs(UnmanagedType.I8)] long libOffset, [In, MarshalAs(UnmanagedType.I8)] long cb, [In] int dwLockType);
			void UnlockRegion([In, MarshalAs(UnmanagedType.I8)] long libOffset, [In, MarshalAs(UnmanagedType.I8)] long cb, [In] int dwLockType);
			void Stat([In] IntPtr pStatstg, [In] int grfStatFlag);
			[return: MarshalAs(UnmanagedType.Interface)]
			IStream Clone();
		}
		#endregion

		/// <summary>
		/// A private constructor stops instances being created; all members are static or nested
		/// types.
		/// </summary>
		private NativeMethods()
		{
		}

		/// <summary>
		/// GdipLoadImageFromStream
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="image"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipLoadImageFromStream(NativeMethods.IStream stream, out IntPtr image);
		/// <summary>
		/// GdipLoadImageFromFile
		/// </summary>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipLoadImageFromFile(string fileName, out IntPtr image);
		/// <summary>
		/// GdipDisposeImage
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipDisposeImage(IntPtr image);
		/// <summary>
		/// GdipGetImageHeight
		/// </summary>
		/// <param name="image"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetImageHeight(IntPtr image, out int height);
		/// <summary>
		/// GdipGetImageWidth
		/// </summary>
		/// <param name="image"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetImageWidth(IntPtr image, out int width);
		/// <summary>
		/// GdipGetImagePixelFormat
		/// </summary>
		/// <param name="image"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetImagePixelFormat(IntPtr image, out System.Drawing.Imaging.PixelFormat format);
		/// <summary>
		/// GdipGetImageThumbnail
		/// </summary>
		/// <param name="image"></param>
		/// <param name="thumbWidth"></param>
		/// <param name="thumbHeight"></param>
		/// <param name="thumbImage"></param>
		/// <param name="callback"></param>
		/// <param name="callbackdata"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetImageThumbnail(IntPtr image, int thumbWidth, int thumbHeight, out IntPtr thumbImage, System.Drawing.Image.GetThumbnailImageAbort callback, IntPtr callbackdata);
		/// <summary>
		/// GdipBitmapLockBits
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="rect"></param>
		/// <param name="flags"></param>
		/// <param name="format"></param>
		/// <param name="lockedBitmapData"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipBitmapLockBits(IntPtr bitmap, ref NativeMethods.GdiPlusRECT rect, System.Drawing.Imaging.ImageLockMode flags, System.Drawing.Imaging.PixelFormat format, [In, Out] System.Drawing.Imaging.BitmapData lockedBitmapData);
		/// <summary>
		/// GdipBitmapUnlockBits
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="lockedBitmapData"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipBitmapUnlockBits(IntPtr bitmap, System.Drawing.Imaging.BitmapData lockedBitmapData);
		/// <summary>
		/// GdipGetPropertyCount
		/// </summary>
		/// <param name="image"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetPropertyCount(HandleRef image, out int count);
		/// <summary>
		/// GdipGetPropertySize
		/// </summary>
		/// <param name="image"></param>
		/// <param name="totalSize"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetPropertySize(HandleRef image, out int totalSize, ref int count);
		/// <summary>
		/// GdipGetAllPropertyItems
		/// </summary>
		/// <param name="image"></param>
		/// <param name="totalSize"></param>
		/// <param name="count"></param>
		/// <param name="buffer"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern int GdipGetAllPropertyItems(HandleRef image, int totalSize, int count, IntPtr buffer);
		/// <summary>
		/// LoadImage
		/// </summary>
		/// <param name="hinst"></param>
		/// <param name="iconName"></param>
		/// <param name="type"></param>
		/// <param name="cxDesired"></param>
		/// <param name="cyDesired"></param>
		/// <param name="fuLoad"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("user32.dll")]
		public static extern IntPtr LoadImage(IntPtr hinst, IntPtr iconName, IMAGE_TYPE type, int cxDesired, int cyDesired, LOADIMAGE_FLAGS fuLoad);
		/// <summary>
		/// GetSystemMetrics
		/// </summary>
		/// <param name="metric"></param>
		/// <returns></returns>
		/// <reference path="http://www.pinvoke.net/"/>
		[DllImport("user32.dll")]
		public static extern int GetSystemMetrics(SYSTEM_METRIC metric);
	}
}
