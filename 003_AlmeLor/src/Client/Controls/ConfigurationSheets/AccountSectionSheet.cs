/*
 * An account-settings panel for the configuration dialog whose two links switch the dialog to the
 * profile sheet or to the accounts sheet, marking the clicked link as visited. Text, layout and
 * accessibility values all come from the class's resources in InitializeComponent, and the
 * F1-style help opens a settings/account help page in a browser.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Net;
using AlmeLor.Remoting;
using AlmeLor.Configuration;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
    /// <summary>
    /// 帐户设置的首页面板控件。
    /// </summary>
    public sealed class AccountSectionSheet : ConfigurationSheetBase
    {
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.LinkLabel currentAccountLink;
		private System.Windows.Forms.LinkLabel accountsManagementLink;
		private System.Windows.Forms.GroupBox taskBox;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 创建 AccountSectionSheet 类的新实例。
        /// </summary>
        public AccountSectionSheet()
        {
            // Must run before SetLinkArea, because the link fields stay null until
            // InitializeComponent creates them.
            InitializeComponent();

            UIHelper.SetLinkArea(currentAccountLink);
            UIHelper.SetLinkArea(accountsManagementLink);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer assigns nothing to components here, so it is normally null and the
            // check skips the call.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 显示此控件相关的帮助信息。
        /// </summary>
        public override void ShowHelp()
        {
            try
            {
                // Any exception from building the URL or launching the browser is swallowed, so
                // ShowHelp never throws to its caller.
                Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl(HelpCategory.Settings, HelpTopic.Account));
            }
            catch
            {
            }
        }

		private void currentAccountLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(typeof(ProfileConfigurationSheet));

			// Set after Navigate so the link shows its visited colour once the target sheet has
			// been requested.
			this.currentAccountLink.LinkVisited = true;
		}

		private void accountsManagementLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(typeof(AccountsConfigurationSheet));

			this.accountsManagementLink.LinkVisited = true;
		}

        #region Designer generated code

        /// <summary>
        /// 设计器支持所需的方法，请不要修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AccountSectionSheet));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.currentAccountLink = new System.Windows.Forms.LinkLabel();
			this.accountsManagementLink = new System.Windows.Forms.LinkLabel();
			this.taskBox = new System.Windows.Forms.GroupBox();
			this.taskBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// descriptionLabel
			// 
			((System.Windows.Forms.Control)(this.descriptionLabel)).AccessibleDescription = resources.GetString("descriptionLabel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.descriptionLabel)).AccessibleName = resources.GetString("descriptionLabel.AccessibleName");
			((System.Windows.Forms.Control)(this.descriptionLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabel.Anchor")));
			this.descriptionLabel.AutoSize = ((bool)(resources.GetObject("descriptionLabel.AutoSize")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabel.Dock")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Enabled = ((bool)(resources.GetObject("descriptionLabel.Enabled")));
			this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.descriptionLabel)).Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Font")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).ForeColor = System.Drawing.Color.Teal;
			this.descriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabel.Image")));
			this.descriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.ImageAlign")));
			this.descriptionLabel.ImageIndex = ((int)(resources.GetObject("descriptionLabel.ImageIndex")));
			this.descriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionLabel.ImeMode")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Location = ((System.Drawing.Point)(resources.GetObject("descriptionLabel.Location")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Name = "descriptionLabel";
			((System.Windows.Forms.Control)(this.descriptionLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionLabel.RightToLeft")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Size = ((System.Drawing.Size)(resources.GetObject("descriptionLabel.Size")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).TabIndex = ((int)(resources.GetObject("descriptionLabel.TabIndex")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Text = resources.GetString("descriptionLabel.Text");
			this.descriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.TextAlign")));
			((System.Windows.Forms.Control)(this.descriptionLabel)).Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
			this.descriptionLabel.UseMnemonic = false;
			// 
			// currentAccountLink
			// 
			((System.Windows.Forms.Control)(this.currentAccountLink)).AccessibleDescription = resources.GetString("currentAccountLink.AccessibleDescription");
			((System.Windows.Forms.Control)(this.currentAccountLink)).AccessibleName = resources.GetString("currentAccountLink.AccessibleName");
			((System.Windows.Forms.Control)(this.currentAccountLink)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("currentAccountLink.Anchor")));
			this.currentAccountLink.AutoSize = ((bool)(resources.GetObject("currentAccountLink.AutoSize")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("currentAccountLink.Dock")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).Enabled = ((bool)(resources.GetObject("currentAccountLink.Enabled")));
			this.currentAccountLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.currentAccountLink)).Font = ((System.Drawing.Font)(resources.GetObject("currentAccountLink.Font")));
			this.currentAccountLink.Image = ((System.Drawing.Image)(resources.GetObject("currentAccountLink.Image")));
			this.currentAccountLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("currentAccountLink.ImageAlign")));
			this.currentAccountLink.ImageIndex = ((int)(resources.GetObject("currentAccountLink.ImageIndex")));
			this.currentAccountLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("currentAccountLink.ImeMode")));
			this.currentAccountLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("currentAccountLink.LinkArea")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).Location = ((System.Drawing.Point)(resources.GetObject("currentAccountLink.Location")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).Name = "currentAccountLink";
			((System.Windows.Forms.Control)(this.currentAccountLink)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("currentAccountLink.RightToLeft")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).Size = ((System.Drawing.Size)(resources.GetObject("currentAccountLink.Size")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).TabIndex = ((int)(resources.GetObject("currentAccountLink.TabIndex")));
			this.currentAccountLink.TabStop = true;
			((System.Windows.Forms.Control)(this.currentAccountLink)).Text = resources.GetString("currentAccountLink.Text");
			this.currentAccountLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("currentAccountLink.TextAlign")));
			((System.Windows.Forms.Control)(this.currentAccountLink)).Visible = ((bool)(resources.GetObject("currentAccountLink.Visible")));
			this.currentAccountLink.UseMnemonic = false;
			this.currentAccountLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.currentAccountLink_LinkClicked);
			// 
			// accountsManagementLink
			// 
			((System.Windows.Forms.Control)(this.accountsManagementLink)).AccessibleDescription = resources.GetString("accountsManagementLink.AccessibleDescription");
			((System.Windows.Forms.Control)(this.accountsManagementLink)).AccessibleName = resources.GetString("accountsManagementLink.AccessibleName");
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountsManagementLink.Anchor")));
			this.accountsManagementLink.AutoSize = ((bool)(resources.GetObject("accountsManagementLink.AutoSize")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountsManagementLink.Dock")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Enabled = ((bool)(resources.GetObject("accountsManagementLink.Enabled")));
			this.accountsManagementLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Font = ((System.Drawing.Font)(resources.GetObject("accountsManagementLink.Font")));
			this.accountsManagementLink.Image = ((System.Drawing.Image)(resources.GetObject("accountsManagementLink.Image")));
			this.accountsManagementLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accountsManagementLink.ImageAlign")));
			this.accountsManagementLink.ImageIndex = ((int)(resources.GetObject("accountsManagementLink.ImageIndex")));
			this.accountsManagementLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountsManagementLink.ImeMode")));
			this.accountsManagementLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("accountsManagementLink.LinkArea")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Location = ((System.Drawing.Point)(resources.GetObject("accountsManagementLink.Location")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Name = "accountsManagementLink";
			((System.Windows.Forms.Control)(this.accountsManagementLink)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountsManagementLink.RightToLeft")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Size = ((System.Drawing.Size)(resources.GetObject("accountsManagementLink.Size")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).TabIndex = ((int)(resources.GetObject("accountsManagementLink.TabIndex")));
			this.accountsManagementLink.TabStop = true;
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Text = resources.GetString("accountsManagementLink.Text");
			this.accountsManagementLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accountsManagementLink.TextAlign")));
			((System.Windows.Forms.Control)(this.accountsManagementLink)).Visible = ((bool)(resources.GetObject("accountsManagementLink.Visible")));
			this.accountsManagementLink.UseMnemonic = false;
			this.accountsManagementLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.accountsManagementLink_LinkClicked);
			// 
			// taskBox
			// 
			((System.Windows.Forms.Control)(this.taskBox)).AccessibleDescription = resources.GetString("taskBox.AccessibleDescription");
			((System.Windows.Forms.Control)(this.taskBox)).AccessibleName = resources.GetString("taskBox.AccessibleName");
			((System.Windows.Forms.Control)(this.taskBox)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("taskBox.Anchor")));
			((System.Windows.Forms.Control)(this.taskBox)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("taskBox.BackgroundImage")));
			((System.Windows.Forms.Control)(this.taskBox)).Controls.Add(this.accountsManagementLink);
			((System.Windows.Forms.Control)(this.taskBox)).Controls.Add(this.currentAccountLink);
			((System.Windows.Forms.Control)(this.taskBox)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("taskBox.Dock")));
			((System.Windows.Forms.Control)(this.taskBox)).Enabled = ((bool)(resources.GetObject("taskBox.Enabled")));
			this.taskBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.taskBox)).Font = ((System.Drawing.Font)(resources.GetObject("taskBox.Font")));
			((System.Windows.Forms.Control)(this.taskBox)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("taskBox.ImeMode")));
			((System.Windows.Forms.Control)(this.taskBox)).Location = ((System.Drawing.Point)(resources.GetObject("taskBox.Location")));
			((System.Windows.Forms.Control)(this.taskBox)).Name = "taskBox";
			((System.Windows.Forms.Control)(this.taskBox)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("taskBox.RightToLeft")));
			((System.Windows.Forms.Control)(this.taskBox)).Size = ((System.Drawing.Size)(resources.GetObject("taskBox.Size")));
			((System.Windows.Forms.Control)(this.taskBox)).TabIndex = ((int)(resources.GetObject("taskBox.TabIndex")));
			this.taskBox.TabStop = false;
			((System.Windows.Forms.Control)(this.taskBox)).Text = resources.GetString("taskBox.Text");
			((System.Windows.Forms.Control)(this.taskBox)).Visible = ((bool)(resources.GetObject("taskBox.Visible")));
			// 
			// AccountSectionSheet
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
			this.Name = "AccountSectionSheet";
			this.Priority = 1;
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
