using System;
using System.Net;
using System.Net.Sockets;
using Gardatra;
using Gardatra.Net.Configuration.Interop;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Firewall configuration
	/// </summary>
	/// <remarks>
	/// <para>
	/// There are three different configuration types can be retrieved with the
	/// <see cref="FirewallConfiguration"/> class:
	/// <list type="bullet">
	///		<item>
	///			<term><see cref="FirewallType.Unknown"/></term>:
	///			<description>
	///				<para>
	///				In this mode only the following information can be retrieved:
	///				</para>
	///				<list type="bullet">
	///					<item>
	///						<term>Type</term>
	///						<description>
	///						Returns <see cref="FirewallType.Unknown"/>
	///						</description>
	///					</item>
	///					<item>
	///						<term>Activity</term>
	///						<description>
	///						Returns <see cref="FirewallActivity.Off"/>
	///						</description>
	///					</item>
	///					<item>
	///						<term>Permissions</term>
	///						<description>
	///						Raises a <see cref="InvalidOperationException"/> exception
	///						</description>
	///					</item>
	///				</list>
	///			</description>
	///		</item>
	///		<item>
	///			<term><see cref="FirewallType.InternetConnectionFirewall"/></term>:
	///			<description>
	///			Represents the firewall component of Internet Connection Sharing on
	///			Windows XP, Windows XP Service Pack 1 or Windows Server 2003.
	///			</description>
	///		</item>
	///		<item>
	///			<term><see cref="FirewallType.InternetConnectionFirewallSP2"/></term>:
	///			<description>
	///			Represents a new firewall featured by Windows XP Service Pack 2
	///			</description>
	///		</item>
	/// </list>
	/// </para>
	/// <para>
	/// When <see cref="InternetConnectionFirewall"/> is active (ie.
	/// <see cref="Activity"/> is <see cref="FirewallActivity.Protected"/> or
	/// <see cref="FirewallActivity.Shielded"/>), it is not possible to define
	/// <b>application</b> permissions, that is only <b>endpoint</b> permissions are
	/// available (this means that it is impossible to configure that one application
	/// X can use the network but application Y cannot).
	/// </para>
	/// <para>
	/// When <see cref="InternetConnectionFirewallSP2"/> is active (ie. <see cref="Activity"/>
	/// is <see cref="FirewallActivity.Protected"/> or <see cref="FirewallActivity.Shielded"/>),
	/// it is possible to define both <b>application</b> and <b>endpoint</b> permissions,
	/// though the last ones will only work if the port number specified matches the one
	/// on which the application is listening.
	/// </para>
	/// <para><b>This means that:</b></para>
	/// <list type="bullet">
	///		<item>
	///		<see cref="HasApplicationPermissions"/> returns <B>true</B> if the active
	/// firewall is <see cref="InternetConnectionFirewallSP2"/> and it is not turned off,
	/// otherwise returns <b>false</b>.
	///		</item>
	///		<item>
	///		<see cref="HasEndPointPermissions"/> returns <b>true</b> if the active
	/// firewall is <see cref="InternetConnectionFirewall"/> and it is not turned off,
	/// otherwise returns <b>false</b>.
	///		</item>
	/// </list>
	/// <para>
	/// If the <see cref="FirewallConfiguration"/> allow to manipulate any kind
	/// of permissions, adding a <see cref="FirewallPermission"/> to the
	/// <see cref="Permissions"/> collection will actually update the
	/// underlying firewall configuration. On the other hand, if the object is
	/// marked as read-only, any attempt to modify the permission is just
	/// ignored.
	/// </para>
	/// <para><b>It is important to note that the only way of retrieving a
	/// <see cref="FirewallConfiguration"/> instance is by using the
	/// static <see cref="Current"/> property</b></para>
	/// </remarks>
	public class FirewallConfiguration
	{
		/// <summary>
		/// This firewall configuration represents the firewall component of Internet
		/// Connection Sharing on Windows XP
		/// (<see cref="FirewallType.InternetConnectionFirewall"/>)
		/// </summary>
		private NetSharingManager icf;

		/// <summary>
		/// This firewall configuration represents the new firewall featured by
		/// Windows XP Service Pack 2 (<see cref="FirewallType.InternetConnectionFirewallSP2"/>)
		/// </summary>
		private FwMgr icfSP2;

		/// <summary>
		/// Stays Unknown when neither firewall manager can be created; Permissions then throws and
		/// RequirePermissions is false.
		/// </summary>
		private FirewallType firewallType = FirewallType.Unknown;
		private FirewallActivity firewallActivity = FirewallActivity.Off;
		private FirewallPermissionCollection permissions;

		/// <summary>
		/// Retrieves the current firewall configuration
		/// </summary>
		/// <returns>An instance of this class which represents
		/// the current firewall configuration</returns>
		/// <remarks><b>Each access to this property will actually generate a
		/// new instance of the class</b></remarks>
		public static FirewallConfiguration Current
		{
			get
			{
				// Unknown here means "probe both": CheckConfiguration tries the SP2 manager first
				// and falls back to the older one only if that fails.
				return new FirewallConfiguration(FirewallType.Unknown);
			}
		}

		/// <summary>
		/// Retrieves the type of firewall
		/// </summary>
		/// <seealso cref="Activity"/>
		public FirewallType Type
		{
			get
			{
				return firewallType;
			}
		}

		/// <summary>
		/// Retrieves whether the firewall is active and what exactly it is doing
		/// with incoming traffic
		/// </summary>
		/// <seealso cref="Type"/>
		public FirewallActivity Activity
		{
			get
			{
				return firewallActivity;
			}
		}

		/// <summary>
		/// Indicates whether the firewall support definition of dynamic ports
		/// </summary>
		public bool AllowDynamicPorts
		{
			get
			{
				// The older sharing firewall cannot take dynamic ports at all, and no firewall
				// accepts them while shielded.
				return firewallType != FirewallType.InternetConnectionFirewall &&
					firewallActivity != FirewallActivity.Shielded;
			}
		}

		/// <summary>
		/// Indicates whether the firewall allows to open specific ports
		/// </summary>
		public bool AllowStaticPorts
		{
			get
			{
				//note: as we are usually only interested in allowing
				// opening of static ports, there is no need to
				// distinguish between ICF and ICF2 here
				return firewallActivity != FirewallActivity.Shielded;
			}
		}

		/// <summary>
		/// Indicates whether the application is running as a user which must follow
		/// firewall restrictions or as an administrator who can connect to any port
		/// </summary>
		/// <remarks>
		/// <list type="bullet">
		///		<item>
		///		If the firewall is disabled, then no permissions will be required to
		///		access the network (ie. return value is <b>false</b>).
		///		</item>
		///		<item>
		///		If the firewall blocks any connection an application without explicit
		///		permissions will not be able to access the network, even if its running
		///		as a admin (return value is <b>true</b>).
		///		</item>
		///		<item>
		///		If the firewall allows all connections, an application will be able to
		///		open any port even if it is running as a standard user (return value
		///		is <b>false</b>).
		///		</item>
		/// </list>
		/// </remarks>
		public bool RequirePermissions
		{
			get
			{
				return firewallType != FirewallType.Unknown &&
					firewallActivity != FirewallActivity.Off;
			}
		}

		/// <summary>
		/// List of permissions currently granted
		/// </summary>
		public FirewallPermissionCollection Permissions
		{
			get
			{
				if (firewallType == FirewallType.Unknown)
				{
					// With no firewall manager there is no collection to read, so this throws
					// rather than returning an empty list.
					throw new InvalidOperationException(Messages.Message[ResNet.CannotEnumerateUnknownFirewall]);
				}
				return permissions;
			}
		}

		/// <summary>
		/// Indicates whether the permission collection supports <see cref="FirewallApplicationPermission"/>
		/// </summary>
		/// <remarks>
		/// Enpoint permission can only be set when <see cref="InternetConnectionFirewall"/> is
		/// the firewall provider, while application permissions are currently only supported
		/// if the firewall provider is <see cref="InternetConnectionFirewallSP2"/>.<br/>
		/// Also, application permissions will only be applied if the firewall is on
		/// and configured to block all incoming connections.
		/// </remarks>
		public bool HasApplicationPermissions
		{
			get
			{
				// Application permissions need the SP2 firewall in Protected mode; Shielded
				// refuses exceptions and Off needs none.
				return firewallType == FirewallType.InternetConnectionFirewallSP2 &&
					firewallActivity == FirewallActivity.Protected;
			}
		}

		/// <summary>
		/// Indicates whether the permission collection supports <see cref="FirewallEndPointPermission"/>
		/// </summary>
		/// <remarks>
		/// Endpoint permissions can only be set if the firewall provider is <see cref="InternetConnectionFirewall"/>,
		/// while application permissions are currently only supported when the firewall provider
		/// is <see cref="InternetConnectionFirewallSP2"/>.<br/>
		/// Also, endpoint permissions will only be applied if the firewall is on
		/// and configured to block all incoming connections.
		/// </remarks>
		public bool HasEndPointPermissions
		{
			get
			{
				// Endpoint permissions are only offered by the older sharing firewall, and only in
				// Protected mode.
				return firewallType == FirewallType.InternetConnectionFirewall &&
					firewallActivity == FirewallActivity.Protected;
			}
		}

		/// <summary>
		/// Retrieves the firewall configuration for a specified type of firewall
		/// </summary>
		/// <returns>An instance of this class which represents the firewall
		/// configuration for the specified type of firewall - if such a
		/// configuration is not currently configured or not supported by the
		/// system, returns <b>null</b></returns>
		/// <remarks><b>Each access to this property will actually generate a
		/// new instance of the class</b></remarks>
		public static FirewallConfiguration FromType(FirewallType requestedType)
		{
			if (requestedType == FirewallType.Unknown)
			{
				return null;
			}
			FirewallConfiguration config = new FirewallConfiguration(requestedType);
			// The constructor may settle on a different type when the requested one is
			// unavailable, so a mismatch returns null rather than the wrong configuration.
			return config.Type == requestedType ? config : null;
		}

		private FirewallConfiguration(FirewallType requestedType)
		{
			// The collection is created before probing because the probes add the permissions they
			// find into it.
			permissions = new FirewallPermissionCollection(this);
			CheckConfiguration(requestedType);
		}

		private void CheckConfiguration(FirewallType requestedType)
		{
			bool icfConfigured = false;

			if ((requestedType == FirewallType.InternetConnectionFirewallSP2) ||
				(requestedType == FirewallType.Unknown))
			{
				// The SP2 manager wins when both exist; a true result skips the older probe, so
				// only one type is ever reported.
				icfConfigured = CheckConfigurationICF2();
			}

			if (!icfConfigured &&
				((requestedType == FirewallType.InternetConnectionFirewall) ||
				(requestedType == FirewallType.Unknown)))
			{
				CheckConfigurationICF1();
			}
		}

		/// <summary>
		/// Reports the older firewall whenever its manager object can be created, even when no
		/// connection has the firewall enabled; Activity then stays Off.
		/// </summary>
		private bool CheckConfigurationICF1()
		{
			try
			{
				// A failure to create the COM object leaves icf null and is treated as "this
				// firewall is not present".
				icf = new NetSharingManagerCreator() as NetSharingManager;
			}
			catch
			{
			}
			if (icf != null)
			{
				firewallType = FirewallType.InternetConnectionFirewall;
				try
				{
					foreach (INetConnection connection in icf.EnumEveryConnection)
					{
						INetConnectionProps connectionProps;
						icf.GetNetConnectionProps(connection, out connectionProps);
						INetSharingConfiguration sharingConfiguration = null;
						try
						{
							// Connections that do not support sharing throw here;
							// sharingConfiguration then stays null and the connection is skipped.
							icf.GetNetSharingConfiguration(connection, out sharingConfiguration);
						}
						catch
						{
							//just ignore execption - means that the
							// specified connection does not support
							// .NET connection sharing
						}
						if (sharingConfiguration != null &&
							sharingConfiguration.InternetFirewallEnabled)
						{
							// One connection with the firewall enabled is enough to mark the whole
							// configuration Protected.
							firewallActivity = FirewallActivity.Protected;
							foreach (INetSharingPortMapping portMapping in
								sharingConfiguration[SHARINGCONNECTION_ENUM_FLAGS.ICSSC_DEFAULT])
							{
								FirewallEndPointPermission permission = null;
								// Mappings for protocols other than TCP and UDP leave permission
								// null and are not listed.
								switch ((PORT_PROTOCOL) portMapping.Properties.IPProtocol)
								{
									case PORT_PROTOCOL.PORT_PROTOCOL_TCP:
										permission = new FirewallEndPointPermission(this,
											portMapping.Properties.Name,
											new Guid(connectionProps.Guid),
											portMapping.Properties.ExternalPort,
											portMapping.Properties.InternalPort,
											TransportType.Tcp,
											portMapping.Properties.Enabled);
										break;
									case PORT_PROTOCOL.PORT_PROTOCOL_UDP:
										permission = new FirewallEndPointPermission(this,
											portMapping.Properties.Name,
											new Guid(connectionProps.Guid),
											portMapping.Properties.ExternalPort,
											portMapping.Properties.InternalPort,
											TransportType.Udp,
											portMapping.Properties.Enabled);
										break;
								}
								if (permission != null)
								{
									// Each permission already carries this configuration, so Add
									// records it without writing it back to the firewall.
									permissions.Add(permission);
								}
							}
						}
					}
				}
				catch
				{
					// Any failure while enumerating is reported as Shielded, so static and dynamic
					// port permissions are both refused.
					firewallActivity = FirewallActivity.Shielded;
				}
			}
			return icf != null;
		}

		private bool CheckConfigurationICF2()
		{
			try
			{
				icfSP2 = new FwMgrCreator() as FwMgr;
			}
			catch
			{
			}
			if (icfSP2 != null)
			{
				firewallType = FirewallType.InternetConnectionFirewallSP2;
				try
				{
					// Enabled with exceptions refused maps to Shielded, enabled with exceptions
					// allowed to Protected, disabled to Off.
					if (icfSP2.LocalPolicy.CurrentProfile.FirewallEnabled)
					{
						if (icfSP2.LocalPolicy.CurrentProfile.ExceptionsNotAllowed)
						{
							firewallActivity = FirewallActivity.Shielded;
						}
						else
						{
							firewallActivity = FirewallActivity.Protected;
						}
					}
					else
					{
						firewallActivity = FirewallActivity.Off;
					}
					// Authorized applications are listed even when the firewall is Off, so the
					// collection can hold entries whose Has... flags are false.
					foreach (INetFwAuthorizedApplication authorizedApplication in
						icfSP2.LocalPolicy.CurrentProfile.AuthorizedApplications)
					{
						FirewallApplicationPermission permission = new
							FirewallApplicationPermission(this,
							authorizedApplication.Name,
							authorizedApplication.ProcessImageFileName,
							authorizedApplication.Scope == NET_FW_SCOPE.NET_FW_SCOPE_LOCAL_SUBNET,
							authorizedApplication.Enabled);
						permissions.Add(permission);
					}
				}
				catch
				{
					// A read failure after the type is set leaves the type as SP2 but marks it
					// Shielded, so nothing more can be added.
					firewallActivity = FirewallActivity.Shielded;
				}
			}
			return icfSP2 != null;
		}

		/// <summary>
		/// Writes the permission to the firewall and then binds it to this configuration, which
		/// makes its endpoint fields read-only.
		/// </summary>
		internal void AddPermission(FirewallPermission permission)
		{
			FirewallApplicationPermission appPermission =
				permission as FirewallApplicationPermission;
			if (appPermission != null)
			{
				AddApplicationPermission(appPermission);
			}
			else
			{
				// Anything that is not an application permission is cast to an endpoint
				// permission; any other subtype throws InvalidCastException.
				AddEndPointPermission((FirewallEndPointPermission) permission);
			}
			// Set only after the write succeeds, so a failed write leaves the permission unbound
			// and still editable.
			permission.Configuration = this;
		}

		internal void RemovePermission(FirewallPermission permission)
		{
			FirewallApplicationPermission appPermission =
				permission as FirewallApplicationPermission;
			if (appPermission != null)
			{
				RemoveApplicationPermission(appPermission);
			}
			else
			{
				RemoveEndPointPermission((FirewallEndPointPermission) permission);
			}
			// Unbinding lets the caller edit the endpoint fields and add the permission again.
			permission.Configuration = null;
		}

		internal void UpdatePermission(FirewallPermission permission)
		{
			FirewallApplicationPermission appPermission =
				permission as FirewallApplicationPermission;
			if (appPermission != null)
			{
				UpdateApplicationPermission(appPermission);
			}
			else
			{
				UpdateEndPointPermission((FirewallEndPointPermission) permission);
			}
		}

		private void AddApplicationPermission(FirewallApplicationPermission permission)
		{
			// A fresh manager is created on every call instead of reusing icfSP2, so the change
			// goes to the live current profile.
			FwMgr fwManager = new FwMgrCreator() as FwMgr;

			FwAuthorizedApplication app = new FwAuthorizedApplicationCreator() as FwAuthorizedApplication;
			app.Enabled = permission.Enabled;
			if (permission.LocalSubnetOnly)
			{
				app.Scope = NET_FW_SCOPE.NET_FW_SCOPE_LOCAL_SUBNET;
			}
			else
			{
				// Any permission that is not subnet-only is opened to all addresses.
				app.Scope = NET_FW_SCOPE.NET_FW_SCOPE_ALL;
			}
			app.Name = permission.ApplicationName;
			app.ProcessImageFileName = permission.ProcessFileName;

			fwManager.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(app);
		}

		private void RemoveApplicationPermission(FirewallApplicationPermission permission)
		{
			FwMgr fwManager = new FwMgrCreator() as FwMgr;

			INetFwAuthorizedApplication existingApp = null;
			foreach (INetFwAuthorizedApplication app in fwManager.LocalPolicy.CurrentProfile.AuthorizedApplications)
			{
				// Matching relies on FirewallApplicationPermission.Equals accepting a COM
				// application entry.
				if (permission.Equals(app))
				{
					existingApp = app;
					break;
				}
			}
			if (existingApp != null)
			{
				// The firewall keys applications by image path, so removal uses the matched
				// entry's file name.
				fwManager.LocalPolicy.CurrentProfile.AuthorizedApplications.Remove(existingApp.ProcessImageFileName);
			}
		}

		private void UpdateApplicationPermission(FirewallApplicationPermission permission)
		{
			FwMgr fwManager = new FwMgrCreator() as FwMgr;

			//We need to find the same app
			foreach (INetFwAuthorizedApplication app in fwManager.LocalPolicy.CurrentProfile.AuthorizedApplications)
			{
				if (permission.Equals(app))
				{
					// Only the enabled flag is written; the other fields of an existing entry are
					// not changed.
					app.Enabled = permission.Enabled;
					break;
				}
			}
		}

		private void AddEndPointPermission(FirewallEndPointPermission permission)
		{
			NetSharingManager icfManager = new NetSharingManagerCreator() as NetSharingManager;

			PORT_PROTOCOL protocol;
			if (permission.IPProtocol == TransportType.Tcp)
			{
				// Every protocol other than TCP, including TransportType.All, is written as UDP.
				protocol = PORT_PROTOCOL.PORT_PROTOCOL_TCP;
			}
			else
			{
				protocol = PORT_PROTOCOL.PORT_PROTOCOL_UDP;
			}

			foreach (INetConnection connection in icfManager.EnumEveryConnection)
			{
				INetConnectionProps connectionProps;
				icfManager.GetNetConnectionProps(connection, out connectionProps);
				Guid connectionGuid = new Guid(connectionProps.Guid);
				// Guid.Empty applies the mapping to every connection; a specific GUID applies only
				// to that connection.
				if (permission.Connection == Guid.Empty ||
					permission.Connection == connectionGuid)
				{
					INetSharingConfiguration icsConfig = null;
					try
					{
						icfManager.GetNetSharingConfiguration(connection, out icsConfig);
					}
					catch
					{
					}
					if (icsConfig != null &&
						icsConfig.InternetFirewallEnabled)
					{
						// Ports are narrowed to ushort, so values outside 0..65535 wrap; for
						// example 70000 becomes 4464.
						INetSharingPortMapping portMapping = icsConfig.AddPortMapping(permission.ApplicationName, (byte) protocol, (ushort) permission.ExternalPort, (ushort) permission.InternalPort, 0, "", ICS_TARGETTYPE.ICSTT_NAME);
						// The mapping is added in its default state and only switched on when
						// requested.
						if (permission.Enabled)
						{
							portMapping.Enable();
						}
					}
				}
				// Once the targeted connection is handled the loop stops; with Guid.Empty it
				// continues through every connection.
				if (permission.Connection == connectionGuid)
				{
					break;
				}
			}
		}

		private void RemoveEndPointPermission(FirewallEndPointPermission permission)
		{
			NetSharingManager icfManager = new NetSharingManagerCreator() as NetSharingManager;

			foreach (INetConnection connection in icfManager.EnumEveryConnection)
			{
				INetConnectionProps connectionProps;
				icfManager.GetNetConnectionProps(connection, out connectionProps);
				Guid connectionGuid = new Guid(connectionProps.Guid);
				if (permission.Connection == Guid.Empty ||
					permission.Connection == connectionGuid)
				{
					INetSharingConfiguration icsConfig = null;
					try
					{
						icfManager.GetNetSharingConfiguration(connection, out icsConfig);
					}
					catch
					{
					}
					// Unlike Add, removal does not check whether the firewall is enabled on the
					// connection.
					if (icsConfig != null)
					{
						INetSharingPortMapping existingPortMapping = null;
						foreach (INetSharingPortMapping portMapping in
							icsConfig[SHARINGCONNECTION_ENUM_FLAGS.ICSSC_DEFAULT])
						{
							// Matching uses name, external port and protocol through
							// FirewallEndPointPermission.Equals; the internal port is ignored.
							if (permission.Equals(portMapping.Properties))
							{
								existingPortMapping = portMapping;
								break;
							}
						}
						if (existingPortMapping != null)
						{
							icsConfig.RemovePortMapping(existingPortMapping);
						}
					}
				}
				if (permission.Connection == connectionGuid)
				{
					break;
				}
			}
		}

		private void UpdateEndPointPermission(FirewallEndPointPermission permission)
		{
			NetSharingManager icfManager = new NetSharingManagerCreator() as NetSharingManager;

			foreach (INetConnection connection in icfManager.EnumEveryConnection)
			{
				INetConnectionProps connectionProps;
				icfManager.GetNetConnectionProps(connection, out connectionProps);
				Guid connectionGuid = new Guid(connectionProps.Guid);
				if (permission.Connection == Guid.Empty ||
					permission.Connection == connectionGuid)
				{
					INetSharingConfiguration icsConfig = null;
					try
					{
						icfManager.GetNetSharingConfiguration(connection, out icsConfig);
					}
					catch
					{
					}
					if (icsConfig != null)
					{
						foreach (INetSharingPortMapping portMapping in
							icsConfig[SHARINGCONNECTION_ENUM_FLAGS.ICSSC_DEFAULT])
						{
							// Only the first matching mapping on each connection is switched on or
							// off.
							if (permission.Equals(portMapping.Properties))
							{
								if (permission.Enabled)
								{
									portMapping.Enable();
								}
								else
								{
									portMapping.Disable();
								}
								break;
							}
						}
					}
				}
				if (permission.Connection == connectionGuid)
				{
					break;
				}
			}
		}
	}
}
