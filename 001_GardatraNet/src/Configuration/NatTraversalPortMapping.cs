using System;
using System.Net;
using System.Net.Sockets;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// A port of the NAT device forwarded to a port of a computer on the private network
	/// </summary>
	/// <seealso cref="NatTraversalConfiguration.PortMappings"/>
	public class NatTraversalPortMapping
	{
		/// <summary>
		/// Null until the mapping is listed by, or added to, a NAT configuration.
		/// </summary>
		private NatTraversalConfiguration configuration;
		private string description;
		private ProtocolType protocol;
		private string internalHostName;
		private IPAddress internalHostAddress;
		private int internalPort;
		private IPAddress externalIPAddress;
		private int externalPort;
		private bool enabled;

		/// <summary>
		/// Initializes a new port mapping, to be added to <see cref="NatTraversalConfiguration.PortMappings"/>
		/// </summary>
		/// <param name="internalHost">Name or IP address of the computer that receives the traffic</param>
		public NatTraversalPortMapping(string description, ProtocolType protocol, string internalHost,
			int internalPort, int externalPort, bool enabled) :
			this(null, description, protocol, internalHost, internalPort, null, externalPort, enabled)
		{
		}

		internal NatTraversalPortMapping(NatTraversalConfiguration configuration, string description,
			ProtocolType protocol, string internalHost, int internalPort, IPAddress externalIPAddress,
			int externalPort, bool enabled)
		{
			this.configuration = configuration;
			this.description = description;
			this.protocol = protocol;
			this.internalPort = internalPort;
			this.externalIPAddress = externalIPAddress;
			this.externalPort = externalPort;
			this.enabled = enabled;
			// A host given as an address is kept as an address; otherwise it is a host name.
			try
			{
				this.internalHostAddress = IPAddress.Parse(internalHost);
			}
			catch
			{
				this.internalHostName = internalHost;
			}
		}

		internal NatTraversalConfiguration Configuration
		{
			get { return configuration; }
			set { configuration = value; }
		}

		public string Description
		{
			get { return description; }
		}

		public ProtocolType Protocol
		{
			get { return protocol; }
		}

		/// <summary>
		/// The address of the internal computer, or null when it was given by name
		/// </summary>
		public IPAddress InternalHostAddress
		{
			get { return internalHostAddress; }
		}

		/// <summary>
		/// The name of the internal computer, or null when it was given by address
		/// </summary>
		public string InternalHostName
		{
			get { return internalHostName; }
		}

		public int InternalPort
		{
			get { return internalPort; }
		}

		/// <summary>
		/// The public address of the NAT device, known once the mapping is registered
		/// </summary>
		public IPAddress ExternalIPAddress
		{
			get { return externalIPAddress; }
		}

		public int ExternalPort
		{
			get { return externalPort; }
		}

		/// <summary>
		/// Indicates whether the device forwards the traffic; changing it on a registered
		/// mapping updates the device
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (value != enabled)
				{
					enabled = value;
					if (configuration != null)
						configuration.UpdatePortMapping(this);
				}
			}
		}

		internal void SetExternalIPAddress(IPAddress address)
		{
			externalIPAddress = address;
		}
	}
}
