using System;
using System.Runtime.InteropServices;
using System.Text;
using Gardatra;
using Gardatra.Resources;

namespace Gardatra.Security
{
	/// <summary>
	/// Describes a security object.
	/// </summary>
	public class SecurityObject : IFormattable
	{
		/// <summary>
		/// Called twice: first with null buffers to get the required lengths, then with buffers of
		/// that size.
		/// </summary>
		[DllImport("Advapi32.dll", SetLastError=true)]
		private static extern bool LookupAccountSid(
			string lpSystemName,
			[MarshalAs(UnmanagedType.LPArray)] byte[] lpSid,
			StringBuilder lpName,
			ref int cchName,
			StringBuilder lpReferencedDomainName,
			ref int cchReferencedDomainName,
			out int peUse);
		[DllImport("Advapi32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern bool ConvertSidToStringSid(byte[] Sid, out IntPtr StringSid);
		[DllImport("Kernel32.dll", SetLastError=true)]
		private static extern IntPtr LocalFree(IntPtr hMem);

		/// <summary>
		/// Raw binary SID; Sid converts it to its string form on each read.
		/// </summary>
		private byte[] sid;
		private string systemName;
		private string name;
		private string domain;

		/// <summary>Initializes a new instance of the <see cref="SecurityObject"/> class.</summary>
		/// <param name="sid">The sid.</param>
		/// <param name="systemName">Name of the system.</param>
		/// <param name="name">The name.</param>
		/// <param name="domain">The domain.</param>
		/// <remarks>No pinvoke calls are made.</remarks>
		protected SecurityObject(byte[] sid, string systemName, string name, string domain)
		{
			this.sid = sid;
			this.systemName = systemName;
			this.name = name;
			this.domain = domain;
		}

		/// <summary>Initializes a new instance of the <see cref="SecurityObject"/> class.</summary>
		/// <param name="sid">The sid.</param>
		/// <param name="systemName">Name of the system.</param>
		/// <remarks>The remaining properties are resolved via pinvoke calls.</remarks>
		protected SecurityObject(byte[] sid, string systemName)
		{
			this.sid = sid;
			this.systemName = systemName;

			// Initial sizes of name and domain
			int nameLen = 0;
			int domainLen = 0;
			int currentLen;

			// Helper method to call pinvoke method
			LookupAccountSid(systemName, sid, null, ref nameLen, null, ref domainLen, out currentLen);

			// Create StringBuilders with necessary length
			StringBuilder nameBuilder = new StringBuilder(nameLen);
			StringBuilder domainBuilder = new StringBuilder(domainLen);

			// Helper method to call pinvoke method
			LookupAccountSid(systemName, sid, nameBuilder, ref nameLen, domainBuilder, ref domainLen, out currentLen);

			// Retrieve values from builders
			name = nameBuilder.ToString();
			domain = domainBuilder.ToString();
		}

		/// <summary>Gets the name of the system.</summary>
		/// <value>The name of the system.</value>
		public string SystemName
		{
			get
			{
				return systemName;
			}
		}

		/// <summary>Gets the name of the group.</summary>
		/// <value>The name.</value>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>Gets the domain.</summary>
		/// <value>The domain.</value>
		public string Domain
		{
			get
			{
				return domain;
			}
		}

		/// <summary>
		/// Returns the security identifier.
		/// </summary>
		/// <value>The security identifier.</value>
		public string Sid
		{
			get
			{
				IntPtr ptr;
				// The string returned by the system is allocated with LocalAlloc and must be
				// released with LocalFree, hence the finally block.
				ConvertSidToStringSid(sid, out ptr);
				try
				{
					return Marshal.PtrToStringAuto(ptr);
				}
				finally
				{
					LocalFree(ptr);
				}
			}
		}

		/// <summary>
		/// Converts the value of the current object to its equivalent string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance.</returns>
		public override string ToString()
		{
			return ToString(null, null);
		}

		/// <summary>
		/// Converts the value of the current object to its equivalent string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance.</returns>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			// Null, empty and "g" all give the "DOMAIN\name" form; unknown formats throw
			// FormatException.
			if (format == null || format.Length == 0 || format == "g")
			{
				return Domain + @"\" + Name;
			}
			else if (format == "@")
			{
				// "@" gives "name@domain", e.g. "alice@HOST".
				return Name + '@' + Domain;
			}
			else if (format == "n")
			{
				return Name;
			}
			else if (format == "d")
			{
				return Domain;
			}
			else if (format == "s")
			{
				// "s" converts the SID through a native call on every use.
				return Sid;
			}
			else
			{
				throw new FormatException("Unknown format");
			}
		}
	}
}
