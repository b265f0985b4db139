using System;
using System.Collections;
using System.Globalization;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents a set of <see cref="Network">Network</see> objects.
	/// </summary>
	public class NetworkCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Only the library fills the collection; callers get read-only access.
		/// </summary>
		internal NetworkCollection()
		{
		}

		/// <summary>
		/// Copies the references from another collection, so removing items here leaves the source
		/// unchanged.
		/// </summary>
		internal NetworkCollection(NetworkCollection collection)
		{
			InnerList.AddRange(collection);
		}

		internal void Add(Network network)
		{
			InnerList.Add(network);
		}

		internal void Remove(Network network)
		{
			InnerList.Remove(network);
		}

		/// <summary>
		/// Gets the network with the specified name.
		/// </summary>
		public Network this[string networkName]
		{
			// Matches names ignoring case under the invariant culture. Returns the first match, or
			// null when no name matches.
			get
			{
				foreach (Network network in this)
					if (String.Compare(network.Name, networkName, true, CultureInfo.InvariantCulture) == 0)
						return network;
				return null;
			}
		}

		/// <summary>
		/// Gets the network at the specified index in the collection.
		/// </summary>
		public Network this[int index]
		{
			get { return (Network)InnerList[index]; }
		}
	}
}
