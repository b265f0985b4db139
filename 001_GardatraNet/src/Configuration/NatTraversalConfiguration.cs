using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using Gardatra.Net.Configuration.Interop;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// NAT Traversal configuration
	/// </summary>
	/// <remarks>
	/// <para>
	/// A host typically communicates with other systems on a network by using an
	/// IP address that is bound as a property to their network connection. The use
	/// of IP, however, can presents some problems. For example, it is difficult for
	/// the host to discover the IP address accessible from outside a private NAT.
	/// Port mapping allows a host to have any port open but still be protected by
	/// the NAT, because ports are opened only on demand.
	/// </para>
	/// <para>To solve this problem, this class and the related ones:
	/// </para>
	/// <list type="bullet">
	///		<item>
	///			<description>
	///				Help discover the IP address in use on the external side of
	///				the <b>NAT</b>.
	///			</description>
	///		</item>
	///		<item>
	///			<description>
	///				Help negotiate with a <b>NAT</b> configuration to obtain public
	///				ports for private hosts sharing the same <b>NAT</b>.
	///			</description>
	///		</item>
	///	</list>
	/// <para>
	/// To obtain information on the current network connection, application should
	/// use the <see cref="Current"/> stativ property.
	/// </para>
	/// <para>
	/// To modify other devices configuration, applications use NAT
	/// <see cref="PortMappings"/>.
	/// </para>
	/// <para><b><see cref="NatTraversalConfiguration"/> class relies on the
	/// <b>Universal Plug and Play</b> (or <b>UPnP</b>)
	/// standard and on the <b>Universal Plug and Play
	/// Internet Gateway Device Profile</b> (http://www.upnp.org/standardizeddcps/igd.asp).
	/// The latter, defines a device profile for a gateway device that provides the
	/// following services:
	/// </b></para>
	/// <list type="bullet">
	///		<item>
	///			<description>Setting up port mappings.</description>
	///		</item>
	///		<item>
	///			<description>
	///				Discovering the external IP address (on the Internet)
	///				assigned by the network.
	///			</description>
	///		</item>
	///	</list>
	/// <para><b>This means that these operations will work only on devices which
	/// are <b>UPnP</b> compliant <b>and</b> comply with the profile. Most of the
	/// devices are compatible.
	/// <see cref="HasEventSupport"/> property can be used to determine if the
	/// <b>IP</b> address can change on the public network.
	/// </b></para>
	/// </remarks>
	public class NatTraversalConfiguration
	{
		/// <summary>
		/// Set by Reload and cleared by Invalidate; every getter reloads lazily while this is
		/// false.
		/// </summary>
		private bool loaded = false;
		private bool hasEventSupport = false;
		private UPnPNAT uPnpNAT = null;
		private NatTraversalType natTraversalType = NatTraversalType.None;
		private NatTraversalActivity natTraversalActivity = NatTraversalActivity.Off;
		private NatTraversalPortMappingCollection portMappings = null;

		/// <summary>
		/// Retrieves the current NAT Travesal configuration
		/// </summary>
		/// <returns>An instance of this class</returns>
		/// <remarks><b>Each access to this property will actually generate a
		/// new instance of the class</b></remarks>
		public static NatTraversalConfiguration Current
		{
			get
			{
				return new NatTraversalConfiguration();
			}
		}

		/// <summary>
		/// Retrieves what mode of NAT traversal is supported
		/// </summary>
		/// <seealso cref="Activity"/>
		public NatTraversalType Type
		{
			get
			{
				if (!loaded)
				{
					Reload();
				}
				return natTraversalType;
			}
		}

		/// <summary>
		/// Retrieves whether NAT Traversal is active and what exactly it is doing
		/// with incoming traffic
		/// </summary>
		/// <seealso cref="Type"/>
		public NatTraversalActivity Activity
		{
			get
			{
				if (!loaded)
				{
					Reload();
				}
				return natTraversalActivity;
			}
		}

		/// <summary>
		/// List of ports mapped by this NAT Traversal configuration
		/// </summary>
		public NatTraversalPortMappingCollection PortMappings
		{
			get
			{
				if (!loaded)
				{
					Reload();
				}
				// The list is built once per load; Invalidate clears it so the next read fetches
				// it again from the device.
				if (portMappings == null)
				{
					portMappings = new NatTraversalPortMappingCollection(this);
					if (uPnpNAT != null)
					{
						try
						{
							IStaticPortMappingCollection portMappingCollection = uPnpNAT.StaticPortMappingCollection;
							// The count is read first and the loop runs at most that many times,
							// so a device whose enumerator never ends cannot hang this code.
							int count = portMappingCollection.Count;
							IEnumerator portMappingEnumerator = portMappingCollection.GetEnumerator();
							// Reset goes before the first MoveNext so enumeration starts at the
							// first entry.
							portMappingEnumerator.Reset();
							for (int i = 0; i < count; i++)
							{
								IStaticPortMapping portMapping = null;
								try
								{
									// A failing MoveNext leaves portMapping null and that entry is
									// skipped instead of ending the listing.
									if (portMappingEnumerator.MoveNext())
									{
										portMapping = portMappingEnumerator.Current as IStaticPortMapping;
									}
								}
								catch
								{
								}
								if (portMapping != null)
								{
									ProtocolType protocol;
									switch (portMapping.Protocol.ToUpper())
									{
												case "UDP": protocol = ProtocolType.Udp; break;
												case "TCP": protocol = ProtocolType.Tcp; break;
										// Mappings for other protocols are left out of the list.
										default: protocol = ProtocolType.Unknown; break;
									}
									if (protocol != ProtocolType.Unknown)
									{
										portMappings.Add(new NatTraversalPortMapping(
											this,
											portMapping.Description,
											protocol,
											portMapping.InternalClient,
											portMapping.InternalPort,
											IPAddress.Parse(portMapping.ExternalIPAddress),
											portMapping.ExternalPort,
											portMapping.Enabled));
									}
								}
							}
						}
						catch
						{
							// A failure leaves a partly filled list in place and marks NAT
							// traversal Locked.
							natTraversalActivity = NatTraversalActivity.Locked;
						}
					}
				}
				return portMappings;
			}
		}

		/// <summary>
		/// Indicates whether the profile supports the registration of events
		/// for NAT Traversal events (like changes in external <see cref="IPAddress"/>).
		/// </summary>
		/// <returns>
		/// <para><b>true</b> if the profile allows registration of NAT Traversal events.</para>
		/// <para><b>false</b> otherwise.</para>
		/// </returns>
		/// <seealso cref="ConfigurationChanged"/>
		/// <seealso cref="ExternalIPAddressChanged"/>
		public bool HasEventSupport
		{
			get
			{
				if (!loaded)
				{
					Reload();
				}
				return hasEventSupport;
			}
		}

		/// <summary>
		/// Clear all cached information.
		/// </summary>
		/// <remarks>
		/// Once called information will be reloaded the next time it is needed
		/// </remarks>
		public void Invalidate()
		{
			loaded = false;
			natTraversalType = NatTraversalType.None;
			natTraversalActivity = NatTraversalActivity.Off;
			// Dropping the NAT object means the next Reload asks the device again.
			uPnpNAT = null;
			portMappings = null;
		}

		#region Events

		#region Event: ExternalIPAddressChanged

		/// <summary>
		/// Fired when the external IP address of the device changes
		/// </summary>
		public event IPAddressEventHandler ExternalIPAddressChanged;

		/// <summary>
		/// Triggers the <see cref="ExternalIPAddressChanged"/> event.
		/// </summary>
		/// <remarks>
		/// This method is called internally. External code can use it to generate
		/// a simulated event, but this feature is not very useful outside of some
		/// unlikely synchronization scenario.
		/// </remarks>
		protected virtual void OnExternalIPAddressChanged(IPAddressEventArgs e)
		{
			if (ExternalIPAddressChanged != null)
			{
				ExternalIPAddressChanged(this, e);
			}
		}

		/// <summary>
		/// <see cref="ExternalIPAddressCallbackClass"/> class derives from 
		/// <see cref="Gardatra.Net.Configuration.Interop.INATExternalIPAddressCallback"/> interface 
		/// which allow to receive a callback function pointer if 
		/// <see cref="NatTraversalConfiguration.ExternalIPAddressChanged"/> event
		/// is raised.
		/// </summary>
		private class ExternalIPAddressCallbackClass : INATExternalIPAddressCallback
		{
			private NatTraversalConfiguration configuration;

			/// <summary>
			/// Initializes a new instance of the <see cref="ExternalIPAddressCallbackClass"/>
			/// class
			/// </summary>
			/// <param name="configuration">The parent <see cref="NatTraversalConfiguration"/>
			/// instance to use when throwing callback events</param>
			public ExternalIPAddressCallbackClass(NatTraversalConfiguration configuration)
			{
				this.configuration = configuration;
			}

			/// <summary>
			/// <para>Callback function. <see cref="INATExternalIPAddressCallback"/>
			/// interface derived from NATUPNPLib type library. Called internally when
			/// an <see cref="NatTraversalConfiguration.ExternalIPAddressChanged"/> event occurs.</para>
			/// </summary>
			/// <param name="newExternalIPAddress">New IP address which replaces external IP address.</param>
			public void NewExternalIPAddress(string newExternalIPAddress)
			{
                try {
				    // Parsing or handler errors are swallowed because an exception must not escape
				    // back into the COM callback.
				    configuration.OnExternalIPAddressChanged(
					    new IPAddressEventArgs(IPAddress.Parse(newExternalIPAddress)));
                }
                catch {}
			}
		}
		#endregion

		#region Event: ConfigurationChanged

		/// <summary>
		/// Fired when the configuration used to access the profile changes
		/// </summary>
		/// <remarks>
		/// <para>
		/// All information related to the ports previously being mapped will be
		/// invalidated before calling event's handlers. If handlers rely on port
		/// mapping information, it must be requested again within the function.
		/// </para>
		/// <para><b>This operation is asynchronous, which means that it can
		/// be called at any time</b></para>
		/// </remarks>
		public event EventHandler ConfigurationChanged;

		/// <summary>
		/// Triggers the <see cref="ConfigurationChanged"/> event.
		/// </summary>
		protected virtual void OnConfigurationChanged(EventArgs e)
		{
			// Cached data is cleared before handlers run, so a handler that reads mappings gets
			// fresh ones.
			Invalidate();
			if (ConfigurationChanged != null)
			{
				ConfigurationChanged(this, e);
			}
			// Reloads only if a handler has not already caused it; this also re-registers the
			// callbacks on the new NAT object.
			if (!loaded)
			{
				Reload();
			}
		}

		/// <summary>
		/// <see cref="NumberOfEntriesCallbackClass"/> class derives from 
		/// <see cref="Gardatra.Net.Configuration.Interop.INATNumberOfEntriesCallback"/> interface 
		/// which allow to receive notification if <see cref="NatTraversalConfiguration.ConfigurationChanged"/> 
		/// event is raised.
		/// </summary>
		private class NumberOfEntriesCallbackClass : INATNumberOfEntriesCallback
		{
			private NatTraversalConfiguration configuration;

			/// <summary>
			/// Initializes a new instance of the <see cref="NumberOfEntriesCallbackClass"/> class
			/// </summary>
			/// <param name="configuration">The parent <see cref="NatTraversalConfiguration"/> 
			/// instance to use when throwing callback events</param>
			public NumberOfEntriesCallbackClass(NatTraversalConfiguration configuration)
			{
				this.configuration = configuration;
			}

			#region INATNumberOfEntriesCallback Members

			/// <summary>
			/// <para>Callback function. <see cref="INATNumberOfEntriesCallback"/>
			/// interface derived from NATUPNPLib type library. Called internally when
			/// an <see cref="NatTraversalConfiguration.ConfigurationChanged"/> event occurs.</para>
			/// </summary>
			/// <param name="newNumberOfEntries">No result needed</param>
			public void NewNumberOfEntries(int newNumberOfEntries)
			{
                try {
				    // Exceptions are swallowed so they never propagate into the COM caller.
				    configuration.OnConfigurationChanged(EventArgs.Empty);
                }
                catch {}
			}

			#endregion
		}
		#endregion

		#endregion

		/// <summary>
		/// Add port mapping to NAT Traversal configuration.
		/// </summary>
		/// <param name="portMapping">The port mapping to add to NAT table.</param>
		/// <exception cref="ArgumentNullException">object is null</exception>
		/// <exception cref="COMException">COM error reported by the device</exception>
		/// <exception cref="InvalidOperationException">The protocol of the port mapping is not supported</exception>
		/// <exception cref="UnauthorizedAccessException">Access denied by the device</exception>
		internal void AddPortMapping(NatTraversalPortMapping portMapping)
		{
			if (!loaded)
			{
				Reload();
			}

			try
			{
				// get host name or host ip address
				string hostFriendlyName;

				// retrieve internal host as configured on nat
				IPAddress internalHostAddress = portMapping.InternalHostAddress;
				// An IP address takes precedence over a host name when both are set.
				if (internalHostAddress != null)
				{
					hostFriendlyName = internalHostAddress.ToString();
				}
				else
				{
					hostFriendlyName = portMapping.InternalHostName;
				}

				// Configure the port mapping.
				// Provides the internal port number on the device to which notifications of a match
				// is sent.    The InternalPort can be same as ExternalPort.
				// Note:    You receive an error if you submit a private IP address as the internal client,  
				// but the device, reporting itself as it being perceived from the outside, only
				// exposes a public IP address.
				IStaticPortMapping actualPortMapping = null;
				switch (portMapping.Protocol)
				{
					case ProtocolType.Tcp:
						// If Reload found no device, uPnpNAT is null and this throws; the catch
						// below then invalidates and rethrows.
						actualPortMapping = uPnpNAT.StaticPortMappingCollection.Add(
							portMapping.ExternalPort, "TCP",
							portMapping.InternalPort, hostFriendlyName,
							portMapping.Enabled, portMapping.Description);
						break;
					case ProtocolType.Udp:
						actualPortMapping = uPnpNAT.StaticPortMappingCollection.Add(
							portMapping.ExternalPort, "UDP",
							portMapping.InternalPort, hostFriendlyName,
							portMapping.Enabled, portMapping.Description);
						break;
				}

				if (actualPortMapping != null)
				{
					// The device reports the external address it assigned, which is stored on the
					// mapping.
					portMapping.SetExternalIPAddress(IPAddress.Parse(actualPortMapping.ExternalIPAddress));
				}
				else
				{
                    // Other protocols leave actualPortMapping null and end here.
                    throw new InvalidOperationException(
						string.Format(Messages.Message[ResNet.InvalidProtocol],
						portMapping.Protocol));
				}
			}
			catch
			{
				// Any failure discards the cached state so the next read reflects what the device
				// really holds.
				Invalidate();
				throw;
			}
		}

		/// <summary>
		/// Remove port mapping from list, stopping redirect of incoming ports to
		/// the specified computer
		/// </summary>
		/// <param name="portMapping">The port mapping to remove from NAT table.</param>
		/// <exception cref="ArgumentNullException">object is null</exception>
		/// <exception cref="COMException">COM error reported by the device</exception>
		/// <exception cref="InvalidOperationException">The protocol of the port mapping is not supported</exception>
		/// <exception cref="UnauthorizedAccessException">Access denied by the device</exception>
		internal void RemovePortMapping(NatTraversalPortMapping portMapping)
		{
			if (!loaded)
			{
				Reload();
			}

			try
			{
				// retrieve protocol to pass to method Remove()
				string protocol;
				switch (portMapping.Protocol)
				{
					case ProtocolType.Tcp:
						protocol = "TCP";
						break;
					case ProtocolType.Udp:
						protocol = "UDP";
						break;
					default:
						throw new InvalidOperationException(
							string.Format(Messages.Message[ResNet.InvalidProtocol],
							portMapping.Protocol));
				}

				IStaticPortMappingCollection portMappingCollection = uPnpNAT.StaticPortMappingCollection;

				int count = portMappingCollection.Count;
				IEnumerator portMappingEnumerator = portMappingCollection.GetEnumerator();
				portMappingEnumerator.Reset();
				// Same bounded enumeration as the listing: at most Count steps, and entries that
				// fail are skipped.
				for (int i = 0; i < count; i++)
				{
					IStaticPortMapping existingPortMapping = null;
					try
					{
						if (portMappingEnumerator.MoveNext())
						{
							existingPortMapping = portMappingEnumerator.Current as IStaticPortMapping;
						}
					}
					catch
					{
					}
					if (existingPortMapping != null)
					{
						//find pre-existing in object
						if (string.Compare(existingPortMapping.Protocol, protocol, true) == 0 &&
							existingPortMapping.ExternalPort == portMapping.ExternalPort)
						{
							// Delete port mapping
							portMappingCollection.Remove(
								existingPortMapping.ExternalPort,
								existingPortMapping.Protocol);
							// Only the first match is removed; when there is no match nothing
							// happens and no error is raised.
							break;
						}
					}
				}
			}
			catch
			{
				Invalidate();
				throw;
			}
		}

		/// <summary>
		/// Updates a port mapping with new settings
		/// </summary>
		/// <param name="portMapping">The port mapping to update</param>
		/// <exception cref="ArgumentNullException">object is null</exception>
		/// <exception cref="COMException">COM error reported by the device</exception>
		/// <exception cref="InvalidOperationException">The protocol of the port mapping is not supported</exception>
		/// <exception cref="UnauthorizedAccessException">Access denied by the device</exception>
		internal void UpdatePortMapping(NatTraversalPortMapping portMapping)
		{
			if (!loaded)
			{
				Reload();
			}

			try
			{
				// retrieve protocol name to compare with existing mappings
				string protocol;
				switch (portMapping.Protocol)
				{
					case ProtocolType.Tcp:
						protocol = "TCP";
						break;
					case ProtocolType.Udp:
						protocol = "UDP";
						break;
					default:
						throw new InvalidOperationException(
							string.Format(Messages.Message[ResNet.InvalidProtocol],
							portMapping.Protocol));
				}

				// get host name or host ip address
				string hostFriendlyName;
				// retrieve internal host as configured on nat
				IPAddress internalHostAddress = portMapping.InternalHostAddress;
				if (internalHostAddress != null)
				{
					hostFriendlyName = internalHostAddress.ToString();
				}
				else
				{
					hostFriendlyName = portMapping.InternalHostName;
				}

				IStaticPortMappingCollection thisPortMappingCollection = uPnpNAT.StaticPortMappingCollection;
				int count = thisPortMappingCollection.Count;
				IEnumerator portMappingEnumerator = thisPortMappingCollection.GetEnumerator();
				portMappingEnumerator.Reset();
				for (int i = 0; i < count; i++)
				{
					IStaticPortMapping existingPortMapping = null;
					try
					{
						if (portMappingEnumerator.MoveNext())
						{
							existingPortMapping = portMappingEnumerator.Current as IStaticPortMapping;
						}
					}
					catch
					{
					}
					if (existingPortMapping != null)
					{
						//Find pre-existing in object.
						if (string.Compare(existingPortMapping.Protocol, protocol, true) == 0 &&
							existingPortMapping.ExternalPort == portMapping.ExternalPort)
						{
							// Each field is written only when it differs, so unchanged settings
							// cost no device call.
							if (existingPortMapping.Description != portMapping.Description)
							{
								existingPortMapping.EditDescription(portMapping.Description);
							}
							if (existingPortMapping.InternalClient != hostFriendlyName)
							{
								existingPortMapping.EditInternalClient(hostFriendlyName);
							}
							if (existingPortMapping.InternalPort != portMapping.InternalPort)
							{
								existingPortMapping.EditInternalPort(portMapping.InternalPort);
							}
							if (existingPortMapping.Enabled != portMapping.Enabled)
							{
								//The port mapping will be enabled or disabled based on the desired
								// setting
								existingPortMapping.Enable(portMapping.Enabled);
							}
							break;
						}
					}
				}
			}
			catch
			{
				Invalidate();
				throw;
			}
		}

		private NatTraversalConfiguration()
		{}

		private void Reload()
		{
			if (loaded)
			{
				return;
			}

			natTraversalType = NatTraversalType.None;
			natTraversalActivity = NatTraversalActivity.Off;

			try
			{
				UPnPNAT natUPnpNAT = new UPnPNATCreator() as UPnPNAT;
				// Both the event manager and the mapping collection must exist for the device to
				// count as a UPnP gateway; otherwise the type stays None.
				if (natUPnpNAT.NATEventManager != null &&
					natUPnpNAT.StaticPortMappingCollection != null)
				{
					natTraversalType = NatTraversalType.Upnp;
					natTraversalActivity = NatTraversalActivity.Enabled;
					try
					{
						// Registering the callbacks may fail on devices without eventing;
						// hasEventSupport then stays false while mappings still work.
						natUPnpNAT.NATEventManager.ExternalIPAddressCallback = new ExternalIPAddressCallbackClass(this);
						natUPnpNAT.NATEventManager.NumberOfEntriesCallback = new NumberOfEntriesCallbackClass(this);
						hasEventSupport = true;
					}
					catch
					{}
					// Stored only after the checks pass, so uPnpNAT is null whenever the type is
					// None.
					uPnpNAT = natUPnpNAT;
				}
			}
			catch
			{
			}

			// Set even after a failure so that an absent device is not probed again on every
			// property read.
			loaded = true;
		}
	}
}
