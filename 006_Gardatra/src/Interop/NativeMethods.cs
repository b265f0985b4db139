namespace Gardatra.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// Windows functions, structures and constants used by the general utilities.
	/// </summary>
	internal sealed class NativeMethods
	{
		private NativeMethods()
		{
		}

		internal const int WM_POWERBROADCAST = 0x0218;
		internal const int PBT_APMRESUMEFROMFAILURE = 0x00000001;
		internal const int BROADCAST_QUERY_DENY = 0x424D5144;

		internal enum POWERBROADCASTTYPE
		{
			PBT_APMQUERYSUSPEND = 0x0000,
			PBT_APMQUERYSTANDBY = 0x0001,
			PBT_APMQUERYSUSPENDFAILED = 0x0002,
			PBT_APMQUERYSTANDBYFAILED = 0x0003,
			PBT_APMSUSPEND = 0x0004,
			PBT_APMSTANDBY = 0x0005,
			PBT_APMRESUMECRITICAL = 0x0006,
			PBT_APMRESUMESUSPEND = 0x0007,
			PBT_APMRESUMESTANDBY = 0x0008,
			PBT_APMBATTERYLOW = 0x0009,
			PBT_APMPOWERSTATUSCHANGE = 0x000A,
			PBT_APMRESUMEAUTOMATIC = 0x0012
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct OSVERSIONINFO
		{
			public int dwOSVersionInfoSize;
			public int dwMajorVersion;
			public int dwMinorVersion;
			public int dwBuildNumber;
			public int dwPlatformId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string szCSDVersion;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct OSVERSIONINFOEX
		{
			public int dwOSVersionInfoSize;
			public int dwMajorVersion;
			public int dwMinorVersion;
			public int dwBuildNumber;
			public int dwPlatformId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string szCSDVersion;
			public short wServicePackMajor;
			public short wServicePackMinor;
			public short wSuiteMask;
			public byte wProductType;
			public byte wReserved;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool GetVersionEx(ref OSVERSIONINFO versionInfo);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool GetVersionEx(ref OSVERSIONINFOEX versionInfo);

		[DllImport("mscoree.dll", CharSet = CharSet.Unicode, EntryPoint = "GetCORSystemDirectory")]
		private static extern int GetCORSystemDirectoryW(StringBuilder buffer, int bufferLength, out int length);

		/// <summary>
		/// mscoree's GetCORSystemDirectory; where mscoree is missing (Mono) the runtime's own
		/// directory is the answer.
		/// </summary>
		internal static int GetCORSystemDirectory(StringBuilder buffer, int bufferLength, out int length)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return GetCORSystemDirectoryW(buffer, bufferLength, out length);
			string directory = RuntimeEnvironment.GetRuntimeDirectory();
			buffer.Append(directory);
			length = directory.Length + 1;
			return 0;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "FoldString")]
		private static extern int FoldStringW(uint mapFlags, string source, int sourceLength, StringBuilder destination, int destinationLength);

		/// <summary>
		/// kernel32's FoldString; where kernel32 is missing (Mono on Unix) the same folding is
		/// done with the framework's Unicode normalization.
		/// </summary>
		internal static int FoldString(uint mapFlags, string source, int sourceLength, StringBuilder destination, int destinationLength)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return FoldStringW(mapFlags, source, sourceLength, destination, destinationLength);
			string folded = source.Substring(0, sourceLength);
			if ((mapFlags & (uint) MapFlags.DIACRITIC) != 0)
				folded = folded.Normalize(NormalizationForm.FormD);
			if ((mapFlags & (uint) MapFlags.LIGATURES_TO_EXPANSION) != 0)
				folded = folded.Normalize(NormalizationForm.FormKD).Replace("\u00e6", "ae").Replace("\u00c6", "AE").Replace("\u0153", "oe").Replace("\u0152", "OE").Replace("\u00df", "ss");
			if (destination != null)
				destination.Append(folded, 0, Math.Min(folded.Length, destinationLength));
			return folded.Length;
		}

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "UrlIsW")]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool UrlIs(string url, uint urlIs);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "UrlGetPartW")]
		private static extern int UrlGetPart(string url, StringBuilder part, ref int length, uint partFlags, uint flags);

		internal static int UrlGetPart(string url, StringBuilder part, ref int length, uint partFlags)
		{
			return UrlGetPart(url, part, ref length, partFlags, 0);
		}

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "UrlCombineW")]
		internal static extern int UrlCombine(string baseUrl, string relativeUrl, StringBuilder combined, ref int length, uint flags);
	}

	/// <summary>
	/// Flags of <see cref="NativeMethods.FoldString"/>.
	/// </summary>
	internal enum MapFlags : uint
	{
		/// <summary>
		/// MAP_COMPOSITE: accented characters become the base character and a combining mark.
		/// </summary>
		DIACRITIC = 0x00000040,
		/// <summary>
		/// MAP_EXPAND_LIGATURES.
		/// </summary>
		LIGATURES_TO_EXPANSION = 0x00002000
	}

	internal sealed class Constants
	{
		private Constants()
		{
		}

		internal const int MAX_PATH = 260;
	}
}
