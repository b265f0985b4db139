// Stand-in for the UPnP NAT object (HNetCfg.NATUPnP) of a network whose gateway forwards ports:
// the gateway's table of static port mappings, kept in nat.txt (external port, protocol,
// internal port, internal client, enabled, description). The gateway's external address is taken
// to be this computer's own address.
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace ComHosts
{
	[ProgId("HNetCfg.NATUPnP")]
	public class NatDevice
	{
		public PortMappingTable StaticPortMappingCollection
		{
			get { return new PortMappingTable(); }
		}

		public NatEventManager NATEventManager
		{
			get { return new NatEventManager(); }
		}
	}

	/// <summary>
	/// Takes the callbacks; this gateway's address and table change only through this program,
	/// so they are kept and not called.
	/// </summary>
	public class NatEventManager
	{
		private static object externalIPAddressCallback;
		private static object numberOfEntriesCallback;

		public object ExternalIPAddressCallback
		{
			set { externalIPAddressCallback = value; }
		}

		public object NumberOfEntriesCallback
		{
			set { numberOfEntriesCallback = value; }
		}
	}

	public class PortMappingTable : IEnumerable
	{
		private const string FileName = "nat.txt";
		private ArrayList mappings = new ArrayList();

		public PortMappingTable()
		{
			foreach (string[] record in HostFile.Read(FileName))
			{
				mappings.Add(new StaticPortMapping(this, Int32.Parse(record[0]), record[1], Int32.Parse(record[2]),
					record[3], Boolean.Parse(record[4]), record[5]));
			}
		}

		public int Count
		{
			get { return mappings.Count; }
		}

		/// <summary>
		/// Adds a mapping, replacing the one of the same external port and protocol.
		/// </summary>
		public StaticPortMapping Add(int externalPort, string protocol, int internalPort, string internalClient,
			bool enabled, string description)
		{
			RemoveEntry(externalPort, protocol);
			StaticPortMapping mapping = new StaticPortMapping(this, externalPort, protocol.ToUpper(), internalPort,
				StaticPortMapping.GetAddress(internalClient), enabled, description);
			mappings.Add(mapping);
			Save();
			return mapping;
		}

		public void Remove(int externalPort, string protocol)
		{
			if (!RemoveEntry(externalPort, protocol))
				throw new COMException("No such port mapping", unchecked((int) 0x80070002));
			Save();
		}

		public IEnumerator GetEnumerator()
		{
			return mappings.GetEnumerator();
		}

		internal void Save()
		{
			ArrayList lines = new ArrayList();
			foreach (StaticPortMapping mapping in mappings)
			{
				lines.Add(String.Join("\t", new string[] {mapping.ExternalPort.ToString(), mapping.Protocol,
					mapping.InternalPort.ToString(), mapping.InternalClient, mapping.Enabled.ToString(), mapping.Description}));
			}
			HostFile.Write(FileName, lines);
		}

		private bool RemoveEntry(int externalPort, string protocol)
		{
			foreach (StaticPortMapping mapping in mappings)
			{
				if (mapping.ExternalPort == externalPort && String.Compare(mapping.Protocol, protocol, true) == 0)
				{
					mappings.Remove(mapping);
					return true;
				}
			}
			return false;
		}
	}

	[Guid("6F10711F-729B-41E5-93B8-F21D0F818DF1")]
	public class StaticPortMapping
	{
		private PortMappingTable table;
		private int externalPort;
		private string protocol;
		private int internalPort;
		private string internalClient;
		private bool enabled;
		private string description;

		internal StaticPortMapping(PortMappingTable table, int externalPort, string protocol, int internalPort,
			string internalClient, bool enabled, string description)
		{
			this.table = table;
			this.externalPort = externalPort;
			this.protocol = protocol;
			this.internalPort = internalPort;
			this.internalClient = internalClient;
			this.enabled = enabled;
			this.description = description;
		}

		public string ExternalIPAddress
		{
			get { return GetAddress(Dns.GetHostName()); }
		}

		/// <summary>
		/// The IPv4 address of a host given by name or address, as the gateway stores it.
		/// </summary>
		internal static string GetAddress(string host)
		{
			foreach (IPAddress address in Dns.GetHostAddresses(host))
			{
				if (address.AddressFamily == AddressFamily.InterNetwork)
					return address.ToString();
			}
			return IPAddress.Loopback.ToString();
		}

		public int ExternalPort
		{
			get { return externalPort; }
		}

		public string Protocol
		{
			get { return protocol; }
		}

		public int InternalPort
		{
			get { return internalPort; }
		}

		public string InternalClient
		{
			get { return internalClient; }
		}

		public bool Enabled
		{
			get { return enabled; }
		}

		public string Description
		{
			get { return description; }
		}

		public void EditInternalClient(string internalClient)
		{
			this.internalClient = GetAddress(internalClient);
			table.Save();
		}

		public void Enable(bool enabled)
		{
			this.enabled = enabled;
			table.Save();
		}

		public void EditDescription(string description)
		{
			this.description = description;
			table.Save();
		}

		public void EditInternalPort(int internalPort)
		{
			this.internalPort = internalPort;
			table.Save();
		}
	}
}
