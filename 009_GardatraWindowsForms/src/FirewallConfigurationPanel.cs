/*
 * Shows one of three panels for letting the application accept incoming connections, chosen by
 * LoadSettings from a FirewallConfiguration: a listen-port choice when no permissions are
 * required, a port-mapping entry for FirewallType.WindowsXPSP1, and an application permission for
 * FirewallType.WindowsXPSP2. The ListenPort and PublicPort properties carry the chosen ports in
 * and out. The value -1 means a dynamic port; when a number must be shown, DefaultListenPortValue
 * or DefaultPublicPortValue is used instead. LoadSettings must run first, because SaveSettings,
 * Reset, AutomaticConfiguration and FirewallEnabled all decide what to do from which panel is
 * visible and which checkbox is enabled. The Update*Config methods and the change handlers keep
 * the external port box equal to the internal one unless the translated-port checkbox is ticked.
 */
namespace Gardatra.Windows.Forms
{
	using System;
	using System.Globalization;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Gardatra.Drawing;
	using Gardatra.Net;
	using Gardatra.Net.Configuration;
	using Gardatra.Configuration;

	/// <summary>
	/// Panel for configuring the permissions in the firewall to allow the application to receive incoming network 
	/// connections.
	/// </summary>
	public class FirewallConfigurationPanel : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FirewallConfigurationPanel"/> class.
		/// </summary>
		public FirewallConfigurationPanel() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FirewallConfigurationPanel"/> class and adds it to the specified container.
		/// </summary>
		/// <param name="container"></param>
		public FirewallConfigurationPanel(IContainer container)
		{
			// Joining the container ties this control's disposal to the container's lifetime; a
			// null container just leaves the control standalone.
			if(container!=null)
			{
				container.Add(this);
			}
			InitializeComponent();
		}

