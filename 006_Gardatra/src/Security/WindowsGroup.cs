/*
 * Lists a system's local groups, and the user or group members of a group, through Netapi32,
 * turning entries into WindowsGroup or WindowsUser objects that carry a copied binary SID. Each
 * enumeration pages through results: a call fills a native buffer, entries are read from it, the
 * buffer is freed, and the loop repeats while ERROR_MORE_DATA comes back, with the resume handle
 * carrying the position. A static group is built once at type initialization from a well-known SID
 * type.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Gardatra;
using Gardatra.Resources;

namespace Gardatra.Security
{
	/// <summary>
	/// Describes a windows group.
	/// </summary>
	public class WindowsGroup : SecurityObject
	{
		/// <summary>See LMAccess.h</summary>
		private enum CredUIReturnCodes: int
		{
			NO_ERROR = 0,
			ERROR_CANCELLED = 1223,
			ERROR_NO_SUCH_LOGON_SESSION = 1312,
			ERROR_NOT_FOUND = 1168,
			ERROR_INVALID_ACCOUNT_NAME = 1315,
			ERROR_INSUFFICIENT_BUFFER = 122,
			ERROR_INVALID_PARAMETER = 87,
			ERROR_INVALID_FLAGS = 1004,
			/// <summary>
			/// Only this code makes the paging loops call again; any other value, success or error,
			/// ends them after the current page.
			/// </summary>
			ERROR_MORE_DATA = 234,
		};

		/// <summary>Type of an account.</summary>
		private enum SID_NAME_USE : int
		{
			/// <summary>
			/// Numbering starts at 1, so SidTypeGroup is 2; the member loops compare the integer
			/// read from each entry against these values.
			/// </summary>
			SidTypeUser = 1,
			SidTypeGroup,
			SidTypeDomain,
			SidTypeAlias,
			SidTypeWellKnownGroup,
			SidTypeDeletedAccount,
			SidTypeInvalid,
			SidTypeUnknown,
			SidTypeComputer
		}

		[DllImport("Netapi32.dll", CharSet=CharSet.Unicode)]
		private static extern CredUIReturnCodes NetLocalGroupEnum(string servername, int level, out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, ref IntPtr resumehandle);
		[DllImport("Netapi32.dll", CharSet=CharSet.Unicode)]
		private static extern CredUIReturnCodes NetLocalGroupGetMembers(string servername, string localgroupname, int level, out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, ref IntPtr resumehandle);
		[DllImport("Netapi32.dll")]
		private static extern CredUIReturnCodes NetApiBufferFree(IntPtr Buffer);
		[DllImport("Advapi32.dll", SetLastError=true)]
		private static extern bool LookupAccountName(string lpSystemName, string lpAccountName, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] Sid, ref int cbSid, StringBuilder ReferencedDomainName, ref int cchReferencedDomainName, out int peUse);
		[DllImport("Advapi32.dll", SetLastError=true)]
		private static extern bool CreateWellKnownSid(int WellKnownSidType, [MarshalAs(UnmanagedType.LPArray)] byte[] DomainSid, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] byte[] pSid, ref int cbSid);
		[DllImport("Advapi32.dll", SetLastError=true)]
		private static extern int GetLengthSid(IntPtr pSid);
		[DllImport("Advapi32.dll", SetLastError=true)]
		private static extern bool CopySid(int nDestinationSidLength, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0), Out] byte[] pDestinationSid, IntPtr pSourceSid);

		/// <summary>
		/// Advapi32 and Netapi32 are there only on Windows (Mono on Unix has none): elsewhere no SID
		/// is built and no member is listed, as when the calls fail.
		/// </summary>
		private static readonly bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		/// <summary>
		/// Static initializers run in textual order, so this must stay below windows; placed above
		/// it, the flag would still be false while CreateWellKnownGroup runs, and an empty-SID
		/// group would be stored. Type 26 is passed with no domain SID.
		/// </summary>
		private static readonly WindowsGroup localAdmins = CreateWellKnownGroup(null, 26);

		private WindowsGroup(byte[] sid, string systemName, string name, string domain) : base(sid, systemName, name, domain)
		{
		}

		private WindowsGroup(byte[] sid, string systemName) : base(sid, systemName)
		{
		}

		/// <summary>Gets the local groups.</summary>
		public static WindowsGroup[] GetLocalGroups()
		{
			// A null system name targets the local computer in both the enumeration and the
			// account lookups.
			return GetLocalGroups(null);
		}

		/// <summary>Gets the local groups.</summary>
		/// <param name="systemName">Name of the system.</param>
		public static WindowsGroup[] GetLocalGroups(string systemName)
		{
			IntPtr bufptr;
			IntPtr resume_handle = IntPtr.Zero;
			int entriesread, totalentries;
			ArrayList lgroups = new ArrayList();
			CredUIReturnCodes rc;
			do
			{
				// The enumeration and the account lookups below both target systemName. The
				// preferred size of 512 bytes makes results arrive in pages; the resume handle
				// carries the position between calls.
				rc = NetLocalGroupEnum(systemName, 0, out bufptr, 512, out entriesread, out totalentries, ref resume_handle);
				// Level 0 entries are single pointers to Unicode names, so entry i is read at i *
				// IntPtr.Size; on 64-bit, entry 2 sits at offset 16.
				for (int i = 0; i < entriesread; i++)
				{
					// Read a LOCALGROUP_INFO_0 structure
					string str = Marshal.PtrToStringUni(Marshal.ReadIntPtr(bufptr, i * IntPtr.Size));

					int sidLen = 0;
					int domainLen = 0;
					int sizeUse;
					// With null buffers, the lookup only reports the needed SID byte count and
					// domain character count; the second call fills buffers of those sizes. If
					// both stay zero, the group gets an empty SID and domain.
					LookupAccountName(systemName, str, null, ref sidLen, null, ref domainLen, out sizeUse);

					// Create Sid & Domain
					byte[] sid = new byte[sidLen];
					StringBuilder domain = new StringBuilder(domainLen);
					LookupAccountName(systemName, str, sid, ref sidLen, domain, ref domainLen, out sizeUse);

					// Build object
					WindowsGroup group = new WindowsGroup(sid, systemName, str, domain.ToString());

					// Append object
					lgroups.Add(group);
				}
				// Each page's buffer is released before the next call, which hands back a new one.
				if (bufptr != IntPtr.Zero)
				{
					NetApiBufferFree(bufptr);
				}
			}
			while (rc == CredUIReturnCodes.ERROR_MORE_DATA);
			return (WindowsGroup[]) lgroups.ToArray(typeof(WindowsGroup));
		}

		/// <summary>Gets the users in the current group.</summary>
		public WindowsUser[] GetMemberUsers()
		{
			IntPtr bufptr;
			IntPtr resume_handle = IntPtr.Zero;
			int entriesread, totalentries;
			ArrayList users = new ArrayList();
			CredUIReturnCodes rc;
			if (!windows)
				return new WindowsUser[0];
			do
			{
				// Level 1 entries hold a SID pointer, a SID_NAME_USE and a name pointer, each in a
				// pointer-sized slot, so an entry is three pointers wide with the type one pointer
				// in; on 64-bit, entry 2 has its SID pointer at 48 and its type at 56.
				rc = NetLocalGroupGetMembers(SystemName, Name, 1, out bufptr, 512, out entriesread, out totalentries, ref resume_handle);

				int struct_size = IntPtr.Size * 3;
				int offset = IntPtr.Size;
				for (int i = 0; i < entriesread; i++)
				{
					IntPtr psid = Marshal.ReadIntPtr(bufptr, i * struct_size);
					// The SID is copied into a managed array because psid points into bufptr,
					// which is freed at the end of the page.
					byte[] sid = ReadSid(psid);
					SID_NAME_USE snu = (SID_NAME_USE) Marshal.ReadInt32(bufptr, i * struct_size + offset);
					if (snu == SID_NAME_USE.SidTypeUser)
					{
						// Only plain user accounts are kept; the two-argument constructor resolves
						// name and domain from the SID against SystemName.
						users.Add(new WindowsUser(sid, SystemName));
					}
				}
				if (bufptr != IntPtr.Zero)
				{
					NetApiBufferFree(bufptr);
				}
			}
			while (rc == CredUIReturnCodes.ERROR_MORE_DATA);
			return (WindowsUser[]) users.ToArray(typeof(WindowsUser));
		}

		/// <summary>Gets the group in the current group.</summary>
		public WindowsGroup[] GetMemberGroups()
		{
			IntPtr bufptr;
			IntPtr resume_handle = IntPtr.Zero;
			int entriesread, totalentries;
			ArrayList groups = new ArrayList();
			CredUIReturnCodes rc;
			do
			{
				rc = NetLocalGroupGetMembers(SystemName, Name, 1, out bufptr, 512, out entriesread, out totalentries, ref resume_handle);

				int struct_size = IntPtr.Size * 3;
				int offset = IntPtr.Size;
				for (int i = 0; i < entriesread; i++)
				{
					IntPtr psid = Marshal.ReadIntPtr(bufptr, i * struct_size);
					byte[] sid = ReadSid(psid);
					SID_NAME_USE snu = (SID_NAME_USE) Marshal.ReadInt32(bufptr, i * struct_size + offset);
					// Only SidTypeGroup entries are kept; users, aliases and well-known groups are
					// skipped.
					if (snu == SID_NAME_USE.SidTypeGroup)
					{
						groups.Add(new WindowsGroup(sid, SystemName));
					}
				}
				if (bufptr != IntPtr.Zero)
				{
					NetApiBufferFree(bufptr);
				}
			}
			while (rc == CredUIReturnCodes.ERROR_MORE_DATA);
			return (WindowsGroup[]) groups.ToArray(typeof(WindowsGroup));
		}

		/// <summary>Returns the local administrators.</summary>
		/// <value>The local administrators.</value>
		public static WindowsGroup LocalAdministrators
		{
			get
			{
				return localAdmins;
			}
		}

		/// <summary>Creates a well-known group.</summary>
		/// <param name="domainSid">The domain sid.</param>
		/// <param name="groupType">Type of the group.</param>
		/// <returns>Well-known Windows group.</returns>
		private static WindowsGroup CreateWellKnownGroup(byte[] domainSid, int groupType)
		{
			if (!windows)
				return new WindowsGroup(new byte[0], null, "", "");
			int cbSid = 0;
			// The first call, with no buffer, only sets cbSid to the needed size; the second fills
			// an array of exactly that size.
			CreateWellKnownSid(groupType, domainSid, null, ref cbSid);
			byte[] sid = new byte[cbSid];
			CreateWellKnownSid(groupType, domainSid, sid, ref cbSid);
			// A null system name makes the base constructor resolve name and domain on the local
			// computer.
			return new WindowsGroup(sid, null);
		}

		/// <summary>Reads a sid from a pointer.</summary>
		/// <param name="pSid">The p sid.</param>
		private static byte[] ReadSid(IntPtr pSid)
		{
			// GetLengthSid gives the SID's byte length, so CopySid fills the managed array
			// exactly.
			int sidLen = GetLengthSid(pSid);
			byte[] sid = new byte[sidLen];
			CopySid(sidLen, sid, pSid);
			return sid;
		}
	}
}
