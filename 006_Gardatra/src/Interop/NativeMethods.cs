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
		private static extern bool UrlIsW(string url, uint urlIs);

		/// <summary>
		/// shlwapi's UrlIs; where shlwapi is missing (Mono on Unix) the URL is read with the
		/// scheme rule of RFC 3986 (a letter, then letters, digits, '+', '-' or '.'; one letter
		/// alone is a drive) and the framework's Uri. urlIs is a UrlIsFlags value of UrlUtility.
		/// </summary>
		internal static bool UrlIs(string url, uint urlIs)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return UrlIsW(url, urlIs);
			string scheme = UrlScheme(url);
			if (scheme.Length == 0)
				return false;
			string rest = url.Substring(scheme.Length + 1);
			switch (urlIs)
			{
				case 1: // Opaque
					return !rest.StartsWith("/");
				case 3: // FileUrl
					return string.Compare(scheme, "file", true) == 0;
				case 5: // Directory
					return rest.EndsWith("/");
				case 6: // HasQuery
					return rest.IndexOf('?') >= 0;
				case 4: // Applicable
					return Uri.IsWellFormedUriString(url, UriKind.Absolute);
				default: // Url, NoHistory
					return true;
			}
		}

		private static string UrlScheme(string url)
		{
			int colon = url == null ? -1 : url.IndexOf(':');
			if (colon < 2 || !Uri.CheckSchemeName(url.Substring(0, colon)))
				return "";
			return url.Substring(0, colon);
		}

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "UrlGetPartW")]
		private static extern int UrlGetPart(string url, StringBuilder part, ref int length, uint partFlags, uint flags);

		/// <summary>
		/// shlwapi's UrlGetPart; where shlwapi is missing only the scheme part (1), the one
		/// UrlUtility asks for, is read.
		/// </summary>
		internal static int UrlGetPart(string url, StringBuilder part, ref int length, uint partFlags)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return UrlGetPart(url, part, ref length, partFlags, 0);
			string scheme = partFlags == 1 ? UrlScheme(url) : "";
			part.Append(scheme);
			length = scheme.Length;
			return 0;
		}

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "UrlCombineW")]
		private static extern int UrlCombineW(string baseUrl, string relativeUrl, StringBuilder combined, ref int length, uint flags);

		/// <summary>
		/// shlwapi's UrlCombine; where shlwapi is missing the framework's Uri resolves the
		/// relative URL against the base.
		/// </summary>
		internal static int UrlCombine(string baseUrl, string relativeUrl, StringBuilder combined, ref int length, uint flags)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return UrlCombineW(baseUrl, relativeUrl, combined, ref length, flags);
			string result = new Uri(new Uri(baseUrl), relativeUrl).ToString();
			combined.Append(result);
			length = result.Length;
			return 0;
		}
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
