/*
 * Shows and saves firewall and router port settings, reading the current firewall configuration
 * off the UI thread. OnLoad and LoadSettings each set one bit of loadingMask, and LoadIfReady
 * starts AsyncLoadSettings on a pool thread only once both bits are set. AsyncLoadSettings passes
 * the configuration to ShowFirewallSettings, which moves back to the UI thread. There it fills the
 * panel from stored settings and constants, keeps the configuration and sets firewallReady.
 * SaveSettings writes the panel and settings only after that flag is set.
 */
using System;
using Gardatra;
using Gardatra.Net;
using Gardatra.Net.Configuration;
using Gardatra.Windows.Forms;
using System.Drawing;
using System.Windows.Forms;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.Client.Helpers;
using System.Threading;
using System.Runtime.Remoting.Messaging;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
  public sealed class FirewallConfigurationSheet : ConfigurationSheetBase
  {

    private System.Windows.Forms.GroupBox groupRouter;
		private System.Windows.Forms.CheckBox checkNATTraversal;
    private System.Windows.Forms.GroupBox groupFirewall;
    private Gardatra.Windows.Forms.FirewallConfigurationPanel firewallConfigurationPanel;
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.LinkLabel linkResetFirewall;

		private WaitingControl waitingFirewall;
		/// <summary>
		/// Bit 1 is set by OnLoad and bit 2 by LoadSettings, so the value is 3 once both have run,
		/// in either order.
		/// </summary>
		private int loadingMask = 0;
		/// <summary>
		/// Stays false until ShowFirewallSettings has filled the panel, so a save before then skips
		/// the panel and its designer port values of 0.
		/// </summary>
		private bool firewallReady = false;
		/// <summary>
		/// The object SaveSettings passes back to the panel, set just before firewallReady.
		/// </summary>
		private FirewallConfiguration configuration;
    private delegate void FirewallConfigurationDelegate(FirewallConfiguration firewall);

		public FirewallConfigurationSheet()
    {
      InitializeComponent();
      ParentCategory = typeof(NetworkSectionSheet);
      UIHelper.SetLinkArea(linkResetFirewall);
		}

    protected override void Dispose( bool disposing ) 
    {
      if( disposing ) 
      {
        if( components != null ) 
          components.Dispose();
      }
      base.Dispose( disposing );
    }

		public override void LoadSettings()
		{
			loadingMask |= 2;
			LoadIfReady();
			base.LoadSettings ();
		}

		public override void SaveSettings()
		{
			if (firewallReady)
			{
				try 
				{
          // The panel writes into the kept configuration first, so if it throws, none of the four
          // settings below are stored.
          firewallConfigurationPanel.SaveSettings(configuration);
          Settings.SetInt32Value("ListenPort", firewallConfigurationPanel.ListenPort);
          Settings.SetInt32Value("ExternalPort", firewallConfigurationPanel.PublicPort);
          Settings.SetBoolValue("IsBehindNat", firewallConfigurationPanel.IsBehindNat);
          Settings.SetBoolValue("AutoConfigureNat", this.checkNATTraversal.Checked);
				}
				catch (Exception ex) 
				{ 
					// A failure shows a warning and is logged, and base.SaveSettings still runs
					// afterwards.
					MessageBox.Show(this, Messages.Message[ResPreferences.FirewallError],Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ReportError (ex);
				}
				catch 
				{
				}
			}
			base.SaveSettings ();
		}
		
	  protected override void OnLoad(EventArgs e)
		{
			loadingMask |= 1;
			LoadIfReady();
			base.OnLoad (e);
		}
		
		[OneWay]
		private void AsyncLoadSettings()
		{
			// Runs on a pool thread, so reading FirewallConfiguration.Current does not hold up the
			// UI thread.
			ShowFirewallSettings(FirewallConfiguration.Current);
		}

		[OneWay]
		private void ShowFirewallSettings(FirewallConfiguration firewall)
		{
			// From the background load this re-posts itself with the same argument to the UI
			// thread and returns, so the code below touches controls only on that thread.
			if (InvokeRequired)
			{
				FirewallConfigurationDelegate fsd = new FirewallConfigurationDelegate(ShowFirewallSettings);
				BeginInvoke(fsd, new object[]{firewall});
				return;
			}

			checkNATTraversal.Checked = Settings.GetBoolValue("AutoConfigureNat", false);
			firewallConfigurationPanel.IsBehindNat = Settings.GetBoolValue("IsBehindNat", false);
			firewallConfigurationPanel.PermissionName = "AlmeLor";
			firewallConfigurationPanel.ListenPort =	Settings.GetInt32Value("ListenPort", false);
			firewallConfigurationPanel.DefaultListenPort = Settings.GetInt32DefaultValue("ListenPort");
			firewallConfigurationPanel.DefaultListenPortValue = Constants.DefaultInternalPort;
			firewallConfigurationPanel.PublicPort =	Settings.GetInt32Value("ExternalPort", false);
			firewallConfigurationPanel.DefaultPublicPort = Settings.GetInt32DefaultValue("ExternalPort");
			firewallConfigurationPanel.DefaultPublicPortValue = Constants.DefaultExternalPort;
			firewallConfigurationPanel.IsDefaultDynamicPort = Constants.IsDefaultDynamicPort;
			firewallConfigurationPanel.DefaultFixedPort = Constants.DefaultFixedPort;
			firewallConfigurationPanel.LoadSettings(firewall);
			configuration = firewall;
			// These two steps come last, so the sheet can save only once the panel is fully
			// filled.
			waitingFirewall.Visible = false;
			firewallReady = true;
		}

		private void LoadIfReady()
		{
			if (loadingMask == 3)
			{
				// Delegate BeginInvoke runs AsyncLoadSettings on a pool thread, and the null
				// callback means completion is never observed.
				new ThreadStart(AsyncLoadSettings).BeginInvoke(null, null);
			}
		}
    
    private static void ReportError (Exception ex)
    {
      // Any failure while writing the log is swallowed, so reporting cannot throw out of
      // SaveSettings.
      try
      {
        Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "UnhandledException");
        LogUtility.WriteState(log);
        string text = "An error occurred in FirewallConfiguration";
        log.WriteError("FirewallConfiguration", text, ex);
        LogUtility.FinalizeReport(log, LogReportFlags.None);
      }
      catch 
      {
      }
    }

		private void linkResetFirewall_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      // Resets the panel and the checkbox to defaults, which are only stored when SaveSettings
      // next runs.
      firewallConfigurationPanel.Reset();
			checkNATTraversal.Checked = Settings.Handler.GetBoolDefaultValue("AutoConfigureNat");
			linkResetFirewall.LinkVisited = true;
		}

		#region private void InitializeComponent()
    
		/// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FirewallConfigurationSheet));
      this.groupRouter = new System.Windows.Forms.GroupBox();
      this.checkNATTraversal = new System.Windows.Forms.CheckBox();
      this.groupFirewall = new System.Windows.Forms.GroupBox();
      this.firewallConfigurationPanel = new Gardatra.Windows.Forms.FirewallConfigurationPanel(this.components);
      this.linkResetFirewall = new System.Windows.Forms.LinkLabel();
      this.waitingFirewall = new AlmeLor.Client.Controls.WaitingControl(this.components);
      this.groupRouter.SuspendLayout();
      this.groupFirewall.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupRouter
      // 
      this.groupRouter.AccessibleDescription = resources.GetString("groupRouter.AccessibleDescription");
      this.groupRouter.AccessibleName = resources.GetString("groupRouter.AccessibleName");
      this.groupRouter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupRouter.Anchor")));
      this.groupRouter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupRouter.BackgroundImage")));
      this.groupRouter.Controls.Add(this.checkNATTraversal);
      this.groupRouter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupRouter.Dock")));
      this.groupRouter.Enabled = ((bool)(resources.GetObject("groupRouter.Enabled")));
      this.groupRouter.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupRouter.Font = ((System.Drawing.Font)(resources.GetObject("groupRouter.Font")));
      this.groupRouter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupRouter.ImeMode")));
      this.groupRouter.Location = ((System.Drawing.Point)(resources.GetObject("groupRouter.Location")));
      this.groupRouter.Name = "groupRouter";
      this.groupRouter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupRouter.RightToLeft")));
      this.groupRouter.Size = ((System.Drawing.Size)(resources.GetObject("groupRouter.Size")));
      this.groupRouter.TabIndex = ((int)(resources.GetObject("groupRouter.TabIndex")));
      this.groupRouter.TabStop = false;
      this.groupRouter.Text = resources.GetString("groupRouter.Text");
      this.groupRouter.Visible = ((bool)(resources.GetObject("groupRouter.Visible")));
      // 
      // checkNATTraversal
      // 
      this.checkNATTraversal.AccessibleDescription = resources.GetString("checkNATTraversal.AccessibleDescription");
      this.checkNATTraversal.AccessibleName = resources.GetString("checkNATTraversal.AccessibleName");
      this.checkNATTraversal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkNATTraversal.Anchor")));
      this.checkNATTraversal.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkNATTraversal.Appearance")));
      this.checkNATTraversal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkNATTraversal.BackgroundImage")));
      this.checkNATTraversal.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNATTraversal.CheckAlign")));
      this.checkNATTraversal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkNATTraversal.Dock")));
      this.checkNATTraversal.Enabled = ((bool)(resources.GetObject("checkNATTraversal.Enabled")));
      this.checkNATTraversal.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkNATTraversal.FlatStyle")));
      this.checkNATTraversal.Font = ((System.Drawing.Font)(resources.GetObject("checkNATTraversal.Font")));
      this.checkNATTraversal.Image = ((System.Drawing.Image)(resources.GetObject("checkNATTraversal.Image")));
      this.checkNATTraversal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNATTraversal.ImageAlign")));
      this.checkNATTraversal.ImageIndex = ((int)(resources.GetObject("checkNATTraversal.ImageIndex")));
      this.checkNATTraversal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkNATTraversal.ImeMode")));
      this.checkNATTraversal.Location = ((System.Drawing.Point)(resources.GetObject("checkNATTraversal.Location")));
      this.checkNATTraversal.Name = "checkNATTraversal";
      this.checkNATTraversal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkNATTraversal.RightToLeft")));
      this.checkNATTraversal.Size = ((System.Drawing.Size)(resources.GetObject("checkNATTraversal.Size")));
      this.checkNATTraversal.TabIndex = ((int)(resources.GetObject("checkNATTraversal.TabIndex")));
      this.checkNATTraversal.Text = resources.GetString("checkNATTraversal.Text");
      this.checkNATTraversal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNATTraversal.TextAlign")));
      this.checkNATTraversal.Visible = ((bool)(resources.GetObject("checkNATTraversal.Visible")));
      // 
      // groupFirewall
      // 
      this.groupFirewall.AccessibleDescription = resources.GetString("groupFirewall.AccessibleDescription");
      this.groupFirewall.AccessibleName = resources.GetString("groupFirewall.AccessibleName");
      this.groupFirewall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupFirewall.Anchor")));
      this.groupFirewall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupFirewall.BackgroundImage")));
      this.groupFirewall.Controls.Add(this.firewallConfigurationPanel);
      this.groupFirewall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupFirewall.Dock")));
      this.groupFirewall.Enabled = ((bool)(resources.GetObject("groupFirewall.Enabled")));
      this.groupFirewall.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupFirewall.Font = ((System.Drawing.Font)(resources.GetObject("groupFirewall.Font")));
      this.groupFirewall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupFirewall.ImeMode")));
      this.groupFirewall.Location = ((System.Drawing.Point)(resources.GetObject("groupFirewall.Location")));
      this.groupFirewall.Name = "groupFirewall";
      this.groupFirewall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupFirewall.RightToLeft")));
      this.groupFirewall.Size = ((System.Drawing.Size)(resources.GetObject("groupFirewall.Size")));
      this.groupFirewall.TabIndex = ((int)(resources.GetObject("groupFirewall.TabIndex")));
      this.groupFirewall.TabStop = false;
      this.groupFirewall.Text = resources.GetString("groupFirewall.Text");
      this.groupFirewall.Visible = ((bool)(resources.GetObject("groupFirewall.Visible")));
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
      this.firewallConfigurationPanel.DefaultPublicPort = 0;
      this.firewallConfigurationPanel.DefaultPublicPortValue = 0;
      this.firewallConfigurationPanel.DefaultFixedPort = 0;
      this.firewallConfigurationPanel.DefaultListenPort = 0;
      this.firewallConfigurationPanel.DefaultListenPortValue = 0;
      this.firewallConfigurationPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("firewallConfigurationPanel.Dock")));
      this.firewallConfigurationPanel.Enabled = ((bool)(resources.GetObject("firewallConfigurationPanel.Enabled")));
      this.firewallConfigurationPanel.PublicPort = 0;
      this.firewallConfigurationPanel.Font = ((System.Drawing.Font)(resources.GetObject("firewallConfigurationPanel.Font")));
      this.firewallConfigurationPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("firewallConfigurationPanel.ImeMode")));
      this.firewallConfigurationPanel.IsDefaultDynamicPort = false;
      this.firewallConfigurationPanel.ListenPort = 0;
      this.firewallConfigurationPanel.Location = ((System.Drawing.Point)(resources.GetObject("firewallConfigurationPanel.Location")));
      this.firewallConfigurationPanel.Name = "firewallConfigurationPanel";
      this.firewallConfigurationPanel.PermissionName = null;
      this.firewallConfigurationPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("firewallConfigurationPanel.RightToLeft")));
      this.firewallConfigurationPanel.Size = ((System.Drawing.Size)(resources.GetObject("firewallConfigurationPanel.Size")));
      this.firewallConfigurationPanel.TabIndex = ((int)(resources.GetObject("firewallConfigurationPanel.TabIndex")));
      this.firewallConfigurationPanel.Visible = ((bool)(resources.GetObject("firewallConfigurationPanel.Visible")));
      // 
      // linkResetFirewall
      // 
      this.linkResetFirewall.AccessibleDescription = resources.GetString("linkResetFirewall.AccessibleDescription");
      this.linkResetFirewall.AccessibleName = resources.GetString("linkResetFirewall.AccessibleName");
      this.linkResetFirewall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetFirewall.Anchor")));
      this.linkResetFirewall.AutoSize = ((bool)(resources.GetObject("linkResetFirewall.AutoSize")));
      this.linkResetFirewall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetFirewall.Dock")));
      this.linkResetFirewall.Enabled = ((bool)(resources.GetObject("linkResetFirewall.Enabled")));
      this.linkResetFirewall.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.linkResetFirewall.Font = ((System.Drawing.Font)(resources.GetObject("linkResetFirewall.Font")));
      this.linkResetFirewall.Image = ((System.Drawing.Image)(resources.GetObject("linkResetFirewall.Image")));
      this.linkResetFirewall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetFirewall.ImageAlign")));
      this.linkResetFirewall.ImageIndex = ((int)(resources.GetObject("linkResetFirewall.ImageIndex")));
      this.linkResetFirewall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetFirewall.ImeMode")));
      this.linkResetFirewall.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetFirewall.LinkArea")));
      this.linkResetFirewall.Location = ((System.Drawing.Point)(resources.GetObject("linkResetFirewall.Location")));
      this.linkResetFirewall.Name = "linkResetFirewall";
      this.linkResetFirewall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetFirewall.RightToLeft")));
      this.linkResetFirewall.Size = ((System.Drawing.Size)(resources.GetObject("linkResetFirewall.Size")));
      this.linkResetFirewall.TabIndex = ((int)(resources.GetObject("linkResetFirewall.TabIndex")));
      this.linkResetFirewall.TabStop = true;
      this.linkResetFirewall.Text = resources.GetString("linkResetFirewall.Text");
      this.linkResetFirewall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetFirewall.TextAlign")));
      this.linkResetFirewall.Visible = ((bool)(resources.GetObject("linkResetFirewall.Visible")));
      this.linkResetFirewall.UseMnemonic = false;
      this.linkResetFirewall.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetFirewall_LinkClicked);
      // 
      // waitingFirewall
      // 
      this.waitingFirewall.AccessibleDescription = resources.GetString("waitingFirewall.AccessibleDescription");
      this.waitingFirewall.AccessibleName = resources.GetString("waitingFirewall.AccessibleName");
      this.waitingFirewall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("waitingFirewall.Anchor")));
      this.waitingFirewall.BackColor = System.Drawing.SystemColors.Control;
      this.waitingFirewall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("waitingFirewall.BackgroundImage")));
      this.waitingFirewall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("waitingFirewall.Dock")));
      this.waitingFirewall.Enabled = ((bool)(resources.GetObject("waitingFirewall.Enabled")));
      this.waitingFirewall.Font = ((System.Drawing.Font)(resources.GetObject("waitingFirewall.Font")));
      this.waitingFirewall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("waitingFirewall.ImeMode")));
      this.waitingFirewall.Location = ((System.Drawing.Point)(resources.GetObject("waitingFirewall.Location")));
      this.waitingFirewall.Name = "waitingFirewall";
      this.waitingFirewall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("waitingFirewall.RightToLeft")));
      this.waitingFirewall.Size = ((System.Drawing.Size)(resources.GetObject("waitingFirewall.Size")));
      this.waitingFirewall.TabIndex = ((int)(resources.GetObject("waitingFirewall.TabIndex")));
      this.waitingFirewall.Text = resources.GetString("waitingFirewall.Text");
      this.waitingFirewall.Visible = ((bool)(resources.GetObject("waitingFirewall.Visible")));
      // 
      // FirewallConfigurationSheet
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Category = resources.GetString("$this.Category");
      this.Controls.Add(this.waitingFirewall);
      this.Controls.Add(this.groupRouter);
      this.Controls.Add(this.groupFirewall);
      this.Controls.Add(this.linkResetFirewall);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "FirewallConfigurationSheet";
      this.Priority = 3;
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.Title = resources.GetString("$this.Title");
      this.Controls.SetChildIndex(this.linkResetFirewall, 0);
      this.Controls.SetChildIndex(this.groupFirewall, 0);
      this.Controls.SetChildIndex(this.groupRouter, 0);
      this.Controls.SetChildIndex(this.waitingFirewall, 0);
      this.groupRouter.ResumeLayout(false);
      this.groupFirewall.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion
  }
}
