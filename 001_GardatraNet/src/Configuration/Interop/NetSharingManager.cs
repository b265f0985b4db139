/*
 * Declares the Internet Connection Sharing COM interfaces. The manager enumerates every network
 * connection and, for each one, returns its properties and its sharing configuration. A
 * configuration reports whether the connection firewall is on and lists, adds and removes port
 * mappings. NetSharingManagerCreator implements the manager by passing the ProgID to ComCreator
 * and forwarding each call to the cast Instance. The out parameters are filled straight from the
 * COM object.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Gardatra.Net.Interop;

namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// The Internet Connection Sharing manager: the network connections and their sharing and
	/// firewall settings.
	/// </summary>
	[ComImport, Guid("C08956B7-1CD3-11D1-B1C5-00805FC1270E")]
	internal interface NetSharingManager
	{
		IEnumerable EnumEveryConnection { get; }
		/// <summary>
		/// Each connection returned by EnumEveryConnection is the key for these two lookups.
		/// </summary>
		void GetNetConnectionProps(INetConnection connection, out INetConnectionProps props);
		void GetNetSharingConfiguration(INetConnection connection, out INetSharingConfiguration configuration);
	}

	/// <summary>
	/// Creates the sharing manager (HNetCfg.HNetShare).
	/// </summary>
	internal class NetSharingManagerCreator : ComCreator, NetSharingManager
	{
		public NetSharingManagerCreator() : base("HNetCfg.HNetShare", typeof(NetSharingManager)) {}

		public IEnumerable EnumEveryConnection
		{
			get { return ((NetSharingManager) Instance).EnumEveryConnection; }
		}

		public void GetNetConnectionProps(INetConnection connection, out INetConnectionProps props)
		{
			((NetSharingManager) Instance).GetNetConnectionProps(connection, out props);
		}

		public void GetNetSharingConfiguration(INetConnection connection, out INetSharingConfiguration configuration)
		{
			((NetSharingManager) Instance).GetNetSharingConfiguration(connection, out configuration);
		}
	}

	/// <summary>
	/// The sharing and firewall settings of one connection.
	/// </summary>
	[ComImport, Guid("C08956B6-1CD3-11D1-B1C5-00805FC1270E")]
	internal interface INetSharingConfiguration
	{
		bool InternetFirewallEnabled { get; }
		/// <summary>
		/// The port mappings of the connection (INetSharingPortMapping items).
		/// </summary>
		IEnumerable this[SHARINGCONNECTION_ENUM_FLAGS flags] { get; }
		INetSharingPortMapping AddPortMapping(string name, byte ipProtocol, ushort externalPort, ushort internalPort,
			uint options, string targetNameOrIPAddress, ICS_TARGETTYPE targetType);
		/// <summary>
		/// Takes a mapping object, either one from this configuration's list or one returned by
		/// AddPortMapping, not a name or a port pair.
		/// </summary>
		void RemovePortMapping(INetSharingPortMapping mapping);
	}

	[ComImport, Guid("C08956B1-1CD3-11D1-B1C5-00805FC1270E")]
	internal interface INetSharingPortMapping
	{
		INetSharingPortMappingProps Properties { get; }
		void Enable();
		void Disable();
	}

	[ComImport, Guid("24B7E9B5-E38F-4685-851B-00892CF5F940")]
	internal interface INetSharingPortMappingProps
	{
		string Name { get; }
		byte IPProtocol { get; }
		/// <summary>
		/// Ports are read as int although AddPortMapping takes ushort, so a value read here must be
		/// cast back to ushort before it is passed on.
		/// </summary>
		int ExternalPort { get; }
		int InternalPort { get; }
		bool Enabled { get; }
	}

	internal enum SHARINGCONNECTION_ENUM_FLAGS
	{
		ICSSC_DEFAULT = 0,
		ICSSC_ENABLED = 1
	}
}
