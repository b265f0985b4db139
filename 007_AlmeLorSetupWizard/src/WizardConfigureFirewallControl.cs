/*
 * A wizard page that lets the user either keep the existing firewall setup or edit it in an
 * embedded firewall configuration panel. When the page is shown, OnUpdateControls reads ports and
 * earlier choices from the shared wizard state bag, seeds the panel's port defaults and loads the
 * stored firewall configuration into it. When the page is left, OnUpdateStateBag writes the
 * checkbox state and the panel's automatic and enabled flags back to the bag, and writes the ports
 * only for manual setup. KeepConfiguration keeps the checkbox and the panel in step.
 */
using System;
using Gardatra;
using Gardatra.Diagnostics;
using Gardatra.IO;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using System.Resources;

namespace AlmeLor.SetupWizard
{
	public class WizardConfigureFirewallControl : Gardatra.Windows.Forms.Wizards.WizardStandardControl
	{

		public WizardConfigureFirewallControl() : this(null)
		{
		}

		public WizardConfigureFirewallControl(System.ComponentModel.IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
			InitializeComponent();
			// Runs after InitializeComponent so the Title and Description from Messages replace
			// the resource values assigned there.
			Initialize();
		}

		private void Initialize()
		{
			this.Title = Messages.Message[ResWizardConfigureFirewall.Title];
			this.Description = Messages.Message[ResWizardConfigureFirewall.Description];
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardConfigureFirewallControl));
			this.checkKeepConfiguration = new System.Windows.Forms.CheckBox();
			this.firewallConfigurationPanel = new Gardatra.Windows.Forms.FirewallConfigurationPanel(components);
			this.SuspendLayout();
			// 
			// checkKeepConfiguration
			// 
			this.checkKeepConfiguration.AccessibleDescription = resources.GetString("checkKeepConfiguration.AccessibleDescription");
			this.checkKeepConfiguration.AccessibleName = resources.GetString("checkKeepConfiguration.AccessibleName");
			this.checkKeepConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkKeepConfiguration.Anchor")));
			this.checkKeepConfiguration.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkKeepConfiguration.Appearance")));
			this.checkKeepConfiguration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkKeepConfiguration.BackgroundImage")));
			this.checkKeepConfiguration.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkKeepConfiguration.CheckAlign")));
			this.checkKeepConfiguration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkKeepConfiguration.Dock")));
			this.checkKeepConfiguration.Enabled = ((bool)(resources.GetObject("checkKeepConfiguration.Enabled")));
			this.checkKeepConfiguration.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkKeepConfiguration.FlatStyle")));
			this.checkKeepConfiguration.Font = ((System.Drawing.Font)(resources.GetObject("checkKeepConfiguration.Font")));
			this.checkKeepConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("checkKeepConfiguration.Image")));
			this.checkKeepConfiguration.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkKeepConfiguration.ImageAlign")));
			this.checkKeepConfiguration.ImageIndex = ((int)(resources.GetObject("checkKeepConfiguration.ImageIndex")));
			this.checkKeepConfiguration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkKeepConfiguration.ImeMode")));
			this.checkKeepConfiguration.Location = ((System.Drawing.Point)(resources.GetObject("checkKeepConfiguration.Location")));
			this.checkKeepConfiguration.Name = "checkKeepConfiguration";
			this.checkKeepConfiguration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkKeepConfiguration.RightToLeft")));
			this.checkKeepConfiguration.Size = ((System.Drawing.Size)(resources.GetObject("checkKeepConfiguration.Size")));
			this.checkKeepConfiguration.TabIndex = ((int)(resources.GetObject("checkKeepConfiguration.TabIndex")));
			this.checkKeepConfiguration.Text = resources.GetString("checkKeepConfiguration.Text");
			this.checkKeepConfiguration.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkKeepConfiguration.TextAlign")));
			this.checkKeepConfiguration.Visible = ((bool)(resources.GetObject("checkKeepConfiguration.Visible")));
			this.checkKeepConfiguration.CheckedChanged += new System.EventHandler(this.checkKeepConfiguration_CheckedChanged);
			// 
			// firewallConfigurationPanel
			// 
			this.firewallConfigurationPanel.AccessibleDescription = resources.GetString("firewallConfigurationPanel.AccessibleDescription");
			this.firewallConfigurationPanel.AccessibleName = resources.GetString("firewallConfigurationPanel.AccessibleName");
			this.firewallConfigurationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("firewallConfigurationPanel.Anchor")));
			this.firewallConfigurationPanel.AutoScroll = ((bool)(resources.GetObject("firewallConfigurationPanel.AutoScroll")));
			this.firewallConfigurationPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("firewallConfigurationPanel.AutoScrollMargin")));
			this.firewallConfigurationPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("firewallConfigurationPanel.AutoScrollMinSize")));
			this.firewallConfigurationPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("firewallConfigurationPanel.BackgroundImage")));
			this.firewallConfigurationPanel.DefaultPublicPort = ((int)(resources.GetObject("firewallConfigurationPanel.DefaultPublicPort")));
			this.firewallConfigurationPanel.DefaultPublicPort = ((int)(resources.GetObject("firewallConfigurationPanel.DefaultPublicPort")));
			this.firewallConfigurationPanel.DefaultFixedPort = ((int)(resources.GetObject("firewallConfigurationPanel.DefaultFixedPort")));
			this.firewallConfigurationPanel.DefaultListenPort = ((int)(resources.GetObject("firewallConfigurationPanel.DefaultListenPort")));
			this.firewallConfigurationPanel.DefaultListenPortValue = ((int)(resources.GetObject("firewallConfigurationPanel.DefaultListenPortValue")));
			this.firewallConfigurationPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("firewallConfigurationPanel.Dock")));
			this.firewallConfigurationPanel.Enabled = ((bool)(resources.GetObject("firewallConfigurationPanel.Enabled")));
			this.firewallConfigurationPanel.Font = ((System.Drawing.Font)(resources.GetObject("firewallConfigurationPanel.Font")));
			this.firewallConfigurationPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("firewallConfigurationPanel.ImeMode")));
			this.firewallConfigurationPanel.IsDefaultDynamicPort = ((bool)(resources.GetObject("firewallConfigurationPanel.IsDefaultDynamicPort")));
			this.firewallConfigurationPanel.ListenPort = ((int)(resources.GetObject("firewallConfigurationPanel.ListenPort")));
			this.firewallConfigurationPanel.Location = ((System.Drawing.Point)(resources.GetObject("firewallConfigurationPanel.Location")));
			this.firewallConfigurationPanel.Name = "firewallConfigurationPanel";
			this.firewallConfigurationPanel.PermissionName = null;
			this.firewallConfigurationPanel.PublicPort = ((int)(resources.GetObject("firewallConfigurationPanel.PublicPort")));
			this.firewallConfigurationPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("firewallConfigurationPanel.RightToLeft")));
			this.firewallConfigurationPanel.Size = ((System.Drawing.Size)(resources.GetObject("firewallConfigurationPanel.Size")));
			this.firewallConfigurationPanel.TabIndex = ((int)(resources.GetObject("firewallConfigurationPanel.TabIndex")));
			this.firewallConfigurationPanel.Visible = ((bool)(resources.GetObject("firewallConfigurationPanel.Visible")));
			// 
			// WizardConfigureFirewallControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.firewallConfigurationPanel);
			this.Controls.Add(this.checkKeepConfiguration);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardConfigureFirewallControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.checkKeepConfiguration, 0);
			this.Controls.SetChildIndex(this.firewallConfigurationPanel, 0);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keeping the configuration disables the panel. Setting Checked raises CheckedChanged only
		/// when the value changes, so the handler calls back here once with the same value and the
		/// loop stops.
		/// </summary>
		private void KeepConfiguration(bool keep)
		{
			this.firewallConfigurationPanel.Enabled = !keep;
			this.checkKeepConfiguration.Checked = keep;
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);
			e.StateBag["KeepConfiguration"] = this.checkKeepConfiguration.Checked;
			this.firewallConfigurationPanel.SaveSettings(null);
			e.StateBag["AutoConfiguration"] = this.firewallConfigurationPanel.AutomaticConfiguration;
			e.StateBag["EnableFirewall"] = this.firewallConfigurationPanel.FirewallEnabled;
			// Automatic configuration stores null ports, so the next OnUpdateControls falls back
			// to Constants.DefaultPort for both.
			if (this.firewallConfigurationPanel.AutomaticConfiguration)
			{
				e.StateBag["InternalPort"] = null;
				e.StateBag["ExternalPort"] = null;
			}
			else
			{
				e.StateBag["InternalPort"] = this.firewallConfigurationPanel.ListenPort;
				e.StateBag["ExternalPort"] = this.firewallConfigurationPanel.PublicPort;
			}
		}

		private int internalPort = Constants.DefaultPort;
		private int externalPort = Constants.DefaultPort;
		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);
			Gardatra.Net.Configuration.FirewallConfiguration fc = (Gardatra.Net.Configuration.FirewallConfiguration)e.StateBag["FirewallConfiguration"];
			// Reset on every visit so that a port missing from the bag reverts to the default
			// instead of keeping an earlier value.
			internalPort = Constants.DefaultPort;
			externalPort = Constants.DefaultPort;
			if (e.StateBag["ExternalPort"] != null)
			{
				externalPort = (int)e.StateBag["ExternalPort"];
			}
			if (e.StateBag["InternalPort"] != null)
			{
				internalPort = (int)e.StateBag["InternalPort"];
			}
			// The bag must hold a bool here, because unboxing null throws. A first install
			// disables and unchecks the checkbox; otherwise the saved choice is restored, and
			// keeping is the default when none was saved.
			if ((bool)e.StateBag["ApplicationFirstInstall"])
			{
				this.checkKeepConfiguration.Enabled = false;
				this.KeepConfiguration(false);
			}
			else
			{
				this.checkKeepConfiguration.Enabled = true;
				if (e.StateBag["KeepConfiguration"] != null)
				{ 
					this.KeepConfiguration((bool)e.StateBag["KeepConfiguration"]); 
				}
				else
				{
					this.KeepConfiguration(true);
				}
			}
			// Every default and current port gets the same pair. For example, ExternalPort 8080
			// with no InternalPort gives public 8080 and listen Constants.DefaultPort.
			// LoadSettings then applies fc after these values.
			this.firewallConfigurationPanel.DefaultListenPort = internalPort;
			this.firewallConfigurationPanel.DefaultPublicPort = externalPort;
			this.firewallConfigurationPanel.DefaultListenPortValue = internalPort;
			this.firewallConfigurationPanel.DefaultPublicPortValue = externalPort;
			this.firewallConfigurationPanel.ListenPort = internalPort;
			this.firewallConfigurationPanel.PublicPort = externalPort;
			this.firewallConfigurationPanel.IsDefaultDynamicPort = true;
			this.firewallConfigurationPanel.DefaultFixedPort = internalPort;
			this.firewallConfigurationPanel.LoadSettings(fc);
		}

		private void checkKeepConfiguration_CheckedChanged(object sender, System.EventArgs e)
		{
			this.KeepConfiguration(this.checkKeepConfiguration.Checked);
		}

		private System.Windows.Forms.CheckBox checkKeepConfiguration;
		private Gardatra.Windows.Forms.FirewallConfigurationPanel firewallConfigurationPanel;
		private System.ComponentModel.IContainer components = null;
	}
}
