namespace Gardatra.Processes.Interop
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Win32 API methods.
	/// </summary>
	internal sealed class NativeMethods
	{
		#region NoDefaultCtor

		/// <summary>
		/// This class can't be instanced.
		/// </summary>
		private NativeMethods()
		{
		}

		#endregion

		#region Constants...

		/// <summary>
		/// Command to restore a window.
		/// </summary>
		public const int SW_RESTORE = 0x9;

		/// <summary>
		/// Window message: WM_DESTROY.
		/// </summary>
		public const int WM_DESTROY = 0x2;

		/// <summary>
		/// Window message: WM_SHOWWINDOW.
		/// </summary>
		public const int WM_SHOWWINDOW = 0x18;
		
		#endregion

		#region Enums...

		/// <summary>
		/// Token access flags.
		/// </summary>
		[Flags]
		public enum TokenAccess : uint
		{
			/// <summary>
			/// The enum is uint to match the Win32 ACCESS_MASK DWORD passed to OpenProcessToken.
			/// </summary>
			DELETE = 0x00010000,
			READ_CONTROL = 0x00020000,
			WRITE_DAC = 0x00040000,
			WRITE_OWNER = 0x00080000,
			STANDARD_RIGHTS_ALL = 0x001F0000,
			/// <summary>
			/// The low 16 bits hold object-specific rights; all TOKEN_* values below fall inside
			/// them.
			/// </summary>
			SPECIFIC_RIGHTS_ALL = 0x0000FFFF,
			STANDARD_RIGHTS_REQUIRED = 0x000F0000,
			ACCESS_SYSTEM_SECURITY = 0x01000000,
			/// <summary>
			/// Standard read, write and execute rights all equal READ_CONTROL (0x00020000), as in
			/// the Windows headers.
			/// </summary>
			STANDARD_RIGHTS_READ = 0x00020000,
			STANDARD_RIGHTS_WRITE = 0x00020000,
			STANDARD_RIGHTS_EXECUTE = 0x00020000,
			TOKEN_ASSIGN_PRIMARY = 0x1,
			TOKEN_DUPLICATE = 0x2,
			TOKEN_IMPERSONATE = 0x4,
			TOKEN_QUERY = 0x8,
			TOKEN_QUERY_SOURCE = 0x10,
			TOKEN_ADJUST_PRIVILEGES = 0x20,
			TOKEN_ADJUST_GROUPS = 0x40,
			TOKEN_ADJUST_DEFAULT = 0x80,
			TOKEN_ADJUST_SESSIONID = 0x100,
			/// <summary>
			/// This combination leaves out TOKEN_ADJUST_SESSIONID (0x100). Its value is 0x000F0000
			/// | 0xFF = 0x000F00FF.
			/// </summary>
			TOKEN_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED | TOKEN_ASSIGN_PRIMARY | TOKEN_DUPLICATE | TOKEN_IMPERSONATE | TOKEN_QUERY | TOKEN_QUERY_SOURCE | TOKEN_ADJUST_PRIVILEGES | TOKEN_ADJUST_GROUPS | TOKEN_ADJUST_DEFAULT,
			/// <summary>
			/// 0x00020000 | 0x8 = 0x00020008.
			/// </summary>
			TOKEN_READ = STANDARD_RIGHTS_READ | TOKEN_QUERY,
			/// <summary>
			/// 0x00020000 | 0x20 | 0x40 | 0x80 = 0x000200E0.
			/// </summary>
			TOKEN_WRITE = STANDARD_RIGHTS_WRITE | TOKEN_ADJUST_PRIVILEGES | TOKEN_ADJUST_GROUPS | TOKEN_ADJUST_DEFAULT,
			/// <summary>
			/// Adds no token-specific right, so it equals READ_CONTROL.
			/// </summary>
			TOKEN_EXECUTE = STANDARD_RIGHTS_EXECUTE,
		}

		#endregion

		#region Methods...

		/// <summary>
		/// Gets a window thread Id.
		/// </summary>
		/// <param name="hWnd">
		/// Window Handle.
		/// </param>
		/// <param name="lpdwProcessId">
		/// Out Process Id.
		/// </param>
		/// <returns>
		/// Thread Id.
		/// </returns>
		[DllImport("user32.dll", SetLastError = true)]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

		/// <summary>
		/// Gets the desktop window handle.
		/// </summary>
		/// <returns>
		/// The desktop window handle.
		/// </returns>
		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();

		/// <summary>
		/// Gets the shell window handle.
		/// </summary>
		/// <returns>
		/// The shell window handle.
		/// </returns>
		[DllImport("user32.dll")]
		public static extern IntPtr GetShellWindow();

		/// <summary>
		/// Limits the working set for a process.
		/// </summary>
		/// <param name="hProcess">
		/// The process handle.
		/// </param>
		/// <param name="dwMinimumWorkingSetSize">
		/// The minimum working set size.
		/// </param>
		/// <param name="dwMaximumWorkingSetSize">
		/// The maximum working set size.
		/// </param>
		/// <returns>
		/// True on success.
		/// </returns>
		public static bool SetProcessWorkingSetSize(IntPtr hProcess, UIntPtr dwMinimumWorkingSetSize, UIntPtr dwMaximumWorkingSetSize)
		{
			// Where kernel32 is missing (Mono on Unix) the system keeps the working set itself.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return false;
			return SetProcessWorkingSetSizeNative(hProcess, dwMinimumWorkingSetSize, dwMaximumWorkingSetSize);
		}

		[DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
		private static extern bool SetProcessWorkingSetSizeNative(IntPtr hProcess, UIntPtr dwMinimumWorkingSetSize, UIntPtr dwMaximumWorkingSetSize);

		
			/// <summary>
			/// Post a message in to the message queue of a win32 thread.
			/// </summary>
			/// <param name="idThread">
			/// The target thread id.
			/// </param>
			/// <param name="Msg">
			/// The message.
			/// </param>
			/// <param name="wParam">
			/// The first message parameter.
			/// </param>
			/// <param name="lParam">
			/// The second message parameter.
			/// </param>
			/// <returns>
			/// True on success.
			/// </returns>
			[ DllImport( "User32.dll" )]
			public static extern bool PostThreadMessage
			(
				int idThread,
				int Msg,
				int wParam,
				int lParam
			);


			/// <summary>
			/// Set the foreground window.
			/// </summary>
			/// <param name="hWnd">The window handle.</param>
			/// <returns>True on success.</returns>
			[ DllImport( "user32.dll" ) ]
			public static extern bool SetForegroundWindow( IntPtr hWnd );

			/// <summary>
			/// Shows a window.
			/// </summary>
			/// <param name="hWnd">The window handle.</param>
			/// <param name="nCmdShow">The show command.</param>
			/// <returns>True if the window was previously visible.</returns>
			[ DllImport( "user32.dll" ) ]
			public static extern bool ShowWindow( IntPtr hWnd, int nCmdShow );

		/// <summary>
		/// The OpenProcessToken API call.
		/// </summary>
		/// <param name="processHandle">
		/// The process handle.
		/// </param>
		/// <param name="desiredAccess">
		/// The requested token access.
		/// </param>
		/// <param name="tokenHandle">
		/// The opened token handle.
		/// </param>
		/// <returns>
		/// Nonzero on success.
		/// </returns>
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern int OpenProcessToken(IntPtr processHandle, TokenAccess desiredAccess, out IntPtr tokenHandle);

		/// <summary>
		/// libc's readlink, where there is /proc: the target of a symbolic link, such as a
		/// process's /proc/&lt;id&gt;/cwd.
		/// </summary>
		/// <returns>
		/// The length of the target written to buffer, or -1.
		/// </returns>
		[DllImport("libc", SetLastError = true)]
		public static extern int readlink(string path, byte[] buffer, int bufferSize);

		#endregion

		

	}
}
