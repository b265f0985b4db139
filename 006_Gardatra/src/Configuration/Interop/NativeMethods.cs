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

		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool CloseHandle(IntPtr handle);

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);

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
