using System;
using System.Collections;
using System.Net.Sockets;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Represents the port mappings of a NAT Traversal configuration
	/// </summary>
	/// <seealso cref="NatTraversalConfiguration.PortMappings"/>
	public class NatTraversalPortMappingCollection : CollectionBase
	{
		/// <summary>
		/// Null for filtered lists, which change only in memory.
		/// </summary>
		private NatTraversalConfiguration configuration;

		internal NatTraversalPortMappingCollection(NatTraversalConfiguration configuration)
		{
			this.configuration = configuration;
		}

		/// <summary>
		/// Adds a port mapping; a mapping that is not yet registered is first added to the device
		/// </summary>
		public void Add(NatTraversalPortMapping portMapping)
		{
			if (configuration != null && portMapping.Configuration == null)
			{
				configuration.AddPortMapping(portMapping);
				portMapping.Configuration = configuration;
			}
			InnerList.Add(portMapping);
		}

		/// <summary>
		/// Removes a port mapping from the device and from the list
		/// </summary>
		public void Remove(NatTraversalPortMapping portMapping)
		{
			if (configuration != null)
			{
				configuration.RemovePortMapping(portMapping);
				portMapping.Configuration = null;
			}
			InnerList.Remove(portMapping);
		}

		public bool Contains(NatTraversalPortMapping portMapping)
		{
			return InnerList.Contains(portMapping);
		}

		/// <summary>
		/// Gets the mapping of an external port for a protocol, or null
		/// </summary>
		public NatTraversalPortMapping this[ProtocolType protocol, int externalPort]
		{
			get
			{
				foreach (NatTraversalPortMapping portMapping in InnerList)
				{
					if (portMapping.Protocol == protocol && portMapping.ExternalPort == externalPort)
						return portMapping;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the mappings that carry a description
		/// </summary>
		public NatTraversalPortMappingCollection FromDescription(string description)
		{
			NatTraversalPortMappingCollection filteredList = new NatTraversalPortMappingCollection(null);
			foreach (NatTraversalPortMapping portMapping in InnerList)
			{
				if (portMapping.Description == description)
					filteredList.Add(portMapping);
			}
			return filteredList;
		}
	}
}
