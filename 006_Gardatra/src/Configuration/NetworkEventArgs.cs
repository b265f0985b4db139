using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Contains information about the networks which became available
	/// to the computer or which are no longer available.
	/// </summary>
	public class NetworkEventArgs : EventArgs
	{
		private NetworkCollection networks;

		/// <summary>
		/// Keeps the collection as given. The monitor builds a fresh collection for every event it
		/// raises.
		/// </summary>
		internal NetworkEventArgs(NetworkCollection networks)
		{
			this.networks = networks;
		}

		/// <summary>
		/// Gets the network or networks referred by the event.
		/// </summary>
		public NetworkCollection Networks
		{
			get { return networks; }
		}
	}
}
