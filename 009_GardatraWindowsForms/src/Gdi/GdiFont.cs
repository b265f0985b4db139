using System;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Represents a GDI font, which can only be selected into an old-style device context, and not used with GDI+</summary>
	public class GdiFont : GdiObject
	{
		/// <summary>
		/// True when the font handle is shared or owned elsewhere, so Dispose leaves it alone.
		/// </summary>
		private Boolean immutable;

		/// <summary>Creates a <see cref="GdiFont"/> from the given <b>HGDIOBJ</b></summary>
		public GdiFont (IntPtr font, Boolean immutable) : base (font)
		{
			this.immutable = immutable;
		}

		/// <summary>Releases the HGDIOBJ held by the GdiFont</summary>
		protected override void Dispose (bool disposing)
		{
			if (!immutable && Handle != IntPtr.Zero)
			{
				NativeGdi.DeleteObject (this.Handle);
				ClearHandle ();
			}
		}
	}
}
