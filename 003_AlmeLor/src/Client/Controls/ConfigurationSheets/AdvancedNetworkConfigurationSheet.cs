/*
 * Shows and edits three settings: the server address, the service name and the network thread
 * priority. LoadSettings copies values from Settings into two text boxes and a drop-down list, and
 * SaveSettings writes them back under the same keys. The default link only refills the controls,
 * so nothing reaches Settings until SaveSettings runs. The constructor must call
 * InitializeComponent first, because every control field is null until it has built them from the
 * resources.
 */
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using AlmeLor.Client;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
    /// <summary>
    /// This sheet defines what are the advance network configurations.
    /// </summary>
    public sealed class AdvancedNetworkConfigurationSheet : ConfigurationSheetBase
    {
        /// <summary>
        /// The data transfert settings group.
        /// </summary>
        private System.Windows.Forms.GroupBox groupDataTranfert;
        /// <summary>
        /// Data transfert speed... text.
        /// </summary>
        private System.Windows.Forms.Label labelDataTransfert;
        /// <summary>
        /// Network tasks priority list.
        /// </summary>
        private System.Windows.Forms.ComboBox comboPriorities;
        /// <summary>
        /// Service address settings group.
        /// </summary>
        private System.Windows.Forms.GroupBox groupServiceAddress;
        /// <summary>
        /// Server asress input.
        /// </summary>
        private System.Windows.Forms.TextBox textServer;
        /// <summary>
        /// Server address text.
        /// </summary>
        private System.Windows.Forms.Label labelServerAddress;
        /// <summary>
        /// Service name text.
        /// </summary>
        private System.Windows.Forms.Label labelService;
        /// <summary>
        /// Service name input.
        /// </summary>
        private System.Windows.Forms.TextBox textService;
        /// <summary>
        /// Reset to default server link.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkDefaultServer;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
		/// Constructeur.
		/// </summary>
		public AdvancedNetworkConfigurationSheet()
            : base()
        {
            // Required for designer support.
            InitializeComponent();

            // Ties this sheet to NetworkSectionSheet as its parent category, after the designer
            // code has set the sheet's own properties.
            ParentCategory = typeof(NetworkSectionSheet);

            // Must follow InitializeComponent, since linkDefaultServer is null before that call.
            UIHelper.SetLinkArea(linkDefaultServer);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container exists only if the designer created components, and it is disposed
			// only on an explicit Dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs on both paths so the base control always releases its own resources.
			base.Dispose(disposing);
		}


        /// <summary>
        /// Load variables into their controls.
        /// </summary>
        public override void LoadSettings()
        {
            // Load service address.
            textServer.Text = Settings["ServerAddress", false];

            // Load service name.
            textService.Text = Settings["ServiceName", false];

            // Load network tasks priority.
            comboPriorities.SelectedIndex = Settings.GetInt32Value("NetworkThreadsPriority", false);

            // The stored priority is used directly as a list index, so it must be -1, 0, 1 or 2
            // for the three items; for example, 1 selects the second item, and any other value
            // makes the combo box throw.
            base.LoadSettings();
        }

        /// <summary>
        /// Save all contols to their variables.
        /// </summary>
        public override void SaveSettings()
        {
            // Save service address.
            Settings["ServerAddress"] = textServer.Text;

            // Save service name.
            Settings["ServiceName"] = textService.Text;

            // Save the network tasks priority.
            Settings.SetInt32Value("NetworkThreadsPriority", comboPriorities.SelectedIndex);

            // SelectedIndex is saved as is, so the item order in the resources fixes the meaning
            // of each stored number.
            base.SaveSettings();
        }

        /// <summary>
        /// Default server field clicked.
        /// </summary>
        /// <param name="sender">The link</param>
        /// <param name="e">Information about the clicked link.</param>
        private void linkDefaultServer_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            textServer.Text = Settings.GetDefaultValue("ServerAddress");
            textService.Text = Settings.GetDefaultValue("ServiceName");
            // The default priority must also fall within -1 to 2, or the assignment throws.
            comboPriorities.SelectedIndex = Settings.GetInt32DefaultValue("NetworkThreadsPriority");
            // Marks the link as visited so it shows that the defaults were applied.
            linkDefaultServer.LinkVisited = true;
        }

        #region Designer Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedNetworkConfigurationSheet));
			this.groupDataTranfert = new System.Windows.Forms.GroupBox();
			this.labelDataTransfert = new System.Windows.Forms.Label();
			this.comboPriorities = new System.Windows.Forms.ComboBox();
			this.groupServiceAddress = new System.Windows.Forms.GroupBox();
			this.textServer = new System.Windows.Forms.TextBox();
			this.labelServerAddress = new System.Windows.Forms.Label();
			this.labelService = new System.Windows.Forms.Label();
			this.textService = new System.Windows.Forms.TextBox();
			this.linkDefaultServer = new System.Windows.Forms.LinkLabel();
			this.groupDataTranfert.SuspendLayout();
			this.groupServiceAddress.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupDataTranfert
			// 
			this.groupDataTranfert.AccessibleDescription = resources.GetString("groupDataTranfert.AccessibleDescription");
			this.groupDataTranfert.AccessibleName = resources.GetString("groupDataTranfert.AccessibleName");
			this.groupDataTranfert.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupDataTranfert.Anchor")));
			this.groupDataTranfert.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupDataTranfert.BackgroundImage")));
			this.groupDataTranfert.Controls.Add(this.labelDataTransfert);
			this.groupDataTranfert.Controls.Add(this.comboPriorities);
			this.groupDataTranfert.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupDataTranfert.Dock")));
			this.groupDataTranfert.Enabled = ((bool)(resources.GetObject("groupDataTranfert.Enabled")));
			this.groupDataTranfert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupDataTranfert.Font = ((System.Drawing.Font)(resources.GetObject("groupDataTranfert.Font")));
			this.groupDataTranfert.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupDataTranfert.ImeMode")));
			this.groupDataTranfert.Location = ((System.Drawing.Point)(resources.GetObject("groupDataTranfert.Location")));
			this.groupDataTranfert.Name = "groupDataTranfert";
			this.groupDataTranfert.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupDataTranfert.RightToLeft")));
			this.groupDataTranfert.Size = ((System.Drawing.Size)(resources.GetObject("groupDataTranfert.Size")));
			this.groupDataTranfert.TabIndex = ((int)(resources.GetObject("groupDataTranfert.TabIndex")));
			this.groupDataTranfert.TabStop = false;
			this.groupDataTranfert.Text = resources.GetString("groupDataTranfert.Text");
			this.groupDataTranfert.Visible = ((bool)(resources.GetObject("groupDataTranfert.Visible")));
			// 
			// labelDataTransfert
			// 
			this.labelDataTransfert.AccessibleDescription = resources.GetString("labelDataTransfert.AccessibleDescription");
			this.labelDataTransfert.AccessibleName = resources.GetString("labelDataTransfert.AccessibleName");
			this.labelDataTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDataTransfert.Anchor")));
			this.labelDataTransfert.AutoSize = ((bool)(resources.GetObject("labelDataTransfert.AutoSize")));
			this.labelDataTransfert.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDataTransfert.Dock")));
			this.labelDataTransfert.Enabled = ((bool)(resources.GetObject("labelDataTransfert.Enabled")));
			this.labelDataTransfert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDataTransfert.Font = ((System.Drawing.Font)(resources.GetObject("labelDataTransfert.Font")));
			this.labelDataTransfert.Image = ((System.Drawing.Image)(resources.GetObject("labelDataTransfert.Image")));
			this.labelDataTransfert.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDataTransfert.ImageAlign")));
			this.labelDataTransfert.ImageIndex = ((int)(resources.GetObject("labelDataTransfert.ImageIndex")));
			this.labelDataTransfert.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDataTransfert.ImeMode")));
			this.labelDataTransfert.Location = ((System.Drawing.Point)(resources.GetObject("labelDataTransfert.Location")));
			this.labelDataTransfert.Name = "labelDataTransfert";
			this.labelDataTransfert.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDataTransfert.RightToLeft")));
			this.labelDataTransfert.Size = ((System.Drawing.Size)(resources.GetObject("labelDataTransfert.Size")));
			this.labelDataTransfert.TabIndex = ((int)(resources.GetObject("labelDataTransfert.TabIndex")));
			this.labelDataTransfert.Text = resources.GetString("labelDataTransfert.Text");
			this.labelDataTransfert.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDataTransfert.TextAlign")));
			this.labelDataTransfert.UseMnemonic = false;
			this.labelDataTransfert.Visible = ((bool)(resources.GetObject("labelDataTransfert.Visible")));
			// 
			// comboPriorities
			// 
			this.comboPriorities.AccessibleDescription = resources.GetString("comboPriorities.AccessibleDescription");
			this.comboPriorities.AccessibleName = resources.GetString("comboPriorities.AccessibleName");
			this.comboPriorities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboPriorities.Anchor")));
			this.comboPriorities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboPriorities.BackgroundImage")));
			this.comboPriorities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboPriorities.Dock")));
			this.comboPriorities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPriorities.Enabled = ((bool)(resources.GetObject("comboPriorities.Enabled")));
			this.comboPriorities.Font = ((System.Drawing.Font)(resources.GetObject("comboPriorities.Font")));
			this.comboPriorities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboPriorities.ImeMode")));
			this.comboPriorities.IntegralHeight = ((bool)(resources.GetObject("comboPriorities.IntegralHeight")));
			this.comboPriorities.ItemHeight = ((int)(resources.GetObject("comboPriorities.ItemHeight")));
			this.comboPriorities.Items.AddRange(new object[] {
																 resources.GetString("comboPriorities.Items"),
																 resources.GetString("comboPriorities.Items1"),
																 resources.GetString("comboPriorities.Items2")});
			this.comboPriorities.Location = ((System.Drawing.Point)(resources.GetObject("comboPriorities.Location")));
			this.comboPriorities.MaxDropDownItems = ((int)(resources.GetObject("comboPriorities.MaxDropDownItems")));
			this.comboPriorities.MaxLength = ((int)(resources.GetObject("comboPriorities.MaxLength")));
			this.comboPriorities.Name = "comboPriorities";
			this.comboPriorities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboPriorities.RightToLeft")));
			this.comboPriorities.Size = ((System.Drawing.Size)(resources.GetObject("comboPriorities.Size")));
			this.comboPriorities.TabIndex = ((int)(resources.GetObject("comboPriorities.TabIndex")));
			this.comboPriorities.Text = resources.GetString("comboPriorities.Text");
			this.comboPriorities.Visible = ((bool)(resources.GetObject("comboPriorities.Visible")));
			// 
			// groupServiceAddress
			// 
			this.groupServiceAddress.AccessibleDescription = resources.GetString("groupServiceAddress.AccessibleDescription");
			this.groupServiceAddress.AccessibleName = resources.GetString("groupServiceAddress.AccessibleName");
			this.groupServiceAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupServiceAddress.Anchor")));
			this.groupServiceAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupServiceAddress.BackgroundImage")));
			this.groupServiceAddress.Controls.Add(this.textServer);
			this.groupServiceAddress.Controls.Add(this.labelServerAddress);
			this.groupServiceAddress.Controls.Add(this.labelService);
			this.groupServiceAddress.Controls.Add(this.textService);
			this.groupServiceAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupServiceAddress.Dock")));
			this.groupServiceAddress.Enabled = ((bool)(resources.GetObject("groupServiceAddress.Enabled")));
			this.groupServiceAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupServiceAddress.Font = ((System.Drawing.Font)(resources.GetObject("groupServiceAddress.Font")));
			this.groupServiceAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupServiceAddress.ImeMode")));
			this.groupServiceAddress.Location = ((System.Drawing.Point)(resources.GetObject("groupServiceAddress.Location")));
			this.groupServiceAddress.Name = "groupServiceAddress";
			this.groupServiceAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupServiceAddress.RightToLeft")));
			this.groupServiceAddress.Size = ((System.Drawing.Size)(resources.GetObject("groupServiceAddress.Size")));
			this.groupServiceAddress.TabIndex = ((int)(resources.GetObject("groupServiceAddress.TabIndex")));
			this.groupServiceAddress.TabStop = false;
			this.groupServiceAddress.Text = resources.GetString("groupServiceAddress.Text");
			this.groupServiceAddress.Visible = ((bool)(resources.GetObject("groupServiceAddress.Visible")));
			// 
			// textServer
			// 
			this.textServer.AccessibleDescription = resources.GetString("textServer.AccessibleDescription");
			this.textServer.AccessibleName = resources.GetString("textServer.AccessibleName");
			this.textServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textServer.Anchor")));
			this.textServer.AutoSize = ((bool)(resources.GetObject("textServer.AutoSize")));
			this.textServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textServer.BackgroundImage")));
			this.textServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textServer.Dock")));
			this.textServer.Enabled = ((bool)(resources.GetObject("textServer.Enabled")));
			this.textServer.Font = ((System.Drawing.Font)(resources.GetObject("textServer.Font")));
			this.textServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textServer.ImeMode")));
			this.textServer.Location = ((System.Drawing.Point)(resources.GetObject("textServer.Location")));
			this.textServer.MaxLength = ((int)(resources.GetObject("textServer.MaxLength")));
			this.textServer.Multiline = ((bool)(resources.GetObject("textServer.Multiline")));
			this.textServer.Name = "textServer";
			this.textServer.PasswordChar = ((char)(resources.GetObject("textServer.PasswordChar")));
			this.textServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textServer.RightToLeft")));
			this.textServer.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textServer.ScrollBars")));
			this.textServer.Size = ((System.Drawing.Size)(resources.GetObject("textServer.Size")));
			this.textServer.TabIndex = ((int)(resources.GetObject("textServer.TabIndex")));
			this.textServer.Text = resources.GetString("textServer.Text");
			this.textServer.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textServer.TextAlign")));
			this.textServer.Visible = ((bool)(resources.GetObject("textServer.Visible")));
			this.textServer.WordWrap = ((bool)(resources.GetObject("textServer.WordWrap")));
			// 
			// labelServerAddress
			// 
			this.labelServerAddress.AccessibleDescription = resources.GetString("labelServerAddress.AccessibleDescription");
			this.labelServerAddress.AccessibleName = resources.GetString("labelServerAddress.AccessibleName");
			this.labelServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelServerAddress.Anchor")));
			this.labelServerAddress.AutoSize = ((bool)(resources.GetObject("labelServerAddress.AutoSize")));
			this.labelServerAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelServerAddress.Dock")));
			this.labelServerAddress.Enabled = ((bool)(resources.GetObject("labelServerAddress.Enabled")));
			this.labelServerAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelServerAddress.Font = ((System.Drawing.Font)(resources.GetObject("labelServerAddress.Font")));
			this.labelServerAddress.Image = ((System.Drawing.Image)(resources.GetObject("labelServerAddress.Image")));
			this.labelServerAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelServerAddress.ImageAlign")));
			this.labelServerAddress.ImageIndex = ((int)(resources.GetObject("labelServerAddress.ImageIndex")));
			this.labelServerAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelServerAddress.ImeMode")));
			this.labelServerAddress.Location = ((System.Drawing.Point)(resources.GetObject("labelServerAddress.Location")));
			this.labelServerAddress.Name = "labelServerAddress";
			this.labelServerAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelServerAddress.RightToLeft")));
			this.labelServerAddress.Size = ((System.Drawing.Size)(resources.GetObject("labelServerAddress.Size")));
			this.labelServerAddress.TabIndex = ((int)(resources.GetObject("labelServerAddress.TabIndex")));
			this.labelServerAddress.Text = resources.GetString("labelServerAddress.Text");
			this.labelServerAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelServerAddress.TextAlign")));
			this.labelServerAddress.UseMnemonic = false;
			this.labelServerAddress.Visible = ((bool)(resources.GetObject("labelServerAddress.Visible")));
			// 
			// labelService
			// 
			this.labelService.AccessibleDescription = resources.GetString("labelService.AccessibleDescription");
			this.labelService.AccessibleName = resources.GetString("labelService.AccessibleName");
			this.labelService.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelService.Anchor")));
			this.labelService.AutoSize = ((bool)(resources.GetObject("labelService.AutoSize")));
			this.labelService.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelService.Dock")));
			this.labelService.Enabled = ((bool)(resources.GetObject("labelService.Enabled")));
			this.labelService.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelService.Font = ((System.Drawing.Font)(resources.GetObject("labelService.Font")));
			this.labelService.Image = ((System.Drawing.Image)(resources.GetObject("labelService.Image")));
			this.labelService.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelService.ImageAlign")));
			this.labelService.ImageIndex = ((int)(resources.GetObject("labelService.ImageIndex")));
			this.labelService.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelService.ImeMode")));
			this.labelService.Location = ((System.Drawing.Point)(resources.GetObject("labelService.Location")));
			this.labelService.Name = "labelService";
			this.labelService.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelService.RightToLeft")));
			this.labelService.Size = ((System.Drawing.Size)(resources.GetObject("labelService.Size")));
			this.labelService.TabIndex = ((int)(resources.GetObject("labelService.TabIndex")));
			this.labelService.Text = resources.GetString("labelService.Text");
			this.labelService.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelService.TextAlign")));
			this.labelService.UseMnemonic = false;
			this.labelService.Visible = ((bool)(resources.GetObject("labelService.Visible")));
			// 
			// textService
			// 
			this.textService.AccessibleDescription = resources.GetString("textService.AccessibleDescription");
			this.textService.AccessibleName = resources.GetString("textService.AccessibleName");
			this.textService.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textService.Anchor")));
			this.textService.AutoSize = ((bool)(resources.GetObject("textService.AutoSize")));
			this.textService.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textService.BackgroundImage")));
			this.textService.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textService.Dock")));
			this.textService.Enabled = ((bool)(resources.GetObject("textService.Enabled")));
			this.textService.Font = ((System.Drawing.Font)(resources.GetObject("textService.Font")));
			this.textService.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textService.ImeMode")));
			this.textService.Location = ((System.Drawing.Point)(resources.GetObject("textService.Location")));
			this.textService.MaxLength = ((int)(resources.GetObject("textService.MaxLength")));
			this.textService.Multiline = ((bool)(resources.GetObject("textService.Multiline")));
			this.textService.Name = "textService";
			this.textService.PasswordChar = ((char)(resources.GetObject("textService.PasswordChar")));
			this.textService.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textService.RightToLeft")));
			this.textService.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textService.ScrollBars")));
			this.textService.Size = ((System.Drawing.Size)(resources.GetObject("textService.Size")));
			this.textService.TabIndex = ((int)(resources.GetObject("textService.TabIndex")));
			this.textService.Text = resources.GetString("textService.Text");
			this.textService.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textService.TextAlign")));
			this.textService.Visible = ((bool)(resources.GetObject("textService.Visible")));
			this.textService.WordWrap = ((bool)(resources.GetObject("textService.WordWrap")));
			// 
			// linkDefaultServer
			// 
			this.linkDefaultServer.AccessibleDescription = resources.GetString("linkDefaultServer.AccessibleDescription");
			this.linkDefaultServer.AccessibleName = resources.GetString("linkDefaultServer.AccessibleName");
			this.linkDefaultServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkDefaultServer.Anchor")));
			this.linkDefaultServer.AutoSize = ((bool)(resources.GetObject("linkDefaultServer.AutoSize")));
			this.linkDefaultServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkDefaultServer.Dock")));
			this.linkDefaultServer.Enabled = ((bool)(resources.GetObject("linkDefaultServer.Enabled")));
			this.linkDefaultServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkDefaultServer.Font = ((System.Drawing.Font)(resources.GetObject("linkDefaultServer.Font")));
			this.linkDefaultServer.Image = ((System.Drawing.Image)(resources.GetObject("linkDefaultServer.Image")));
			this.linkDefaultServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkDefaultServer.ImageAlign")));
			this.linkDefaultServer.ImageIndex = ((int)(resources.GetObject("linkDefaultServer.ImageIndex")));
			this.linkDefaultServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkDefaultServer.ImeMode")));
			this.linkDefaultServer.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkDefaultServer.LinkArea")));
			this.linkDefaultServer.Location = ((System.Drawing.Point)(resources.GetObject("linkDefaultServer.Location")));
			this.linkDefaultServer.Name = "linkDefaultServer";
			this.linkDefaultServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkDefaultServer.RightToLeft")));
			this.linkDefaultServer.Size = ((System.Drawing.Size)(resources.GetObject("linkDefaultServer.Size")));
			this.linkDefaultServer.TabIndex = ((int)(resources.GetObject("linkDefaultServer.TabIndex")));
			this.linkDefaultServer.TabStop = true;
			this.linkDefaultServer.Text = resources.GetString("linkDefaultServer.Text");
			this.linkDefaultServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkDefaultServer.TextAlign")));
			this.linkDefaultServer.UseMnemonic = false;
			this.linkDefaultServer.Visible = ((bool)(resources.GetObject("linkDefaultServer.Visible")));
			this.linkDefaultServer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDefaultServer_LinkClicked);
			// 
			// AdvancedNetworkConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupDataTranfert);
			this.Controls.Add(this.groupServiceAddress);
			this.Controls.Add(this.linkDefaultServer);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AdvancedNetworkConfigurationSheet";
			this.Priority = 6;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkDefaultServer, 0);
			this.Controls.SetChildIndex(this.groupServiceAddress, 0);
			this.Controls.SetChildIndex(this.groupDataTranfert, 0);
			this.groupDataTranfert.ResumeLayout(false);
			this.groupServiceAddress.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
    }
}
