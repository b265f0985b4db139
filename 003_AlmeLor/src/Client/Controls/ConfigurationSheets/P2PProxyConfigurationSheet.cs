/*
 * Edits the peer-to-peer proxy settings: LoadSettings unpacks the stored mode, address and login
 * into the controls, SaveSettings packs them back, and the reset link refills the controls from
 * the default values. The check button builds a proxy address from the same fields, or takes it
 * from the web proxy sheet, and tries a real connection through the proxy, reporting the outcome
 * in a balloon tip. The change handlers show or enable the panels that match the chosen proxy type
 * and checkboxes. The type list is filled only in LoadSettings, so the reset link and the check
 * button expect LoadSettings to have run first.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Gardatra.Net;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Configuration;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class P2PProxyConfigurationSheet : ConfigurationSheetBase
	{
		private System.Windows.Forms.GroupBox groupP2PProxy;
		private System.Windows.Forms.Panel panelCustomSocks;
		/// <summary>
		/// Visible only for type 5; when checked, the address and login fields are disabled and the
		/// check takes them from the web proxy sheet.
		/// </summary>
		private System.Windows.Forms.CheckBox checkUseHttpProxy;
		private System.Windows.Forms.Label labelSocksType;
		private System.Windows.Forms.ComboBox listSocksType;
		private System.Windows.Forms.Panel panelP2PProxySettings;
		private System.Windows.Forms.TextBox textSocksName;
		private System.Windows.Forms.Label labelSocksName;
		private System.Windows.Forms.CheckBox checkSocksNeedAuthentication;
		private System.Windows.Forms.TextBox textSocksPort;
		private System.Windows.Forms.Label labelSocksPort;
		private System.Windows.Forms.Panel panelSocks5Authentication;
		private System.Windows.Forms.TextBox textSocks5Password;
		private System.Windows.Forms.Label labelSocks5Password;
		private System.Windows.Forms.TextBox textSocks5UserName;
		private System.Windows.Forms.Label labelSocks5UserName;
		private System.Windows.Forms.Panel panelSocks4Authentication;
		private System.Windows.Forms.TextBox textSocks4UserName;
		private System.Windows.Forms.Label labelSocks4UserName;
		private System.Windows.Forms.CheckBox checkUseP2PProxyIfNeeded;
		private System.Windows.Forms.RadioButton radioSocksCustom;
		private System.Windows.Forms.RadioButton radioSocksNone;
		private System.Windows.Forms.LinkLabel linkResetSocks;
		private System.Windows.Forms.Button buttonCheckP2PProxy;
		/// <summary>
		/// Shows every result of the connection check, both success and error, anchored to the
		/// check button.
		/// </summary>
		private BalloonTip balloonTip;

		private System.ComponentModel.IContainer components = null;

		public P2PProxyConfigurationSheet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			ParentCategory = typeof(NetworkSectionSheet);

			UIHelper.SetLinkArea(linkResetSocks);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void LoadSettings()
		{
			// P2PProxyMode value 1 stands for "HTTP CONNECT through the web proxy settings"; it is
			// unfolded here into mode 5 plus the checkbox, and SaveSettings folds it back.
			int socksMode = Settings.GetInt32Value("P2PProxyMode", false);
			if(socksMode == 1)
			{
				checkUseHttpProxy.Checked = true;
				socksMode = 5;
			}
			checkUseP2PProxyIfNeeded.Checked = Settings.GetBoolValue("P2PProxyOnlyIfNeeded", false);
			string userName = Settings["P2PProxyUserName", false];
			string password = Settings.GetEncryptedValue("P2PProxyPassword", false);
			
			radioSocksNone.Checked = (socksMode == 0);
			radioSocksCustom.Checked = !radioSocksNone.Checked;
			
			try
			{
				string address = Settings["P2PProxyAddress", false];
				if(address != null && address.Length != 0)
				{
					// A stored value that Uri cannot parse lands in the catch below, which clears
					// both fields instead of failing the load.
					Uri uri = new Uri(address);
					textSocksName.Text = uri.Host;
					// When Uri reports the default port, the port box shows a type-based default
					// instead: 80 for type 5, 1080 for any other type.
					if(uri.IsDefaultPort)
					{
						if(socksMode == 5)
							textSocksPort.Text = 80.ToString(CultureInfo.CurrentUICulture);
						else
							textSocksPort.Text = 1080.ToString(CultureInfo.CurrentUICulture);
					}
					else
					{
						textSocksPort.Text = uri.Port.ToString(CultureInfo.CurrentUICulture);
					}
				}
				else
				{
					textSocksName.Text = string.Empty;
					textSocksPort.Text = string.Empty;
				}
			}
			catch
			{
				textSocksName.Text = string.Empty;
				textSocksPort.Text = string.Empty;
			}
			// The authentication box is checked whenever a user name is stored, and that one name
			// fills both the SOCKS4 and SOCKS5 user boxes so switching type keeps it.
			checkSocksNeedAuthentication.Checked = userName.Length != 0;
			textSocks4UserName.Text = userName;
			textSocks5UserName.Text = userName;
			textSocks5Password.Text = password;
			
			// The names come from one resource string split on '|', and each gets the mode number
			// i+2, so the first name is mode 2, the second mode 3, and so on.
			string[] types = Messages.Message[ResPreferences.P2PProxies].Split('|');
			for(int i = 0; i < types.Length; i++)
			{
				listSocksType.Items.Add(new P2PProxy(i+2, types[i]));
			}
			// The list has Sorted set, so an item's position follows its display name rather than
			// its mode number; the matching item is found by Index. If no item matches, nothing is
			// selected.
			for(int i = 0; i < listSocksType.Items.Count; i++)
			{
				P2PProxy proxy = (P2PProxy)listSocksType.Items[i];
				if(proxy.Index == socksMode)
				{
					listSocksType.SelectedIndex = i;
					break;
				}
			}
			
			base.LoadSettings();
		}

		public override void SaveSettings()
		{
			// Null when nothing is selected in the list; the branches below then reset the mode
			// and login to their defaults instead of writing a value.
			P2PProxy proxy = listSocksType.SelectedItem as P2PProxy;
			if(radioSocksNone.Checked)
			{
				Settings.SetInt32Value("P2PProxyMode", 0);
			}
			else if(proxy == null)
			{
				Settings.Reset("P2PProxyMode");
			}
			else if(proxy.Index == 5 && checkUseHttpProxy.Checked)
			{
				Settings.SetInt32Value("P2PProxyMode", 1);
			}
			else
			{
				Settings.SetInt32Value("P2PProxyMode", proxy.Index);
			}
			string address = textSocksName.Text;
			if(address.Length >= 8 && string.Compare(address, 0, "socks://", 0, 8, true, CultureInfo.InvariantCulture) == 0)
			{
				Settings["P2PProxyAddress"] = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", address, textSocksPort.Text); 
			}
			else if(address.Length >= 7 && string.Compare(address, 0, "http://", 0, 7, true, CultureInfo.InvariantCulture) == 0)
			{
				Settings["P2PProxyAddress"] = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", address, textSocksPort.Text); 
			}
			else if(address.Length != 0)
			{
				Settings["P2PProxyAddress"] = string.Format(CultureInfo.InvariantCulture, "socks://{0}:{1}", address, textSocksPort.Text); 
			}
			else
			{
				Settings["P2PProxyAddress"] = string.Empty; 
			}
			Settings.SetBoolValue("P2PProxyOnlyIfNeeded", checkUseP2PProxyIfNeeded.Checked);
			// Types 2 and 3 save only the SOCKS4 user name with an empty password; types 4 and 5
			// save the SOCKS5 user name and password. For any other type, neither value is
			// written.
			if(!checkSocksNeedAuthentication.Checked)
			{
				Settings["P2PProxyUserName"] = string.Empty;
				Settings.SetEncryptedValue("P2PProxyPassword", string.Empty);
			}
			else if(proxy == null)
			{
				Settings.Reset("P2PProxyUserName");
				Settings.Reset("P2PProxyPassword");
			}
			else if(proxy.Index == 2 || proxy.Index == 3)
			{
				Settings["P2PProxyUserName"] = textSocks4UserName.Text;
				Settings.SetEncryptedValue("P2PProxyPassword", string.Empty); 
			}
			else if(proxy.Index == 4 || proxy.Index == 5)
			{
				Settings["P2PProxyUserName"] = textSocks5UserName.Text;
				Settings.SetEncryptedValue("P2PProxyPassword", textSocks5Password.Text); 
			}
			base.SaveSettings();
		}

		private void linkResetSocks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same unpacking as LoadSettings, but it reads the default values and does not save
			// them; they take effect only when SaveSettings runs.
			int socksMode = Settings.GetInt32DefaultValue("P2PProxyMode");
			checkUseHttpProxy.Checked = (socksMode == 1);
			if(socksMode == 1)
			{
				socksMode = 5;
			}
			checkUseP2PProxyIfNeeded.Checked = Settings.GetBoolDefaultValue("P2PProxyOnlyIfNeeded");
			string userName = Settings.GetDefaultValue("P2PProxyUserName");
			string password = Settings.GetEncryptedDefaultValue("P2PProxyPassword");
			
			radioSocksNone.Checked = (socksMode == 0);
			radioSocksCustom.Checked = !radioSocksNone.Checked;
			
			try
			{
				Uri uri = new Uri(Settings.GetDefaultValue("P2PProxyAddress"));
				textSocksName.Text = uri.Host;
				if(uri.IsDefaultPort)
				{
					// Unlike LoadSettings, the port box shows 1080 here whenever Uri reports the
					// default port, whatever the type.
					textSocksPort.Text = 1080.ToString(CultureInfo.CurrentUICulture);
				}
				else
				{
					textSocksPort.Text = uri.Port.ToString(CultureInfo.CurrentUICulture);
				}
			}
			catch
			{
				textSocksName.Text = string.Empty;
				textSocksPort.Text = string.Empty;
			}
			checkSocksNeedAuthentication.Checked = userName.Length != 0;
			textSocks4UserName.Text = userName;
			textSocks5UserName.Text = userName;
			textSocks5Password.Text = password;
			
			// Searches the items already added by LoadSettings; if the list is still empty, the
			// selection is left unchanged.
			for(int i = 0; i < listSocksType.Items.Count; i++)
			{
				P2PProxy pt = (P2PProxy)listSocksType.Items[i];
				if(pt.Index == socksMode)
				{
					listSocksType.SelectedIndex = i;
					break;
				}
			}

			// Marks the link as visited so the user sees that the reset was applied.
			linkResetSocks.LinkVisited = true;
		}

		private void buttonCheckP2PProxy_Click(object sender, EventArgs e)
		{
			P2PProxyMode socksType;
			Uri address = null;
			string userName = null;
			string password = null;
			P2PProxy proxy;
			// With "none" chosen, the selected list item is ignored and the check connects with
			// mode None, i.e. without a proxy.
			if(radioSocksNone.Checked) proxy = null;
			else proxy = listSocksType.SelectedItem as P2PProxy;

			if(proxy == null) socksType = P2PProxyMode.None;
			else
			{
				socksType = (P2PProxyMode)proxy.Index;
				// With HTTP CONNECT (mode 5) and the checkbox set, address and login come from the web proxy
				// sheet, and the fields on this page are ignored.
				if(socksType == P2PProxyMode.HttpConnect && checkUseHttpProxy.Checked)
				{
					// Reads the values currently entered on the web proxy sheet, which may not be
					// saved yet; a malformed address there ends the check with an error tip.
					WebProxyConfigurationSheet httpSheet = (WebProxyConfigurationSheet)GetSheet(typeof(WebProxyConfigurationSheet));
					WebProxyMode httpType;
					try
					{
						httpSheet.GetHttpProxySettings(out httpType, out address, out userName, out password);
					}
					catch(UriFormatException ex)
					{
						balloonTip.Show(buttonCheckP2PProxy, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.P2PProxyFailure], ex.Message), Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						return;
					}
				}
				else
				{
					// Builds the address the same way as SaveSettings, so the check tests exactly
					// what would be stored.
					string strAddress = textSocksName.Text;
					if(strAddress.Length >= 8 && string.Compare(strAddress, 0, "socks://", 0, 8, true, CultureInfo.InvariantCulture) == 0)
					{
						strAddress = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", strAddress, textSocksPort.Text); 
					}
					else if(strAddress.Length >= 7 && string.Compare(strAddress, 0, "http://", 0, 7, true, CultureInfo.InvariantCulture) == 0)
					{
						strAddress = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", strAddress, textSocksPort.Text); 
					}
					else if(strAddress.Length != 0)
					{
						strAddress = string.Format(CultureInfo.InvariantCulture, "socks://{0}:{1}", strAddress, textSocksPort.Text); 
					}
					else
					{
						strAddress = string.Empty; 
					}
					if(strAddress != null && strAddress.Length != 0)
					{
						// A malformed address or port is reported in the balloon tip and the
						// check stops there.
						try
						{
							address = new Uri(strAddress);
						}
						catch(UriFormatException ex)
						{
							balloonTip.Show(buttonCheckP2PProxy, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.P2PProxyFailure], ex.Message), Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
							return;
						}
					}
					// Same split as SaveSettings: SOCKS4 types send a user name only, SOCKS5 and
					// type 5 send a user name and password. Without the box checked, both stay
					// null.
					if(checkSocksNeedAuthentication.Checked)
					{
						if(proxy.Index == 2 || proxy.Index == 3)
						{
							userName = textSocks4UserName.Text;
							password = null;
						}
						else if(proxy.Index == 4 || proxy.Index == 5)
						{
							userName = textSocks5UserName.Text;
							password = textSocks5Password.Text;
						}
					}
				}
			}
			// The check connects to this fixed host and port through the proxy settings built from
			// the chosen mode, address and login.
			string server = "www.photoshare.example";
			int port = 3737;
			TcpProxySettings settings = AlmeLor.PhotoSharing.Configuration.P2PProxy.GetP2PProxy(server, port, socksType, address, userName, password);
			try
			{
				using(TcpProxySocket proxySocket = new TcpProxySocket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp, settings))
				{
					// The connect runs asynchronously and gets at most 10 000 ms; EndConnect
					// rethrows any connect error, and a timeout raises InvalidOperationException,
					// whose message reaches the user through the general Exception handler below.
					IAsyncResult ar = proxySocket.BeginConnect(server, port, null, null);
					if(ar.AsyncWaitHandle.WaitOne(10000, false)) proxySocket.EndConnect(ar);
					else throw new InvalidOperationException(Messages.Message[ResPreferences.P2PProxyFailureTimeOut]);
				}
				balloonTip.Show(buttonCheckP2PProxy, Messages.Message[ResPreferences.P2PProxySuccess], Messages.Message[ResPreferences.CheckResult], SystemIcons.Information, ContentAlignment.TopRight);
			}
			catch(TcpProxyException ex)
			{
				// Proxy errors are grouped: login refused, proxy itself unreachable, or proxy
				// reached but the onward request to the fixed host failed; any other type is shown
				// by its enum name.
				switch(ex.ProxyError)
				{
					case TcpProxyExceptionType.AuthenticationFailed:
						balloonTip.Show(buttonCheckP2PProxy, Messages.Message[ResPreferences.P2PProxyAuthenticationFailure], Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						break;
					case TcpProxyExceptionType.ConnectionFailed:
						balloonTip.Show(buttonCheckP2PProxy, Messages.Message[ResPreferences.P2PProxyConnectFailure], Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						break;
					case TcpProxyExceptionType.RequestRejected:
					case TcpProxyExceptionType.RemoteConnectionFailed:
						balloonTip.Show(buttonCheckP2PProxy, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.P2PProxyRequestFailure], server, port), Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						break;
					default:
						balloonTip.Show(buttonCheckP2PProxy, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.P2PProxyFailure], ex.ProxyError), Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						break;
				}
			}
			catch(SocketException ex)
			{
				// These socket error codes all mean the proxy host could not be reached and share
				// one message; any other code shows the exception text.
				switch(ex.ErrorCode)
				{
					case (int)SocketError.NetworkUnreachable:
					case (int)SocketError.NetworkReset:
					case (int)SocketError.ConnectionReset:
					case (int)SocketError.TimedOut:
					case (int)SocketError.ConnectionRefused:
					case (int)SocketError.HostDown:
					case (int)SocketError.HostUnreachable:
						balloonTip.Show(buttonCheckP2PProxy, Messages.Message[ResPreferences.P2PProxyConnectFailure], Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						break;
					default:
						balloonTip.Show(buttonCheckP2PProxy, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.P2PProxyFailure], ex.Message), Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
						break;
				}
			}
			catch(Exception ex)
			{
				balloonTip.Show(buttonCheckP2PProxy, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.P2PProxyFailure], ex.Message), Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
			}
			catch
			{
				balloonTip.Show(buttonCheckP2PProxy, Messages.Message[ResPreferences.P2PProxyUnknownFailure], Messages.Message[ResPreferences.CheckResult], SystemIcons.Error, ContentAlignment.TopRight);
			}
		}

		/// <summary>
		/// Lets only digits and control keys such as Backspace through to the port box; typed
		/// letters or signs are dropped.
		/// </summary>
		private void IntValidation_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		}

		private void radioSocks_CheckedChanged(object sender, EventArgs e)
		{
			// Wired to both radio buttons, so the custom panel follows whichever one ends up
			// checked.
			panelCustomSocks.Enabled = radioSocksCustom.Checked;
		}

		private void listSocksType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SOCKS4 types (2, 3) show the user-only panel and types 4 and 5 show the
			// user-and-password panel. The address fields are disabled only for type 5 with the
			// web proxy box checked, so switching away from type 5 re-enables them.
			P2PProxy proxy = (P2PProxy)listSocksType.SelectedItem;
			panelSocks4Authentication.Visible = proxy.Index == 2 || proxy.Index == 3;
			panelSocks5Authentication.Visible = proxy.Index == 4 || proxy.Index == 5;
			checkUseHttpProxy.Visible = proxy.Index == 5;
			panelP2PProxySettings.Enabled = proxy.Index != 5 || !checkUseHttpProxy.Checked;
		}

		private void checkUseHttpProxy_CheckedChanged(object sender, EventArgs e)
		{
			// Only reachable by the user while type 5 is selected, because the box is hidden for
			// other types.
			panelP2PProxySettings.Enabled = !checkUseHttpProxy.Checked;
		}

		private void checkSocksNeedAuthentication_CheckedChanged(object sender, EventArgs e)
		{
			// Enables both login panels together; which one is visible is decided by the type in
			// listSocksType_SelectedIndexChanged.
			panelSocks4Authentication.Enabled = checkSocksNeedAuthentication.Checked;
			panelSocks5Authentication.Enabled = checkSocksNeedAuthentication.Checked;
		}

		/// <summary>
		/// Almost every property is read from the resource file, so layout and text can vary by
		/// culture; the handlers wired here drive the panel logic above.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(P2PProxyConfigurationSheet));
			this.groupP2PProxy = new System.Windows.Forms.GroupBox();
			this.panelCustomSocks = new System.Windows.Forms.Panel();
			this.checkUseHttpProxy = new System.Windows.Forms.CheckBox();
			this.labelSocksType = new System.Windows.Forms.Label();
			this.listSocksType = new System.Windows.Forms.ComboBox();
			this.panelP2PProxySettings = new System.Windows.Forms.Panel();
			this.textSocksName = new System.Windows.Forms.TextBox();
			this.labelSocksName = new System.Windows.Forms.Label();
			this.checkSocksNeedAuthentication = new System.Windows.Forms.CheckBox();
			this.textSocksPort = new System.Windows.Forms.TextBox();
			this.labelSocksPort = new System.Windows.Forms.Label();
			this.panelSocks5Authentication = new System.Windows.Forms.Panel();
			this.textSocks5Password = new System.Windows.Forms.TextBox();
			this.labelSocks5Password = new System.Windows.Forms.Label();
			this.textSocks5UserName = new System.Windows.Forms.TextBox();
			this.labelSocks5UserName = new System.Windows.Forms.Label();
			this.panelSocks4Authentication = new System.Windows.Forms.Panel();
			this.textSocks4UserName = new System.Windows.Forms.TextBox();
			this.labelSocks4UserName = new System.Windows.Forms.Label();
			this.checkUseP2PProxyIfNeeded = new System.Windows.Forms.CheckBox();
			this.radioSocksCustom = new System.Windows.Forms.RadioButton();
			this.radioSocksNone = new System.Windows.Forms.RadioButton();
			this.linkResetSocks = new System.Windows.Forms.LinkLabel();
			this.buttonCheckP2PProxy = new System.Windows.Forms.Button();
			this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
			this.groupP2PProxy.SuspendLayout();
			this.panelCustomSocks.SuspendLayout();
			this.panelP2PProxySettings.SuspendLayout();
			this.panelSocks5Authentication.SuspendLayout();
			this.panelSocks4Authentication.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupP2PProxy
			// 
			this.groupP2PProxy.AccessibleDescription = resources.GetString("groupP2PProxy.AccessibleDescription");
			this.groupP2PProxy.AccessibleName = resources.GetString("groupP2PProxy.AccessibleName");
			this.groupP2PProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupP2PProxy.Anchor")));
			this.groupP2PProxy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupP2PProxy.BackgroundImage")));
			this.groupP2PProxy.Controls.Add(this.panelCustomSocks);
			this.groupP2PProxy.Controls.Add(this.radioSocksCustom);
			this.groupP2PProxy.Controls.Add(this.radioSocksNone);
			this.groupP2PProxy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupP2PProxy.Dock")));
			this.groupP2PProxy.Enabled = ((bool)(resources.GetObject("groupP2PProxy.Enabled")));
			this.groupP2PProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupP2PProxy.Font = ((System.Drawing.Font)(resources.GetObject("groupP2PProxy.Font")));
			this.groupP2PProxy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupP2PProxy.ImeMode")));
			this.groupP2PProxy.Location = ((System.Drawing.Point)(resources.GetObject("groupP2PProxy.Location")));
			this.groupP2PProxy.Name = "groupP2PProxy";
			this.groupP2PProxy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupP2PProxy.RightToLeft")));
			this.groupP2PProxy.Size = ((System.Drawing.Size)(resources.GetObject("groupP2PProxy.Size")));
			this.groupP2PProxy.TabIndex = ((int)(resources.GetObject("groupP2PProxy.TabIndex")));
			this.groupP2PProxy.TabStop = false;
			this.groupP2PProxy.Text = resources.GetString("groupP2PProxy.Text");
			this.groupP2PProxy.Visible = ((bool)(resources.GetObject("groupP2PProxy.Visible")));
			// 
			// panelCustomSocks
			// 
			this.panelCustomSocks.AccessibleDescription = resources.GetString("panelCustomSocks.AccessibleDescription");
			this.panelCustomSocks.AccessibleName = resources.GetString("panelCustomSocks.AccessibleName");
			this.panelCustomSocks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelCustomSocks.Anchor")));
			this.panelCustomSocks.AutoScroll = ((bool)(resources.GetObject("panelCustomSocks.AutoScroll")));
			this.panelCustomSocks.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelCustomSocks.AutoScrollMargin")));
			this.panelCustomSocks.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelCustomSocks.AutoScrollMinSize")));
			this.panelCustomSocks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCustomSocks.BackgroundImage")));
			this.panelCustomSocks.Controls.Add(this.checkUseHttpProxy);
			this.panelCustomSocks.Controls.Add(this.labelSocksType);
			this.panelCustomSocks.Controls.Add(this.listSocksType);
			this.panelCustomSocks.Controls.Add(this.panelP2PProxySettings);
			this.panelCustomSocks.Controls.Add(this.checkUseP2PProxyIfNeeded);
			this.panelCustomSocks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelCustomSocks.Dock")));
			this.panelCustomSocks.Enabled = ((bool)(resources.GetObject("panelCustomSocks.Enabled")));
			this.panelCustomSocks.Font = ((System.Drawing.Font)(resources.GetObject("panelCustomSocks.Font")));
			this.panelCustomSocks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelCustomSocks.ImeMode")));
			this.panelCustomSocks.Location = ((System.Drawing.Point)(resources.GetObject("panelCustomSocks.Location")));
			this.panelCustomSocks.Name = "panelCustomSocks";
			this.panelCustomSocks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelCustomSocks.RightToLeft")));
			this.panelCustomSocks.Size = ((System.Drawing.Size)(resources.GetObject("panelCustomSocks.Size")));
			this.panelCustomSocks.TabIndex = ((int)(resources.GetObject("panelCustomSocks.TabIndex")));
			this.panelCustomSocks.Text = resources.GetString("panelCustomSocks.Text");
			this.panelCustomSocks.Visible = ((bool)(resources.GetObject("panelCustomSocks.Visible")));
			// 
			// checkUseHttpProxy
			// 
			this.checkUseHttpProxy.AccessibleDescription = resources.GetString("checkUseHttpProxy.AccessibleDescription");
			this.checkUseHttpProxy.AccessibleName = resources.GetString("checkUseHttpProxy.AccessibleName");
			this.checkUseHttpProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkUseHttpProxy.Anchor")));
			this.checkUseHttpProxy.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkUseHttpProxy.Appearance")));
			this.checkUseHttpProxy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkUseHttpProxy.BackgroundImage")));
			this.checkUseHttpProxy.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseHttpProxy.CheckAlign")));
			this.checkUseHttpProxy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkUseHttpProxy.Dock")));
			this.checkUseHttpProxy.Enabled = ((bool)(resources.GetObject("checkUseHttpProxy.Enabled")));
			this.checkUseHttpProxy.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkUseHttpProxy.FlatStyle")));
			this.checkUseHttpProxy.Font = ((System.Drawing.Font)(resources.GetObject("checkUseHttpProxy.Font")));
			this.checkUseHttpProxy.Image = ((System.Drawing.Image)(resources.GetObject("checkUseHttpProxy.Image")));
			this.checkUseHttpProxy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseHttpProxy.ImageAlign")));
			this.checkUseHttpProxy.ImageIndex = ((int)(resources.GetObject("checkUseHttpProxy.ImageIndex")));
			this.checkUseHttpProxy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkUseHttpProxy.ImeMode")));
			this.checkUseHttpProxy.Location = ((System.Drawing.Point)(resources.GetObject("checkUseHttpProxy.Location")));
			this.checkUseHttpProxy.Name = "checkUseHttpProxy";
			this.checkUseHttpProxy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkUseHttpProxy.RightToLeft")));
			this.checkUseHttpProxy.Size = ((System.Drawing.Size)(resources.GetObject("checkUseHttpProxy.Size")));
			this.checkUseHttpProxy.TabIndex = ((int)(resources.GetObject("checkUseHttpProxy.TabIndex")));
			this.checkUseHttpProxy.Text = resources.GetString("checkUseHttpProxy.Text");
			this.checkUseHttpProxy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseHttpProxy.TextAlign")));
			this.checkUseHttpProxy.Visible = ((bool)(resources.GetObject("checkUseHttpProxy.Visible")));
			this.checkUseHttpProxy.CheckedChanged += new System.EventHandler(this.checkUseHttpProxy_CheckedChanged);
			// 
			// labelSocksType
			// 
			this.labelSocksType.AccessibleDescription = resources.GetString("labelSocksType.AccessibleDescription");
			this.labelSocksType.AccessibleName = resources.GetString("labelSocksType.AccessibleName");
			this.labelSocksType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSocksType.Anchor")));
			this.labelSocksType.AutoSize = ((bool)(resources.GetObject("labelSocksType.AutoSize")));
			this.labelSocksType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSocksType.Dock")));
			this.labelSocksType.Enabled = ((bool)(resources.GetObject("labelSocksType.Enabled")));
			this.labelSocksType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelSocksType.Font = ((System.Drawing.Font)(resources.GetObject("labelSocksType.Font")));
			this.labelSocksType.Image = ((System.Drawing.Image)(resources.GetObject("labelSocksType.Image")));
			this.labelSocksType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocksType.ImageAlign")));
			this.labelSocksType.ImageIndex = ((int)(resources.GetObject("labelSocksType.ImageIndex")));
			this.labelSocksType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSocksType.ImeMode")));
			this.labelSocksType.Location = ((System.Drawing.Point)(resources.GetObject("labelSocksType.Location")));
			this.labelSocksType.Name = "labelSocksType";
			this.labelSocksType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSocksType.RightToLeft")));
			this.labelSocksType.Size = ((System.Drawing.Size)(resources.GetObject("labelSocksType.Size")));
			this.labelSocksType.TabIndex = ((int)(resources.GetObject("labelSocksType.TabIndex")));
			this.labelSocksType.Text = resources.GetString("labelSocksType.Text");
			this.labelSocksType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocksType.TextAlign")));
			this.labelSocksType.UseMnemonic = false;
			this.labelSocksType.Visible = ((bool)(resources.GetObject("labelSocksType.Visible")));
			// 
			// listSocksType
			// 
			this.listSocksType.AccessibleDescription = resources.GetString("listSocksType.AccessibleDescription");
			this.listSocksType.AccessibleName = resources.GetString("listSocksType.AccessibleName");
			this.listSocksType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listSocksType.Anchor")));
			this.listSocksType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listSocksType.BackgroundImage")));
			this.listSocksType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listSocksType.Dock")));
			this.listSocksType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listSocksType.Enabled = ((bool)(resources.GetObject("listSocksType.Enabled")));
			this.listSocksType.Font = ((System.Drawing.Font)(resources.GetObject("listSocksType.Font")));
			this.listSocksType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listSocksType.ImeMode")));
			this.listSocksType.IntegralHeight = ((bool)(resources.GetObject("listSocksType.IntegralHeight")));
			this.listSocksType.ItemHeight = ((int)(resources.GetObject("listSocksType.ItemHeight")));
			this.listSocksType.Location = ((System.Drawing.Point)(resources.GetObject("listSocksType.Location")));
			this.listSocksType.MaxDropDownItems = ((int)(resources.GetObject("listSocksType.MaxDropDownItems")));
			this.listSocksType.MaxLength = ((int)(resources.GetObject("listSocksType.MaxLength")));
			this.listSocksType.Name = "listSocksType";
			this.listSocksType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listSocksType.RightToLeft")));
			this.listSocksType.Size = ((System.Drawing.Size)(resources.GetObject("listSocksType.Size")));
			this.listSocksType.Sorted = true;
			this.listSocksType.TabIndex = ((int)(resources.GetObject("listSocksType.TabIndex")));
			this.listSocksType.Text = resources.GetString("listSocksType.Text");
			this.listSocksType.Visible = ((bool)(resources.GetObject("listSocksType.Visible")));
			this.listSocksType.SelectedIndexChanged += new System.EventHandler(this.listSocksType_SelectedIndexChanged);
			// 
			// panelP2PProxySettings
			// 
			this.panelP2PProxySettings.AccessibleDescription = resources.GetString("panelP2PProxySettings.AccessibleDescription");
			this.panelP2PProxySettings.AccessibleName = resources.GetString("panelP2PProxySettings.AccessibleName");
			this.panelP2PProxySettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelP2PProxySettings.Anchor")));
			this.panelP2PProxySettings.AutoScroll = ((bool)(resources.GetObject("panelP2PProxySettings.AutoScroll")));
			this.panelP2PProxySettings.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelP2PProxySettings.AutoScrollMargin")));
			this.panelP2PProxySettings.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelP2PProxySettings.AutoScrollMinSize")));
			this.panelP2PProxySettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelP2PProxySettings.BackgroundImage")));
			this.panelP2PProxySettings.Controls.Add(this.textSocksName);
			this.panelP2PProxySettings.Controls.Add(this.labelSocksName);
			this.panelP2PProxySettings.Controls.Add(this.checkSocksNeedAuthentication);
			this.panelP2PProxySettings.Controls.Add(this.textSocksPort);
			this.panelP2PProxySettings.Controls.Add(this.labelSocksPort);
			this.panelP2PProxySettings.Controls.Add(this.panelSocks5Authentication);
			this.panelP2PProxySettings.Controls.Add(this.panelSocks4Authentication);
			this.panelP2PProxySettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelP2PProxySettings.Dock")));
			this.panelP2PProxySettings.Enabled = ((bool)(resources.GetObject("panelP2PProxySettings.Enabled")));
			this.panelP2PProxySettings.Font = ((System.Drawing.Font)(resources.GetObject("panelP2PProxySettings.Font")));
			this.panelP2PProxySettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelP2PProxySettings.ImeMode")));
			this.panelP2PProxySettings.Location = ((System.Drawing.Point)(resources.GetObject("panelP2PProxySettings.Location")));
			this.panelP2PProxySettings.Name = "panelP2PProxySettings";
			this.panelP2PProxySettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelP2PProxySettings.RightToLeft")));
			this.panelP2PProxySettings.Size = ((System.Drawing.Size)(resources.GetObject("panelP2PProxySettings.Size")));
			this.panelP2PProxySettings.TabIndex = ((int)(resources.GetObject("panelP2PProxySettings.TabIndex")));
			this.panelP2PProxySettings.Text = resources.GetString("panelP2PProxySettings.Text");
			this.panelP2PProxySettings.Visible = ((bool)(resources.GetObject("panelP2PProxySettings.Visible")));
			// 
			// textSocksName
			// 
			this.textSocksName.AccessibleDescription = resources.GetString("textSocksName.AccessibleDescription");
			this.textSocksName.AccessibleName = resources.GetString("textSocksName.AccessibleName");
			this.textSocksName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSocksName.Anchor")));
			this.textSocksName.AutoSize = ((bool)(resources.GetObject("textSocksName.AutoSize")));
			this.textSocksName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSocksName.BackgroundImage")));
			this.textSocksName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSocksName.Dock")));
			this.textSocksName.Enabled = ((bool)(resources.GetObject("textSocksName.Enabled")));
			this.textSocksName.Font = ((System.Drawing.Font)(resources.GetObject("textSocksName.Font")));
			this.textSocksName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSocksName.ImeMode")));
			this.textSocksName.Location = ((System.Drawing.Point)(resources.GetObject("textSocksName.Location")));
			this.textSocksName.MaxLength = ((int)(resources.GetObject("textSocksName.MaxLength")));
			this.textSocksName.Multiline = ((bool)(resources.GetObject("textSocksName.Multiline")));
			this.textSocksName.Name = "textSocksName";
			this.textSocksName.PasswordChar = ((char)(resources.GetObject("textSocksName.PasswordChar")));
			this.textSocksName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSocksName.RightToLeft")));
			this.textSocksName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSocksName.ScrollBars")));
			this.textSocksName.Size = ((System.Drawing.Size)(resources.GetObject("textSocksName.Size")));
			this.textSocksName.TabIndex = ((int)(resources.GetObject("textSocksName.TabIndex")));
			this.textSocksName.Text = resources.GetString("textSocksName.Text");
			this.textSocksName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSocksName.TextAlign")));
			this.textSocksName.Visible = ((bool)(resources.GetObject("textSocksName.Visible")));
			this.textSocksName.WordWrap = ((bool)(resources.GetObject("textSocksName.WordWrap")));
			// 
			// labelSocksName
			// 
			this.labelSocksName.AccessibleDescription = resources.GetString("labelSocksName.AccessibleDescription");
			this.labelSocksName.AccessibleName = resources.GetString("labelSocksName.AccessibleName");
			this.labelSocksName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSocksName.Anchor")));
			this.labelSocksName.AutoSize = ((bool)(resources.GetObject("labelSocksName.AutoSize")));
			this.labelSocksName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSocksName.Dock")));
			this.labelSocksName.Enabled = ((bool)(resources.GetObject("labelSocksName.Enabled")));
			this.labelSocksName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelSocksName.Font = ((System.Drawing.Font)(resources.GetObject("labelSocksName.Font")));
			this.labelSocksName.Image = ((System.Drawing.Image)(resources.GetObject("labelSocksName.Image")));
			this.labelSocksName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocksName.ImageAlign")));
			this.labelSocksName.ImageIndex = ((int)(resources.GetObject("labelSocksName.ImageIndex")));
			this.labelSocksName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSocksName.ImeMode")));
			this.labelSocksName.Location = ((System.Drawing.Point)(resources.GetObject("labelSocksName.Location")));
			this.labelSocksName.Name = "labelSocksName";
			this.labelSocksName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSocksName.RightToLeft")));
			this.labelSocksName.Size = ((System.Drawing.Size)(resources.GetObject("labelSocksName.Size")));
			this.labelSocksName.TabIndex = ((int)(resources.GetObject("labelSocksName.TabIndex")));
			this.labelSocksName.Text = resources.GetString("labelSocksName.Text");
			this.labelSocksName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocksName.TextAlign")));
			this.labelSocksName.UseMnemonic = false;
			this.labelSocksName.Visible = ((bool)(resources.GetObject("labelSocksName.Visible")));
			// 
			// checkSocksNeedAuthentication
			// 
			this.checkSocksNeedAuthentication.AccessibleDescription = resources.GetString("checkSocksNeedAuthentication.AccessibleDescription");
			this.checkSocksNeedAuthentication.AccessibleName = resources.GetString("checkSocksNeedAuthentication.AccessibleName");
			this.checkSocksNeedAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkSocksNeedAuthentication.Anchor")));
			this.checkSocksNeedAuthentication.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkSocksNeedAuthentication.Appearance")));
			this.checkSocksNeedAuthentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkSocksNeedAuthentication.BackgroundImage")));
			this.checkSocksNeedAuthentication.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkSocksNeedAuthentication.CheckAlign")));
			this.checkSocksNeedAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkSocksNeedAuthentication.Dock")));
			this.checkSocksNeedAuthentication.Enabled = ((bool)(resources.GetObject("checkSocksNeedAuthentication.Enabled")));
			this.checkSocksNeedAuthentication.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkSocksNeedAuthentication.FlatStyle")));
			this.checkSocksNeedAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("checkSocksNeedAuthentication.Font")));
			this.checkSocksNeedAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("checkSocksNeedAuthentication.Image")));
			this.checkSocksNeedAuthentication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkSocksNeedAuthentication.ImageAlign")));
			this.checkSocksNeedAuthentication.ImageIndex = ((int)(resources.GetObject("checkSocksNeedAuthentication.ImageIndex")));
			this.checkSocksNeedAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkSocksNeedAuthentication.ImeMode")));
			this.checkSocksNeedAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("checkSocksNeedAuthentication.Location")));
			this.checkSocksNeedAuthentication.Name = "checkSocksNeedAuthentication";
			this.checkSocksNeedAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkSocksNeedAuthentication.RightToLeft")));
			this.checkSocksNeedAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("checkSocksNeedAuthentication.Size")));
			this.checkSocksNeedAuthentication.TabIndex = ((int)(resources.GetObject("checkSocksNeedAuthentication.TabIndex")));
			this.checkSocksNeedAuthentication.Text = resources.GetString("checkSocksNeedAuthentication.Text");
			this.checkSocksNeedAuthentication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkSocksNeedAuthentication.TextAlign")));
			this.checkSocksNeedAuthentication.Visible = ((bool)(resources.GetObject("checkSocksNeedAuthentication.Visible")));
			this.checkSocksNeedAuthentication.CheckedChanged += new System.EventHandler(this.checkSocksNeedAuthentication_CheckedChanged);
			// 
			// textSocksPort
			// 
			this.textSocksPort.AccessibleDescription = resources.GetString("textSocksPort.AccessibleDescription");
			this.textSocksPort.AccessibleName = resources.GetString("textSocksPort.AccessibleName");
			this.textSocksPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSocksPort.Anchor")));
			this.textSocksPort.AutoSize = ((bool)(resources.GetObject("textSocksPort.AutoSize")));
			this.textSocksPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSocksPort.BackgroundImage")));
			this.textSocksPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSocksPort.Dock")));
			this.textSocksPort.Enabled = ((bool)(resources.GetObject("textSocksPort.Enabled")));
			this.textSocksPort.Font = ((System.Drawing.Font)(resources.GetObject("textSocksPort.Font")));
			this.textSocksPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSocksPort.ImeMode")));
			this.textSocksPort.Location = ((System.Drawing.Point)(resources.GetObject("textSocksPort.Location")));
			this.textSocksPort.MaxLength = ((int)(resources.GetObject("textSocksPort.MaxLength")));
			this.textSocksPort.Multiline = ((bool)(resources.GetObject("textSocksPort.Multiline")));
			this.textSocksPort.Name = "textSocksPort";
			this.textSocksPort.PasswordChar = ((char)(resources.GetObject("textSocksPort.PasswordChar")));
			this.textSocksPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSocksPort.RightToLeft")));
			this.textSocksPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSocksPort.ScrollBars")));
			this.textSocksPort.Size = ((System.Drawing.Size)(resources.GetObject("textSocksPort.Size")));
			this.textSocksPort.TabIndex = ((int)(resources.GetObject("textSocksPort.TabIndex")));
			this.textSocksPort.Text = resources.GetString("textSocksPort.Text");
			this.textSocksPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSocksPort.TextAlign")));
			this.textSocksPort.Visible = ((bool)(resources.GetObject("textSocksPort.Visible")));
			this.textSocksPort.WordWrap = ((bool)(resources.GetObject("textSocksPort.WordWrap")));
			this.textSocksPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelSocksPort
			// 
			this.labelSocksPort.AccessibleDescription = resources.GetString("labelSocksPort.AccessibleDescription");
			this.labelSocksPort.AccessibleName = resources.GetString("labelSocksPort.AccessibleName");
			this.labelSocksPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSocksPort.Anchor")));
			this.labelSocksPort.AutoSize = ((bool)(resources.GetObject("labelSocksPort.AutoSize")));
			this.labelSocksPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSocksPort.Dock")));
			this.labelSocksPort.Enabled = ((bool)(resources.GetObject("labelSocksPort.Enabled")));
			this.labelSocksPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelSocksPort.Font = ((System.Drawing.Font)(resources.GetObject("labelSocksPort.Font")));
			this.labelSocksPort.Image = ((System.Drawing.Image)(resources.GetObject("labelSocksPort.Image")));
			this.labelSocksPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocksPort.ImageAlign")));
			this.labelSocksPort.ImageIndex = ((int)(resources.GetObject("labelSocksPort.ImageIndex")));
			this.labelSocksPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSocksPort.ImeMode")));
			this.labelSocksPort.Location = ((System.Drawing.Point)(resources.GetObject("labelSocksPort.Location")));
			this.labelSocksPort.Name = "labelSocksPort";
			this.labelSocksPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSocksPort.RightToLeft")));
			this.labelSocksPort.Size = ((System.Drawing.Size)(resources.GetObject("labelSocksPort.Size")));
			this.labelSocksPort.TabIndex = ((int)(resources.GetObject("labelSocksPort.TabIndex")));
			this.labelSocksPort.Text = resources.GetString("labelSocksPort.Text");
			this.labelSocksPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocksPort.TextAlign")));
			this.labelSocksPort.UseMnemonic = false;
			this.labelSocksPort.Visible = ((bool)(resources.GetObject("labelSocksPort.Visible")));
			// 
			// panelSocks5Authentication
			// 
			this.panelSocks5Authentication.AccessibleDescription = resources.GetString("panelSocks5Authentication.AccessibleDescription");
			this.panelSocks5Authentication.AccessibleName = resources.GetString("panelSocks5Authentication.AccessibleName");
			this.panelSocks5Authentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSocks5Authentication.Anchor")));
			this.panelSocks5Authentication.AutoScroll = ((bool)(resources.GetObject("panelSocks5Authentication.AutoScroll")));
			this.panelSocks5Authentication.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSocks5Authentication.AutoScrollMargin")));
			this.panelSocks5Authentication.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSocks5Authentication.AutoScrollMinSize")));
			this.panelSocks5Authentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSocks5Authentication.BackgroundImage")));
			this.panelSocks5Authentication.Controls.Add(this.textSocks5Password);
			this.panelSocks5Authentication.Controls.Add(this.labelSocks5Password);
			this.panelSocks5Authentication.Controls.Add(this.textSocks5UserName);
			this.panelSocks5Authentication.Controls.Add(this.labelSocks5UserName);
			this.panelSocks5Authentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSocks5Authentication.Dock")));
			this.panelSocks5Authentication.Enabled = ((bool)(resources.GetObject("panelSocks5Authentication.Enabled")));
			this.panelSocks5Authentication.Font = ((System.Drawing.Font)(resources.GetObject("panelSocks5Authentication.Font")));
			this.panelSocks5Authentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSocks5Authentication.ImeMode")));
			this.panelSocks5Authentication.Location = ((System.Drawing.Point)(resources.GetObject("panelSocks5Authentication.Location")));
			this.panelSocks5Authentication.Name = "panelSocks5Authentication";
			this.panelSocks5Authentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSocks5Authentication.RightToLeft")));
			this.panelSocks5Authentication.Size = ((System.Drawing.Size)(resources.GetObject("panelSocks5Authentication.Size")));
			this.panelSocks5Authentication.TabIndex = ((int)(resources.GetObject("panelSocks5Authentication.TabIndex")));
			this.panelSocks5Authentication.Text = resources.GetString("panelSocks5Authentication.Text");
			this.panelSocks5Authentication.Visible = ((bool)(resources.GetObject("panelSocks5Authentication.Visible")));
			// 
			// textSocks5Password
			// 
			this.textSocks5Password.AccessibleDescription = resources.GetString("textSocks5Password.AccessibleDescription");
			this.textSocks5Password.AccessibleName = resources.GetString("textSocks5Password.AccessibleName");
			this.textSocks5Password.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSocks5Password.Anchor")));
			this.textSocks5Password.AutoSize = ((bool)(resources.GetObject("textSocks5Password.AutoSize")));
			this.textSocks5Password.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSocks5Password.BackgroundImage")));
			this.textSocks5Password.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSocks5Password.Dock")));
			this.textSocks5Password.Enabled = ((bool)(resources.GetObject("textSocks5Password.Enabled")));
			this.textSocks5Password.Font = ((System.Drawing.Font)(resources.GetObject("textSocks5Password.Font")));
			this.textSocks5Password.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSocks5Password.ImeMode")));
			this.textSocks5Password.Location = ((System.Drawing.Point)(resources.GetObject("textSocks5Password.Location")));
			this.textSocks5Password.MaxLength = ((int)(resources.GetObject("textSocks5Password.MaxLength")));
			this.textSocks5Password.Multiline = ((bool)(resources.GetObject("textSocks5Password.Multiline")));
			this.textSocks5Password.Name = "textSocks5Password";
			this.textSocks5Password.PasswordChar = ((char)(resources.GetObject("textSocks5Password.PasswordChar")));
			this.textSocks5Password.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSocks5Password.RightToLeft")));
			this.textSocks5Password.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSocks5Password.ScrollBars")));
			this.textSocks5Password.Size = ((System.Drawing.Size)(resources.GetObject("textSocks5Password.Size")));
			this.textSocks5Password.TabIndex = ((int)(resources.GetObject("textSocks5Password.TabIndex")));
			this.textSocks5Password.Text = resources.GetString("textSocks5Password.Text");
			this.textSocks5Password.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSocks5Password.TextAlign")));
			this.textSocks5Password.Visible = ((bool)(resources.GetObject("textSocks5Password.Visible")));
			this.textSocks5Password.WordWrap = ((bool)(resources.GetObject("textSocks5Password.WordWrap")));
			// 
			// labelSocks5Password
			// 
			this.labelSocks5Password.AccessibleDescription = resources.GetString("labelSocks5Password.AccessibleDescription");
			this.labelSocks5Password.AccessibleName = resources.GetString("labelSocks5Password.AccessibleName");
			this.labelSocks5Password.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSocks5Password.Anchor")));
			this.labelSocks5Password.AutoSize = ((bool)(resources.GetObject("labelSocks5Password.AutoSize")));
			this.labelSocks5Password.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSocks5Password.Dock")));
			this.labelSocks5Password.Enabled = ((bool)(resources.GetObject("labelSocks5Password.Enabled")));
			this.labelSocks5Password.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelSocks5Password.Font = ((System.Drawing.Font)(resources.GetObject("labelSocks5Password.Font")));
			this.labelSocks5Password.Image = ((System.Drawing.Image)(resources.GetObject("labelSocks5Password.Image")));
			this.labelSocks5Password.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocks5Password.ImageAlign")));
			this.labelSocks5Password.ImageIndex = ((int)(resources.GetObject("labelSocks5Password.ImageIndex")));
			this.labelSocks5Password.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSocks5Password.ImeMode")));
			this.labelSocks5Password.Location = ((System.Drawing.Point)(resources.GetObject("labelSocks5Password.Location")));
			this.labelSocks5Password.Name = "labelSocks5Password";
			this.labelSocks5Password.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSocks5Password.RightToLeft")));
			this.labelSocks5Password.Size = ((System.Drawing.Size)(resources.GetObject("labelSocks5Password.Size")));
			this.labelSocks5Password.TabIndex = ((int)(resources.GetObject("labelSocks5Password.TabIndex")));
			this.labelSocks5Password.Text = resources.GetString("labelSocks5Password.Text");
			this.labelSocks5Password.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocks5Password.TextAlign")));
			this.labelSocks5Password.UseMnemonic = false;
			this.labelSocks5Password.Visible = ((bool)(resources.GetObject("labelSocks5Password.Visible")));
			// 
			// textSocks5UserName
			// 
			this.textSocks5UserName.AccessibleDescription = resources.GetString("textSocks5UserName.AccessibleDescription");
			this.textSocks5UserName.AccessibleName = resources.GetString("textSocks5UserName.AccessibleName");
			this.textSocks5UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSocks5UserName.Anchor")));
			this.textSocks5UserName.AutoSize = ((bool)(resources.GetObject("textSocks5UserName.AutoSize")));
			this.textSocks5UserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSocks5UserName.BackgroundImage")));
			this.textSocks5UserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSocks5UserName.Dock")));
			this.textSocks5UserName.Enabled = ((bool)(resources.GetObject("textSocks5UserName.Enabled")));
			this.textSocks5UserName.Font = ((System.Drawing.Font)(resources.GetObject("textSocks5UserName.Font")));
			this.textSocks5UserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSocks5UserName.ImeMode")));
			this.textSocks5UserName.Location = ((System.Drawing.Point)(resources.GetObject("textSocks5UserName.Location")));
			this.textSocks5UserName.MaxLength = ((int)(resources.GetObject("textSocks5UserName.MaxLength")));
			this.textSocks5UserName.Multiline = ((bool)(resources.GetObject("textSocks5UserName.Multiline")));
			this.textSocks5UserName.Name = "textSocks5UserName";
			this.textSocks5UserName.PasswordChar = ((char)(resources.GetObject("textSocks5UserName.PasswordChar")));
			this.textSocks5UserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSocks5UserName.RightToLeft")));
			this.textSocks5UserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSocks5UserName.ScrollBars")));
			this.textSocks5UserName.Size = ((System.Drawing.Size)(resources.GetObject("textSocks5UserName.Size")));
			this.textSocks5UserName.TabIndex = ((int)(resources.GetObject("textSocks5UserName.TabIndex")));
			this.textSocks5UserName.Text = resources.GetString("textSocks5UserName.Text");
			this.textSocks5UserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSocks5UserName.TextAlign")));
			this.textSocks5UserName.Visible = ((bool)(resources.GetObject("textSocks5UserName.Visible")));
			this.textSocks5UserName.WordWrap = ((bool)(resources.GetObject("textSocks5UserName.WordWrap")));
			// 
			// labelSocks5UserName
			// 
			this.labelSocks5UserName.AccessibleDescription = resources.GetString("labelSocks5UserName.AccessibleDescription");
			this.labelSocks5UserName.AccessibleName = resources.GetString("labelSocks5UserName.AccessibleName");
			this.labelSocks5UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSocks5UserName.Anchor")));
			this.labelSocks5UserName.AutoSize = ((bool)(resources.GetObject("labelSocks5UserName.AutoSize")));
			this.labelSocks5UserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSocks5UserName.Dock")));
			this.labelSocks5UserName.Enabled = ((bool)(resources.GetObject("labelSocks5UserName.Enabled")));
			this.labelSocks5UserName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelSocks5UserName.Font = ((System.Drawing.Font)(resources.GetObject("labelSocks5UserName.Font")));
			this.labelSocks5UserName.Image = ((System.Drawing.Image)(resources.GetObject("labelSocks5UserName.Image")));
			this.labelSocks5UserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocks5UserName.ImageAlign")));
			this.labelSocks5UserName.ImageIndex = ((int)(resources.GetObject("labelSocks5UserName.ImageIndex")));
			this.labelSocks5UserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSocks5UserName.ImeMode")));
			this.labelSocks5UserName.Location = ((System.Drawing.Point)(resources.GetObject("labelSocks5UserName.Location")));
			this.labelSocks5UserName.Name = "labelSocks5UserName";
			this.labelSocks5UserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSocks5UserName.RightToLeft")));
			this.labelSocks5UserName.Size = ((System.Drawing.Size)(resources.GetObject("labelSocks5UserName.Size")));
			this.labelSocks5UserName.TabIndex = ((int)(resources.GetObject("labelSocks5UserName.TabIndex")));
			this.labelSocks5UserName.Text = resources.GetString("labelSocks5UserName.Text");
			this.labelSocks5UserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocks5UserName.TextAlign")));
			this.labelSocks5UserName.UseMnemonic = false;
			this.labelSocks5UserName.Visible = ((bool)(resources.GetObject("labelSocks5UserName.Visible")));
			// 
			// panelSocks4Authentication
			// 
			this.panelSocks4Authentication.AccessibleDescription = resources.GetString("panelSocks4Authentication.AccessibleDescription");
			this.panelSocks4Authentication.AccessibleName = resources.GetString("panelSocks4Authentication.AccessibleName");
			this.panelSocks4Authentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSocks4Authentication.Anchor")));
			this.panelSocks4Authentication.AutoScroll = ((bool)(resources.GetObject("panelSocks4Authentication.AutoScroll")));
			this.panelSocks4Authentication.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSocks4Authentication.AutoScrollMargin")));
			this.panelSocks4Authentication.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSocks4Authentication.AutoScrollMinSize")));
			this.panelSocks4Authentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSocks4Authentication.BackgroundImage")));
			this.panelSocks4Authentication.Controls.Add(this.textSocks4UserName);
			this.panelSocks4Authentication.Controls.Add(this.labelSocks4UserName);
			this.panelSocks4Authentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSocks4Authentication.Dock")));
			this.panelSocks4Authentication.Enabled = ((bool)(resources.GetObject("panelSocks4Authentication.Enabled")));
			this.panelSocks4Authentication.Font = ((System.Drawing.Font)(resources.GetObject("panelSocks4Authentication.Font")));
			this.panelSocks4Authentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSocks4Authentication.ImeMode")));
			this.panelSocks4Authentication.Location = ((System.Drawing.Point)(resources.GetObject("panelSocks4Authentication.Location")));
			this.panelSocks4Authentication.Name = "panelSocks4Authentication";
			this.panelSocks4Authentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSocks4Authentication.RightToLeft")));
			this.panelSocks4Authentication.Size = ((System.Drawing.Size)(resources.GetObject("panelSocks4Authentication.Size")));
			this.panelSocks4Authentication.TabIndex = ((int)(resources.GetObject("panelSocks4Authentication.TabIndex")));
			this.panelSocks4Authentication.Text = resources.GetString("panelSocks4Authentication.Text");
			this.panelSocks4Authentication.Visible = ((bool)(resources.GetObject("panelSocks4Authentication.Visible")));
			// 
			// textSocks4UserName
			// 
			this.textSocks4UserName.AccessibleDescription = resources.GetString("textSocks4UserName.AccessibleDescription");
			this.textSocks4UserName.AccessibleName = resources.GetString("textSocks4UserName.AccessibleName");
			this.textSocks4UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSocks4UserName.Anchor")));
			this.textSocks4UserName.AutoSize = ((bool)(resources.GetObject("textSocks4UserName.AutoSize")));
			this.textSocks4UserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSocks4UserName.BackgroundImage")));
			this.textSocks4UserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSocks4UserName.Dock")));
			this.textSocks4UserName.Enabled = ((bool)(resources.GetObject("textSocks4UserName.Enabled")));
			this.textSocks4UserName.Font = ((System.Drawing.Font)(resources.GetObject("textSocks4UserName.Font")));
			this.textSocks4UserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSocks4UserName.ImeMode")));
			this.textSocks4UserName.Location = ((System.Drawing.Point)(resources.GetObject("textSocks4UserName.Location")));
			this.textSocks4UserName.MaxLength = ((int)(resources.GetObject("textSocks4UserName.MaxLength")));
			this.textSocks4UserName.Multiline = ((bool)(resources.GetObject("textSocks4UserName.Multiline")));
			this.textSocks4UserName.Name = "textSocks4UserName";
			this.textSocks4UserName.PasswordChar = ((char)(resources.GetObject("textSocks4UserName.PasswordChar")));
			this.textSocks4UserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSocks4UserName.RightToLeft")));
			this.textSocks4UserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSocks4UserName.ScrollBars")));
			this.textSocks4UserName.Size = ((System.Drawing.Size)(resources.GetObject("textSocks4UserName.Size")));
			this.textSocks4UserName.TabIndex = ((int)(resources.GetObject("textSocks4UserName.TabIndex")));
			this.textSocks4UserName.Text = resources.GetString("textSocks4UserName.Text");
			this.textSocks4UserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSocks4UserName.TextAlign")));
			this.textSocks4UserName.Visible = ((bool)(resources.GetObject("textSocks4UserName.Visible")));
			this.textSocks4UserName.WordWrap = ((bool)(resources.GetObject("textSocks4UserName.WordWrap")));
			// 
			// labelSocks4UserName
			// 
			this.labelSocks4UserName.AccessibleDescription = resources.GetString("labelSocks4UserName.AccessibleDescription");
			this.labelSocks4UserName.AccessibleName = resources.GetString("labelSocks4UserName.AccessibleName");
			this.labelSocks4UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSocks4UserName.Anchor")));
			this.labelSocks4UserName.AutoSize = ((bool)(resources.GetObject("labelSocks4UserName.AutoSize")));
			this.labelSocks4UserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSocks4UserName.Dock")));
			this.labelSocks4UserName.Enabled = ((bool)(resources.GetObject("labelSocks4UserName.Enabled")));
			this.labelSocks4UserName.Font = ((System.Drawing.Font)(resources.GetObject("labelSocks4UserName.Font")));
			this.labelSocks4UserName.Image = ((System.Drawing.Image)(resources.GetObject("labelSocks4UserName.Image")));
			this.labelSocks4UserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocks4UserName.ImageAlign")));
			this.labelSocks4UserName.ImageIndex = ((int)(resources.GetObject("labelSocks4UserName.ImageIndex")));
			this.labelSocks4UserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSocks4UserName.ImeMode")));
			this.labelSocks4UserName.Location = ((System.Drawing.Point)(resources.GetObject("labelSocks4UserName.Location")));
			this.labelSocks4UserName.Name = "labelSocks4UserName";
			this.labelSocks4UserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSocks4UserName.RightToLeft")));
			this.labelSocks4UserName.Size = ((System.Drawing.Size)(resources.GetObject("labelSocks4UserName.Size")));
			this.labelSocks4UserName.TabIndex = ((int)(resources.GetObject("labelSocks4UserName.TabIndex")));
			this.labelSocks4UserName.Text = resources.GetString("labelSocks4UserName.Text");
			this.labelSocks4UserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSocks4UserName.TextAlign")));
			this.labelSocks4UserName.UseMnemonic = false;
			this.labelSocks4UserName.Visible = ((bool)(resources.GetObject("labelSocks4UserName.Visible")));
			// 
			// checkUseP2PProxyIfNeeded
			// 
			this.checkUseP2PProxyIfNeeded.AccessibleDescription = resources.GetString("checkUseP2PProxyIfNeeded.AccessibleDescription");
			this.checkUseP2PProxyIfNeeded.AccessibleName = resources.GetString("checkUseP2PProxyIfNeeded.AccessibleName");
			this.checkUseP2PProxyIfNeeded.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkUseP2PProxyIfNeeded.Anchor")));
			this.checkUseP2PProxyIfNeeded.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkUseP2PProxyIfNeeded.Appearance")));
			this.checkUseP2PProxyIfNeeded.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkUseP2PProxyIfNeeded.BackgroundImage")));
			this.checkUseP2PProxyIfNeeded.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseP2PProxyIfNeeded.CheckAlign")));
			this.checkUseP2PProxyIfNeeded.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkUseP2PProxyIfNeeded.Dock")));
			this.checkUseP2PProxyIfNeeded.Enabled = ((bool)(resources.GetObject("checkUseP2PProxyIfNeeded.Enabled")));
			this.checkUseP2PProxyIfNeeded.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkUseP2PProxyIfNeeded.FlatStyle")));
			this.checkUseP2PProxyIfNeeded.Font = ((System.Drawing.Font)(resources.GetObject("checkUseP2PProxyIfNeeded.Font")));
			this.checkUseP2PProxyIfNeeded.Image = ((System.Drawing.Image)(resources.GetObject("checkUseP2PProxyIfNeeded.Image")));
			this.checkUseP2PProxyIfNeeded.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseP2PProxyIfNeeded.ImageAlign")));
			this.checkUseP2PProxyIfNeeded.ImageIndex = ((int)(resources.GetObject("checkUseP2PProxyIfNeeded.ImageIndex")));
			this.checkUseP2PProxyIfNeeded.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkUseP2PProxyIfNeeded.ImeMode")));
			this.checkUseP2PProxyIfNeeded.Location = ((System.Drawing.Point)(resources.GetObject("checkUseP2PProxyIfNeeded.Location")));
			this.checkUseP2PProxyIfNeeded.Name = "checkUseP2PProxyIfNeeded";
			this.checkUseP2PProxyIfNeeded.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkUseP2PProxyIfNeeded.RightToLeft")));
			this.checkUseP2PProxyIfNeeded.Size = ((System.Drawing.Size)(resources.GetObject("checkUseP2PProxyIfNeeded.Size")));
			this.checkUseP2PProxyIfNeeded.TabIndex = ((int)(resources.GetObject("checkUseP2PProxyIfNeeded.TabIndex")));
			this.checkUseP2PProxyIfNeeded.Text = resources.GetString("checkUseP2PProxyIfNeeded.Text");
			this.checkUseP2PProxyIfNeeded.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseP2PProxyIfNeeded.TextAlign")));
			this.checkUseP2PProxyIfNeeded.Visible = ((bool)(resources.GetObject("checkUseP2PProxyIfNeeded.Visible")));
			// 
			// radioSocksCustom
			// 
			this.radioSocksCustom.AccessibleDescription = resources.GetString("radioSocksCustom.AccessibleDescription");
			this.radioSocksCustom.AccessibleName = resources.GetString("radioSocksCustom.AccessibleName");
			this.radioSocksCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioSocksCustom.Anchor")));
			this.radioSocksCustom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioSocksCustom.Appearance")));
			this.radioSocksCustom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioSocksCustom.BackgroundImage")));
			this.radioSocksCustom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSocksCustom.CheckAlign")));
			this.radioSocksCustom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioSocksCustom.Dock")));
			this.radioSocksCustom.Enabled = ((bool)(resources.GetObject("radioSocksCustom.Enabled")));
			this.radioSocksCustom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioSocksCustom.FlatStyle")));
			this.radioSocksCustom.Font = ((System.Drawing.Font)(resources.GetObject("radioSocksCustom.Font")));
			this.radioSocksCustom.Image = ((System.Drawing.Image)(resources.GetObject("radioSocksCustom.Image")));
			this.radioSocksCustom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSocksCustom.ImageAlign")));
			this.radioSocksCustom.ImageIndex = ((int)(resources.GetObject("radioSocksCustom.ImageIndex")));
			this.radioSocksCustom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioSocksCustom.ImeMode")));
			this.radioSocksCustom.Location = ((System.Drawing.Point)(resources.GetObject("radioSocksCustom.Location")));
			this.radioSocksCustom.Name = "radioSocksCustom";
			this.radioSocksCustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioSocksCustom.RightToLeft")));
			this.radioSocksCustom.Size = ((System.Drawing.Size)(resources.GetObject("radioSocksCustom.Size")));
			this.radioSocksCustom.TabIndex = ((int)(resources.GetObject("radioSocksCustom.TabIndex")));
			this.radioSocksCustom.Text = resources.GetString("radioSocksCustom.Text");
			this.radioSocksCustom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSocksCustom.TextAlign")));
			this.radioSocksCustom.Visible = ((bool)(resources.GetObject("radioSocksCustom.Visible")));
			this.radioSocksCustom.CheckedChanged += new System.EventHandler(this.radioSocks_CheckedChanged);
			// 
			// radioSocksNone
			// 
			this.radioSocksNone.AccessibleDescription = resources.GetString("radioSocksNone.AccessibleDescription");
			this.radioSocksNone.AccessibleName = resources.GetString("radioSocksNone.AccessibleName");
			this.radioSocksNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioSocksNone.Anchor")));
			this.radioSocksNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioSocksNone.Appearance")));
			this.radioSocksNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioSocksNone.BackgroundImage")));
			this.radioSocksNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSocksNone.CheckAlign")));
			this.radioSocksNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioSocksNone.Dock")));
			this.radioSocksNone.Enabled = ((bool)(resources.GetObject("radioSocksNone.Enabled")));
			this.radioSocksNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioSocksNone.FlatStyle")));
			this.radioSocksNone.Font = ((System.Drawing.Font)(resources.GetObject("radioSocksNone.Font")));
			this.radioSocksNone.Image = ((System.Drawing.Image)(resources.GetObject("radioSocksNone.Image")));
			this.radioSocksNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSocksNone.ImageAlign")));
			this.radioSocksNone.ImageIndex = ((int)(resources.GetObject("radioSocksNone.ImageIndex")));
			this.radioSocksNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioSocksNone.ImeMode")));
			this.radioSocksNone.Location = ((System.Drawing.Point)(resources.GetObject("radioSocksNone.Location")));
			this.radioSocksNone.Name = "radioSocksNone";
			this.radioSocksNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioSocksNone.RightToLeft")));
			this.radioSocksNone.Size = ((System.Drawing.Size)(resources.GetObject("radioSocksNone.Size")));
			this.radioSocksNone.TabIndex = ((int)(resources.GetObject("radioSocksNone.TabIndex")));
			this.radioSocksNone.Text = resources.GetString("radioSocksNone.Text");
			this.radioSocksNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSocksNone.TextAlign")));
			this.radioSocksNone.Visible = ((bool)(resources.GetObject("radioSocksNone.Visible")));
			this.radioSocksNone.CheckedChanged += new System.EventHandler(this.radioSocks_CheckedChanged);
			// 
			// linkResetSocks
			// 
			this.linkResetSocks.AccessibleDescription = resources.GetString("linkResetSocks.AccessibleDescription");
			this.linkResetSocks.AccessibleName = resources.GetString("linkResetSocks.AccessibleName");
			this.linkResetSocks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetSocks.Anchor")));
			this.linkResetSocks.AutoSize = ((bool)(resources.GetObject("linkResetSocks.AutoSize")));
			this.linkResetSocks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetSocks.Dock")));
			this.linkResetSocks.Enabled = ((bool)(resources.GetObject("linkResetSocks.Enabled")));
			this.linkResetSocks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.linkResetSocks.Font = ((System.Drawing.Font)(resources.GetObject("linkResetSocks.Font")));
			this.linkResetSocks.Image = ((System.Drawing.Image)(resources.GetObject("linkResetSocks.Image")));
			this.linkResetSocks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetSocks.ImageAlign")));
			this.linkResetSocks.ImageIndex = ((int)(resources.GetObject("linkResetSocks.ImageIndex")));
			this.linkResetSocks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetSocks.ImeMode")));
			this.linkResetSocks.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetSocks.LinkArea")));
			this.linkResetSocks.Location = ((System.Drawing.Point)(resources.GetObject("linkResetSocks.Location")));
			this.linkResetSocks.Name = "linkResetSocks";
			this.linkResetSocks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetSocks.RightToLeft")));
			this.linkResetSocks.Size = ((System.Drawing.Size)(resources.GetObject("linkResetSocks.Size")));
			this.linkResetSocks.TabIndex = ((int)(resources.GetObject("linkResetSocks.TabIndex")));
			this.linkResetSocks.TabStop = true;
			this.linkResetSocks.Text = resources.GetString("linkResetSocks.Text");
			this.linkResetSocks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetSocks.TextAlign")));
			this.linkResetSocks.UseMnemonic = false;
			this.linkResetSocks.Visible = ((bool)(resources.GetObject("linkResetSocks.Visible")));
			this.linkResetSocks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetSocks_LinkClicked);
			// 
			// buttonCheckP2PProxy
			// 
			this.buttonCheckP2PProxy.AccessibleDescription = resources.GetString("buttonCheckP2PProxy.AccessibleDescription");
			this.buttonCheckP2PProxy.AccessibleName = resources.GetString("buttonCheckP2PProxy.AccessibleName");
			this.buttonCheckP2PProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCheckP2PProxy.Anchor")));
			this.buttonCheckP2PProxy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCheckP2PProxy.BackgroundImage")));
			this.buttonCheckP2PProxy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCheckP2PProxy.Dock")));
			this.buttonCheckP2PProxy.Enabled = ((bool)(resources.GetObject("buttonCheckP2PProxy.Enabled")));
			this.buttonCheckP2PProxy.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCheckP2PProxy.FlatStyle")));
			this.buttonCheckP2PProxy.Font = ((System.Drawing.Font)(resources.GetObject("buttonCheckP2PProxy.Font")));
			this.buttonCheckP2PProxy.Image = ((System.Drawing.Image)(resources.GetObject("buttonCheckP2PProxy.Image")));
			this.buttonCheckP2PProxy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCheckP2PProxy.ImageAlign")));
			this.buttonCheckP2PProxy.ImageIndex = ((int)(resources.GetObject("buttonCheckP2PProxy.ImageIndex")));
			this.buttonCheckP2PProxy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCheckP2PProxy.ImeMode")));
			this.buttonCheckP2PProxy.Location = ((System.Drawing.Point)(resources.GetObject("buttonCheckP2PProxy.Location")));
			this.buttonCheckP2PProxy.Name = "buttonCheckP2PProxy";
			this.buttonCheckP2PProxy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCheckP2PProxy.RightToLeft")));
			this.buttonCheckP2PProxy.Size = ((System.Drawing.Size)(resources.GetObject("buttonCheckP2PProxy.Size")));
			this.buttonCheckP2PProxy.TabIndex = ((int)(resources.GetObject("buttonCheckP2PProxy.TabIndex")));
			this.buttonCheckP2PProxy.Text = resources.GetString("buttonCheckP2PProxy.Text");
			this.buttonCheckP2PProxy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCheckP2PProxy.TextAlign")));
			this.buttonCheckP2PProxy.Visible = ((bool)(resources.GetObject("buttonCheckP2PProxy.Visible")));
			this.buttonCheckP2PProxy.Click += new System.EventHandler(this.buttonCheckP2PProxy_Click);
			// 
			// P2PProxyConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupP2PProxy);
			this.Controls.Add(this.linkResetSocks);
			this.Controls.Add(this.buttonCheckP2PProxy);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "P2PProxyConfigurationSheet";
			this.Priority = 5;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.buttonCheckP2PProxy, 0);
			this.Controls.SetChildIndex(this.linkResetSocks, 0);
			this.Controls.SetChildIndex(this.groupP2PProxy, 0);
			this.groupP2PProxy.ResumeLayout(false);
			this.panelCustomSocks.ResumeLayout(false);
			this.panelP2PProxySettings.ResumeLayout(false);
			this.panelSocks5Authentication.ResumeLayout(false);
			this.panelSocks4Authentication.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// One entry of the type list: Index is the mode number that is stored and compared, and
		/// ToString gives the display name that the ComboBox shows and sorts by.
		/// </summary>
		private class P2PProxy
		{
			private int index;
			private string name;
			public P2PProxy(int index, string name)
			{
				this.index = index;
				this.name = name;
			}

			public int Index { get { return index; } }

			public override string ToString()
			{
				return name;
			}
		}
	}
}
