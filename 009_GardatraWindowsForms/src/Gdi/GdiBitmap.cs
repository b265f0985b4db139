using System;
using System.Drawing;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Represents a GDI bitmap, which can be selected into a device context</summary>
	public partial class GdiBitmap : GdiObject
	{
		/// <summary>Sets the underlying bitmap handle</summary>
		/// <param name="bitmap">The HBITMAP wrapped by the new GdiBitmap</param>
		public GdiBitmap (IntPtr bitmap) : base(bitmap)
		{
		}

		/// <summary>Creates a GdiBitmap from a live data <see cref="Bitmap"/></summary>
		/// <param name="bitmap">The <see cref="Bitmap"/> from which to construct the GdiBitmap</param>
		public static GdiBitmap FromBitmap (Bitmap bitmap)
		{
			return new GdiBitmap (bitmap.GetHbitmap ());
		}

		/// <summary>Creates a GdiBitmap from a live data <see cref="Bitmap"/></summary>
		/// <param name="bitmap">The <see cref="Bitmap"/> from which to construct the GdiBitmap</param>
		/// <param name="color">The <see cref="Color"/> used to determine the color of completely transparent pixels when converting 32bpp-argb to 24bpp-rgb</param>
		public static GdiBitmap FromBitmap (Bitmap bitmap, Color color)
		{
			return new GdiBitmap (bitmap.GetHbitmap (color));
		}

		/// <summary>Disposes the GdiBitmap and frees the HGDIOBJ held by the GdiBitmap object</summary>
		/// <summary>
		/// Reads the size of the bitmap behind the handle.
		/// </summary>
		private void LoadSize ()
		{
			using (Bitmap bitmap = Image.FromHbitmap (Handle))
			{
				size = bitmap.Size;
			}
			sizeAvailable = true;
		}

		protected override void Dispose (bool disposing)
		{
			if (Handle != IntPtr.Zero)
			{
				// The HBITMAP is deleted and the handle cleared, so it must not still be selected
				// into a DC at that point.
				NativeGdi.DeleteObject (this.Handle);
				ClearHandle ();
			}
		}

		/// <summary>Gets the size of the bitmap</summary>
		public Size Size
		{
			get
			{
				// The size is read lazily once and then cached; the handle is taken never to
				// change.
				if (!sizeAvailable)
				{
					LoadSize ();
				}
				return size;
			}
		}

		/// <summary>Gets the width of the bitmap</summary>
		public Int32 Width
		{
			get
			{
				if (!sizeAvailable)
				{
					LoadSize ();
				}
				return size.Width;
			}
		}

		/// <summary>Gets the height of the bitmap</summary>
		public Int32 Height
		{
			get
			{
				if (!sizeAvailable)
				{
					LoadSize ();
				}
				return size.Height;
			}
		}

		private Size size;
		private Boolean sizeAvailable;
	}
}
