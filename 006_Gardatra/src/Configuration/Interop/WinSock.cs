/*
 * WinSock startup and cleanup, namespace lookup, WSANSPIoctl, and the layouts of the records they
 * return. A lookup runs in this order: WSAStartup, then WSALookupServiceBegin with a WSAQUERYSET,
 * then WSALookupServiceNext repeatedly into a caller buffer, then WSALookupServiceEnd and
 * WSACleanup. A result's lpBlob can point to a chain of NLA records, which GetNLAInfo reads one at
 * a time.
 */
namespace Gardatra.Configuration.Interop
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// WinSock name resolution functions and the Network Location Awareness (NLA) records that
	/// <see cref="Network"/> reads.
	/// </summary>
	internal static class WinSock
	{
		/// <summary>
		/// 257 and 129 are the description and status buffers with room for their terminators.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		internal struct WSAData
		{
			public short wVersion;
			public short wHighVersion;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string szDescription;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string szSystemStatus;
			public short iMaxSockets;
			public short iMaxUdpDg;
			public IntPtr lpVendorInfo;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct WSAQUERYSET
		{
			/// <summary>
			/// Must hold the structure's marshalled size before WSALookupServiceBegin reads it.
			/// </summary>
			public int dwSize;
			public IntPtr szServiceInstanceName;
			public IntPtr lpServiceClassId;
			public IntPtr lpVersion;
			public IntPtr lpszComment;
			public int dwNameSpace;
			public IntPtr lpNSProviderId;
			public IntPtr lpszContext;
			public int dwNumberOfProtocols;
			public IntPtr lpafpProtocols;
			public IntPtr lpszQueryString;
			public int dwNumberOfCsAddrs;
			public IntPtr lpcsaBuffer;
			public int dwOutputFlags;
			public IntPtr lpBlob;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct BLOB
		{
			public uint cbSize;
			public IntPtr pInfo;
		}

		internal enum NLA_DATA_TYPE
		{
			NLA_RAW_DATA = 0,
			NLA_INTERFACE = 1,
			NLA_802_1X_LOCATION = 2,
			NLA_CONNECTIVITY = 3,
			NLA_ICS = 4
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct NLA_Header
		{
			/// <summary>
			/// type holds an NLA_DATA_TYPE; nextOffset is the byte distance to the next record, and
			/// 0 ends the chain.
			/// </summary>
			public int type;
			public uint size;
			public int nextOffset;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct NLA_Interface
		{
			public uint type;
			public uint speed;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct NLA_Connectivity
		{
			public int type;
			public int internet;
		}

		/// <summary>
		/// One NLA record: a header, then data whose layout depends on the header's type.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		internal struct NLA_Info
		{
			/// <summary>
			/// The data starts at 12, just past the three 4-byte header fields. The two data fields
			/// overlap, and only the one that matches header.type means anything.
			/// </summary>
			[FieldOffset(0)]
			public NLA_Header header;
			[FieldOffset(12)]
			public NLA_Interface interfaceData;
			[FieldOffset(12)]
			public NLA_Connectivity connectivity;
		}

		internal static NLA_Info GetNLAInfo(IntPtr record)
		{
			// Copies one fixed-size record; it does not follow nextOffset.
			return (NLA_Info)Marshal.PtrToStructure(record, typeof(NLA_Info));
		}

		/// <summary>
		/// The low byte of versionRequested is the major version and the high byte the minor one,
		/// so 0x0202 asks for 2.2.
		/// </summary>
		[DllImport("ws2_32.dll")]
		internal static extern int WSAStartup(short versionRequested, out WSAData wsaData);

		[DllImport("ws2_32.dll")]
		internal static extern int WSACleanup();

		[DllImport("ws2_32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int WSALookupServiceBegin(ref WSAQUERYSET restrictions, int controlFlags, ref IntPtr lookup);

		/// <summary>
		/// bufferLength goes in as the buffer size; when the buffer is too small it comes back as
		/// the size needed.
		/// </summary>
		[DllImport("ws2_32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int WSALookupServiceNext(IntPtr lookup, int controlFlags, ref int bufferLength, IntPtr results);

		[DllImport("ws2_32.dll", SetLastError = true)]
		internal static extern int WSALookupServiceEnd(IntPtr lookup);

		[DllImport("ws2_32.dll", SetLastError = true)]
		internal static extern int WSANSPIoctl(IntPtr lookup, uint controlCode, IntPtr inBuffer, int inBufferLength, IntPtr outBuffer, int outBufferLength, ref int bytesReturned, IntPtr completion);
	}
}
