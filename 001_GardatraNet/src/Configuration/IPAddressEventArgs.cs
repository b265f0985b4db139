using System;
using System.Net;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Event object which contains information about an IP address on the network
	/// </summary>
	/// <remarks>
	/// This object is used as <see cref="EventArgs"/> when returning event for
	/// the following events:
	/// <list type="bullet">
	///		<item>
	///		<see cref="NatTraversalConfiguration.ExternalIPAddressChanged"/>
	///		</item>
	/// </list>
	/// </remarks>
	public class IPAddressEventArgs : EventArgs
	{
		private IPAddress address;

		/// <summary>
		/// Initializes a new instance of the <see cref="IPAddressEventArgs"/>
		/// class
		/// </summary>
		internal IPAddressEventArgs(IPAddress address)
		{
			// May be null; nothing here checks it.
			this.address = address;
		}

		/// <summary>
		/// Obtains the <see cref="IPAddress"/> associated with the event
		/// </summary>
		public IPAddress Address
		{
			get
			{
				return address;
			}
		}
	}
}
