/*
 * Declares the COM interfaces for the UPnP NAT device. The NAT object exposes the device's static
 * port mapping collection. Mappings are added and removed by external port and protocol, and
 * single mappings can be edited through their own methods. UPnPNATCreator passes the ProgID to
 * ComCreator and forwards both properties to the cast Instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Gardatra.Net.Interop;

namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// The UPnP NAT device of the network.
	/// </summary>
	[ComImport, Guid("B171C812-CC76-485A-94D8-B6B3A2794E99")]
	internal interface UPnPNAT
	{
		IStaticPortMappingCollection StaticPortMappingCollection { get; }
		INATEventManager NATEventManager { get; }
	}

	/// <summary>
	/// Creates the UPnP NAT object (HNetCfg.NATUPnP).
	/// </summary>
	internal class UPnPNATCreator : ComCreator, UPnPNAT
	{
		public UPnPNATCreator() : base("HNetCfg.NATUPnP", typeof(UPnPNAT)) {}

		public IStaticPortMappingCollection StaticPortMappingCollection
		{
			get { return ((UPnPNAT) Instance).StaticPortMappingCollection; }
		}

		public INATEventManager NATEventManager
		{
			get { return ((UPnPNAT) Instance).NATEventManager; }
		}
	}

	/// <summary>
	/// The port mappings of the device (IStaticPortMapping items).
	/// </summary>
	[ComImport, Guid("CD1F3E77-66D6-4664-82C7-36DBB641D0F1")]
	internal interface IStaticPortMappingCollection : IEnumerable
	{
		int Count { get; }
		IStaticPortMapping Add(int externalPort, string protocol, int internalPort, string internalClient,
			bool enabled, string description);
		/// <summary>
		/// A mapping is identified only by its external port and protocol, the same pair given to
		/// Add. The internal port and client play no part in finding it.
		/// </summary>
		void Remove(int externalPort, string protocol);
	}

	[ComImport, Guid("6F10711F-729B-41E5-93B8-F21D0F818DF1")]
	internal interface IStaticPortMapping
	{
		string ExternalIPAddress { get; }
		int ExternalPort { get; }
		int InternalPort { get; }
		string Protocol { get; }
		string InternalClient { get; }
		bool Enabled { get; }
		string Description { get; }
		void EditInternalClient(string internalClient);
		void Enable(bool enabled);
		void EditDescription(string description);
		void EditInternalPort(int internalPort);
	}
}
