using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Represents a GDI device context, providing an analog to the <see cref="Graphics"/> class</summary>
	public class DeviceContext : IDisposable
	{
		/// <summary>
		/// GetDCEx flags: DCX_WINDOW covers the whole window including the non-client area;
		/// DCX_INTERSECTRGN intersects the visible region with the passed region.
		/// </summary>
		private const int DCX_WINDOW = 0x1;
		private const int DCX_INTERSECTRGN = 0x80;
		/// <summary>
		/// Raster operation for BitBlt that copies source pixels straight to the destination.
		/// </summary>
		private const int SRCCOPY = 0x00CC0020;

		private IntPtr hdc;
		/// <summary>
		/// Set only by FromGraphics with copyState; Dispose restores it so the Graphics gets back
		/// its clip and origin before the HDC is released.
		/// </summary>
		private DeviceContextState state;

		/// <summary>Instantiates a new DeviceContext based on the specified device context handle</summary>
		/// <param name="hdc">The HDC to attach to the new DeviceContext</param>
		protected DeviceContext (IntPtr hdc)
		{
			this.hdc = hdc;
		}

		/// <summary>Attaches to the specified device context</summary>
		/// <param name="hdc">The HDC to wrap with a DeviceContext</param>
		public static DeviceContext Attach (IntPtr hdc)
		{
			return new DeviceContext (hdc);
		}

		/// <summary>Instantiates a new DeviceContext from the specified Graphics object</summary>
		/// <param name="graphics">The <see cref="Graphics"/> to base the device context on</param>
		/// <param name="copyState">Whether to copy the settings such as clip and translation</param>
		public static DeviceContext FromGraphics (Graphics graphics, bool copyState)
		{
			if (copyState)
			{
				IntPtr region;
				// The HRGN is taken before GetHdc locks the Graphics, since GDI+ state cannot be
				// read once the HDC is out.
				using (System.Drawing.Region clip = graphics.Clip)
					region = clip.GetHrgn (graphics);
				float[] elements;
				using (Matrix matrix = graphics.Transform)
					elements = matrix.Elements;
				GraphicsDeviceContext result = new GraphicsDeviceContext (graphics);
				// Saved before clip and origin change, so Dispose can undo both with one
				// RestoreDC.
				result.state = result.Save ();
				// SelectClipRgn copies the region, so the handle can be deleted right after.
				result.SetClip (region);
				// Only the translation part of the matrix (elements 4 and 5) is carried over,
				// truncated to whole pixels; rotation and scale are dropped. A transform offset of
				// (10.7, 5) moves the window origin by (-10, -5).
				result.TranslateTransform ((int)-elements[4], (int)-elements[5]);
				// An infinite GDI+ clip gives a null HRGN, which also resets the GDI clip to none.
				if (region != IntPtr.Zero)
					NativeGdi.DeleteObject (region);
				return result;
			}
			else
				return new GraphicsDeviceContext (graphics);
		}

		/// <summary>Retrieves a device context from the given window handle</summary>
		/// <param name="hwnd">The handle of the window to get a device context from</param>
		public static DeviceContext FromHWnd (IntPtr hwnd)
		{
			// GetWindowDC covers the whole window, non-client area included. A zero hwnd gives the
			// screen DC, which FromScreen depends on.
			return new WindowDeviceContext (hwnd, NativeGdi.GetWindowDC (hwnd));
		}

		/// <summary>Retrieves a device context for the given window handle and returns it with the specified clip</summary>
		/// <param name="hwnd">The handle of the window to get a device context from</param>
		/// <param name="region">The region of the window to clip output to. This handle becomes owned by the device context.</param>
		public static DeviceContext FromHWnd (IntPtr hwnd, IntPtr region)
		{
			// GetDCEx takes ownership of the region passed with DCX_INTERSECTRGN, so the caller
			// must not delete it.
			return new WindowDeviceContext (hwnd, NativeGdi.GetDCEx (hwnd, region, DCX_WINDOW | DCX_INTERSECTRGN));
		}

		/// <summary>Returns a device context which represents an offscreen bitmap in the same format
		/// as the device the specified device context handle</summary>
		/// <param name="hdc">An HDC from which the bit depth and color format will be taken</param>
		public static DeviceContext CreateCompatible (IntPtr hdc)
		{
			IntPtr handle = NativeGdi.CreateCompatibleDC (hdc);
			return new CompatibleDeviceContext (handle);
		}

		/// <summary>Returns a device context which represents an offscreen bitmap in the same format
		/// as the device the specified device context handle</summary>
		/// <param name="dc">A DeviceContext from which the bit depth and color format will be taken</param>
		public static DeviceContext CreateCompatible (DeviceContext dc)
		{
			IntPtr handle = NativeGdi.CreateCompatibleDC (dc.Handle);
			return new CompatibleDeviceContext (handle);
		}

		/// <summary>Returns a device context representing the screen</summary>
		public static DeviceContext FromScreen ()
		{
			return FromHWnd (IntPtr.Zero);
		}
		
		/// <summary>Returns a device context representing an offscreen bitmap compatible with the screen</summary>
		public static DeviceContext CreateScreenCompatible ()
		{
			// The screen DC is only needed as a format template and is released as soon as the
			// compatible DC exists, even if creation throws.
			IntPtr hdc = NativeGdi.GetDC (IntPtr.Zero);
			try
			{
				IntPtr compatibleHdc = NativeGdi.CreateCompatibleDC (hdc);
				return new CompatibleDeviceContext (compatibleHdc);
			}
			finally
			{
				NativeGdi.ReleaseDC (IntPtr.Zero, hdc);
			}
		}

		/// <summary>Disposes the DeviceContext and attempts to reset the device context to its default state</summary>
		~DeviceContext ()
		{
			Dispose (false);
		}

		/// <summary>Disposes the DeviceContext and attempts to reset the device context to its default state</summary>
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}
		
		/// <summary>Disposes the DeviceContext and attempts to reset the device context to its default state</summary>
		/// <param name="disposing">True if the object is being disposed by code; false if called by destructor</param>
		protected virtual void Dispose (bool disposing)
		{
			// Restore runs before the handle is released, because a subclass that can hold a
			// saved state calls base.Dispose first and the handle is still valid here.
			if (state != null)
			{
				Restore (state);
				state = null;
			}
			// A zeroed handle makes a second Dispose a no-op in every subclass.
			hdc = IntPtr.Zero;
		}
		
		/// <summary>Gets the handle for the device context</summary>
		public IntPtr Handle
		{
			get { return hdc; }
		}

		/// <summary>Sets the clip to the given region</summary>
		/// <param name="hRgn">The region to clip to</param>
		internal void SetClip (IntPtr hRgn)
		{
			NativeGdi.SelectClipRgn (hdc, hRgn);
			// Keeps this object, and so its finalizer, from running while the native call still
			// uses hdc.
			GC.KeepAlive (this);
		}

		/// <summary>Excludes the specified rectangle from the clip region on this DC</summary>
		/// <param name="rect">The rectangle to exclude from the clip</param>
		public void ExcludeClip (Rectangle rect)
		{
			NativeGdi.ExcludeClipRect (hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
			GC.KeepAlive (this);
		}

		/// <summary>Moves the clipping region relative to the DC origin by the specified offset values</summary>
		/// <param name="x">The horizontal offset.</param>
		/// <param name="y">The vertical offset.</param>
		public void TranslateClip (int x, int y)
		{
			NativeGdi.OffsetClipRgn (hdc, x, y);
			GC.KeepAlive (this);
		}
		
		/// <summary>Moves the clipping region relative to the DC origin by the specified offset values</summary>
		/// <param name="offset">The offset by which to move the clip</param>
		public void TranslateClip (Point offset)
		{
			TranslateClip (offset.X, offset.Y);
		}

		/// <summary>Intersects the clip region on this DC with the specified rectangle</summary>
		/// <param name="rect">The rectangle to intersect with the clip</param>
		public void IntersectClip (Rectangle rect)
		{
			NativeGdi.IntersectClipRect (hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
			GC.KeepAlive (this);
		}
		
		/// <summary>Draws a rectangle with the specified brush</summary>
		/// <param name="brush">The brush to draw with</param>
		/// <param name="rect">The rectangle to draw</param>
		public void FillRectangle (GdiBrush brush, Rectangle rect)
		{
			NativeGdi.FillRect (hdc, (NativeGdi.RECT) rect, brush.Handle);
			GC.KeepAlive (this);
		}

		/// <summary>Draws the specified image at its natural size</summary>
		/// <param name="image">The image to paint.</param>
		/// <param name="point">The upper-left corner at which to draw the image</param>
		public void DrawImageUnscaled (GdiBitmap image, Point point)
		{
			DrawImageUnscaled (image, point.X, point.Y, image.Width, image.Height);
			GC.KeepAlive (this);
		}

		/// <summary>Draws the specified image at its natural size</summary>
		/// <param name="image">The image to paint.</param>
		/// <param name="x">The horizontal position.</param>
		/// <param name="y">The vertical position.</param>
		public void DrawImageUnscaled (GdiBitmap image, int x, int y)
		{
			DrawImageUnscaled (image, x, y, image.Width, image.Height);
			GC.KeepAlive (this);
		}

		/// <summary>Draws the specified image using its original physical size at a specified place and of a specified size</summary>
		/// <param name="image">The image to paint.</param>
		/// <param name="rectangle">A <see cref="Rectangle"/> structure that specifies the size and location of the resulting image.</param>
		public void DrawImageUnscaled (GdiBitmap image, Rectangle rectangle)
		{
			DrawImageUnscaled (image, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
			GC.KeepAlive (this);
		}

		/// <summary>Draws the specified image using its original physical size at a specified location and clips it to the specified size</summary>
		/// <param name="image">The image to paint.</param>
		/// <param name="x">The horizontal position.</param>
		/// <param name="y">The vertical position.</param>
		/// <param name="width">The width of the paint area for the image.</param>
		/// <param name="height">The height of the paint area for the image.</param>
		public void DrawImageUnscaled (GdiBitmap image, int x, int y, int width, int height)
		{
			// The temporary DC is compatible with this one so BitBlt needs no format conversion;
			// the selection is undone before the DC is deleted.
			using (DeviceContext imageDC = CreateCompatibleDeviceContext ())
			using (imageDC.SelectObject (image))
			{
				// Copies only width x height from the bitmap's top-left corner; a larger area than
				// the bitmap leaves undefined pixels beyond its edge.
				NativeGdi.BitBlt (hdc, x, y, width, height, imageDC.Handle, 0, 0, SRCCOPY);
			}
		}

		/// <summary>Saves the current state of this DeviceContext for later reversion through the Restore method</summary>
		public DeviceContextState Save ()
		{
			GC.KeepAlive (this);
			return new DeviceContextState (NativeGdi.SaveDC (hdc));
		}

		/// <summary>Restores the state of this DeviceContext from the given state previously saved with the Save method</summary>
		/// <param name="previousState">A state previously retrieved through the Save method</param>
		public void Restore (DeviceContextState previousState)
		{
			// RestoreDC also discards every state saved after this one, so nested states must be
			// restored innermost first or not at all.
			NativeGdi.RestoreDC (hdc, previousState.state);
			GC.KeepAlive (this);
		}

		/// <summary>Offsets the device context origin by the specified amounts</summary>
		/// <param name="x">The horizontal offset.</param>
		/// <param name="y">The vertical offset.</param>
		public void TranslateTransform (int x, int y)
		{
			// Moves the window origin, so a positive offset shifts drawing up and left.
			NativeGdi.OffsetWindowOrgEx (hdc, x, y, IntPtr.Zero);
			GC.KeepAlive (this);
		}
		
		/// <summary>Offsets the device context origin by the specified amounts</summary>
		/// <param name="point">The offset by which to move the origin.</param>
		public void TranslateTransform (Point point)
		{
			TranslateTransform (point.X, point.Y);
		}

		/// <summary>Selects the specified GDI Object into the device context and returns an object to be disposed to restore the state to
		/// the previous object that was selected in.</summary>
		/// <param name="gdiObject">The object to select</param>
		public GdiSelect SelectObject (GdiObject gdiObject)
		{
			GC.KeepAlive (this);
			// The returned GdiSelect holds the previous object and reselects it on dispose; it
			// must be disposed before this DC is released.
			return new GdiSelect (NativeGdi.SelectObject (new HandleRef (this, hdc), new HandleRef (gdiObject, gdiObject.Handle)), hdc);
		}
		
		/// <summary>Returns a device context which represents an offscreen bitmap in the same format
		/// as the device this device context represents</summary>
		public DeviceContext CreateCompatibleDeviceContext ()
		{
			return new CompatibleDeviceContext (NativeGdi.CreateCompatibleDC (this.hdc));
		}
		
		#region Inner classes

		private class GraphicsDeviceContext : DeviceContext
		{
			private Graphics graphics;

			internal GraphicsDeviceContext (Graphics graphics) : base (graphics.GetHdc ())
			{
				this.graphics = graphics;
			}

			protected override void Dispose (bool disposing)
			{
				IntPtr handle = Handle;
				base.Dispose (disposing);
				if (disposing && handle != IntPtr.Zero)
				{
					// Only on explicit dispose: releasing the HDC from a finalizer would touch a
					// Graphics that may already be finalized.
					graphics.ReleaseHdc (handle);
				}
			}
		}

		private class CompatibleDeviceContext : DeviceContext
		{
			internal CompatibleDeviceContext(IntPtr hdc) : base(hdc)
			{
			}

			protected override void Dispose(bool disposing)
			{
				if (Handle != IntPtr.Zero)
				{
					// A DC from CreateCompatibleDC is deleted, not released.
					NativeGdi.DeleteDC (Handle);
				}
				base.Dispose(disposing);
			}
		}

		private class WindowDeviceContext : DeviceContext
		{
			IntPtr hwnd;

			internal WindowDeviceContext (IntPtr hwnd, IntPtr hdc) : base(hdc)
			{
				this.hwnd = hwnd;
			}

			protected override void Dispose(bool disposing)
			{
				if (Handle != IntPtr.Zero)
				{
					// A DC from GetWindowDC or GetDCEx must be released with the same hwnd, not
					// deleted.
					NativeGdi.ReleaseDC (hwnd, Handle);
				}
				base.Dispose(disposing);
			}
		}

		#endregion
	}
	
	/// <summary>
	/// Stores original state for restoration
	/// </summary>
	public sealed class DeviceContextState
	{
		/// <summary>
		/// The SaveDC return value; zero means the save failed.
		/// </summary>
		internal Int32 state;

		internal DeviceContextState (Int32 state)
		{
			this.state = state;
		}
	}
}
