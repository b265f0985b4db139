/*
 * Windows calls used by the installers: closing handles, checking credentials with LogonUser and
 * moving files with MoveFileEx. LogonUser calls advapi32 only on Win32NT. Elsewhere it returns
 * false with a zero token, so callers treat it as a failed logon. A token from a successful logon
 * is for the caller to release with CloseHandle.
 */
namespace Gardatra.Configuration.Interop
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Windows functions used by the installers.
	/// </summary>
	internal sealed class NativeMethods
	{
		private NativeMethods()
		{
		}

		/// <summary>
		/// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool CloseHandle(IntPtr handle);

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "LogonUser")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool LogonUserNative(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);

		/// <summary>
		/// advapi32's LogonUser; where advapi32 is missing (Mono on Unix) the logon is refused, as
		/// a wrong password is.
		/// </summary>
		internal static bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token)
		{
			// Any platform other than Win32NT is refused, not only Unix.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return LogonUserNative(userName, domain, password, logonType, logonProvider, out token);
			token = IntPtr.Zero;
			return false;
		}

		/// <summary>
		/// The flags combine; DelayUntilReboot queues the move for the next restart instead of
		/// moving the file now.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool MoveFileEx(string existingFileName, string newFileName, Enumerations.MoveFileExFlags flags);
	}

	internal sealed class Enumerations
	{
		private Enumerations()
		{
		}

		[Flags]
		internal enum MoveFileExFlags
		{
			ReplaceExisting = 0x1,
			CopyAllowed = 0x2,
			DelayUntilReboot = 0x4,
			WriteThrough = 0x8
		}
	}
}
