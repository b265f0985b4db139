using System;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// A borderless window that shows its BackgroundImage with per-pixel alpha (a layered window),
	/// e.g. the shadow of a BalloonForm. Where layered windows are not available, the window is
	/// not shown, since an opaque copy of the image would hide what lies below it.
	/// </summary>
	public class LayeredForm : Form
	{
		private const int WS_EX_LAYERED = 0x00080000;
		private const int WS_EX_TRANSPARENT = 0x00000020;
		private const int WS_EX_TOOLWINDOW = 0x00000080;
		private const int WS_EX_NOACTIVATE = 0x08000000;

		private bool noFocus;

		public LayeredForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
		}

		/// <summary>
		/// Gets or sets whether the window is shown without taking the focus.
		/// </summary>
		public bool NoFocus
		{
			get { return noFocus; }
			set { noFocus = value; }
		}

		private static bool IsLayeredAvailable
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		protected override bool ShowWithoutActivation
		{
			get { return noFocus; }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Mouse input goes through the window to what lies below it.
				cp.ExStyle |= WS_EX_TRANSPARENT | WS_EX_TOOLWINDOW;
				if (IsLayeredAvailable)
					cp.ExStyle |= WS_EX_LAYERED;
				if (noFocus)
					cp.ExStyle |= WS_EX_NOACTIVATE;
				return cp;
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value && IsLayeredAvailable);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateLayer();
		}

		protected override void OnBackgroundImageChanged(EventArgs e)
		{
			base.OnBackgroundImageChanged(e);
			UpdateLayer();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateLayer();
		}

		protected override void WndProc(ref Message m)
		{
			if (noFocus && m.Msg == Win32.WM_MOUSEACTIVATE)
			{
				m.Result = new IntPtr(Win32.MA_NOACTIVATE);
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Hands the background image to the layered window, at the window's position.
		/// </summary>
		private void UpdateLayer()
		{
			Bitmap image = BackgroundImage as Bitmap;
			if (!IsHandleCreated || image == null || !IsLayeredAvailable)
				return;

			IntPtr screenDC = NativeGdi.GetDC(IntPtr.Zero);
			IntPtr memoryDC = NativeGdi.CreateCompatibleDC(screenDC);
			IntPtr hBitmap = image.GetHbitmap(Color.FromArgb(0));
			IntPtr oldBitmap = NativeGdi.SelectObject(new System.Runtime.InteropServices.HandleRef(null, memoryDC), new System.Runtime.InteropServices.HandleRef(null, hBitmap));
			try
			{
				NativeGdi.POINT destination = new NativeGdi.POINT(Left, Top);
				NativeGdi.POINT source = new NativeGdi.POINT(0, 0);
				Win32.SIZE size = new Win32.SIZE(image.Width, image.Height);
				Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
				blend.BlendOp = Win32.AC_SRC_OVER;
				blend.SourceConstantAlpha = 255;
				blend.AlphaFormat = Win32.AC_SRC_ALPHA;
				Win32.UpdateLayeredWindow(Handle, screenDC, ref destination, ref size, memoryDC, ref source, 0, ref blend, Win32.ULW_ALPHA);
			}
			finally
			{
				NativeGdi.SelectObject(new System.Runtime.InteropServices.HandleRef(null, memoryDC), new System.Runtime.InteropServices.HandleRef(null, oldBitmap));
				NativeGdi.DeleteObject(hBitmap);
				NativeGdi.DeleteDC(memoryDC);
				NativeGdi.ReleaseDC(IntPtr.Zero, screenDC);
			}
		}
	}
}
