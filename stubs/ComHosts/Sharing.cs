// Stand-in for Internet Connection Sharing (HNetCfg.HNetShare): this computer's network
// interfaces as connections, each with its firewall switch and port mappings, kept in
// sharing.txt ("firewall" lines name the connections whose firewall is on; "map" lines hold
// connection, name, protocol, external port, internal port, enabled). Without the file no
// connection has its firewall on.
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace ComHosts
{
	[ProgId("HNetCfg.HNetShare")]
	public class SharingManager
	{
		internal const string FileName = "sharing.txt";

		public IEnumerable EnumEveryConnection
		{
			get
			{
				ArrayList connections = new ArrayList();
				foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
					connections.Add(new Connection(networkInterface.Name));
				return connections;
			}
		}

		public void GetNetConnectionProps(object connection, out object props)
		{
			props = new ConnectionProps((Connection) connection);
		}

		public void GetNetSharingConfiguration(object connection, out object configuration)
		{
			configuration = new SharingConfiguration(((Connection) connection).Guid);
		}
	}

	/// <summary>
	/// A network connection; its Guid is made from the interface name, so it stays the same.
	/// </summary>
	[Guid("C08956A1-1CD3-11D1-B1C5-00805FC1270E")]
	public class Connection
	{
		internal string Name;
		internal Guid Guid;

		internal Connection(string name)
		{
			Name = name;
			Guid = new Guid(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(name)));
		}
	}

	public class ConnectionProps
	{
		private Connection connection;

		internal ConnectionProps(Connection connection)
		{
			this.connection = connection;
		}

		public string Guid
		{
			get { return connection.Guid.ToString("B"); }
		}

		public string Name
		{
			get { return connection.Name; }
		}
	}

	public class SharingConfiguration
	{
		private string connection;
		private bool firewallEnabled;
		private ArrayList mappings = new ArrayList();
		private ArrayList others = new ArrayList();

		internal SharingConfiguration(Guid connection)
		{
			this.connection = connection.ToString("B");
			foreach (string[] record in HostFile.Read(SharingManager.FileName))
			{
				if (record[1] != this.connection)
					others.Add(String.Join("\t", record));
				else if (record[0] == "firewall")
					firewallEnabled = true;
				else
					mappings.Add(new PortMapping(this, record[2], Byte.Parse(record[3]), Int32.Parse(record[4]),
						Int32.Parse(record[5]), Boolean.Parse(record[6])));
			}
		}

		/// <summary>
		/// Read-only here, and the stub has no EnableInternetFirewall or DisableInternetFirewall,
		/// which Internet Connection Sharing's INetSharingConfiguration has.
		/// </summary>
		public bool InternetFirewallEnabled
		{
			get { return firewallEnabled; }
		}

		/// <summary>
		/// flags is ignored and every mapping is listed, whereas EnumPortMappings with
		/// ICSSC_ENABLED lists only the enabled mappings.
		/// </summary>
		public IEnumerable this[int flags]
		{
			get { return mappings.Clone() as ArrayList; }
		}

		/// <summary>
		/// options, targetNameOrIPAddress and targetType are ignored here, while the Internet
		/// Connection Sharing method records the target that the mapped traffic is forwarded to.
		/// </summary>
		public PortMapping AddPortMapping(string name, byte ipProtocol, ushort externalPort, ushort internalPort,
			uint options, string targetNameOrIPAddress, int targetType)
		{
			PortMapping mapping = new PortMapping(this, name, ipProtocol, externalPort, internalPort, false);
			mappings.Add(mapping);
			Save();
			return mapping;
		}

		public void RemovePortMapping(object mapping)
		{
			mappings.Remove(mapping);
			Save();
		}

		internal void Save()
		{
			ArrayList lines = new ArrayList(others);
			if (firewallEnabled)
				lines.Add("firewall\t" + connection);
			foreach (PortMapping mapping in mappings)
			{
				PortMappingProps props = mapping.Properties;
				lines.Add(String.Join("\t", new string[] {"map", connection, props.Name, props.IPProtocol.ToString(),
					props.ExternalPort.ToString(), props.InternalPort.ToString(), props.Enabled.ToString()}));
			}
			HostFile.Write(SharingManager.FileName, lines);
		}
	}

	[Guid("C08956B1-1CD3-11D1-B1C5-00805FC1270E")]
	public class PortMapping
	{
		private SharingConfiguration configuration;
		private PortMappingProps props;

		internal PortMapping(SharingConfiguration configuration, string name, byte ipProtocol, int externalPort,
			int internalPort, bool enabled)
		{
			this.configuration = configuration;
			props = new PortMappingProps(name, ipProtocol, externalPort, internalPort, enabled);
		}

		public PortMappingProps Properties
		{
			get { return props; }
		}

		public void Enable()
		{
			props.Enabled = true;
			configuration.Save();
		}

		public void Disable()
		{
			props.Enabled = false;
			configuration.Save();
		}
	}

	public class PortMappingProps
	{
		private string name;
		private byte ipProtocol;
		private int externalPort;
		private int internalPort;
		private bool enabled;

		internal PortMappingProps(string name, byte ipProtocol, int externalPort, int internalPort, bool enabled)
		{
			this.name = name;
			this.ipProtocol = ipProtocol;
			this.externalPort = externalPort;
			this.internalPort = internalPort;
			this.enabled = enabled;
		}

		public string Name
		{
			get { return name; }
		}

		public byte IPProtocol
		{
			get { return ipProtocol; }
		}

		public int ExternalPort
		{
			get { return externalPort; }
		}

		public int InternalPort
		{
			get { return internalPort; }
		}

		public bool Enabled
		{
			get { return enabled; }
			internal set { enabled = value; }
		}
	}
}
