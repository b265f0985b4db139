/*
 * Sends a scroll message to a window: WM_HSCROLL when the LineLeft bit is set in scrollPosition,
 * otherwise WM_VSCROLL, with the low byte of the value as wParam.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Summary description for Scroller.
	/// </summary>
	public sealed class Scroller
	{
		#region API 

			private const int WM_HSCROLL = 0x0114; 
			private const int WM_VSCROLL = 0x0115;
			[DllImport("user32")]
			private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam); 

		#endregion

		private Scroller() {}
		
		#region Code
		
			public static void Scroll(IWin32Window target, ScrollPosition scrollPosition)
			{
				int message;
				if ((scrollPosition & ScrollPosition.LineLeft) != 0)
				{
					message = WM_HSCROLL;
				}
				else
				{
					message = WM_VSCROLL;
				}
				// Only the low 8 bits of the enum value are passed as the scroll request.
				int wParam = ((int) scrollPosition) & 0xFF;
				Scroller.SendMessage(target.Handle, message, wParam, 0);
			}

		#endregion
	}
}
