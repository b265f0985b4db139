using System;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Base class for all GDI objects</summary>
	public abstract class GdiObject : IDisposable
	{
		/// <summary>
		/// Zero after ClearHandle; subclasses test it to make Dispose idempotent.
		/// </summary>
		private IntPtr handle;

		/// <summary>Instantiates a new GdiObject operating on the specified handle</summary>
		/// <param name="handle">The HGDIOBJ this object wraps</param>
		protected GdiObject (IntPtr handle)
		{
			this.handle = handle;
		}

		/// <summary>Invokes Dispose(bool)</summary>
		~GdiObject ()
		{
			// Runs on the finalizer thread, so overrides with disposing false may only free native
			// handles.
			Dispose (false);
		}

		/// <summary>Disposes of this object</summary>
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>Disposes of this object, releasing the handle</summary>
		protected virtual void Dispose (bool disposing)
		{
		}
		
		/// <summary>Gets the handle the object operates on</summary>
		public IntPtr Handle
		{
			get { return handle; }
		}

		/// <summary>Clears the handle so that no further operations can be performed on it</summary>
		protected void ClearHandle ()
		{
			handle = IntPtr.Zero;
		}
	}
}