		/// <summary>
		/// Releases all resources used by this <see cref="FirewallConfigurationPanel"/>.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged
		/// resources.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds the tool tip created in InitializeComponent, so disposing it
			// releases that component with the panel.
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets or sets the name of the permission to configure.
		/// </summary>
		[DefaultValue("")]
		public string PermissionName
		{
			get
			{
				return permissionName;
			}
			set
			{
				permissionName=value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the listen ports configured in the router are different than the values
		/// configured in the local machine.
		/// </summary>
		[DefaultValue(false)]
		public bool IsBehindNat
		{
			get
			{
				return isBehindNat;
			}
			set
			{
				isBehindNat=value;
			}
		}

	  /// <summary>
	  /// Set before LoadSettings. -1 selects the dynamic option on the panels that offer one;
	  /// SaveSettings writes -1 back when dynamic is chosen.
	  /// </summary>
	  [Browsable(false)]
		public int ListenPort
		{
			get
			{
				return listenPort;
			}
			set
			{
				listenPort=value;
			}
		}

	  [Browsable(false)]
		public int PublicPort
		{
			get
			{
				return publicPort;
			}
			set
			{
				publicPort=value;
			}
		}

		/// <summary>
		/// Value restored by Reset and stored by SaveSettings for the XPSP1 panel when the typed
		/// port equals DefaultFixedPort; it may be -1.
		/// </summary>
		[Browsable(false)]
		public int DefaultListenPort
		{
			get
			{
				return defaultListenPort;
			}
			set
			{
				defaultListenPort=value;
			}
		}

		[Browsable(false)]
		public int DefaultPublicPort
		{
			get
			{
				return defaultPublicPort;
			}
			set
			{
				defaultPublicPort=value;
			}
		}

		/// <summary>
		/// Concrete port shown when ListenPort or DefaultListenPort is -1 but a number is needed,
		/// as on the XPSP1 panel, which has no dynamic option.
		/// </summary>
		[Browsable(false)]
		public int DefaultListenPortValue
		{
			get
			{
				return defaultListenPortValue;
			}
			set
			{
				defaultListenPortValue=value;
			}
		}

		[Browsable(false)]
		public int DefaultPublicPortValue
		{
			get
			{
				return defaultPublicPortValue;
			}
			set
			{
				defaultPublicPortValue=value;
			}
		}

		/// <summary>
		/// Gets the listen port to use, considering the <see cref="DefaultListenPortValue"/> property value and the ListenPort
		/// property value.
		/// </summary>
		[Browsable(false)]
		private int ListenPortValue
		{
			// Resolves the -1 marker: with ListenPort -1 and DefaultListenPortValue 5000 this
			// returns 5000, while ListenPort 6000 returns 6000 unchanged.
			get
			{
				int port=ListenPort;

				if(port==-1)
				{
					port=DefaultListenPortValue;
				}
				return port;
			}
		}
		
		/// <summary>
		/// Gets the public port to use, considering the <see cref="DefaultPublicPortValue"/> property value and the PublicPort
		/// property value.
		/// </summary>
		[Browsable(false)]
		private int PublicPortValue
		{
			get
			{
				int port=PublicPort;

				if(port==-1)
				{
					port=DefaultPublicPortValue;
				}
				return port;
			}
		}

		/// <summary>
		/// Together with DefaultFixedPort, lets SaveSettings on the XPSP1 panel turn a typed port
		/// back into the default port setting.
		/// </summary>
		[Browsable(false)]
		public bool IsDefaultDynamicPort
		{
			get
			{
				return isDefaultDynamicPort;
			}
			set
			{
				isDefaultDynamicPort=value;
			}
		}
		
		[Browsable(false)]
		public int DefaultFixedPort
		{
			get
			{
				return defaultFixedPort;
			}
			set
			{
				defaultFixedPort=value;
			}
		}

		/// <summary>
		/// True only when a dynamic radio button is selected on the no-firewall or XPSP2 panel; the
		/// XPSP1 panel always needs a fixed port, so it yields false. With no panel shown the
		/// result is false.
		/// </summary>
		[Browsable(false)]
		public bool AutomaticConfiguration
		{
			get
			{
				// panelNoFirewallFixed is a child of panelNoFirewall, so it can report visible
				// only while LoadSettings has shown the no-permissions panel.
				if(panelNoFirewallFixed.Visible)
				{
					return radioNoFirewallDynamic.Checked;
				}
				if(panelFirewallICF1.Visible && checkFirewallICF1.Enabled)
				{
					return false;
				}
				// A checked but disabled box still counts, so a user without rights whose
				// permission already exists keeps the port choice.
				if(panelFirewallICF2.Visible && (checkFirewallICF2.Enabled || checkFirewallICF2.Checked))
				{
					return radioFirewallICF2Dynamic.Checked;
				}
				return false;
			}
		}

		/// <summary>
		/// Reports whether the user asked for a firewall permission; on the no-permissions panel
		/// there is nothing to allow, so it is false.
		/// </summary>
		[Browsable(false)]
		public bool FirewallEnabled
		{
			get
			{
				if(panelNoFirewallFixed.Visible)
				{
					return false;
				}
				if(panelFirewallICF1.Visible && checkFirewallICF1.Enabled)
				{
					return checkFirewallICF1.Checked;
				}
				if(panelFirewallICF2.Visible && (checkFirewallICF2.Enabled || checkFirewallICF2.Checked))
				{
					return checkFirewallICF2.Checked;
				}
				return false;
			}
		}

		/// <summary>
		/// Loads the settings in the controls.
		/// </summary>
		/// <param name="firewallConfiguration">The settings to load.</param>
		public void LoadSettings(FirewallConfiguration firewallConfiguration)
		{
			bool 
				b;

			// Hide all panels first so only one is visible afterwards. If permissions are required
			// but Type is neither XPSP1 nor XPSP2, all panels stay hidden, and SaveSettings and
			// Reset then change nothing.
			panelNoFirewall.Visible=false;
			panelFirewallICF1.Visible=false;
			panelFirewallICF2.Visible=false;
			if(!firewallConfiguration.RequirePermissions)
			{
				panelNoFirewall.Visible=true;

				// Setting both radio buttons raises their CheckedChanged handlers; the later call
				// with init true then reloads the port boxes from the properties, even if they
				// already hold text.
				b=(ListenPort==-1);
				radioNoFirewallDynamic.Checked=b;
				radioNoFirewallStatic.Checked=(!b);
				UpdateNoFirewallConfig(true);
			}
			else
			{
				if(firewallConfiguration.Type==FirewallType.WindowsXPSP1)
				{
					FirewallPermissionCollection
						configurations;
					ArrayList
						applicationNames;
					string
						s;
					string[]
						strings;

					// First, look for other applications holding the same port; their names, each
					// indented by three spaces and one per line, become the error text on the
					// internal port box.
					panelFirewallICF1.Visible=true;

					// Determinamos si el puerto ya está siendo usado por otra aplicación
					configurations=firewallConfiguration.Permissions[ListenPortValue];
					applicationNames=new ArrayList();
					foreach(FirewallPermission fp in configurations)
					{
						if(fp.Enabled && fp.ApplicationName!=PermissionName)
						{
							applicationNames.Add(new String(' ',3)+fp.ApplicationName);
						}
					}
					if(applicationNames.Count>0)
					{
						strings=new string[applicationNames.Count];
						applicationNames.CopyTo(strings);
						s=String.Join("\n",strings);
						errorProvider.SetError(textFirewallICF1InternalPort,String.Format(CultureInfo.CurrentCulture,Messages.Message[ResFirewallPanel.PortAlreadyUsed],s));
					}
					else
					{
						// An empty string clears any warning left from an earlier load.
						errorProvider.SetError(textFirewallICF1InternalPort,"");
					}

					configurations=firewallConfiguration.Permissions[PermissionName];
					// Checked only if the permission has at least one entry and every entry maps
					// the resolved listen port and is enabled. For example, entries 5000->5000
					// enabled and 5000->5000 disabled give false, and no entries also gives false.
					b=(configurations.Count!=0);
					foreach(FirewallEndPointPermission fep in configurations)
					{
						b&=(fep.InternalPort==ListenPortValue && fep.Enabled);
					}
					checkFirewallICF1.Checked=b;
					// Runs before checkFirewallICF1.Enabled is set, so the boxes are filled even
					// when the user may not change them.
					UpdateFirewallICF1Config(true);
					// Without administrative registry rights the checkbox and port boxes are
					// disabled; SaveSettings then skips this panel because the checkbox is not
					// enabled.
					if(UserSession.HasAdministrativeRegistryPermission)
					{
						labelFirewallICF1Comment.Text=Messages.Message[ResFirewallPanel.CommentConfigureAll];
						checkFirewallICF1.Enabled=true;
					}
					else
					{
						labelFirewallICF1Comment.Text=Messages.Message[ResFirewallPanel.CommentInsufficientPermissions];
						checkFirewallICF1.Enabled=false;
						panelFirewallICF1Configuration.Enabled=false;
					}
				}
				else if(firewallConfiguration.Type==FirewallType.WindowsXPSP2)
				{
					panelFirewallICF2.Visible=true;

					// Existing permissions are read only while the firewall is active; otherwise
					// the box is cleared and the radio buttons keep their current state.
					if(firewallConfiguration.Activity==FirewallActivity.Enabled)
					{
						FirewallPermissionCollection
							applications;

						applications=firewallConfiguration.Permissions[PermissionName];
						b=(applications.Count!=0);
						foreach(FirewallPermission fp in applications)
						{
							b&=fp.Enabled;
						}
						checkFirewallICF2.Checked=b;

						b=(ListenPort==-1);
						radioFirewallICF2Dynamic.Checked=b;
						radioFirewallICF2Static.Checked=(!b);
					}
					else
					{
						checkFirewallICF2.Checked=false;
					}

					UpdateFirewallICF2Config(true);
					// A shielded connection blocks all changes regardless of rights, so it is
					// tested before the administrative check.
					if(firewallConfiguration.Activity==FirewallActivity.Shielded)
					{
						labelFirewallICF2Comment.Text=Messages.Message[ResFirewallPanel.CommentConnectionShielded];
						checkFirewallICF2.Enabled=false;
						panelFirewallICF2Configuration.Enabled=false;
					}
					else if(UserSession.HasAdministrativeRegistryPermission)
					{
						labelFirewallICF2Comment.Text=Messages.Message[ResFirewallPanel.CommentConfigureAll];
						checkFirewallICF2.Enabled=true;
					}
					else
					{
						// For a non-administrator on an active firewall, the label depends on
						// whether the checkbox was enabled before this call, and the checkbox is
						// then disabled. When the firewall is neither active nor shielded, the
						// label and checkbox are left as they were.
						if(firewallConfiguration.Activity==FirewallActivity.Enabled)
						{
							if(checkFirewallICF2.Enabled)
							{
								labelFirewallICF2Comment.Text=Messages.Message[ResFirewallPanel.CommentConfigureIncomingPort];
							}
							else
							{
								labelFirewallICF2Comment.Text=Messages.Message[ResFirewallPanel.CommentInsufficientPermissions];
							}
							checkFirewallICF2.Enabled=false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the setting in the controls to the specified object.
		/// </summary>
		/// <param name="firewallConfiguration">The <see cref="FirewallConfiguration"/> instance in which to save the settings.</param>
		public void SaveSettings(FirewallConfiguration firewallConfiguration)
		{
			// Failures from the configuration calls are held here so the port properties are
			// updated only on success; the exception is raised at the end.
			Exception ex=null;

			// Parse failures in the port boxes throw FormatException directly, not through ex.
			if(panelNoFirewallFixed.Visible)
			{
				if(radioNoFirewallDynamic.Checked)
				{
					ListenPort=-1;
					PublicPort=-1;
				}
				else
				{
					ListenPort=int.Parse(textNoFirewallInternalPort.Text,CultureInfo.InvariantCulture);
					PublicPort=int.Parse(textNoFirewallExternalPort.Text,CultureInfo.InvariantCulture);
				}
				isBehindNat=IsBehindNat;
			}
			else if(panelFirewallICF1.Visible && checkFirewallICF1.Enabled)
			{
				int
					internalPort,
					externalPort;
				FirewallPermissionCollection
					applications,
					configurationForListenPortValue,
					newConfigurations;
				bool
					oldEnabled;

				// Both boxes are parsed before anything in firewallConfiguration is touched, so
				// bad text leaves the configuration unchanged.
				internalPort=int.Parse(textFirewallICF1InternalPort.Text,CultureInfo.InvariantCulture);
				externalPort=int.Parse(textFirewallICF1ExternalPort.Text,CultureInfo.InvariantCulture);

				// A null configuration skips the firewall changes but still stores the typed ports
				// in the properties below.
				if(firewallConfiguration!=null)
				{
					configurationForListenPortValue=firewallConfiguration.Permissions[permissionName];
					// oldEnabled is true when the permission already has entries for the current
					// resolved listen port.
					oldEnabled=(configurationForListenPortValue[ListenPortValue].Count>0);
					// When the port is unchanged, only the Enabled flag of every existing entry is
					// updated, and nothing is removed or recreated.
					if(oldEnabled && internalPort==ListenPortValue)
					{
						try
						{
							foreach(FirewallPermission fp in configurationForListenPortValue)
							{
								fp.Enabled=checkFirewallICF1.Checked;
							}
						}
						catch(Exception is_ex)
						{
							ex=is_ex;
						}
					}
					else
					{
						// Otherwise the permission's entries are replaced: each old entry is
						// copied with both ports set to the new port, or a single TCP entry is
						// created if none existed.
						applications=configurationForListenPortValue;
						newConfigurations=new FirewallPermissionCollection();
						if(applications.Count>0)
						{
							foreach(FirewallEndPointPermission fep in applications)
							{
								FirewallEndPointPermission
									newFep;

								// Both ports follow the new value, so traffic is forwarded to the
								// port the application now listens on. For example, 5000->5000 and
								// 8000->5000 with a new port of 6000 both become 6000->6000.
								newFep=new FirewallEndPointPermission(fep);
								newFep.ExternalPort=internalPort;
								newFep.InternalPort=internalPort;
								newFep.Enabled=checkFirewallICF1.Checked;
								newConfigurations.Add(newFep);
							}
						}
						else
						{
							// Creamos la redirección de puertos si no existe configuración previa
							FirewallEndPointPermission
								newFep;

							newFep=new FirewallEndPointPermission();
							newFep.ApplicationName=permissionName;
							newFep.ExternalPort=internalPort;
							newFep.InternalPort=internalPort;
							newFep.Connection=Guid.Empty;
							newFep.IPProtocol=System.Net.TransportType.Tcp;
							newFep.Enabled=checkFirewallICF1.Checked;
							newConfigurations.Add(newFep);

						}
						try
						{
							// The old set is removed before the new one is added. If Remove
							// throws, Add is not attempted; ex then records the failure and the
							// ports are left unchanged.
							firewallConfiguration.Permissions.Remove(applications);
							firewallConfiguration.Permissions.Add(newConfigurations);
						}
						catch(Exception is_ex)
						{
							ex=is_ex;
						}
					}
				}
				if(ex==null)
				{
					// Typing the fixed default port restores the default setting. For example,
					// with IsDefaultDynamicPort true, DefaultFixedPort 5000 and DefaultListenPort
					// -1, an entry of 5000 stores -1, while 5001 stores 5001.
					if(IsDefaultDynamicPort && internalPort==DefaultFixedPort)
					{
						ListenPort=DefaultListenPort;
					}
					else
					{
						ListenPort=internalPort;
					}
					if(IsDefaultDynamicPort && externalPort==DefaultFixedPort)
					{
						PublicPort=DefaultPublicPort;
					}
					else
					{
						PublicPort=externalPort;
					}
					isBehindNat=IsBehindNat;
				}
			}
			else if(panelFirewallICF2.Visible && (checkFirewallICF2.Enabled || checkFirewallICF2.Checked))
			{
				// The configuration is changed only when the user may edit it; a checked but
				// disabled box skips this block and saves only the ports.
				if(checkFirewallICF2.Enabled && firewallConfiguration!=null)
				{
					FirewallPermissionCollection
						applications;

					applications=firewallConfiguration.Permissions[permissionName];
					// A new application permission for the running executable is added only when
					// none exists and the box is checked. If none exists and the box is clear, the
					// loop below has nothing to change.
					if(applications.Count==0 && checkFirewallICF2.Checked)
					{
						FirewallApplicationPermission
							fap;

						fap=new FirewallApplicationPermission();
						fap.ApplicationName=permissionName;
						fap.LocalSubnetOnly=false;
						fap.Enabled=true;
						fap.ProcessFileName=Application.ExecutablePath;
						try
						{
							firewallConfiguration.Permissions.Add(fap);
						}
						catch(Exception is_ex)
						{
							ex=is_ex;
						}
					}
					else
					{
						try
						{
							foreach(FirewallPermission fp in applications)
							{
								fp.Enabled=checkFirewallICF2.Checked;
							}
						}
						catch(Exception is_ex)
						{
							ex=is_ex;
						}
					}
				}
				// With the box cleared, ListenPort and PublicPort keep their previous values.
				if(ex==null && checkFirewallICF2.Checked)
				{
					if(radioFirewallICF2Dynamic.Checked)
					{
						ListenPort=-1;
						PublicPort=-1;
					}
					else
					{
						ListenPort=int.Parse(textFirewallICF2InternalPort.Text,CultureInfo.InvariantCulture);
						PublicPort=int.Parse(textFirewallICF2ExternalPort.Text,CultureInfo.InvariantCulture);
					}
					isBehindNat=IsBehindNat;
				}
			}
			if(ex!=null)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Resets the values to the default ones specified by the <see cref="DefaultListenPort"/> and <see cref="DefaultPublicPort"/> properties.
		/// </summary>
		public void Reset()
		{
			int
				internalPort,
				externalPort;
			
			// Each branch tests the same visibility and enabled conditions as SaveSettings, so
			// Reset does nothing when no editable panel is shown.
			if(panelNoFirewall.Visible)
			{
				internalPort=DefaultListenPort;
				externalPort=DefaultPublicPort;
				if(internalPort!=-1)
				{
					// Checking the radio button raises its handler, which may fill the boxes from
					// ListenPortValue; the lines after it then overwrite that text with the
					// defaults.
					radioNoFirewallStatic.Checked=true;

					textNoFirewallInternalPort.Text=Convert.ToString(internalPort,CultureInfo.InvariantCulture);
					textNoFirewallExternalPort.Text=Convert.ToString(externalPort,CultureInfo.InvariantCulture);
					// This decides the final external value: the next call mirrors the internal
					// port while the box is clear. For example, defaults 5000 and 6000 with
					// IsBehindNat false end up as 5000 and 5000.
					checkNoFirewallTranslatedPort.Checked=IsBehindNat;
				}
				else
				{
					radioNoFirewallDynamic.Checked=true;
				}
				UpdateNoFirewallConfig(false);
			}
			else if(panelFirewallICF1.Visible && checkFirewallICF1.Enabled)
			{
				checkFirewallICF1.Checked=true;

				internalPort=DefaultListenPort;
				externalPort=DefaultPublicPort;

				// The XPSP1 panel has no dynamic option, so a -1 default is shown as its concrete
				// fallback value.
				if(internalPort==-1)
				{
					internalPort=DefaultListenPortValue;
				}
				if(externalPort==-1)
				{
					externalPort=DefaultPublicPortValue;
				}
				textFirewallICF1InternalPort.Text=Convert.ToString(internalPort,CultureInfo.InvariantCulture);
				textFirewallICF1ExternalPort.Text=Convert.ToString(externalPort,CultureInfo.InvariantCulture);
				checkFirewallICF1TranslatedPort.Checked=IsBehindNat;
				UpdateFirewallICF1Config(false);
			}
			else if(!panelFirewallICF1.Visible && panelFirewallICF2.Visible && checkFirewallICF2.Enabled)
			{
				checkFirewallICF2.Checked=true;

				internalPort=DefaultListenPort;
				externalPort=DefaultPublicPort;

				if(internalPort!=-1)
				{
					radioFirewallICF2Static.Checked=true;

					textFirewallICF2InternalPort.Text=Convert.ToString(internalPort,CultureInfo.InvariantCulture);
					textFirewallICF2ExternalPort.Text=Convert.ToString(externalPort,CultureInfo.InvariantCulture);
					checkFirewallICF2TranslatedPort.Checked=IsBehindNat;
				}
				else
				{
					radioFirewallICF2Dynamic.Checked=true;
				}
				UpdateFirewallICF2Config(false);
			}
		}

		private void checkNoFirewallTranslatedPort_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateNoFirewallConfig(false);
		}

		private void textNoFirewallInternalPort_TextChanged(object sender, System.EventArgs e)
		{
			// While ports are not translated, the external box follows every edit of the internal
			// one.
			if(!checkNoFirewallTranslatedPort.Checked)
			{
				textNoFirewallExternalPort.Text=textNoFirewallInternalPort.Text;
			}
		}

		private void radioNoFirewallType_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateNoFirewallConfig(false);
		}

		private void UpdateNoFirewallConfig(bool init)
		{
			// Dynamic mode clears and disables the fixed-port controls. Unticking the translated
			// box raises its handler, which re-enters this method; the nested call finds nothing
			// left to change.
			if(radioNoFirewallDynamic.Checked)
			{
				panelNoFirewallFixed.Enabled=false;

				textNoFirewallInternalPort.Text=string.Empty;
				textNoFirewallExternalPort.Text=string.Empty;
				checkNoFirewallTranslatedPort.Checked=false;
				textNoFirewallExternalPort.Enabled=false;
			}
			else
			{
				panelNoFirewallFixed.Enabled=true;

				// The boxes are filled from the properties on load, or when switching to static
				// with an empty box. The translated box is ticked if IsBehindNat is set or the
				// ports differ: ListenPort 5000 with PublicPort 8000 ticks it even when
				// IsBehindNat is false.
				if(init || textNoFirewallInternalPort.Text.Length==0)
				{
					textNoFirewallInternalPort.Text=Convert.ToString(ListenPortValue,CultureInfo.InvariantCulture);
					textNoFirewallExternalPort.Text=Convert.ToString(PublicPortValue,CultureInfo.InvariantCulture);
					checkNoFirewallTranslatedPort.Checked=(IsBehindNat || textNoFirewallInternalPort.Text!=textNoFirewallExternalPort.Text);
				}
				else if(!checkNoFirewallTranslatedPort.Checked)
				{
					textNoFirewallExternalPort.Text=textNoFirewallInternalPort.Text;
				}
				// The external port can be typed only while translation is ticked; otherwise it is
				// kept equal to the internal port.
				textNoFirewallExternalPort.Enabled=checkNoFirewallTranslatedPort.Checked;
			}
		}

		private void checkFirewallICF1_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateFirewallICF1Config(false);
		}

		private void checkFirewallICF1TranslatedPort_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateFirewallICF1Config(false);
		}

		private void textFirewallICF1InternalPort_TextChanged(object sender, System.EventArgs e)
		{
			if(!checkFirewallICF1TranslatedPort.Checked)
			{
				textFirewallICF1ExternalPort.Text=textFirewallICF1InternalPort.Text;
			}
		}

		private void UpdateFirewallICF1Config(bool init)
		{
			// Unlike the other two panels there is no dynamic mode here, so the boxes are never
			// cleared, only enabled or disabled with the checkbox.
			panelFirewallICF1Configuration.Enabled=checkFirewallICF1.Checked;

			if(init)
			{
				textFirewallICF1InternalPort.Text=Convert.ToString(ListenPortValue,CultureInfo.InvariantCulture);
				textFirewallICF1ExternalPort.Text=Convert.ToString(PublicPortValue,CultureInfo.InvariantCulture);
				checkFirewallICF1TranslatedPort.Checked=(IsBehindNat || textFirewallICF1InternalPort.Text!=textFirewallICF1ExternalPort.Text);
			}
			else if(!checkFirewallICF1TranslatedPort.Checked)
			{
				textFirewallICF1ExternalPort.Text=textFirewallICF1InternalPort.Text;
			}
			textFirewallICF1ExternalPort.Enabled=checkFirewallICF1TranslatedPort.Checked;
		}

		private void checkFirewallICF2_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateFirewallICF2Config(false);
		}

		private void radioFirewallICF2Type_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateFirewallICF2Config(false);
		}

		private void checkFirewallICF2TranslatedPort_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateFirewallICF2Config(false);
		}

		private void textFirewallICF2InternalPort_TextChanged(object sender, System.EventArgs e)
		{
			if(!checkFirewallICF2TranslatedPort.Checked)
			{
				textFirewallICF2ExternalPort.Text=textFirewallICF2InternalPort.Text;
			}
		}

		private void UpdateFirewallICF2Config(bool init)
		{
			// The whole configuration area follows the checkbox, and within it the fixed-port area
			// follows the static radio button, as on the no-firewall panel.
			panelFirewallICF2Configuration.Enabled=checkFirewallICF2.Checked;
			if(radioFirewallICF2Dynamic.Checked)
			{
				panelFirewallICF2Fixed.Enabled=false;

				textFirewallICF2InternalPort.Text=string.Empty;
				textFirewallICF2ExternalPort.Text=string.Empty;
				checkFirewallICF2TranslatedPort.Checked=false;
				textFirewallICF2ExternalPort.Enabled=false;
			}
			else
			{
				panelFirewallICF2Fixed.Enabled=true;

				// Same filling rule as UpdateNoFirewallConfig: on load or when the internal box is
				// empty, the ports come from ListenPortValue and PublicPortValue.
				if(init || textFirewallICF2InternalPort.Text.Length==0)
				{
					textFirewallICF2InternalPort.Text=Convert.ToString(ListenPortValue,CultureInfo.InvariantCulture);
					textFirewallICF2ExternalPort.Text=Convert.ToString(PublicPortValue,CultureInfo.InvariantCulture);
					checkFirewallICF2TranslatedPort.Checked=(IsBehindNat || textFirewallICF2InternalPort.Text!=textFirewallICF2ExternalPort.Text);
				}
				else if(!checkFirewallICF2TranslatedPort.Checked)
				{
					textFirewallICF2ExternalPort.Text=textFirewallICF2InternalPort.Text;
				}
				textFirewallICF2ExternalPort.Enabled=checkFirewallICF2TranslatedPort.Checked;
			}
		}

		#region " Windows Form Designer generated code "
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelNoFirewall;
		private System.Windows.Forms.Panel panelNoFirewallFixed;
		private System.Windows.Forms.TextBox textNoFirewallExternalPort;
		private System.Windows.Forms.CheckBox checkNoFirewallTranslatedPort;
		private System.Windows.Forms.Label labelListenPort;
		private System.Windows.Forms.TextBox textNoFirewallInternalPort;
		private System.Windows.Forms.RadioButton radioNoFirewallStatic;
		private System.Windows.Forms.RadioButton radioNoFirewallDynamic;
		private System.Windows.Forms.Label labelNoFirewallComment;
		private System.Windows.Forms.Panel panelFirewallICF1;
		private System.Windows.Forms.CheckBox checkFirewallICF1;
		private System.Windows.Forms.Panel panelFirewallICF1Configuration;
		private System.Windows.Forms.TextBox textFirewallICF1ExternalPort;
		private System.Windows.Forms.CheckBox checkFirewallICF1TranslatedPort;
		private System.Windows.Forms.Label labelFirewallICF1IncomingPort;
		private System.Windows.Forms.TextBox textFirewallICF1InternalPort;
		private System.Windows.Forms.Label labelFirewallICF1Comment;
		private System.Windows.Forms.Panel panelFirewallICF2;
		private System.Windows.Forms.CheckBox checkFirewallICF2;
		private System.Windows.Forms.Panel panelFirewallICF2Configuration;
		private System.Windows.Forms.Panel panelFirewallICF2Fixed;
		private System.Windows.Forms.TextBox textFirewallICF2ExternalPort;
		private System.Windows.Forms.CheckBox checkFirewallICF2TranslatedPort;
		private System.Windows.Forms.Label labelFirewallICF2IncomingPort;
		private System.Windows.Forms.TextBox textFirewallICF2InternalPort;
		private System.Windows.Forms.RadioButton radioFirewallICF2Static;
		private System.Windows.Forms.RadioButton radioFirewallICF2Dynamic;
		private System.Windows.Forms.Label labelFirewallICF2Comment;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private string permissionName;
		/// <summary>
		/// Listen port given to and returned by the panel; -1 marks a dynamic port.
		/// </summary>
		private int listenPort;
		private int publicPort;
		private int defaultListenPort;
		private int defaultPublicPort;
		private int defaultListenPortValue;
		private int defaultPublicPortValue;
		private bool isDefaultDynamicPort;
		/// <summary>
		/// Port that, when typed on the XPSP1 panel with isDefaultDynamicPort set, is saved as the
		/// default port settings instead of as a number.
		/// </summary>
		private int defaultFixedPort;
		/// <summary>
		/// Returned unchanged by IsBehindNat; the panels read it only to preset the translated-port
		/// checkboxes.
		/// </summary>
		private bool isBehindNat;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FirewallConfigurationPanel));
			this.panelNoFirewall = new System.Windows.Forms.Panel();
			this.panelNoFirewallFixed = new System.Windows.Forms.Panel();
			this.textNoFirewallInternalPort = new System.Windows.Forms.TextBox();
			this.textNoFirewallExternalPort = new System.Windows.Forms.TextBox();
			this.checkNoFirewallTranslatedPort = new System.Windows.Forms.CheckBox();
			this.labelListenPort = new System.Windows.Forms.Label();
			this.radioNoFirewallStatic = new System.Windows.Forms.RadioButton();
			this.radioNoFirewallDynamic = new System.Windows.Forms.RadioButton();
			this.labelNoFirewallComment = new System.Windows.Forms.Label();
			this.panelFirewallICF1 = new System.Windows.Forms.Panel();
			this.checkFirewallICF1 = new System.Windows.Forms.CheckBox();
			this.panelFirewallICF1Configuration = new System.Windows.Forms.Panel();
			this.textFirewallICF1InternalPort = new System.Windows.Forms.TextBox();
			this.textFirewallICF1ExternalPort = new System.Windows.Forms.TextBox();
			this.checkFirewallICF1TranslatedPort = new System.Windows.Forms.CheckBox();
			this.labelFirewallICF1IncomingPort = new System.Windows.Forms.Label();
			this.labelFirewallICF1Comment = new System.Windows.Forms.Label();
			this.panelFirewallICF2 = new System.Windows.Forms.Panel();
			this.checkFirewallICF2 = new System.Windows.Forms.CheckBox();
			this.labelFirewallICF2Comment = new System.Windows.Forms.Label();
			this.panelFirewallICF2Configuration = new System.Windows.Forms.Panel();
			this.panelFirewallICF2Fixed = new System.Windows.Forms.Panel();
			this.textFirewallICF2InternalPort = new System.Windows.Forms.TextBox();
			this.textFirewallICF2ExternalPort = new System.Windows.Forms.TextBox();
			this.checkFirewallICF2TranslatedPort = new System.Windows.Forms.CheckBox();
			this.labelFirewallICF2IncomingPort = new System.Windows.Forms.Label();
			this.radioFirewallICF2Static = new System.Windows.Forms.RadioButton();
			this.radioFirewallICF2Dynamic = new System.Windows.Forms.RadioButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.panelNoFirewall.SuspendLayout();
			this.panelNoFirewallFixed.SuspendLayout();
			this.panelFirewallICF1.SuspendLayout();
			this.panelFirewallICF1Configuration.SuspendLayout();
			this.panelFirewallICF2.SuspendLayout();
			this.panelFirewallICF2Configuration.SuspendLayout();
			this.panelFirewallICF2Fixed.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelNoFirewall
			// 
			this.panelNoFirewall.AccessibleDescription = resources.GetString("panelNoFirewall.AccessibleDescription");
			this.panelNoFirewall.AccessibleName = resources.GetString("panelNoFirewall.AccessibleName");
			this.panelNoFirewall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNoFirewall.Anchor")));
			this.panelNoFirewall.AutoScroll = ((bool)(resources.GetObject("panelNoFirewall.AutoScroll")));
			this.panelNoFirewall.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNoFirewall.AutoScrollMargin")));
			this.panelNoFirewall.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNoFirewall.AutoScrollMinSize")));
			this.panelNoFirewall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNoFirewall.BackgroundImage")));
			this.panelNoFirewall.Controls.Add(this.panelNoFirewallFixed);
			this.panelNoFirewall.Controls.Add(this.radioNoFirewallStatic);
			this.panelNoFirewall.Controls.Add(this.radioNoFirewallDynamic);
			this.panelNoFirewall.Controls.Add(this.labelNoFirewallComment);
			this.panelNoFirewall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNoFirewall.Dock")));
			this.panelNoFirewall.Enabled = ((bool)(resources.GetObject("panelNoFirewall.Enabled")));
			this.errorProvider.SetError(this.panelNoFirewall, resources.GetString("panelNoFirewall.Error"));
			this.panelNoFirewall.Font = ((System.Drawing.Font)(resources.GetObject("panelNoFirewall.Font")));
			this.errorProvider.SetIconAlignment(this.panelNoFirewall, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelNoFirewall.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelNoFirewall, ((int)(resources.GetObject("panelNoFirewall.IconPadding"))));
			this.panelNoFirewall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNoFirewall.ImeMode")));
			this.panelNoFirewall.Location = ((System.Drawing.Point)(resources.GetObject("panelNoFirewall.Location")));
			this.panelNoFirewall.Name = "panelNoFirewall";
			this.panelNoFirewall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNoFirewall.RightToLeft")));
			this.panelNoFirewall.Size = ((System.Drawing.Size)(resources.GetObject("panelNoFirewall.Size")));
			this.panelNoFirewall.TabIndex = ((int)(resources.GetObject("panelNoFirewall.TabIndex")));
			this.panelNoFirewall.Text = resources.GetString("panelNoFirewall.Text");
			this.toolTip.SetToolTip(this.panelNoFirewall, resources.GetString("panelNoFirewall.ToolTip"));
			this.panelNoFirewall.Visible = ((bool)(resources.GetObject("panelNoFirewall.Visible")));
			// 
			// panelNoFirewallFixed
			// 
			this.panelNoFirewallFixed.AccessibleDescription = resources.GetString("panelNoFirewallFixed.AccessibleDescription");
			this.panelNoFirewallFixed.AccessibleName = resources.GetString("panelNoFirewallFixed.AccessibleName");
			this.panelNoFirewallFixed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNoFirewallFixed.Anchor")));
			this.panelNoFirewallFixed.AutoScroll = ((bool)(resources.GetObject("panelNoFirewallFixed.AutoScroll")));
			this.panelNoFirewallFixed.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNoFirewallFixed.AutoScrollMargin")));
			this.panelNoFirewallFixed.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNoFirewallFixed.AutoScrollMinSize")));
			this.panelNoFirewallFixed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNoFirewallFixed.BackgroundImage")));
			this.panelNoFirewallFixed.Controls.Add(this.textNoFirewallInternalPort);
			this.panelNoFirewallFixed.Controls.Add(this.textNoFirewallExternalPort);
			this.panelNoFirewallFixed.Controls.Add(this.checkNoFirewallTranslatedPort);
			this.panelNoFirewallFixed.Controls.Add(this.labelListenPort);
			this.panelNoFirewallFixed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNoFirewallFixed.Dock")));
			this.panelNoFirewallFixed.Enabled = ((bool)(resources.GetObject("panelNoFirewallFixed.Enabled")));
			this.errorProvider.SetError(this.panelNoFirewallFixed, resources.GetString("panelNoFirewallFixed.Error"));
			this.panelNoFirewallFixed.Font = ((System.Drawing.Font)(resources.GetObject("panelNoFirewallFixed.Font")));
			this.errorProvider.SetIconAlignment(this.panelNoFirewallFixed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelNoFirewallFixed.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelNoFirewallFixed, ((int)(resources.GetObject("panelNoFirewallFixed.IconPadding"))));
			this.panelNoFirewallFixed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNoFirewallFixed.ImeMode")));
			this.panelNoFirewallFixed.Location = ((System.Drawing.Point)(resources.GetObject("panelNoFirewallFixed.Location")));
			this.panelNoFirewallFixed.Name = "panelNoFirewallFixed";
			this.panelNoFirewallFixed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNoFirewallFixed.RightToLeft")));
			this.panelNoFirewallFixed.Size = ((System.Drawing.Size)(resources.GetObject("panelNoFirewallFixed.Size")));
			this.panelNoFirewallFixed.TabIndex = ((int)(resources.GetObject("panelNoFirewallFixed.TabIndex")));
			this.panelNoFirewallFixed.Text = resources.GetString("panelNoFirewallFixed.Text");
			this.toolTip.SetToolTip(this.panelNoFirewallFixed, resources.GetString("panelNoFirewallFixed.ToolTip"));
			this.panelNoFirewallFixed.Visible = ((bool)(resources.GetObject("panelNoFirewallFixed.Visible")));
			// 
			// textNoFirewallInternalPort
			// 
			this.textNoFirewallInternalPort.AccessibleDescription = resources.GetString("textNoFirewallInternalPort.AccessibleDescription");
			this.textNoFirewallInternalPort.AccessibleName = resources.GetString("textNoFirewallInternalPort.AccessibleName");
			this.textNoFirewallInternalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textNoFirewallInternalPort.Anchor")));
			this.textNoFirewallInternalPort.AutoSize = ((bool)(resources.GetObject("textNoFirewallInternalPort.AutoSize")));
			this.textNoFirewallInternalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textNoFirewallInternalPort.BackgroundImage")));
			this.textNoFirewallInternalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textNoFirewallInternalPort.Dock")));
			this.textNoFirewallInternalPort.Enabled = ((bool)(resources.GetObject("textNoFirewallInternalPort.Enabled")));
			this.errorProvider.SetError(this.textNoFirewallInternalPort, resources.GetString("textNoFirewallInternalPort.Error"));
			this.textNoFirewallInternalPort.Font = ((System.Drawing.Font)(resources.GetObject("textNoFirewallInternalPort.Font")));
			this.errorProvider.SetIconAlignment(this.textNoFirewallInternalPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textNoFirewallInternalPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textNoFirewallInternalPort, ((int)(resources.GetObject("textNoFirewallInternalPort.IconPadding"))));
			this.textNoFirewallInternalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textNoFirewallInternalPort.ImeMode")));
			this.textNoFirewallInternalPort.Location = ((System.Drawing.Point)(resources.GetObject("textNoFirewallInternalPort.Location")));
			this.textNoFirewallInternalPort.MaxLength = ((int)(resources.GetObject("textNoFirewallInternalPort.MaxLength")));
			this.textNoFirewallInternalPort.Multiline = ((bool)(resources.GetObject("textNoFirewallInternalPort.Multiline")));
			this.textNoFirewallInternalPort.Name = "textNoFirewallInternalPort";
			this.textNoFirewallInternalPort.PasswordChar = ((char)(resources.GetObject("textNoFirewallInternalPort.PasswordChar")));
			this.textNoFirewallInternalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textNoFirewallInternalPort.RightToLeft")));
			this.textNoFirewallInternalPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textNoFirewallInternalPort.ScrollBars")));
			this.textNoFirewallInternalPort.Size = ((System.Drawing.Size)(resources.GetObject("textNoFirewallInternalPort.Size")));
			this.textNoFirewallInternalPort.TabIndex = ((int)(resources.GetObject("textNoFirewallInternalPort.TabIndex")));
			this.textNoFirewallInternalPort.Text = resources.GetString("textNoFirewallInternalPort.Text");
			this.textNoFirewallInternalPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textNoFirewallInternalPort.TextAlign")));
			this.toolTip.SetToolTip(this.textNoFirewallInternalPort, resources.GetString("textNoFirewallInternalPort.ToolTip"));
			this.textNoFirewallInternalPort.Visible = ((bool)(resources.GetObject("textNoFirewallInternalPort.Visible")));
			this.textNoFirewallInternalPort.WordWrap = ((bool)(resources.GetObject("textNoFirewallInternalPort.WordWrap")));
			this.textNoFirewallInternalPort.TextChanged += new System.EventHandler(this.textNoFirewallInternalPort_TextChanged);
			// 
			// textNoFirewallExternalPort
			// 
			this.textNoFirewallExternalPort.AccessibleDescription = resources.GetString("textNoFirewallExternalPort.AccessibleDescription");
			this.textNoFirewallExternalPort.AccessibleName = resources.GetString("textNoFirewallExternalPort.AccessibleName");
			this.textNoFirewallExternalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textNoFirewallExternalPort.Anchor")));
			this.textNoFirewallExternalPort.AutoSize = ((bool)(resources.GetObject("textNoFirewallExternalPort.AutoSize")));
			this.textNoFirewallExternalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textNoFirewallExternalPort.BackgroundImage")));
			this.textNoFirewallExternalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textNoFirewallExternalPort.Dock")));
			this.textNoFirewallExternalPort.Enabled = ((bool)(resources.GetObject("textNoFirewallExternalPort.Enabled")));
			this.errorProvider.SetError(this.textNoFirewallExternalPort, resources.GetString("textNoFirewallExternalPort.Error"));
			this.textNoFirewallExternalPort.Font = ((System.Drawing.Font)(resources.GetObject("textNoFirewallExternalPort.Font")));
			this.errorProvider.SetIconAlignment(this.textNoFirewallExternalPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textNoFirewallExternalPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textNoFirewallExternalPort, ((int)(resources.GetObject("textNoFirewallExternalPort.IconPadding"))));
			this.textNoFirewallExternalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textNoFirewallExternalPort.ImeMode")));
			this.textNoFirewallExternalPort.Location = ((System.Drawing.Point)(resources.GetObject("textNoFirewallExternalPort.Location")));
			this.textNoFirewallExternalPort.MaxLength = ((int)(resources.GetObject("textNoFirewallExternalPort.MaxLength")));
			this.textNoFirewallExternalPort.Multiline = ((bool)(resources.GetObject("textNoFirewallExternalPort.Multiline")));
			this.textNoFirewallExternalPort.Name = "textNoFirewallExternalPort";
			this.textNoFirewallExternalPort.PasswordChar = ((char)(resources.GetObject("textNoFirewallExternalPort.PasswordChar")));
			this.textNoFirewallExternalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textNoFirewallExternalPort.RightToLeft")));
			this.textNoFirewallExternalPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textNoFirewallExternalPort.ScrollBars")));
			this.textNoFirewallExternalPort.Size = ((System.Drawing.Size)(resources.GetObject("textNoFirewallExternalPort.Size")));
			this.textNoFirewallExternalPort.TabIndex = ((int)(resources.GetObject("textNoFirewallExternalPort.TabIndex")));
			this.textNoFirewallExternalPort.Text = resources.GetString("textNoFirewallExternalPort.Text");
			this.textNoFirewallExternalPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textNoFirewallExternalPort.TextAlign")));
			this.toolTip.SetToolTip(this.textNoFirewallExternalPort, resources.GetString("textNoFirewallExternalPort.ToolTip"));
			this.textNoFirewallExternalPort.Visible = ((bool)(resources.GetObject("textNoFirewallExternalPort.Visible")));
			this.textNoFirewallExternalPort.WordWrap = ((bool)(resources.GetObject("textNoFirewallExternalPort.WordWrap")));
			// 
			// checkNoFirewallTranslatedPort
			// 
			this.checkNoFirewallTranslatedPort.AccessibleDescription = resources.GetString("checkNoFirewallTranslatedPort.AccessibleDescription");
			this.checkNoFirewallTranslatedPort.AccessibleName = resources.GetString("checkNoFirewallTranslatedPort.AccessibleName");
			this.checkNoFirewallTranslatedPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkNoFirewallTranslatedPort.Anchor")));
			this.checkNoFirewallTranslatedPort.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkNoFirewallTranslatedPort.Appearance")));
			this.checkNoFirewallTranslatedPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkNoFirewallTranslatedPort.BackgroundImage")));
			this.checkNoFirewallTranslatedPort.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNoFirewallTranslatedPort.CheckAlign")));
			this.checkNoFirewallTranslatedPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkNoFirewallTranslatedPort.Dock")));
			this.checkNoFirewallTranslatedPort.Enabled = ((bool)(resources.GetObject("checkNoFirewallTranslatedPort.Enabled")));
			this.errorProvider.SetError(this.checkNoFirewallTranslatedPort, resources.GetString("checkNoFirewallTranslatedPort.Error"));
			this.checkNoFirewallTranslatedPort.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkNoFirewallTranslatedPort.FlatStyle")));
			this.checkNoFirewallTranslatedPort.Font = ((System.Drawing.Font)(resources.GetObject("checkNoFirewallTranslatedPort.Font")));
			this.errorProvider.SetIconAlignment(this.checkNoFirewallTranslatedPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkNoFirewallTranslatedPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.checkNoFirewallTranslatedPort, ((int)(resources.GetObject("checkNoFirewallTranslatedPort.IconPadding"))));
			this.checkNoFirewallTranslatedPort.Image = ((System.Drawing.Image)(resources.GetObject("checkNoFirewallTranslatedPort.Image")));
			this.checkNoFirewallTranslatedPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNoFirewallTranslatedPort.ImageAlign")));
			this.checkNoFirewallTranslatedPort.ImageIndex = ((int)(resources.GetObject("checkNoFirewallTranslatedPort.ImageIndex")));
			this.checkNoFirewallTranslatedPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkNoFirewallTranslatedPort.ImeMode")));
			this.checkNoFirewallTranslatedPort.Location = ((System.Drawing.Point)(resources.GetObject("checkNoFirewallTranslatedPort.Location")));
			this.checkNoFirewallTranslatedPort.Name = "checkNoFirewallTranslatedPort";
			this.checkNoFirewallTranslatedPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkNoFirewallTranslatedPort.RightToLeft")));
			this.checkNoFirewallTranslatedPort.Size = ((System.Drawing.Size)(resources.GetObject("checkNoFirewallTranslatedPort.Size")));
			this.checkNoFirewallTranslatedPort.TabIndex = ((int)(resources.GetObject("checkNoFirewallTranslatedPort.TabIndex")));
			this.checkNoFirewallTranslatedPort.Text = resources.GetString("checkNoFirewallTranslatedPort.Text");
			this.checkNoFirewallTranslatedPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNoFirewallTranslatedPort.TextAlign")));
			this.toolTip.SetToolTip(this.checkNoFirewallTranslatedPort, resources.GetString("checkNoFirewallTranslatedPort.ToolTip"));
			this.checkNoFirewallTranslatedPort.Visible = ((bool)(resources.GetObject("checkNoFirewallTranslatedPort.Visible")));
			this.checkNoFirewallTranslatedPort.CheckedChanged += new System.EventHandler(this.checkNoFirewallTranslatedPort_CheckedChanged);
			// 
			// labelListenPort
			// 
			this.labelListenPort.AccessibleDescription = resources.GetString("labelListenPort.AccessibleDescription");
			this.labelListenPort.AccessibleName = resources.GetString("labelListenPort.AccessibleName");
			this.labelListenPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelListenPort.Anchor")));
			this.labelListenPort.AutoSize = ((bool)(resources.GetObject("labelListenPort.AutoSize")));
			this.labelListenPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelListenPort.Dock")));
			this.labelListenPort.Enabled = ((bool)(resources.GetObject("labelListenPort.Enabled")));
			this.errorProvider.SetError(this.labelListenPort, resources.GetString("labelListenPort.Error"));
			this.labelListenPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelListenPort.Font = ((System.Drawing.Font)(resources.GetObject("labelListenPort.Font")));
			this.errorProvider.SetIconAlignment(this.labelListenPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelListenPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelListenPort, ((int)(resources.GetObject("labelListenPort.IconPadding"))));
			this.labelListenPort.Image = ((System.Drawing.Image)(resources.GetObject("labelListenPort.Image")));
			this.labelListenPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelListenPort.ImageAlign")));
			this.labelListenPort.ImageIndex = ((int)(resources.GetObject("labelListenPort.ImageIndex")));
			this.labelListenPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelListenPort.ImeMode")));
			this.labelListenPort.Location = ((System.Drawing.Point)(resources.GetObject("labelListenPort.Location")));
			this.labelListenPort.Name = "labelListenPort";
			this.labelListenPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelListenPort.RightToLeft")));
			this.labelListenPort.Size = ((System.Drawing.Size)(resources.GetObject("labelListenPort.Size")));
			this.labelListenPort.TabIndex = ((int)(resources.GetObject("labelListenPort.TabIndex")));
			this.labelListenPort.Text = resources.GetString("labelListenPort.Text");
			this.labelListenPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelListenPort.TextAlign")));
			this.toolTip.SetToolTip(this.labelListenPort, resources.GetString("labelListenPort.ToolTip"));
			this.labelListenPort.Visible = ((bool)(resources.GetObject("labelListenPort.Visible")));
			// 
			// radioNoFirewallStatic
			// 
			this.radioNoFirewallStatic.AccessibleDescription = resources.GetString("radioNoFirewallStatic.AccessibleDescription");
			this.radioNoFirewallStatic.AccessibleName = resources.GetString("radioNoFirewallStatic.AccessibleName");
			this.radioNoFirewallStatic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioNoFirewallStatic.Anchor")));
			this.radioNoFirewallStatic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioNoFirewallStatic.Appearance")));
			this.radioNoFirewallStatic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioNoFirewallStatic.BackgroundImage")));
			this.radioNoFirewallStatic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNoFirewallStatic.CheckAlign")));
			this.radioNoFirewallStatic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioNoFirewallStatic.Dock")));
			this.radioNoFirewallStatic.Enabled = ((bool)(resources.GetObject("radioNoFirewallStatic.Enabled")));
			this.errorProvider.SetError(this.radioNoFirewallStatic, resources.GetString("radioNoFirewallStatic.Error"));
			this.radioNoFirewallStatic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioNoFirewallStatic.FlatStyle")));
			this.radioNoFirewallStatic.Font = ((System.Drawing.Font)(resources.GetObject("radioNoFirewallStatic.Font")));
			this.errorProvider.SetIconAlignment(this.radioNoFirewallStatic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioNoFirewallStatic.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioNoFirewallStatic, ((int)(resources.GetObject("radioNoFirewallStatic.IconPadding"))));
			this.radioNoFirewallStatic.Image = ((System.Drawing.Image)(resources.GetObject("radioNoFirewallStatic.Image")));
			this.radioNoFirewallStatic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNoFirewallStatic.ImageAlign")));
			this.radioNoFirewallStatic.ImageIndex = ((int)(resources.GetObject("radioNoFirewallStatic.ImageIndex")));
			this.radioNoFirewallStatic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioNoFirewallStatic.ImeMode")));
			this.radioNoFirewallStatic.Location = ((System.Drawing.Point)(resources.GetObject("radioNoFirewallStatic.Location")));
			this.radioNoFirewallStatic.Name = "radioNoFirewallStatic";
			this.radioNoFirewallStatic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioNoFirewallStatic.RightToLeft")));
			this.radioNoFirewallStatic.Size = ((System.Drawing.Size)(resources.GetObject("radioNoFirewallStatic.Size")));
			this.radioNoFirewallStatic.TabIndex = ((int)(resources.GetObject("radioNoFirewallStatic.TabIndex")));
			this.radioNoFirewallStatic.Text = resources.GetString("radioNoFirewallStatic.Text");
			this.radioNoFirewallStatic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNoFirewallStatic.TextAlign")));
			this.toolTip.SetToolTip(this.radioNoFirewallStatic, resources.GetString("radioNoFirewallStatic.ToolTip"));
			this.radioNoFirewallStatic.Visible = ((bool)(resources.GetObject("radioNoFirewallStatic.Visible")));
			this.radioNoFirewallStatic.CheckedChanged += new System.EventHandler(this.radioNoFirewallType_CheckedChanged);
			// 
			// radioNoFirewallDynamic
			// 
			this.radioNoFirewallDynamic.AccessibleDescription = resources.GetString("radioNoFirewallDynamic.AccessibleDescription");
			this.radioNoFirewallDynamic.AccessibleName = resources.GetString("radioNoFirewallDynamic.AccessibleName");
			this.radioNoFirewallDynamic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioNoFirewallDynamic.Anchor")));
			this.radioNoFirewallDynamic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioNoFirewallDynamic.Appearance")));
			this.radioNoFirewallDynamic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioNoFirewallDynamic.BackgroundImage")));
			this.radioNoFirewallDynamic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNoFirewallDynamic.CheckAlign")));
			this.radioNoFirewallDynamic.Checked = true;
			this.radioNoFirewallDynamic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioNoFirewallDynamic.Dock")));
			this.radioNoFirewallDynamic.Enabled = ((bool)(resources.GetObject("radioNoFirewallDynamic.Enabled")));
			this.errorProvider.SetError(this.radioNoFirewallDynamic, resources.GetString("radioNoFirewallDynamic.Error"));
			this.radioNoFirewallDynamic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioNoFirewallDynamic.FlatStyle")));
			this.radioNoFirewallDynamic.Font = ((System.Drawing.Font)(resources.GetObject("radioNoFirewallDynamic.Font")));
			this.errorProvider.SetIconAlignment(this.radioNoFirewallDynamic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioNoFirewallDynamic.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioNoFirewallDynamic, ((int)(resources.GetObject("radioNoFirewallDynamic.IconPadding"))));
			this.radioNoFirewallDynamic.Image = ((System.Drawing.Image)(resources.GetObject("radioNoFirewallDynamic.Image")));
			this.radioNoFirewallDynamic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNoFirewallDynamic.ImageAlign")));
			this.radioNoFirewallDynamic.ImageIndex = ((int)(resources.GetObject("radioNoFirewallDynamic.ImageIndex")));
			this.radioNoFirewallDynamic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioNoFirewallDynamic.ImeMode")));
			this.radioNoFirewallDynamic.Location = ((System.Drawing.Point)(resources.GetObject("radioNoFirewallDynamic.Location")));
			this.radioNoFirewallDynamic.Name = "radioNoFirewallDynamic";
			this.radioNoFirewallDynamic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioNoFirewallDynamic.RightToLeft")));
			this.radioNoFirewallDynamic.Size = ((System.Drawing.Size)(resources.GetObject("radioNoFirewallDynamic.Size")));
			this.radioNoFirewallDynamic.TabIndex = ((int)(resources.GetObject("radioNoFirewallDynamic.TabIndex")));
			this.radioNoFirewallDynamic.TabStop = true;
			this.radioNoFirewallDynamic.Text = resources.GetString("radioNoFirewallDynamic.Text");
			this.radioNoFirewallDynamic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNoFirewallDynamic.TextAlign")));
			this.toolTip.SetToolTip(this.radioNoFirewallDynamic, resources.GetString("radioNoFirewallDynamic.ToolTip"));
			this.radioNoFirewallDynamic.Visible = ((bool)(resources.GetObject("radioNoFirewallDynamic.Visible")));
			this.radioNoFirewallDynamic.CheckedChanged += new System.EventHandler(this.radioNoFirewallType_CheckedChanged);
			// 
			// labelNoFirewallComment
			// 
			this.labelNoFirewallComment.AccessibleDescription = resources.GetString("labelNoFirewallComment.AccessibleDescription");
			this.labelNoFirewallComment.AccessibleName = resources.GetString("labelNoFirewallComment.AccessibleName");
			this.labelNoFirewallComment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNoFirewallComment.Anchor")));
			this.labelNoFirewallComment.AutoSize = ((bool)(resources.GetObject("labelNoFirewallComment.AutoSize")));
			this.labelNoFirewallComment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNoFirewallComment.Dock")));
			this.labelNoFirewallComment.Enabled = ((bool)(resources.GetObject("labelNoFirewallComment.Enabled")));
			this.errorProvider.SetError(this.labelNoFirewallComment, resources.GetString("labelNoFirewallComment.Error"));
			this.labelNoFirewallComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNoFirewallComment.Font = ((System.Drawing.Font)(resources.GetObject("labelNoFirewallComment.Font")));
			this.labelNoFirewallComment.ForeColor = System.Drawing.Color.Teal;
			this.errorProvider.SetIconAlignment(this.labelNoFirewallComment, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNoFirewallComment.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelNoFirewallComment, ((int)(resources.GetObject("labelNoFirewallComment.IconPadding"))));
			this.labelNoFirewallComment.Image = ((System.Drawing.Image)(resources.GetObject("labelNoFirewallComment.Image")));
			this.labelNoFirewallComment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoFirewallComment.ImageAlign")));
			this.labelNoFirewallComment.ImageIndex = ((int)(resources.GetObject("labelNoFirewallComment.ImageIndex")));
			this.labelNoFirewallComment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNoFirewallComment.ImeMode")));
			this.labelNoFirewallComment.Location = ((System.Drawing.Point)(resources.GetObject("labelNoFirewallComment.Location")));
			this.labelNoFirewallComment.Name = "labelNoFirewallComment";
			this.labelNoFirewallComment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNoFirewallComment.RightToLeft")));
			this.labelNoFirewallComment.Size = ((System.Drawing.Size)(resources.GetObject("labelNoFirewallComment.Size")));
			this.labelNoFirewallComment.TabIndex = ((int)(resources.GetObject("labelNoFirewallComment.TabIndex")));
			this.labelNoFirewallComment.Text = resources.GetString("labelNoFirewallComment.Text");
			this.labelNoFirewallComment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoFirewallComment.TextAlign")));
			this.toolTip.SetToolTip(this.labelNoFirewallComment, resources.GetString("labelNoFirewallComment.ToolTip"));
			this.labelNoFirewallComment.Visible = ((bool)(resources.GetObject("labelNoFirewallComment.Visible")));
			// 
			// panelFirewallICF1
			// 
			this.panelFirewallICF1.AccessibleDescription = resources.GetString("panelFirewallICF1.AccessibleDescription");
			this.panelFirewallICF1.AccessibleName = resources.GetString("panelFirewallICF1.AccessibleName");
			this.panelFirewallICF1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFirewallICF1.Anchor")));
			this.panelFirewallICF1.AutoScroll = ((bool)(resources.GetObject("panelFirewallICF1.AutoScroll")));
			this.panelFirewallICF1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF1.AutoScrollMargin")));
			this.panelFirewallICF1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF1.AutoScrollMinSize")));
			this.panelFirewallICF1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFirewallICF1.BackgroundImage")));
			this.panelFirewallICF1.Controls.Add(this.checkFirewallICF1);
			this.panelFirewallICF1.Controls.Add(this.panelFirewallICF1Configuration);
			this.panelFirewallICF1.Controls.Add(this.labelFirewallICF1Comment);
			this.panelFirewallICF1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFirewallICF1.Dock")));
			this.panelFirewallICF1.Enabled = ((bool)(resources.GetObject("panelFirewallICF1.Enabled")));
			this.errorProvider.SetError(this.panelFirewallICF1, resources.GetString("panelFirewallICF1.Error"));
			this.panelFirewallICF1.Font = ((System.Drawing.Font)(resources.GetObject("panelFirewallICF1.Font")));
			this.errorProvider.SetIconAlignment(this.panelFirewallICF1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelFirewallICF1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelFirewallICF1, ((int)(resources.GetObject("panelFirewallICF1.IconPadding"))));
			this.panelFirewallICF1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFirewallICF1.ImeMode")));
			this.panelFirewallICF1.Location = ((System.Drawing.Point)(resources.GetObject("panelFirewallICF1.Location")));
			this.panelFirewallICF1.Name = "panelFirewallICF1";
			this.panelFirewallICF1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFirewallICF1.RightToLeft")));
			this.panelFirewallICF1.Size = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF1.Size")));
			this.panelFirewallICF1.TabIndex = ((int)(resources.GetObject("panelFirewallICF1.TabIndex")));
			this.panelFirewallICF1.Text = resources.GetString("panelFirewallICF1.Text");
			this.toolTip.SetToolTip(this.panelFirewallICF1, resources.GetString("panelFirewallICF1.ToolTip"));
			this.panelFirewallICF1.Visible = ((bool)(resources.GetObject("panelFirewallICF1.Visible")));
			// 
			// checkFirewallICF1
			// 
			this.checkFirewallICF1.AccessibleDescription = resources.GetString("checkFirewallICF1.AccessibleDescription");
			this.checkFirewallICF1.AccessibleName = resources.GetString("checkFirewallICF1.AccessibleName");
			this.checkFirewallICF1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkFirewallICF1.Anchor")));
			this.checkFirewallICF1.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkFirewallICF1.Appearance")));
			this.checkFirewallICF1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF1.BackgroundImage")));
			this.checkFirewallICF1.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF1.CheckAlign")));
			this.checkFirewallICF1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkFirewallICF1.Dock")));
			this.checkFirewallICF1.Enabled = ((bool)(resources.GetObject("checkFirewallICF1.Enabled")));
			this.errorProvider.SetError(this.checkFirewallICF1, resources.GetString("checkFirewallICF1.Error"));
			this.checkFirewallICF1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkFirewallICF1.FlatStyle")));
			this.checkFirewallICF1.Font = ((System.Drawing.Font)(resources.GetObject("checkFirewallICF1.Font")));
			this.errorProvider.SetIconAlignment(this.checkFirewallICF1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkFirewallICF1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.checkFirewallICF1, ((int)(resources.GetObject("checkFirewallICF1.IconPadding"))));
			this.checkFirewallICF1.Image = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF1.Image")));
			this.checkFirewallICF1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF1.ImageAlign")));
			this.checkFirewallICF1.ImageIndex = ((int)(resources.GetObject("checkFirewallICF1.ImageIndex")));
			this.checkFirewallICF1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkFirewallICF1.ImeMode")));
			this.checkFirewallICF1.Location = ((System.Drawing.Point)(resources.GetObject("checkFirewallICF1.Location")));
			this.checkFirewallICF1.Name = "checkFirewallICF1";
			this.checkFirewallICF1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkFirewallICF1.RightToLeft")));
			this.checkFirewallICF1.Size = ((System.Drawing.Size)(resources.GetObject("checkFirewallICF1.Size")));
			this.checkFirewallICF1.TabIndex = ((int)(resources.GetObject("checkFirewallICF1.TabIndex")));
			this.checkFirewallICF1.Text = resources.GetString("checkFirewallICF1.Text");
			this.checkFirewallICF1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF1.TextAlign")));
			this.toolTip.SetToolTip(this.checkFirewallICF1, resources.GetString("checkFirewallICF1.ToolTip"));
			this.checkFirewallICF1.Visible = ((bool)(resources.GetObject("checkFirewallICF1.Visible")));
			this.checkFirewallICF1.CheckedChanged += new System.EventHandler(this.checkFirewallICF1_CheckedChanged);
			// 
			// panelFirewallICF1Configuration
			// 
			this.panelFirewallICF1Configuration.AccessibleDescription = resources.GetString("panelFirewallICF1Configuration.AccessibleDescription");
			this.panelFirewallICF1Configuration.AccessibleName = resources.GetString("panelFirewallICF1Configuration.AccessibleName");
			this.panelFirewallICF1Configuration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFirewallICF1Configuration.Anchor")));
			this.panelFirewallICF1Configuration.AutoScroll = ((bool)(resources.GetObject("panelFirewallICF1Configuration.AutoScroll")));
			this.panelFirewallICF1Configuration.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF1Configuration.AutoScrollMargin")));
			this.panelFirewallICF1Configuration.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF1Configuration.AutoScrollMinSize")));
			this.panelFirewallICF1Configuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFirewallICF1Configuration.BackgroundImage")));
			this.panelFirewallICF1Configuration.Controls.Add(this.textFirewallICF1InternalPort);
			this.panelFirewallICF1Configuration.Controls.Add(this.textFirewallICF1ExternalPort);
			this.panelFirewallICF1Configuration.Controls.Add(this.checkFirewallICF1TranslatedPort);
			this.panelFirewallICF1Configuration.Controls.Add(this.labelFirewallICF1IncomingPort);
			this.panelFirewallICF1Configuration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFirewallICF1Configuration.Dock")));
			this.panelFirewallICF1Configuration.Enabled = ((bool)(resources.GetObject("panelFirewallICF1Configuration.Enabled")));
			this.errorProvider.SetError(this.panelFirewallICF1Configuration, resources.GetString("panelFirewallICF1Configuration.Error"));
			this.panelFirewallICF1Configuration.Font = ((System.Drawing.Font)(resources.GetObject("panelFirewallICF1Configuration.Font")));
			this.errorProvider.SetIconAlignment(this.panelFirewallICF1Configuration, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelFirewallICF1Configuration.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelFirewallICF1Configuration, ((int)(resources.GetObject("panelFirewallICF1Configuration.IconPadding"))));
			this.panelFirewallICF1Configuration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFirewallICF1Configuration.ImeMode")));
			this.panelFirewallICF1Configuration.Location = ((System.Drawing.Point)(resources.GetObject("panelFirewallICF1Configuration.Location")));
			this.panelFirewallICF1Configuration.Name = "panelFirewallICF1Configuration";
			this.panelFirewallICF1Configuration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFirewallICF1Configuration.RightToLeft")));
			this.panelFirewallICF1Configuration.Size = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF1Configuration.Size")));
			this.panelFirewallICF1Configuration.TabIndex = ((int)(resources.GetObject("panelFirewallICF1Configuration.TabIndex")));
			this.panelFirewallICF1Configuration.Text = resources.GetString("panelFirewallICF1Configuration.Text");
			this.toolTip.SetToolTip(this.panelFirewallICF1Configuration, resources.GetString("panelFirewallICF1Configuration.ToolTip"));
			this.panelFirewallICF1Configuration.Visible = ((bool)(resources.GetObject("panelFirewallICF1Configuration.Visible")));
			// 
			// textFirewallICF1InternalPort
			// 
			this.textFirewallICF1InternalPort.AccessibleDescription = resources.GetString("textFirewallICF1InternalPort.AccessibleDescription");
			this.textFirewallICF1InternalPort.AccessibleName = resources.GetString("textFirewallICF1InternalPort.AccessibleName");
			this.textFirewallICF1InternalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFirewallICF1InternalPort.Anchor")));
			this.textFirewallICF1InternalPort.AutoSize = ((bool)(resources.GetObject("textFirewallICF1InternalPort.AutoSize")));
			this.textFirewallICF1InternalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFirewallICF1InternalPort.BackgroundImage")));
			this.textFirewallICF1InternalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFirewallICF1InternalPort.Dock")));
			this.textFirewallICF1InternalPort.Enabled = ((bool)(resources.GetObject("textFirewallICF1InternalPort.Enabled")));
			this.errorProvider.SetError(this.textFirewallICF1InternalPort, resources.GetString("textFirewallICF1InternalPort.Error"));
			this.textFirewallICF1InternalPort.Font = ((System.Drawing.Font)(resources.GetObject("textFirewallICF1InternalPort.Font")));
			this.errorProvider.SetIconAlignment(this.textFirewallICF1InternalPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textFirewallICF1InternalPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textFirewallICF1InternalPort, ((int)(resources.GetObject("textFirewallICF1InternalPort.IconPadding"))));
			this.textFirewallICF1InternalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFirewallICF1InternalPort.ImeMode")));
			this.textFirewallICF1InternalPort.Location = ((System.Drawing.Point)(resources.GetObject("textFirewallICF1InternalPort.Location")));
			this.textFirewallICF1InternalPort.MaxLength = ((int)(resources.GetObject("textFirewallICF1InternalPort.MaxLength")));
			this.textFirewallICF1InternalPort.Multiline = ((bool)(resources.GetObject("textFirewallICF1InternalPort.Multiline")));
			this.textFirewallICF1InternalPort.Name = "textFirewallICF1InternalPort";
			this.textFirewallICF1InternalPort.PasswordChar = ((char)(resources.GetObject("textFirewallICF1InternalPort.PasswordChar")));
			this.textFirewallICF1InternalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFirewallICF1InternalPort.RightToLeft")));
			this.textFirewallICF1InternalPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFirewallICF1InternalPort.ScrollBars")));
			this.textFirewallICF1InternalPort.Size = ((System.Drawing.Size)(resources.GetObject("textFirewallICF1InternalPort.Size")));
			this.textFirewallICF1InternalPort.TabIndex = ((int)(resources.GetObject("textFirewallICF1InternalPort.TabIndex")));
			this.textFirewallICF1InternalPort.Text = resources.GetString("textFirewallICF1InternalPort.Text");
			this.textFirewallICF1InternalPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFirewallICF1InternalPort.TextAlign")));
			this.toolTip.SetToolTip(this.textFirewallICF1InternalPort, resources.GetString("textFirewallICF1InternalPort.ToolTip"));
			this.textFirewallICF1InternalPort.Visible = ((bool)(resources.GetObject("textFirewallICF1InternalPort.Visible")));
			this.textFirewallICF1InternalPort.WordWrap = ((bool)(resources.GetObject("textFirewallICF1InternalPort.WordWrap")));
			this.textFirewallICF1InternalPort.TextChanged += new System.EventHandler(this.textFirewallICF1InternalPort_TextChanged);
			// 
			// textFirewallICF1ExternalPort
			// 
			this.textFirewallICF1ExternalPort.AccessibleDescription = resources.GetString("textFirewallICF1ExternalPort.AccessibleDescription");
			this.textFirewallICF1ExternalPort.AccessibleName = resources.GetString("textFirewallICF1ExternalPort.AccessibleName");
			this.textFirewallICF1ExternalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFirewallICF1ExternalPort.Anchor")));
			this.textFirewallICF1ExternalPort.AutoSize = ((bool)(resources.GetObject("textFirewallICF1ExternalPort.AutoSize")));
			this.textFirewallICF1ExternalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFirewallICF1ExternalPort.BackgroundImage")));
			this.textFirewallICF1ExternalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFirewallICF1ExternalPort.Dock")));
			this.textFirewallICF1ExternalPort.Enabled = ((bool)(resources.GetObject("textFirewallICF1ExternalPort.Enabled")));
			this.errorProvider.SetError(this.textFirewallICF1ExternalPort, resources.GetString("textFirewallICF1ExternalPort.Error"));
			this.textFirewallICF1ExternalPort.Font = ((System.Drawing.Font)(resources.GetObject("textFirewallICF1ExternalPort.Font")));
			this.errorProvider.SetIconAlignment(this.textFirewallICF1ExternalPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textFirewallICF1ExternalPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textFirewallICF1ExternalPort, ((int)(resources.GetObject("textFirewallICF1ExternalPort.IconPadding"))));
			this.textFirewallICF1ExternalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFirewallICF1ExternalPort.ImeMode")));
			this.textFirewallICF1ExternalPort.Location = ((System.Drawing.Point)(resources.GetObject("textFirewallICF1ExternalPort.Location")));
			this.textFirewallICF1ExternalPort.MaxLength = ((int)(resources.GetObject("textFirewallICF1ExternalPort.MaxLength")));
			this.textFirewallICF1ExternalPort.Multiline = ((bool)(resources.GetObject("textFirewallICF1ExternalPort.Multiline")));
			this.textFirewallICF1ExternalPort.Name = "textFirewallICF1ExternalPort";
			this.textFirewallICF1ExternalPort.PasswordChar = ((char)(resources.GetObject("textFirewallICF1ExternalPort.PasswordChar")));
			this.textFirewallICF1ExternalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFirewallICF1ExternalPort.RightToLeft")));
			this.textFirewallICF1ExternalPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFirewallICF1ExternalPort.ScrollBars")));
			this.textFirewallICF1ExternalPort.Size = ((System.Drawing.Size)(resources.GetObject("textFirewallICF1ExternalPort.Size")));
			this.textFirewallICF1ExternalPort.TabIndex = ((int)(resources.GetObject("textFirewallICF1ExternalPort.TabIndex")));
			this.textFirewallICF1ExternalPort.Text = resources.GetString("textFirewallICF1ExternalPort.Text");
			this.textFirewallICF1ExternalPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFirewallICF1ExternalPort.TextAlign")));
			this.toolTip.SetToolTip(this.textFirewallICF1ExternalPort, resources.GetString("textFirewallICF1ExternalPort.ToolTip"));
			this.textFirewallICF1ExternalPort.Visible = ((bool)(resources.GetObject("textFirewallICF1ExternalPort.Visible")));
			this.textFirewallICF1ExternalPort.WordWrap = ((bool)(resources.GetObject("textFirewallICF1ExternalPort.WordWrap")));
			// 
			// checkFirewallICF1TranslatedPort
			// 
			this.checkFirewallICF1TranslatedPort.AccessibleDescription = resources.GetString("checkFirewallICF1TranslatedPort.AccessibleDescription");
			this.checkFirewallICF1TranslatedPort.AccessibleName = resources.GetString("checkFirewallICF1TranslatedPort.AccessibleName");
			this.checkFirewallICF1TranslatedPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkFirewallICF1TranslatedPort.Anchor")));
			this.checkFirewallICF1TranslatedPort.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkFirewallICF1TranslatedPort.Appearance")));
			this.checkFirewallICF1TranslatedPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF1TranslatedPort.BackgroundImage")));
			this.checkFirewallICF1TranslatedPort.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF1TranslatedPort.CheckAlign")));
			this.checkFirewallICF1TranslatedPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkFirewallICF1TranslatedPort.Dock")));
			this.checkFirewallICF1TranslatedPort.Enabled = ((bool)(resources.GetObject("checkFirewallICF1TranslatedPort.Enabled")));
			this.errorProvider.SetError(this.checkFirewallICF1TranslatedPort, resources.GetString("checkFirewallICF1TranslatedPort.Error"));
			this.checkFirewallICF1TranslatedPort.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkFirewallICF1TranslatedPort.FlatStyle")));
			this.checkFirewallICF1TranslatedPort.Font = ((System.Drawing.Font)(resources.GetObject("checkFirewallICF1TranslatedPort.Font")));
			this.errorProvider.SetIconAlignment(this.checkFirewallICF1TranslatedPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkFirewallICF1TranslatedPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.checkFirewallICF1TranslatedPort, ((int)(resources.GetObject("checkFirewallICF1TranslatedPort.IconPadding"))));
			this.checkFirewallICF1TranslatedPort.Image = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF1TranslatedPort.Image")));
			this.checkFirewallICF1TranslatedPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF1TranslatedPort.ImageAlign")));
			this.checkFirewallICF1TranslatedPort.ImageIndex = ((int)(resources.GetObject("checkFirewallICF1TranslatedPort.ImageIndex")));
			this.checkFirewallICF1TranslatedPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkFirewallICF1TranslatedPort.ImeMode")));
			this.checkFirewallICF1TranslatedPort.Location = ((System.Drawing.Point)(resources.GetObject("checkFirewallICF1TranslatedPort.Location")));
			this.checkFirewallICF1TranslatedPort.Name = "checkFirewallICF1TranslatedPort";
			this.checkFirewallICF1TranslatedPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkFirewallICF1TranslatedPort.RightToLeft")));
			this.checkFirewallICF1TranslatedPort.Size = ((System.Drawing.Size)(resources.GetObject("checkFirewallICF1TranslatedPort.Size")));
			this.checkFirewallICF1TranslatedPort.TabIndex = ((int)(resources.GetObject("checkFirewallICF1TranslatedPort.TabIndex")));
			this.checkFirewallICF1TranslatedPort.Text = resources.GetString("checkFirewallICF1TranslatedPort.Text");
			this.checkFirewallICF1TranslatedPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF1TranslatedPort.TextAlign")));
			this.toolTip.SetToolTip(this.checkFirewallICF1TranslatedPort, resources.GetString("checkFirewallICF1TranslatedPort.ToolTip"));
			this.checkFirewallICF1TranslatedPort.Visible = ((bool)(resources.GetObject("checkFirewallICF1TranslatedPort.Visible")));
			this.checkFirewallICF1TranslatedPort.CheckedChanged += new System.EventHandler(this.checkFirewallICF1TranslatedPort_CheckedChanged);
			// 
			// labelFirewallICF1IncomingPort
			// 
			this.labelFirewallICF1IncomingPort.AccessibleDescription = resources.GetString("labelFirewallICF1IncomingPort.AccessibleDescription");
			this.labelFirewallICF1IncomingPort.AccessibleName = resources.GetString("labelFirewallICF1IncomingPort.AccessibleName");
			this.labelFirewallICF1IncomingPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirewallICF1IncomingPort.Anchor")));
			this.labelFirewallICF1IncomingPort.AutoSize = ((bool)(resources.GetObject("labelFirewallICF1IncomingPort.AutoSize")));
			this.labelFirewallICF1IncomingPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirewallICF1IncomingPort.Dock")));
			this.labelFirewallICF1IncomingPort.Enabled = ((bool)(resources.GetObject("labelFirewallICF1IncomingPort.Enabled")));
			this.errorProvider.SetError(this.labelFirewallICF1IncomingPort, resources.GetString("labelFirewallICF1IncomingPort.Error"));
			this.labelFirewallICF1IncomingPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirewallICF1IncomingPort.Font = ((System.Drawing.Font)(resources.GetObject("labelFirewallICF1IncomingPort.Font")));
			this.errorProvider.SetIconAlignment(this.labelFirewallICF1IncomingPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelFirewallICF1IncomingPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelFirewallICF1IncomingPort, ((int)(resources.GetObject("labelFirewallICF1IncomingPort.IconPadding"))));
			this.labelFirewallICF1IncomingPort.Image = ((System.Drawing.Image)(resources.GetObject("labelFirewallICF1IncomingPort.Image")));
			this.labelFirewallICF1IncomingPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF1IncomingPort.ImageAlign")));
			this.labelFirewallICF1IncomingPort.ImageIndex = ((int)(resources.GetObject("labelFirewallICF1IncomingPort.ImageIndex")));
			this.labelFirewallICF1IncomingPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirewallICF1IncomingPort.ImeMode")));
			this.labelFirewallICF1IncomingPort.Location = ((System.Drawing.Point)(resources.GetObject("labelFirewallICF1IncomingPort.Location")));
			this.labelFirewallICF1IncomingPort.Name = "labelFirewallICF1IncomingPort";
			this.labelFirewallICF1IncomingPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirewallICF1IncomingPort.RightToLeft")));
			this.labelFirewallICF1IncomingPort.Size = ((System.Drawing.Size)(resources.GetObject("labelFirewallICF1IncomingPort.Size")));
			this.labelFirewallICF1IncomingPort.TabIndex = ((int)(resources.GetObject("labelFirewallICF1IncomingPort.TabIndex")));
			this.labelFirewallICF1IncomingPort.Text = resources.GetString("labelFirewallICF1IncomingPort.Text");
			this.labelFirewallICF1IncomingPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF1IncomingPort.TextAlign")));
			this.toolTip.SetToolTip(this.labelFirewallICF1IncomingPort, resources.GetString("labelFirewallICF1IncomingPort.ToolTip"));
			this.labelFirewallICF1IncomingPort.Visible = ((bool)(resources.GetObject("labelFirewallICF1IncomingPort.Visible")));
			// 
			// labelFirewallICF1Comment
			// 
			this.labelFirewallICF1Comment.AccessibleDescription = resources.GetString("labelFirewallICF1Comment.AccessibleDescription");
			this.labelFirewallICF1Comment.AccessibleName = resources.GetString("labelFirewallICF1Comment.AccessibleName");
			this.labelFirewallICF1Comment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirewallICF1Comment.Anchor")));
			this.labelFirewallICF1Comment.AutoSize = ((bool)(resources.GetObject("labelFirewallICF1Comment.AutoSize")));
			this.labelFirewallICF1Comment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirewallICF1Comment.Dock")));
			this.labelFirewallICF1Comment.Enabled = ((bool)(resources.GetObject("labelFirewallICF1Comment.Enabled")));
			this.errorProvider.SetError(this.labelFirewallICF1Comment, resources.GetString("labelFirewallICF1Comment.Error"));
			this.labelFirewallICF1Comment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirewallICF1Comment.Font = ((System.Drawing.Font)(resources.GetObject("labelFirewallICF1Comment.Font")));
			this.labelFirewallICF1Comment.ForeColor = System.Drawing.Color.Teal;
			this.errorProvider.SetIconAlignment(this.labelFirewallICF1Comment, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelFirewallICF1Comment.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelFirewallICF1Comment, ((int)(resources.GetObject("labelFirewallICF1Comment.IconPadding"))));
			this.labelFirewallICF1Comment.Image = ((System.Drawing.Image)(resources.GetObject("labelFirewallICF1Comment.Image")));
			this.labelFirewallICF1Comment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF1Comment.ImageAlign")));
			this.labelFirewallICF1Comment.ImageIndex = ((int)(resources.GetObject("labelFirewallICF1Comment.ImageIndex")));
			this.labelFirewallICF1Comment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirewallICF1Comment.ImeMode")));
			this.labelFirewallICF1Comment.Location = ((System.Drawing.Point)(resources.GetObject("labelFirewallICF1Comment.Location")));
			this.labelFirewallICF1Comment.Name = "labelFirewallICF1Comment";
			this.labelFirewallICF1Comment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirewallICF1Comment.RightToLeft")));
			this.labelFirewallICF1Comment.Size = ((System.Drawing.Size)(resources.GetObject("labelFirewallICF1Comment.Size")));
			this.labelFirewallICF1Comment.TabIndex = ((int)(resources.GetObject("labelFirewallICF1Comment.TabIndex")));
			this.labelFirewallICF1Comment.Text = resources.GetString("labelFirewallICF1Comment.Text");
			this.labelFirewallICF1Comment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF1Comment.TextAlign")));
			this.toolTip.SetToolTip(this.labelFirewallICF1Comment, resources.GetString("labelFirewallICF1Comment.ToolTip"));
			this.labelFirewallICF1Comment.Visible = ((bool)(resources.GetObject("labelFirewallICF1Comment.Visible")));
			// 
			// panelFirewallICF2
			// 
			this.panelFirewallICF2.AccessibleDescription = resources.GetString("panelFirewallICF2.AccessibleDescription");
			this.panelFirewallICF2.AccessibleName = resources.GetString("panelFirewallICF2.AccessibleName");
			this.panelFirewallICF2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFirewallICF2.Anchor")));
			this.panelFirewallICF2.AutoScroll = ((bool)(resources.GetObject("panelFirewallICF2.AutoScroll")));
			this.panelFirewallICF2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2.AutoScrollMargin")));
			this.panelFirewallICF2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2.AutoScrollMinSize")));
			this.panelFirewallICF2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFirewallICF2.BackgroundImage")));
			this.panelFirewallICF2.Controls.Add(this.checkFirewallICF2);
			this.panelFirewallICF2.Controls.Add(this.labelFirewallICF2Comment);
			this.panelFirewallICF2.Controls.Add(this.panelFirewallICF2Configuration);
			this.panelFirewallICF2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFirewallICF2.Dock")));
			this.panelFirewallICF2.Enabled = ((bool)(resources.GetObject("panelFirewallICF2.Enabled")));
			this.errorProvider.SetError(this.panelFirewallICF2, resources.GetString("panelFirewallICF2.Error"));
			this.panelFirewallICF2.Font = ((System.Drawing.Font)(resources.GetObject("panelFirewallICF2.Font")));
			this.errorProvider.SetIconAlignment(this.panelFirewallICF2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelFirewallICF2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelFirewallICF2, ((int)(resources.GetObject("panelFirewallICF2.IconPadding"))));
			this.panelFirewallICF2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFirewallICF2.ImeMode")));
			this.panelFirewallICF2.Location = ((System.Drawing.Point)(resources.GetObject("panelFirewallICF2.Location")));
			this.panelFirewallICF2.Name = "panelFirewallICF2";
			this.panelFirewallICF2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFirewallICF2.RightToLeft")));
			this.panelFirewallICF2.Size = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2.Size")));
			this.panelFirewallICF2.TabIndex = ((int)(resources.GetObject("panelFirewallICF2.TabIndex")));
			this.panelFirewallICF2.Text = resources.GetString("panelFirewallICF2.Text");
			this.toolTip.SetToolTip(this.panelFirewallICF2, resources.GetString("panelFirewallICF2.ToolTip"));
			this.panelFirewallICF2.Visible = ((bool)(resources.GetObject("panelFirewallICF2.Visible")));
			// 
			// checkFirewallICF2
			// 
			this.checkFirewallICF2.AccessibleDescription = resources.GetString("checkFirewallICF2.AccessibleDescription");
			this.checkFirewallICF2.AccessibleName = resources.GetString("checkFirewallICF2.AccessibleName");
			this.checkFirewallICF2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkFirewallICF2.Anchor")));
			this.checkFirewallICF2.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkFirewallICF2.Appearance")));
			this.checkFirewallICF2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF2.BackgroundImage")));
			this.checkFirewallICF2.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF2.CheckAlign")));
			this.checkFirewallICF2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkFirewallICF2.Dock")));
			this.checkFirewallICF2.Enabled = ((bool)(resources.GetObject("checkFirewallICF2.Enabled")));
			this.errorProvider.SetError(this.checkFirewallICF2, resources.GetString("checkFirewallICF2.Error"));
			this.checkFirewallICF2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkFirewallICF2.FlatStyle")));
			this.checkFirewallICF2.Font = ((System.Drawing.Font)(resources.GetObject("checkFirewallICF2.Font")));
			this.errorProvider.SetIconAlignment(this.checkFirewallICF2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkFirewallICF2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.checkFirewallICF2, ((int)(resources.GetObject("checkFirewallICF2.IconPadding"))));
			this.checkFirewallICF2.Image = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF2.Image")));
			this.checkFirewallICF2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF2.ImageAlign")));
			this.checkFirewallICF2.ImageIndex = ((int)(resources.GetObject("checkFirewallICF2.ImageIndex")));
			this.checkFirewallICF2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkFirewallICF2.ImeMode")));
			this.checkFirewallICF2.Location = ((System.Drawing.Point)(resources.GetObject("checkFirewallICF2.Location")));
			this.checkFirewallICF2.Name = "checkFirewallICF2";
			this.checkFirewallICF2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkFirewallICF2.RightToLeft")));
			this.checkFirewallICF2.Size = ((System.Drawing.Size)(resources.GetObject("checkFirewallICF2.Size")));
			this.checkFirewallICF2.TabIndex = ((int)(resources.GetObject("checkFirewallICF2.TabIndex")));
			this.checkFirewallICF2.Text = resources.GetString("checkFirewallICF2.Text");
			this.checkFirewallICF2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF2.TextAlign")));
			this.toolTip.SetToolTip(this.checkFirewallICF2, resources.GetString("checkFirewallICF2.ToolTip"));
			this.checkFirewallICF2.Visible = ((bool)(resources.GetObject("checkFirewallICF2.Visible")));
			this.checkFirewallICF2.CheckedChanged += new System.EventHandler(this.checkFirewallICF2_CheckedChanged);
			// 
			// labelFirewallICF2Comment
			// 
			this.labelFirewallICF2Comment.AccessibleDescription = resources.GetString("labelFirewallICF2Comment.AccessibleDescription");
			this.labelFirewallICF2Comment.AccessibleName = resources.GetString("labelFirewallICF2Comment.AccessibleName");
			this.labelFirewallICF2Comment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirewallICF2Comment.Anchor")));
			this.labelFirewallICF2Comment.AutoSize = ((bool)(resources.GetObject("labelFirewallICF2Comment.AutoSize")));
			this.labelFirewallICF2Comment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirewallICF2Comment.Dock")));
			this.labelFirewallICF2Comment.Enabled = ((bool)(resources.GetObject("labelFirewallICF2Comment.Enabled")));
			this.errorProvider.SetError(this.labelFirewallICF2Comment, resources.GetString("labelFirewallICF2Comment.Error"));
			this.labelFirewallICF2Comment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirewallICF2Comment.Font = ((System.Drawing.Font)(resources.GetObject("labelFirewallICF2Comment.Font")));
			this.labelFirewallICF2Comment.ForeColor = System.Drawing.Color.Teal;
			this.errorProvider.SetIconAlignment(this.labelFirewallICF2Comment, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelFirewallICF2Comment.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelFirewallICF2Comment, ((int)(resources.GetObject("labelFirewallICF2Comment.IconPadding"))));
			this.labelFirewallICF2Comment.Image = ((System.Drawing.Image)(resources.GetObject("labelFirewallICF2Comment.Image")));
			this.labelFirewallICF2Comment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF2Comment.ImageAlign")));
			this.labelFirewallICF2Comment.ImageIndex = ((int)(resources.GetObject("labelFirewallICF2Comment.ImageIndex")));
			this.labelFirewallICF2Comment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirewallICF2Comment.ImeMode")));
			this.labelFirewallICF2Comment.Location = ((System.Drawing.Point)(resources.GetObject("labelFirewallICF2Comment.Location")));
			this.labelFirewallICF2Comment.Name = "labelFirewallICF2Comment";
			this.labelFirewallICF2Comment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirewallICF2Comment.RightToLeft")));
			this.labelFirewallICF2Comment.Size = ((System.Drawing.Size)(resources.GetObject("labelFirewallICF2Comment.Size")));
			this.labelFirewallICF2Comment.TabIndex = ((int)(resources.GetObject("labelFirewallICF2Comment.TabIndex")));
			this.labelFirewallICF2Comment.Text = resources.GetString("labelFirewallICF2Comment.Text");
			this.labelFirewallICF2Comment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF2Comment.TextAlign")));
			this.toolTip.SetToolTip(this.labelFirewallICF2Comment, resources.GetString("labelFirewallICF2Comment.ToolTip"));
			this.labelFirewallICF2Comment.Visible = ((bool)(resources.GetObject("labelFirewallICF2Comment.Visible")));
			// 
			// panelFirewallICF2Configuration
			// 
			this.panelFirewallICF2Configuration.AccessibleDescription = resources.GetString("panelFirewallICF2Configuration.AccessibleDescription");
			this.panelFirewallICF2Configuration.AccessibleName = resources.GetString("panelFirewallICF2Configuration.AccessibleName");
			this.panelFirewallICF2Configuration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFirewallICF2Configuration.Anchor")));
			this.panelFirewallICF2Configuration.AutoScroll = ((bool)(resources.GetObject("panelFirewallICF2Configuration.AutoScroll")));
			this.panelFirewallICF2Configuration.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2Configuration.AutoScrollMargin")));
			this.panelFirewallICF2Configuration.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2Configuration.AutoScrollMinSize")));
			this.panelFirewallICF2Configuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFirewallICF2Configuration.BackgroundImage")));
			this.panelFirewallICF2Configuration.Controls.Add(this.panelFirewallICF2Fixed);
			this.panelFirewallICF2Configuration.Controls.Add(this.radioFirewallICF2Static);
			this.panelFirewallICF2Configuration.Controls.Add(this.radioFirewallICF2Dynamic);
			this.panelFirewallICF2Configuration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFirewallICF2Configuration.Dock")));
			this.panelFirewallICF2Configuration.Enabled = ((bool)(resources.GetObject("panelFirewallICF2Configuration.Enabled")));
			this.errorProvider.SetError(this.panelFirewallICF2Configuration, resources.GetString("panelFirewallICF2Configuration.Error"));
			this.panelFirewallICF2Configuration.Font = ((System.Drawing.Font)(resources.GetObject("panelFirewallICF2Configuration.Font")));
			this.errorProvider.SetIconAlignment(this.panelFirewallICF2Configuration, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelFirewallICF2Configuration.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelFirewallICF2Configuration, ((int)(resources.GetObject("panelFirewallICF2Configuration.IconPadding"))));
			this.panelFirewallICF2Configuration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFirewallICF2Configuration.ImeMode")));
			this.panelFirewallICF2Configuration.Location = ((System.Drawing.Point)(resources.GetObject("panelFirewallICF2Configuration.Location")));
			this.panelFirewallICF2Configuration.Name = "panelFirewallICF2Configuration";
			this.panelFirewallICF2Configuration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFirewallICF2Configuration.RightToLeft")));
			this.panelFirewallICF2Configuration.Size = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2Configuration.Size")));
			this.panelFirewallICF2Configuration.TabIndex = ((int)(resources.GetObject("panelFirewallICF2Configuration.TabIndex")));
			this.panelFirewallICF2Configuration.Text = resources.GetString("panelFirewallICF2Configuration.Text");
			this.toolTip.SetToolTip(this.panelFirewallICF2Configuration, resources.GetString("panelFirewallICF2Configuration.ToolTip"));
			this.panelFirewallICF2Configuration.Visible = ((bool)(resources.GetObject("panelFirewallICF2Configuration.Visible")));
			// 
			// panelFirewallICF2Fixed
			// 
			this.panelFirewallICF2Fixed.AccessibleDescription = resources.GetString("panelFirewallICF2Fixed.AccessibleDescription");
			this.panelFirewallICF2Fixed.AccessibleName = resources.GetString("panelFirewallICF2Fixed.AccessibleName");
			this.panelFirewallICF2Fixed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFirewallICF2Fixed.Anchor")));
			this.panelFirewallICF2Fixed.AutoScroll = ((bool)(resources.GetObject("panelFirewallICF2Fixed.AutoScroll")));
			this.panelFirewallICF2Fixed.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2Fixed.AutoScrollMargin")));
			this.panelFirewallICF2Fixed.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2Fixed.AutoScrollMinSize")));
			this.panelFirewallICF2Fixed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFirewallICF2Fixed.BackgroundImage")));
			this.panelFirewallICF2Fixed.Controls.Add(this.textFirewallICF2InternalPort);
			this.panelFirewallICF2Fixed.Controls.Add(this.textFirewallICF2ExternalPort);
			this.panelFirewallICF2Fixed.Controls.Add(this.checkFirewallICF2TranslatedPort);
			this.panelFirewallICF2Fixed.Controls.Add(this.labelFirewallICF2IncomingPort);
			this.panelFirewallICF2Fixed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFirewallICF2Fixed.Dock")));
			this.panelFirewallICF2Fixed.Enabled = ((bool)(resources.GetObject("panelFirewallICF2Fixed.Enabled")));
			this.errorProvider.SetError(this.panelFirewallICF2Fixed, resources.GetString("panelFirewallICF2Fixed.Error"));
			this.panelFirewallICF2Fixed.Font = ((System.Drawing.Font)(resources.GetObject("panelFirewallICF2Fixed.Font")));
			this.errorProvider.SetIconAlignment(this.panelFirewallICF2Fixed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelFirewallICF2Fixed.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelFirewallICF2Fixed, ((int)(resources.GetObject("panelFirewallICF2Fixed.IconPadding"))));
			this.panelFirewallICF2Fixed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFirewallICF2Fixed.ImeMode")));
			this.panelFirewallICF2Fixed.Location = ((System.Drawing.Point)(resources.GetObject("panelFirewallICF2Fixed.Location")));
			this.panelFirewallICF2Fixed.Name = "panelFirewallICF2Fixed";
			this.panelFirewallICF2Fixed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFirewallICF2Fixed.RightToLeft")));
			this.panelFirewallICF2Fixed.Size = ((System.Drawing.Size)(resources.GetObject("panelFirewallICF2Fixed.Size")));
			this.panelFirewallICF2Fixed.TabIndex = ((int)(resources.GetObject("panelFirewallICF2Fixed.TabIndex")));
			this.panelFirewallICF2Fixed.Text = resources.GetString("panelFirewallICF2Fixed.Text");
			this.toolTip.SetToolTip(this.panelFirewallICF2Fixed, resources.GetString("panelFirewallICF2Fixed.ToolTip"));
			this.panelFirewallICF2Fixed.Visible = ((bool)(resources.GetObject("panelFirewallICF2Fixed.Visible")));
			// 
			// textFirewallICF2InternalPort
			// 
			this.textFirewallICF2InternalPort.AccessibleDescription = resources.GetString("textFirewallICF2InternalPort.AccessibleDescription");
			this.textFirewallICF2InternalPort.AccessibleName = resources.GetString("textFirewallICF2InternalPort.AccessibleName");
			this.textFirewallICF2InternalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFirewallICF2InternalPort.Anchor")));
			this.textFirewallICF2InternalPort.AutoSize = ((bool)(resources.GetObject("textFirewallICF2InternalPort.AutoSize")));
			this.textFirewallICF2InternalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFirewallICF2InternalPort.BackgroundImage")));
			this.textFirewallICF2InternalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFirewallICF2InternalPort.Dock")));
			this.textFirewallICF2InternalPort.Enabled = ((bool)(resources.GetObject("textFirewallICF2InternalPort.Enabled")));
			this.errorProvider.SetError(this.textFirewallICF2InternalPort, resources.GetString("textFirewallICF2InternalPort.Error"));
			this.textFirewallICF2InternalPort.Font = ((System.Drawing.Font)(resources.GetObject("textFirewallICF2InternalPort.Font")));
			this.errorProvider.SetIconAlignment(this.textFirewallICF2InternalPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textFirewallICF2InternalPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textFirewallICF2InternalPort, ((int)(resources.GetObject("textFirewallICF2InternalPort.IconPadding"))));
			this.textFirewallICF2InternalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFirewallICF2InternalPort.ImeMode")));
			this.textFirewallICF2InternalPort.Location = ((System.Drawing.Point)(resources.GetObject("textFirewallICF2InternalPort.Location")));
			this.textFirewallICF2InternalPort.MaxLength = ((int)(resources.GetObject("textFirewallICF2InternalPort.MaxLength")));
			this.textFirewallICF2InternalPort.Multiline = ((bool)(resources.GetObject("textFirewallICF2InternalPort.Multiline")));
			this.textFirewallICF2InternalPort.Name = "textFirewallICF2InternalPort";
			this.textFirewallICF2InternalPort.PasswordChar = ((char)(resources.GetObject("textFirewallICF2InternalPort.PasswordChar")));
			this.textFirewallICF2InternalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFirewallICF2InternalPort.RightToLeft")));
			this.textFirewallICF2InternalPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFirewallICF2InternalPort.ScrollBars")));
			this.textFirewallICF2InternalPort.Size = ((System.Drawing.Size)(resources.GetObject("textFirewallICF2InternalPort.Size")));
			this.textFirewallICF2InternalPort.TabIndex = ((int)(resources.GetObject("textFirewallICF2InternalPort.TabIndex")));
			this.textFirewallICF2InternalPort.Text = resources.GetString("textFirewallICF2InternalPort.Text");
			this.textFirewallICF2InternalPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFirewallICF2InternalPort.TextAlign")));
			this.toolTip.SetToolTip(this.textFirewallICF2InternalPort, resources.GetString("textFirewallICF2InternalPort.ToolTip"));
			this.textFirewallICF2InternalPort.Visible = ((bool)(resources.GetObject("textFirewallICF2InternalPort.Visible")));
			this.textFirewallICF2InternalPort.WordWrap = ((bool)(resources.GetObject("textFirewallICF2InternalPort.WordWrap")));
			this.textFirewallICF2InternalPort.TextChanged += new System.EventHandler(this.textFirewallICF2InternalPort_TextChanged);
			// 
			// textFirewallICF2ExternalPort
			// 
			this.textFirewallICF2ExternalPort.AccessibleDescription = resources.GetString("textFirewallICF2ExternalPort.AccessibleDescription");
			this.textFirewallICF2ExternalPort.AccessibleName = resources.GetString("textFirewallICF2ExternalPort.AccessibleName");
			this.textFirewallICF2ExternalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFirewallICF2ExternalPort.Anchor")));
			this.textFirewallICF2ExternalPort.AutoSize = ((bool)(resources.GetObject("textFirewallICF2ExternalPort.AutoSize")));
			this.textFirewallICF2ExternalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFirewallICF2ExternalPort.BackgroundImage")));
			this.textFirewallICF2ExternalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFirewallICF2ExternalPort.Dock")));
			this.textFirewallICF2ExternalPort.Enabled = ((bool)(resources.GetObject("textFirewallICF2ExternalPort.Enabled")));
			this.errorProvider.SetError(this.textFirewallICF2ExternalPort, resources.GetString("textFirewallICF2ExternalPort.Error"));
			this.textFirewallICF2ExternalPort.Font = ((System.Drawing.Font)(resources.GetObject("textFirewallICF2ExternalPort.Font")));
			this.errorProvider.SetIconAlignment(this.textFirewallICF2ExternalPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textFirewallICF2ExternalPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textFirewallICF2ExternalPort, ((int)(resources.GetObject("textFirewallICF2ExternalPort.IconPadding"))));
			this.textFirewallICF2ExternalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFirewallICF2ExternalPort.ImeMode")));
			this.textFirewallICF2ExternalPort.Location = ((System.Drawing.Point)(resources.GetObject("textFirewallICF2ExternalPort.Location")));
			this.textFirewallICF2ExternalPort.MaxLength = ((int)(resources.GetObject("textFirewallICF2ExternalPort.MaxLength")));
			this.textFirewallICF2ExternalPort.Multiline = ((bool)(resources.GetObject("textFirewallICF2ExternalPort.Multiline")));
			this.textFirewallICF2ExternalPort.Name = "textFirewallICF2ExternalPort";
			this.textFirewallICF2ExternalPort.PasswordChar = ((char)(resources.GetObject("textFirewallICF2ExternalPort.PasswordChar")));
			this.textFirewallICF2ExternalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFirewallICF2ExternalPort.RightToLeft")));
			this.textFirewallICF2ExternalPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFirewallICF2ExternalPort.ScrollBars")));
			this.textFirewallICF2ExternalPort.Size = ((System.Drawing.Size)(resources.GetObject("textFirewallICF2ExternalPort.Size")));
			this.textFirewallICF2ExternalPort.TabIndex = ((int)(resources.GetObject("textFirewallICF2ExternalPort.TabIndex")));
			this.textFirewallICF2ExternalPort.Text = resources.GetString("textFirewallICF2ExternalPort.Text");
			this.textFirewallICF2ExternalPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFirewallICF2ExternalPort.TextAlign")));
			this.toolTip.SetToolTip(this.textFirewallICF2ExternalPort, resources.GetString("textFirewallICF2ExternalPort.ToolTip"));
			this.textFirewallICF2ExternalPort.Visible = ((bool)(resources.GetObject("textFirewallICF2ExternalPort.Visible")));
			this.textFirewallICF2ExternalPort.WordWrap = ((bool)(resources.GetObject("textFirewallICF2ExternalPort.WordWrap")));
			// 
			// checkFirewallICF2TranslatedPort
			// 
			this.checkFirewallICF2TranslatedPort.AccessibleDescription = resources.GetString("checkFirewallICF2TranslatedPort.AccessibleDescription");
			this.checkFirewallICF2TranslatedPort.AccessibleName = resources.GetString("checkFirewallICF2TranslatedPort.AccessibleName");
			this.checkFirewallICF2TranslatedPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkFirewallICF2TranslatedPort.Anchor")));
			this.checkFirewallICF2TranslatedPort.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkFirewallICF2TranslatedPort.Appearance")));
			this.checkFirewallICF2TranslatedPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF2TranslatedPort.BackgroundImage")));
			this.checkFirewallICF2TranslatedPort.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF2TranslatedPort.CheckAlign")));
			this.checkFirewallICF2TranslatedPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkFirewallICF2TranslatedPort.Dock")));
			this.checkFirewallICF2TranslatedPort.Enabled = ((bool)(resources.GetObject("checkFirewallICF2TranslatedPort.Enabled")));
			this.errorProvider.SetError(this.checkFirewallICF2TranslatedPort, resources.GetString("checkFirewallICF2TranslatedPort.Error"));
			this.checkFirewallICF2TranslatedPort.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkFirewallICF2TranslatedPort.FlatStyle")));
			this.checkFirewallICF2TranslatedPort.Font = ((System.Drawing.Font)(resources.GetObject("checkFirewallICF2TranslatedPort.Font")));
			this.errorProvider.SetIconAlignment(this.checkFirewallICF2TranslatedPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkFirewallICF2TranslatedPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.checkFirewallICF2TranslatedPort, ((int)(resources.GetObject("checkFirewallICF2TranslatedPort.IconPadding"))));
			this.checkFirewallICF2TranslatedPort.Image = ((System.Drawing.Image)(resources.GetObject("checkFirewallICF2TranslatedPort.Image")));
			this.checkFirewallICF2TranslatedPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF2TranslatedPort.ImageAlign")));
			this.checkFirewallICF2TranslatedPort.ImageIndex = ((int)(resources.GetObject("checkFirewallICF2TranslatedPort.ImageIndex")));
			this.checkFirewallICF2TranslatedPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkFirewallICF2TranslatedPort.ImeMode")));
			this.checkFirewallICF2TranslatedPort.Location = ((System.Drawing.Point)(resources.GetObject("checkFirewallICF2TranslatedPort.Location")));
			this.checkFirewallICF2TranslatedPort.Name = "checkFirewallICF2TranslatedPort";
			this.checkFirewallICF2TranslatedPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkFirewallICF2TranslatedPort.RightToLeft")));
			this.checkFirewallICF2TranslatedPort.Size = ((System.Drawing.Size)(resources.GetObject("checkFirewallICF2TranslatedPort.Size")));
			this.checkFirewallICF2TranslatedPort.TabIndex = ((int)(resources.GetObject("checkFirewallICF2TranslatedPort.TabIndex")));
			this.checkFirewallICF2TranslatedPort.Text = resources.GetString("checkFirewallICF2TranslatedPort.Text");
			this.checkFirewallICF2TranslatedPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkFirewallICF2TranslatedPort.TextAlign")));
			this.toolTip.SetToolTip(this.checkFirewallICF2TranslatedPort, resources.GetString("checkFirewallICF2TranslatedPort.ToolTip"));
			this.checkFirewallICF2TranslatedPort.Visible = ((bool)(resources.GetObject("checkFirewallICF2TranslatedPort.Visible")));
			this.checkFirewallICF2TranslatedPort.CheckedChanged += new System.EventHandler(this.checkFirewallICF2TranslatedPort_CheckedChanged);
			// 
			// labelFirewallICF2IncomingPort
			// 
			this.labelFirewallICF2IncomingPort.AccessibleDescription = resources.GetString("labelFirewallICF2IncomingPort.AccessibleDescription");
			this.labelFirewallICF2IncomingPort.AccessibleName = resources.GetString("labelFirewallICF2IncomingPort.AccessibleName");
			this.labelFirewallICF2IncomingPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirewallICF2IncomingPort.Anchor")));
			this.labelFirewallICF2IncomingPort.AutoSize = ((bool)(resources.GetObject("labelFirewallICF2IncomingPort.AutoSize")));
			this.labelFirewallICF2IncomingPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirewallICF2IncomingPort.Dock")));
			this.labelFirewallICF2IncomingPort.Enabled = ((bool)(resources.GetObject("labelFirewallICF2IncomingPort.Enabled")));
			this.errorProvider.SetError(this.labelFirewallICF2IncomingPort, resources.GetString("labelFirewallICF2IncomingPort.Error"));
			this.labelFirewallICF2IncomingPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirewallICF2IncomingPort.Font = ((System.Drawing.Font)(resources.GetObject("labelFirewallICF2IncomingPort.Font")));
			this.errorProvider.SetIconAlignment(this.labelFirewallICF2IncomingPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelFirewallICF2IncomingPort.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelFirewallICF2IncomingPort, ((int)(resources.GetObject("labelFirewallICF2IncomingPort.IconPadding"))));
			this.labelFirewallICF2IncomingPort.Image = ((System.Drawing.Image)(resources.GetObject("labelFirewallICF2IncomingPort.Image")));
			this.labelFirewallICF2IncomingPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF2IncomingPort.ImageAlign")));
			this.labelFirewallICF2IncomingPort.ImageIndex = ((int)(resources.GetObject("labelFirewallICF2IncomingPort.ImageIndex")));
			this.labelFirewallICF2IncomingPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirewallICF2IncomingPort.ImeMode")));
			this.labelFirewallICF2IncomingPort.Location = ((System.Drawing.Point)(resources.GetObject("labelFirewallICF2IncomingPort.Location")));
			this.labelFirewallICF2IncomingPort.Name = "labelFirewallICF2IncomingPort";
			this.labelFirewallICF2IncomingPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirewallICF2IncomingPort.RightToLeft")));
			this.labelFirewallICF2IncomingPort.Size = ((System.Drawing.Size)(resources.GetObject("labelFirewallICF2IncomingPort.Size")));
			this.labelFirewallICF2IncomingPort.TabIndex = ((int)(resources.GetObject("labelFirewallICF2IncomingPort.TabIndex")));
			this.labelFirewallICF2IncomingPort.Text = resources.GetString("labelFirewallICF2IncomingPort.Text");
			this.labelFirewallICF2IncomingPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirewallICF2IncomingPort.TextAlign")));
			this.toolTip.SetToolTip(this.labelFirewallICF2IncomingPort, resources.GetString("labelFirewallICF2IncomingPort.ToolTip"));
			this.labelFirewallICF2IncomingPort.Visible = ((bool)(resources.GetObject("labelFirewallICF2IncomingPort.Visible")));
			// 
			// radioFirewallICF2Static
			// 
			this.radioFirewallICF2Static.AccessibleDescription = resources.GetString("radioFirewallICF2Static.AccessibleDescription");
			this.radioFirewallICF2Static.AccessibleName = resources.GetString("radioFirewallICF2Static.AccessibleName");
			this.radioFirewallICF2Static.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioFirewallICF2Static.Anchor")));
			this.radioFirewallICF2Static.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioFirewallICF2Static.Appearance")));
			this.radioFirewallICF2Static.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioFirewallICF2Static.BackgroundImage")));
			this.radioFirewallICF2Static.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFirewallICF2Static.CheckAlign")));
			this.radioFirewallICF2Static.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioFirewallICF2Static.Dock")));
			this.radioFirewallICF2Static.Enabled = ((bool)(resources.GetObject("radioFirewallICF2Static.Enabled")));
			this.errorProvider.SetError(this.radioFirewallICF2Static, resources.GetString("radioFirewallICF2Static.Error"));
			this.radioFirewallICF2Static.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioFirewallICF2Static.FlatStyle")));
			this.radioFirewallICF2Static.Font = ((System.Drawing.Font)(resources.GetObject("radioFirewallICF2Static.Font")));
			this.errorProvider.SetIconAlignment(this.radioFirewallICF2Static, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioFirewallICF2Static.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioFirewallICF2Static, ((int)(resources.GetObject("radioFirewallICF2Static.IconPadding"))));
			this.radioFirewallICF2Static.Image = ((System.Drawing.Image)(resources.GetObject("radioFirewallICF2Static.Image")));
			this.radioFirewallICF2Static.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFirewallICF2Static.ImageAlign")));
			this.radioFirewallICF2Static.ImageIndex = ((int)(resources.GetObject("radioFirewallICF2Static.ImageIndex")));
			this.radioFirewallICF2Static.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioFirewallICF2Static.ImeMode")));
			this.radioFirewallICF2Static.Location = ((System.Drawing.Point)(resources.GetObject("radioFirewallICF2Static.Location")));
			this.radioFirewallICF2Static.Name = "radioFirewallICF2Static";
			this.radioFirewallICF2Static.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioFirewallICF2Static.RightToLeft")));
			this.radioFirewallICF2Static.Size = ((System.Drawing.Size)(resources.GetObject("radioFirewallICF2Static.Size")));
			this.radioFirewallICF2Static.TabIndex = ((int)(resources.GetObject("radioFirewallICF2Static.TabIndex")));
			this.radioFirewallICF2Static.Text = resources.GetString("radioFirewallICF2Static.Text");
			this.radioFirewallICF2Static.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFirewallICF2Static.TextAlign")));
			this.toolTip.SetToolTip(this.radioFirewallICF2Static, resources.GetString("radioFirewallICF2Static.ToolTip"));
			this.radioFirewallICF2Static.Visible = ((bool)(resources.GetObject("radioFirewallICF2Static.Visible")));
			this.radioFirewallICF2Static.CheckedChanged += new System.EventHandler(this.radioFirewallICF2Type_CheckedChanged);
			// 
			// radioFirewallICF2Dynamic
			// 
			this.radioFirewallICF2Dynamic.AccessibleDescription = resources.GetString("radioFirewallICF2Dynamic.AccessibleDescription");
			this.radioFirewallICF2Dynamic.AccessibleName = resources.GetString("radioFirewallICF2Dynamic.AccessibleName");
			this.radioFirewallICF2Dynamic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioFirewallICF2Dynamic.Anchor")));
			this.radioFirewallICF2Dynamic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioFirewallICF2Dynamic.Appearance")));
			this.radioFirewallICF2Dynamic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioFirewallICF2Dynamic.BackgroundImage")));
			this.radioFirewallICF2Dynamic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFirewallICF2Dynamic.CheckAlign")));
			this.radioFirewallICF2Dynamic.Checked = true;
			this.radioFirewallICF2Dynamic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioFirewallICF2Dynamic.Dock")));
			this.radioFirewallICF2Dynamic.Enabled = ((bool)(resources.GetObject("radioFirewallICF2Dynamic.Enabled")));
			this.errorProvider.SetError(this.radioFirewallICF2Dynamic, resources.GetString("radioFirewallICF2Dynamic.Error"));
			this.radioFirewallICF2Dynamic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioFirewallICF2Dynamic.FlatStyle")));
			this.radioFirewallICF2Dynamic.Font = ((System.Drawing.Font)(resources.GetObject("radioFirewallICF2Dynamic.Font")));
			this.errorProvider.SetIconAlignment(this.radioFirewallICF2Dynamic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioFirewallICF2Dynamic.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioFirewallICF2Dynamic, ((int)(resources.GetObject("radioFirewallICF2Dynamic.IconPadding"))));
			this.radioFirewallICF2Dynamic.Image = ((System.Drawing.Image)(resources.GetObject("radioFirewallICF2Dynamic.Image")));
			this.radioFirewallICF2Dynamic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFirewallICF2Dynamic.ImageAlign")));
			this.radioFirewallICF2Dynamic.ImageIndex = ((int)(resources.GetObject("radioFirewallICF2Dynamic.ImageIndex")));
			this.radioFirewallICF2Dynamic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioFirewallICF2Dynamic.ImeMode")));
			this.radioFirewallICF2Dynamic.Location = ((System.Drawing.Point)(resources.GetObject("radioFirewallICF2Dynamic.Location")));
			this.radioFirewallICF2Dynamic.Name = "radioFirewallICF2Dynamic";
			this.radioFirewallICF2Dynamic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioFirewallICF2Dynamic.RightToLeft")));
			this.radioFirewallICF2Dynamic.Size = ((System.Drawing.Size)(resources.GetObject("radioFirewallICF2Dynamic.Size")));
			this.radioFirewallICF2Dynamic.TabIndex = ((int)(resources.GetObject("radioFirewallICF2Dynamic.TabIndex")));
			this.radioFirewallICF2Dynamic.TabStop = true;
			this.radioFirewallICF2Dynamic.Text = resources.GetString("radioFirewallICF2Dynamic.Text");
			this.radioFirewallICF2Dynamic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFirewallICF2Dynamic.TextAlign")));
			this.toolTip.SetToolTip(this.radioFirewallICF2Dynamic, resources.GetString("radioFirewallICF2Dynamic.ToolTip"));
			this.radioFirewallICF2Dynamic.Visible = ((bool)(resources.GetObject("radioFirewallICF2Dynamic.Visible")));
			this.radioFirewallICF2Dynamic.CheckedChanged += new System.EventHandler(this.radioFirewallICF2Type_CheckedChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
			// 
			// FirewallConfigurationPanel
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panelFirewallICF1);
			this.Controls.Add(this.panelNoFirewall);
			this.Controls.Add(this.panelFirewallICF2);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FirewallConfigurationPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panelNoFirewall.ResumeLayout(false);
			this.panelNoFirewallFixed.ResumeLayout(false);
			this.panelFirewallICF1.ResumeLayout(false);
			this.panelFirewallICF1Configuration.ResumeLayout(false);
			this.panelFirewallICF2.ResumeLayout(false);
			this.panelFirewallICF2Configuration.ResumeLayout(false);
			this.panelFirewallICF2Fixed.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
