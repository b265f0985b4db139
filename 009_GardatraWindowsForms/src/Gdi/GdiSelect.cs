using System;
using System.Runtime.InteropServices;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Encapsulates a GDI object selection that can be disposed of to restore the context to its
	/// original state</summary>
	public sealed class GdiSelect : IDisposable
	{
		private IntPtr hObject;
		private IntPtr hdc;

		/// <summary>Constructs a new GdiSelect object and stores the previous GDI object of the same type as the one being
		/// selected into the device context</summary>
		/// <param name="hObject">The handle to the GDI object</param>
		/// <param name="hdc">The device context to select the GDI object into</param>
		internal GdiSelect (IntPtr hObject, IntPtr hdc)
		{
			this.hObject = hObject;
			this.hdc = hdc;
		}

		/// <summary>Destructor which calls Dispose</summary>
		~GdiSelect ()
		{
			// Reselecting on the finalizer thread assumes the DC is still alive; dispose
			// explicitly to restore in order.
			InternalDispose ();
		}

		/// <summary>Disposes of the GdiSelect object, restoring the previously selected object to the device context</summary>
		public void Dispose ()
		{
			InternalDispose ();
			GC.SuppressFinalize (this);
		}
		
		private void InternalDispose ()
		{
			// Reselects the object that was current before, which also deselects ours so it can be
			// deleted.
			NativeGdi.SelectObject (new HandleRef (null, hdc), new HandleRef (null, hObject));
			GC.KeepAlive (this);
		}
	}
}
