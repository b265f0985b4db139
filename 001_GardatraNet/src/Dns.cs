using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Gardatra.Net
{
	/// <summary>
	/// Name resolution helpers.
	/// </summary>
	public sealed class Dns
	{
		private Dns()
		{
		}

		/// <summary>
		/// The IPv4 address of this computer (the first one when it has several).
		/// </summary>
		public static IPAddress GetHostAddress()
		{
			return Resolve(System.Net.Dns.GetHostName(), false);
		}

		/// <summary>
		/// Resolves a host name or address to its IPv4 address (else its first address). With
		/// flushCache, the system resolver cache is emptied first where the system has one.
		/// </summary>
		public static IPAddress Resolve(string hostName, bool flushCache)
		{
			if (flushCache)
			{
				try
				{
					DnsFlushResolverCache();
				}
				catch (DllNotFoundException)
				{
				}
				catch (EntryPointNotFoundException)
				{
				}
			}
			IPAddress[] addresses = System.Net.Dns.GetHostAddresses(hostName);
			foreach (IPAddress address in addresses)
			{
				if (address.AddressFamily == AddressFamily.InterNetwork)
					return address;
			}
			return addresses[0];
		}

		[DllImport("dnsapi.dll")]
		private static extern bool DnsFlushResolverCache();
	}
}
