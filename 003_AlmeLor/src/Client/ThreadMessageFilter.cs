/*
 * Handles messages posted to the UI thread with no target window: a show-window message shows the
 * main form, and a destroy message forces it to exit.
 */
using System;
using System.Windows.Forms;

namespace AlmeLor.Client
{
	public class ThreadMessageFilter : IMessageFilter
	{
		private const int WM_SHOWWINDOW	= 0x0018;
		private const int WM_DESTROY	= 0x0002;

		private MainForm form;

		public ThreadMessageFilter(MainForm form)
		{
			this.form			= form;
		}

		public bool PreFilterMessage(ref Message m)
		{
			// Window messages pass on. If Show or ForceExit throws, the message is also left
			// unhandled.
			if (m.HWnd != IntPtr.Zero)
				return false;
			if( m.Msg == WM_SHOWWINDOW )
			{
				try
				{
					((Control)form).Show();
					return true;
				}
				catch
				{
				}
			}
			else if( m.Msg == WM_DESTROY )
			{
				try
				{
					form.ForceExit();
					return true;
				}
				catch
				{
				}
			}
			return false;
		}
	}
}
