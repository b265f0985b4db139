/*
 * A configuration sheet that shows a description and a group of five links, each of which sends
 * the enclosing configuration dialog to a more specific network sheet. The constructor builds the
 * controls first, loading most of their layout and text from localized resources, and then adjusts
 * each link's clickable area. Each click handler navigates by sheet type and then marks its own
 * link as visited. ShowHelp opens a help page in a browser and ignores any failure.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.Client.Resources;
using AlmeLor.Client.Helpers;

using IOPath = System.IO.Path;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class NetworkSectionSheet : ConfigurationSheetBase
    {
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.GroupBox taskBox;
        private System.Windows.Forms.LinkLabel advancedNetworkLink;
        private System.Windows.Forms.LinkLabel bandwidthLink;
        private System.Windows.Forms.LinkLabel firewallLink;
        private System.Windows.Forms.LinkLabel httpProxyLink;
        private System.Windows.Forms.LinkLabel p2pProxyLink;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// SetLinkArea has to run after InitializeComponent, because the link fields are null until
        /// then. Running it afterwards also means it takes effect over the LinkArea values that
        /// InitializeComponent loads from resources.
        /// </summary>
        public NetworkSectionSheet() : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Set link areas
            UIHelper.SetLinkArea( bandwidthLink );
            UIHelper.SetLinkArea( firewallLink );
            UIHelper.SetLinkArea( httpProxyLink );
            UIHelper.SetLinkArea( p2pProxyLink );
            UIHelper.SetLinkArea( advancedNetworkLink );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Contained components are released only on an explicit Dispose. The null check covers
            // the case where no container was ever created.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Implementation

        public override void ShowHelp()
        {
            // Any exception from looking up the help URL or launching the browser is swallowed, so
            // a help failure never reaches the dialog.
            try
            {
                Gardatra.Net.WebBrowser.Launch( HelpHelper.GetHelpUrl( HelpCategory.Settings, HelpTopic.Connection ) );
            }
            catch 
            {
            }
        }
        #endregion

        #region Events
        private void bandwidthLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link is marked visited only after Navigate returns, so it stays unvisited if
            // navigation throws. The other four handlers follow the same pattern.
            ConfigurationDialog.Navigate( typeof( BandwidthConfigurationSheet ) );
            bandwidthLink.LinkVisited = true;

        }

        private void advancedNetworkLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ConfigurationDialog.Navigate( typeof( AdvancedNetworkConfigurationSheet ) );
            advancedNetworkLink.LinkVisited = true;
        }

        private void firewallLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ConfigurationDialog.Navigate( typeof( FirewallConfigurationSheet ) );
            firewallLink.LinkVisited = true;
        }

        private void httpProxyLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ConfigurationDialog.Navigate( typeof( WebProxyConfigurationSheet ) );
            httpProxyLink.LinkVisited = true;
        }

        private void p2pProxyLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ConfigurationDialog.Navigate( typeof( P2PProxyConfigurationSheet ) );
            p2pProxyLink.LinkVisited = true;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NetworkSectionSheet));
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.advancedNetworkLink = new System.Windows.Forms.LinkLabel();
            this.taskBox = new System.Windows.Forms.GroupBox();
            this.bandwidthLink = new System.Windows.Forms.LinkLabel();
            this.firewallLink = new System.Windows.Forms.LinkLabel();
            this.httpProxyLink = new System.Windows.Forms.LinkLabel();
            this.p2pProxyLink = new System.Windows.Forms.LinkLabel();
            this.taskBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AccessibleDescription = resources.GetString("descriptionLabel.AccessibleDescription");
            this.descriptionLabel.AccessibleName = resources.GetString("descriptionLabel.AccessibleName");
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabel.Anchor")));
            this.descriptionLabel.AutoSize = ((bool)(resources.GetObject("descriptionLabel.AutoSize")));
            this.descriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabel.Dock")));
            this.descriptionLabel.Enabled = ((bool)(resources.GetObject("descriptionLabel.Enabled")));
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Font")));
            this.descriptionLabel.ForeColor = System.Drawing.Color.Teal;
            this.descriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabel.Image")));
            this.descriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.ImageAlign")));
            this.descriptionLabel.ImageIndex = ((int)(resources.GetObject("descriptionLabel.ImageIndex")));
            this.descriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionLabel.ImeMode")));
            this.descriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("descriptionLabel.Location")));
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionLabel.RightToLeft")));
            this.descriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("descriptionLabel.Size")));
            this.descriptionLabel.TabIndex = ((int)(resources.GetObject("descriptionLabel.TabIndex")));
            this.descriptionLabel.Text = resources.GetString("descriptionLabel.Text");
            this.descriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.TextAlign")));
            this.descriptionLabel.Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
            this.descriptionLabel.UseMnemonic = false;
            // 
            // advancedNetworkLink
            // 
            this.advancedNetworkLink.AccessibleDescription = resources.GetString("advancedNetworkLink.AccessibleDescription");
            this.advancedNetworkLink.AccessibleName = resources.GetString("advancedNetworkLink.AccessibleName");
            this.advancedNetworkLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("advancedNetworkLink.Anchor")));
            this.advancedNetworkLink.AutoSize = ((bool)(resources.GetObject("advancedNetworkLink.AutoSize")));
            this.advancedNetworkLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("advancedNetworkLink.Dock")));
            this.advancedNetworkLink.Enabled = ((bool)(resources.GetObject("advancedNetworkLink.Enabled")));
            this.advancedNetworkLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.advancedNetworkLink.Font = ((System.Drawing.Font)(resources.GetObject("advancedNetworkLink.Font")));
            this.advancedNetworkLink.Image = ((System.Drawing.Image)(resources.GetObject("advancedNetworkLink.Image")));
            this.advancedNetworkLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("advancedNetworkLink.ImageAlign")));
            this.advancedNetworkLink.ImageIndex = ((int)(resources.GetObject("advancedNetworkLink.ImageIndex")));
            this.advancedNetworkLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("advancedNetworkLink.ImeMode")));
            this.advancedNetworkLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("advancedNetworkLink.LinkArea")));
            this.advancedNetworkLink.Location = ((System.Drawing.Point)(resources.GetObject("advancedNetworkLink.Location")));
            this.advancedNetworkLink.Name = "advancedNetworkLink";
            this.advancedNetworkLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("advancedNetworkLink.RightToLeft")));
            this.advancedNetworkLink.Size = ((System.Drawing.Size)(resources.GetObject("advancedNetworkLink.Size")));
            this.advancedNetworkLink.TabIndex = ((int)(resources.GetObject("advancedNetworkLink.TabIndex")));
            this.advancedNetworkLink.TabStop = true;
            this.advancedNetworkLink.Text = resources.GetString("advancedNetworkLink.Text");
            this.advancedNetworkLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("advancedNetworkLink.TextAlign")));
            this.advancedNetworkLink.Visible = ((bool)(resources.GetObject("advancedNetworkLink.Visible")));
            this.advancedNetworkLink.UseMnemonic = false;
            this.advancedNetworkLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.advancedNetworkLink_LinkClicked);
            // 
            // taskBox
            // 
            this.taskBox.AccessibleDescription = resources.GetString("taskBox.AccessibleDescription");
            this.taskBox.AccessibleName = resources.GetString("taskBox.AccessibleName");
            this.taskBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("taskBox.Anchor")));
            this.taskBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("taskBox.BackgroundImage")));
            this.taskBox.Controls.Add(this.advancedNetworkLink);
            this.taskBox.Controls.Add(this.bandwidthLink);
            this.taskBox.Controls.Add(this.firewallLink);
            this.taskBox.Controls.Add(this.httpProxyLink);
            this.taskBox.Controls.Add(this.p2pProxyLink);
            this.taskBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("taskBox.Dock")));
            this.taskBox.Enabled = ((bool)(resources.GetObject("taskBox.Enabled")));
            this.taskBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.taskBox.Font = ((System.Drawing.Font)(resources.GetObject("taskBox.Font")));
            this.taskBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("taskBox.ImeMode")));
            this.taskBox.Location = ((System.Drawing.Point)(resources.GetObject("taskBox.Location")));
            this.taskBox.Name = "taskBox";
            this.taskBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("taskBox.RightToLeft")));
            this.taskBox.Size = ((System.Drawing.Size)(resources.GetObject("taskBox.Size")));
            this.taskBox.TabIndex = ((int)(resources.GetObject("taskBox.TabIndex")));
            this.taskBox.TabStop = false;
            this.taskBox.Text = resources.GetString("taskBox.Text");
            this.taskBox.Visible = ((bool)(resources.GetObject("taskBox.Visible")));
            // 
            // bandwidthLink
            // 
            this.bandwidthLink.AccessibleDescription = resources.GetString("bandwidthLink.AccessibleDescription");
            this.bandwidthLink.AccessibleName = resources.GetString("bandwidthLink.AccessibleName");
            this.bandwidthLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bandwidthLink.Anchor")));
            this.bandwidthLink.AutoSize = ((bool)(resources.GetObject("bandwidthLink.AutoSize")));
            this.bandwidthLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bandwidthLink.Dock")));
            this.bandwidthLink.Enabled = ((bool)(resources.GetObject("bandwidthLink.Enabled")));
            this.bandwidthLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bandwidthLink.Font = ((System.Drawing.Font)(resources.GetObject("bandwidthLink.Font")));
            this.bandwidthLink.Image = ((System.Drawing.Image)(resources.GetObject("bandwidthLink.Image")));
            this.bandwidthLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bandwidthLink.ImageAlign")));
            this.bandwidthLink.ImageIndex = ((int)(resources.GetObject("bandwidthLink.ImageIndex")));
            this.bandwidthLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bandwidthLink.ImeMode")));
            this.bandwidthLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("bandwidthLink.LinkArea")));
            this.bandwidthLink.Location = ((System.Drawing.Point)(resources.GetObject("bandwidthLink.Location")));
            this.bandwidthLink.Name = "bandwidthLink";
            this.bandwidthLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bandwidthLink.RightToLeft")));
            this.bandwidthLink.Size = ((System.Drawing.Size)(resources.GetObject("bandwidthLink.Size")));
            this.bandwidthLink.TabIndex = ((int)(resources.GetObject("bandwidthLink.TabIndex")));
            this.bandwidthLink.TabStop = true;
            this.bandwidthLink.Text = resources.GetString("bandwidthLink.Text");
            this.bandwidthLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bandwidthLink.TextAlign")));
            this.bandwidthLink.Visible = ((bool)(resources.GetObject("bandwidthLink.Visible")));
            this.bandwidthLink.UseMnemonic = false;
            this.bandwidthLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bandwidthLink_LinkClicked);
            // 
            // firewallLink
            // 
            this.firewallLink.AccessibleDescription = resources.GetString("firewallLink.AccessibleDescription");
            this.firewallLink.AccessibleName = resources.GetString("firewallLink.AccessibleName");
            this.firewallLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("firewallLink.Anchor")));
            this.firewallLink.AutoSize = ((bool)(resources.GetObject("firewallLink.AutoSize")));
            this.firewallLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("firewallLink.Dock")));
            this.firewallLink.Enabled = ((bool)(resources.GetObject("firewallLink.Enabled")));
            this.firewallLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.firewallLink.Font = ((System.Drawing.Font)(resources.GetObject("firewallLink.Font")));
            this.firewallLink.Image = ((System.Drawing.Image)(resources.GetObject("firewallLink.Image")));
            this.firewallLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("firewallLink.ImageAlign")));
            this.firewallLink.ImageIndex = ((int)(resources.GetObject("firewallLink.ImageIndex")));
            this.firewallLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("firewallLink.ImeMode")));
            this.firewallLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("firewallLink.LinkArea")));
            this.firewallLink.Location = ((System.Drawing.Point)(resources.GetObject("firewallLink.Location")));
            this.firewallLink.Name = "firewallLink";
            this.firewallLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("firewallLink.RightToLeft")));
            this.firewallLink.Size = ((System.Drawing.Size)(resources.GetObject("firewallLink.Size")));
            this.firewallLink.TabIndex = ((int)(resources.GetObject("firewallLink.TabIndex")));
            this.firewallLink.TabStop = true;
            this.firewallLink.Text = resources.GetString("firewallLink.Text");
            this.firewallLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("firewallLink.TextAlign")));
            this.firewallLink.Visible = ((bool)(resources.GetObject("firewallLink.Visible")));
            this.firewallLink.UseMnemonic = false;
            this.firewallLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.firewallLink_LinkClicked);
            // 
            // httpProxyLink
            // 
            this.httpProxyLink.AccessibleDescription = resources.GetString("httpProxyLink.AccessibleDescription");
            this.httpProxyLink.AccessibleName = resources.GetString("httpProxyLink.AccessibleName");
            this.httpProxyLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("httpProxyLink.Anchor")));
            this.httpProxyLink.AutoSize = ((bool)(resources.GetObject("httpProxyLink.AutoSize")));
            this.httpProxyLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("httpProxyLink.Dock")));
            this.httpProxyLink.Enabled = ((bool)(resources.GetObject("httpProxyLink.Enabled")));
            this.httpProxyLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.httpProxyLink.Font = ((System.Drawing.Font)(resources.GetObject("httpProxyLink.Font")));
            this.httpProxyLink.Image = ((System.Drawing.Image)(resources.GetObject("httpProxyLink.Image")));
            this.httpProxyLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("httpProxyLink.ImageAlign")));
            this.httpProxyLink.ImageIndex = ((int)(resources.GetObject("httpProxyLink.ImageIndex")));
            this.httpProxyLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("httpProxyLink.ImeMode")));
            this.httpProxyLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("httpProxyLink.LinkArea")));
            this.httpProxyLink.Location = ((System.Drawing.Point)(resources.GetObject("httpProxyLink.Location")));
            this.httpProxyLink.Name = "httpProxyLink";
            this.httpProxyLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("httpProxyLink.RightToLeft")));
            this.httpProxyLink.Size = ((System.Drawing.Size)(resources.GetObject("httpProxyLink.Size")));
            this.httpProxyLink.TabIndex = ((int)(resources.GetObject("httpProxyLink.TabIndex")));
            this.httpProxyLink.TabStop = true;
            this.httpProxyLink.Text = resources.GetString("httpProxyLink.Text");
            this.httpProxyLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("httpProxyLink.TextAlign")));
            this.httpProxyLink.Visible = ((bool)(resources.GetObject("httpProxyLink.Visible")));
            this.httpProxyLink.UseMnemonic = false;
            this.httpProxyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.httpProxyLink_LinkClicked);
            // 
            // p2pProxyLink
            // 
            this.p2pProxyLink.AccessibleDescription = resources.GetString("p2pProxyLink.AccessibleDescription");
            this.p2pProxyLink.AccessibleName = resources.GetString("p2pProxyLink.AccessibleName");
            this.p2pProxyLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("p2pProxyLink.Anchor")));
            this.p2pProxyLink.AutoSize = ((bool)(resources.GetObject("p2pProxyLink.AutoSize")));
            this.p2pProxyLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("p2pProxyLink.Dock")));
            this.p2pProxyLink.Enabled = ((bool)(resources.GetObject("p2pProxyLink.Enabled")));
            this.p2pProxyLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.p2pProxyLink.Font = ((System.Drawing.Font)(resources.GetObject("p2pProxyLink.Font")));
            this.p2pProxyLink.Image = ((System.Drawing.Image)(resources.GetObject("p2pProxyLink.Image")));
            this.p2pProxyLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("p2pProxyLink.ImageAlign")));
            this.p2pProxyLink.ImageIndex = ((int)(resources.GetObject("p2pProxyLink.ImageIndex")));
            this.p2pProxyLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("p2pProxyLink.ImeMode")));
            this.p2pProxyLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("p2pProxyLink.LinkArea")));
            this.p2pProxyLink.Location = ((System.Drawing.Point)(resources.GetObject("p2pProxyLink.Location")));
            this.p2pProxyLink.Name = "p2pProxyLink";
            this.p2pProxyLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("p2pProxyLink.RightToLeft")));
            this.p2pProxyLink.Size = ((System.Drawing.Size)(resources.GetObject("p2pProxyLink.Size")));
            this.p2pProxyLink.TabIndex = ((int)(resources.GetObject("p2pProxyLink.TabIndex")));
            this.p2pProxyLink.TabStop = true;
            this.p2pProxyLink.Text = resources.GetString("p2pProxyLink.Text");
            this.p2pProxyLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("p2pProxyLink.TextAlign")));
            this.p2pProxyLink.Visible = ((bool)(resources.GetObject("p2pProxyLink.Visible")));
            this.p2pProxyLink.UseMnemonic = false;
            this.p2pProxyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.p2pProxyLink_LinkClicked);
            // 
            // NetworkSectionSheet
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Category = resources.GetString("$this.Category");
            this.Controls.Add(this.taskBox);
            this.Controls.Add(this.descriptionLabel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "NetworkSectionSheet";
            this.Priority = 4;
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.taskBox, 0);
            this.taskBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
