/*
 * Declares Win32 entry points for reparenting and showing windows and for opening the connection
 * dialog, plus named window style and message constants used with them.
 */
using System;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlmeLor.Client.Interop {
	internal class NativeMethods {

		private NativeMethods() {
		}

		[DllImport("user32.dll", EntryPoint = "SetParent")]
		public static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

		public const int WS_EX_TOOLWINDOW = 128;
		public const int WS_EX_NOACTIVATE = 134217728;
		public const int WS_EX_TOPMOST = 8;
		public const int WM_MOUSEACTIVATE = 33;
		public const int WS_EX_CLIENTEDGE = 512;
		public const int WS_BORDER = 8388608;
		public const int MA_NOACTIVATE = 3;

		/// <summary>
		/// Imported from the Internet Options control panel module rather than a system DLL.
		/// </summary>
		[DllImport("Inetcpl.cpl", EntryPoint = "LaunchConnectionDialog")]
		public static extern bool LaunchConnectionDialog(IntPtr hParent);
	}
}
