using System;
using System.Drawing;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Represents a GDI brush, which can be selected into a device context</summary>
	public class GdiBrush : GdiObject
	{
		/// <summary>
		/// True for handles this object does not own, such as system color brushes, which must
		/// never be deleted.
		/// </summary>
		private Boolean immutable;

		/// <summary>Creates a <see cref="GdiBrush"/> from the given <see cref="Color"/></summary>
		/// <param name="color">The color to create the brush from</param>
		public GdiBrush (Color color) : base(NativeGdi.CreateSolidBrush (ColorTranslator.ToWin32 (color)))
		{
		}
		
		/// <summary>Creates a <see cref="GdiBrush"/> from the given <b>HGDIOBJ</b></summary>
		public GdiBrush (IntPtr brush, Boolean immutable) : base(brush)
		{
			this.immutable = immutable;
		}

		/// <summary>Releases the HGDIOBJ held by the GdiBrush</summary>
		protected override void Dispose (bool disposing)
		{
			// Immutable brushes are left alone so a shared handle is never freed.
			if (!immutable && Handle != IntPtr.Zero)
			{
				NativeGdi.DeleteObject (this.Handle);
				ClearHandle ();
			}
		}
	}
}
