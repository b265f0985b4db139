/*
 * Gives the file mapping and shortcut code one set of Windows-style calls. On Win32NT each wrapper
 * forwards to the nested Kernel32 imports. Elsewhere the same handles and addresses go to
 * ManagedMapping instead. A mapping is used in order: CreateFile, then sizing through GetFileSize,
 * SetFilePointerEx and SetEndOfFile, then CreateFileMapping and MapViewOfFile. Views are flushed
 * and unmapped before CloseHandle closes the mapping and then the file. CreateShellLink picks the
 * COM shell link or ManagedShellLink by the same platform test.
 */
namespace Gardatra.IO.Interop
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// Windows functions, structures and COM interfaces used by file mappings and shortcuts.
	/// </summary>
	internal sealed class NativeMethods
	{
		private NativeMethods()
		{
		}

		/// <summary>
		/// The value kernel32 CreateFile returns on failure; CreateFileMapping and MapViewOfFile
		/// report failure with zero instead.
		/// </summary>
		internal static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
		internal const int FILE_BEGIN = 0;
		/// <summary>
		/// On the managed path only PAGE_READWRITE makes a writable mapping; any other value maps
		/// read-only.
		/// </summary>
		internal const int PAGE_READONLY = 0x02;
		internal const int PAGE_READWRITE = 0x04;

		/// <summary>
		/// UrlShortcut reads 2 and 7 as minimized and 3 as maximized.
		/// </summary>
		internal const int SW_SHOWNORMAL = 1;
		internal const int SW_SHOWMINIMIZED = 2;
		internal const int SW_SHOWMAXIMIZED = 3;
		internal const int SW_SHOWMINNOACTIVE = 7;

		[Flags]
		internal enum FileAccessRights : uint
		{
			/// <summary>
			/// The managed CreateFile looks only at GENERIC_WRITE to decide whether the file is
			/// writable.
			/// </summary>
			GENERIC_READ = 0x80000000,
			GENERIC_WRITE = 0x40000000
		}

		[Flags]
		internal enum SLGP_FLAGS
		{
			SLGP_SHORTPATH = 0x1,
			SLGP_UNCPRIORITY = 0x2,
			SLGP_RAWPATH = 0x4
		}

		/// <summary>
		/// A class, so it is passed by reference and filled in through the [Out] parameter.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class SYSTEM_INFO
		{
			public ushort wProcessorArchitecture;
			public ushort wReserved;
			public int dwPageSize;
			public IntPtr lpMinimumApplicationAddress;
			public IntPtr lpMaximumApplicationAddress;
			public IntPtr dwActiveProcessorMask;
			public int dwNumberOfProcessors;
			public int dwProcessorType;
			public int dwAllocationGranularity;
			public short wProcessorLevel;
			public short wProcessorRevision;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		internal struct WIN32_FIND_DATAA
		{
			public int dwFileAttributes;
			/// <summary>
			/// FILETIME values are read as single 64-bit counts.
			/// </summary>
			public long ftCreationTime;
			public long ftLastAccessTime;
			public long ftLastWriteTime;
			public int nFileSizeHigh;
			public int nFileSizeLow;
			public int dwReserved0;
			public int dwReserved1;
			/// <summary>
			/// 260 is the Windows MAX_PATH; 14 holds an 8.3 short name and its terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string cFileName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
			public string cAlternateFileName;
		}

		/// <summary>
		/// True where kernel32 and the shell are there to call; elsewhere (Mono on Unix) the file
		/// mapping functions below run on System.IO.MemoryMappedFiles through <see cref="ManagedMapping"/>.
		/// </summary>
		private static readonly bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		internal static void GetSystemInfo(SYSTEM_INFO info)
		{
			// Off Windows only the page size and the allocation granularity are set; the other
			// fields stay as passed. On Windows, view offsets must be multiples of the
			// granularity.
			if (windows) { Kernel32.GetSystemInfo(info); return; }
			info.dwPageSize = 4096;
			info.dwAllocationGranularity = 65536;
		}

		internal static IntPtr CreateFile(string fileName, FileAccessRights desiredAccess, int shareMode, IntPtr securityAttributes, FileMode creationDisposition, int flagsAndAttributes, IntPtr templateFile)
		{
			if (windows) return Kernel32.CreateFile(fileName, desiredAccess, shareMode, securityAttributes, creationDisposition, flagsAndAttributes, templateFile);
			// The Windows share flags read, write and delete have the same values as FileShare.
			// FileMode values 1 to 5 match the Win32 creation dispositions, which is why the
			// Windows path passes FileMode straight through.
			return ManagedMapping.CreateFile(fileName, (desiredAccess & FileAccessRights.GENERIC_WRITE) != 0, (FileShare) shareMode, creationDisposition);
		}

		internal static uint GetFileSize(IntPtr file, out int fileSizeHigh)
		{
			if (windows) return Kernel32.GetFileSize(file, out fileSizeHigh);
			long length = ManagedMapping.File(file).Length;
			// Splits the 64-bit length. Example: 0x100000010 bytes gives high 1 and low 0x10.
			fileSizeHigh = (int) (length >> 32);
			return (uint) length;
		}

		internal static bool SetFilePointerEx(IntPtr file, long distanceToMove, IntPtr newFilePointer, int moveMethod)
		{
			if (windows) return Kernel32.SetFilePointerEx(file, distanceToMove, newFilePointer, moveMethod);
			// The distance is always taken from the start of the file, as with FILE_BEGIN;
			// newFilePointer and moveMethod are ignored.
			ManagedMapping.File(file).Position = distanceToMove;
			return true;
		}

		internal static bool SetEndOfFile(IntPtr file)
		{
			if (windows) return Kernel32.SetEndOfFile(file);
			FileStream stream = ManagedMapping.File(file);
			// Cuts or extends the file to the current position, so SetFilePointerEx followed by
			// SetEndOfFile resizes it.
			stream.SetLength(stream.Position);
			return true;
		}

		internal static IntPtr CreateFileMapping(IntPtr file, IntPtr attributes, int protect, int maximumSizeHigh, int maximumSizeLow, string name)
		{
			if (windows) return Kernel32.CreateFileMapping(file, attributes, protect, maximumSizeHigh, maximumSizeLow, name);
			// The cast to uint stops the low half from sign-extending. With low -1 and high 0, the
			// size is 4294967295; without the cast, the OR would set every bit.
			return ManagedMapping.CreateMapping(file, protect == PAGE_READWRITE, ((long) maximumSizeHigh << 32) | (uint) maximumSizeLow);
		}

		internal static IntPtr MapViewOfFile(IntPtr fileMapping, int desiredAccess, int fileOffsetHigh, int fileOffsetLow, int numberOfBytesToMap)
		{
			if (windows) return Kernel32.MapViewOfFile(fileMapping, desiredAccess, fileOffsetHigh, fileOffsetLow, numberOfBytesToMap);
			return ManagedMapping.MapView(fileMapping, (FileMappingViewAccess) desiredAccess, ((long) fileOffsetHigh << 32) | (uint) fileOffsetLow, numberOfBytesToMap);
		}

		internal static bool FlushViewOfFile(IntPtr baseAddress, int numberOfBytesToFlush)
		{
			if (windows) return Kernel32.FlushViewOfFile(baseAddress, numberOfBytesToFlush);
			// The managed flush ignores the byte count.
			return ManagedMapping.FlushView(baseAddress);
		}

		internal static bool UnmapViewOfFile(IntPtr baseAddress)
		{
			if (windows) return Kernel32.UnmapViewOfFile(baseAddress);
			return ManagedMapping.UnmapView(baseAddress);
		}

		internal static bool CloseHandle(IntPtr handle)
		{
			if (windows) return Kernel32.CloseHandle(handle);
			// The same call closes both file handles and mapping handles.
			return ManagedMapping.Close(handle);
		}

		/// <summary>
		/// The shell's link object; where the Windows shell is missing, the
		/// <see cref="ManagedShellLink"/> stand-in, which keeps the link in its own file format.
		/// </summary>
		internal static IShellLinkA CreateShellLink()
		{
			if (windows) return (IShellLinkA) new ShellLink();
			return new ManagedShellLink();
		}

		/// <summary>
		/// Reached only when windows is true; DllImport binds on first call, so other platforms
		/// never load kernel32.
		/// </summary>
		private sealed class Kernel32
		{
			private Kernel32()
			{
			}

			[DllImport("kernel32.dll")]
			internal static extern void GetSystemInfo([Out] SYSTEM_INFO info);

			/// <summary>
			/// CharSet.Unicode binds CreateFileW.
			/// </summary>
			[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
			internal static extern IntPtr CreateFile(string fileName, FileAccessRights desiredAccess, int shareMode, IntPtr securityAttributes, FileMode creationDisposition, int flagsAndAttributes, IntPtr templateFile);

			[DllImport("kernel32.dll", SetLastError = true)]
			internal static extern uint GetFileSize(IntPtr file, out int fileSizeHigh);

			[DllImport("kernel32.dll", SetLastError = true)]
			[return: MarshalAs(UnmanagedType.Bool)]
			internal static extern bool SetFilePointerEx(IntPtr file, long distanceToMove, IntPtr newFilePointer, int moveMethod);

			[DllImport("kernel32.dll", SetLastError = true)]
			[return: MarshalAs(UnmanagedType.Bool)]
			internal static extern bool SetEndOfFile(IntPtr file);

			/// <summary>
			/// A null name makes an unnamed mapping; a zero maximum size means the current size of
			/// the file.
			/// </summary>
			[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
			internal static extern IntPtr CreateFileMapping(IntPtr file, IntPtr attributes, int protect, int maximumSizeHigh, int maximumSizeLow, string name);

			[DllImport("kernel32.dll", SetLastError = true)]
			internal static extern IntPtr MapViewOfFile(IntPtr fileMapping, int desiredAccess, int fileOffsetHigh, int fileOffsetLow, int numberOfBytesToMap);

			[DllImport("kernel32.dll", SetLastError = true)]
			[return: MarshalAs(UnmanagedType.Bool)]
			internal static extern bool FlushViewOfFile(IntPtr baseAddress, int numberOfBytesToFlush);

			[DllImport("kernel32.dll", SetLastError = true)]
			[return: MarshalAs(UnmanagedType.Bool)]
			internal static extern bool UnmapViewOfFile(IntPtr baseAddress);

			[DllImport("kernel32.dll", SetLastError = true)]
			[return: MarshalAs(UnmanagedType.Bool)]
			internal static extern bool CloseHandle(IntPtr handle);
		}

		[ComImport, Guid("00021401-0000-0000-C000-000000000046")]
		internal class ShellLink
		{
		}

		/// <summary>
		/// ANSI shell-link interface. Its methods are listed in vtable order and must not be
		/// reordered.
		/// </summary>
		[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214EE-0000-0000-C000-000000000046")]
		internal interface IShellLinkA
		{
			/// <summary>
			/// maxPath is the capacity of the StringBuilder the path is written into.
			/// </summary>
			void GetPath([Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder file, int maxPath, out WIN32_FIND_DATAA findData, SLGP_FLAGS flags);
			void GetIDList(out IntPtr idList);
			void SetIDList(IntPtr idList);
			void GetDescription([Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder name, int maxName);
			void SetDescription([MarshalAs(UnmanagedType.LPStr)] string name);
			void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder dir, int maxPath);
			void SetWorkingDirectory([MarshalAs(UnmanagedType.LPStr)] string dir);
			void GetArguments([Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder args, int maxPath);
			void SetArguments([MarshalAs(UnmanagedType.LPStr)] string args);
			void GetHotkey(out short hotkey);
			void SetHotkey(short hotkey);
			void GetShowCmd(out int showCmd);
			void SetShowCmd(int showCmd);
			void GetIconLocation([Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder iconPath, int iconPathLength, out int icon);
			void SetIconLocation([MarshalAs(UnmanagedType.LPStr)] string iconPath, int icon);
			void SetRelativePath([MarshalAs(UnmanagedType.LPStr)] string pathRel, int reserved);
			void Resolve(IntPtr hwnd, int flags);
			void SetPath([MarshalAs(UnmanagedType.LPStr)] string file);
		}

		/// <summary>
		/// Loads and saves a shell link's file. IsDirty keeps its HRESULT: 0 when there are unsaved
		/// changes, 1 when there are none.
		/// </summary>
		[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0000010B-0000-0000-C000-000000000046")]
		internal interface IPersistFile
		{
			void GetClassID(out Guid classId);
			[PreserveSig]
			int IsDirty();
			void Load([MarshalAs(UnmanagedType.LPWStr)] string fileName, int mode);
			void Save([MarshalAs(UnmanagedType.LPWStr)] string fileName, [MarshalAs(UnmanagedType.Bool)] bool remember);
			void SaveCompleted([MarshalAs(UnmanagedType.LPWStr)] string fileName);
			void GetCurFile([MarshalAs(UnmanagedType.LPWStr)] out string fileName);
		}
	}
}
