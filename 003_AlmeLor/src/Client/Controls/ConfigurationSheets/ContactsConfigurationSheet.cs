/*
 * A settings page for the contact list and contact chat. LoadSettings fills the designer-built
 * controls from the shared Settings store, and SaveSettings writes them back. The reset link only
 * moves the controls to the Settings defaults; nothing is stored until SaveSettings runs. The
 * date-format drop-down is bound to DateTimeFormat wrappers built from a pipe-separated message
 * list, so each entry shows the current time in that format. The imported-contacts checkbox has
 * three states, so a missing setting stays distinct from true and false.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Configuration sheet for the contact list and contact chat.
	/// </summary>
	public sealed class ContactsConfigurationSheet : ConfigurationSheetBase
	{
		private GroupBox groupContactChat;
		private ComboBox listDateFormat;
		private Label labelDateFormat;
		private Panel panelChatStyle;
		private RadioButton radioMSN;
		private RadioButton radioICQ;
		private Label labelChatStyle;
		private GroupBox groupContactNodes;
		private CheckBox checkUseImportedContacts;
		private CheckBox checkRequestingContacts;
		private CheckBox checkAutoExpand;
		private CheckBox checkContactStatus;
		private LinkLabel linkResetContacts;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public ContactsConfigurationSheet()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.ParentCategory = typeof(UserInterfaceSectionSheet);
			UIHelper.SetLinkArea(this.linkResetContacts);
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
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContactsConfigurationSheet));
			this.groupContactChat = new System.Windows.Forms.GroupBox();
			this.listDateFormat = new System.Windows.Forms.ComboBox();
			this.labelDateFormat = new System.Windows.Forms.Label();
			this.panelChatStyle = new System.Windows.Forms.Panel();
			this.radioMSN = new System.Windows.Forms.RadioButton();
			this.radioICQ = new System.Windows.Forms.RadioButton();
			this.labelChatStyle = new System.Windows.Forms.Label();
			this.groupContactNodes = new System.Windows.Forms.GroupBox();
			this.checkUseImportedContacts = new System.Windows.Forms.CheckBox();
			this.checkRequestingContacts = new System.Windows.Forms.CheckBox();
			this.checkAutoExpand = new System.Windows.Forms.CheckBox();
			this.checkContactStatus = new System.Windows.Forms.CheckBox();
			this.linkResetContacts = new System.Windows.Forms.LinkLabel();
			this.groupContactChat.SuspendLayout();
			this.panelChatStyle.SuspendLayout();
			this.groupContactNodes.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupContactChat
			// 
			this.groupContactChat.AccessibleDescription = resources.GetString("groupContactChat.AccessibleDescription");
			this.groupContactChat.AccessibleName = resources.GetString("groupContactChat.AccessibleName");
			this.groupContactChat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupContactChat.Anchor")));
			this.groupContactChat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupContactChat.BackgroundImage")));
			this.groupContactChat.Controls.Add(this.listDateFormat);
			this.groupContactChat.Controls.Add(this.labelDateFormat);
			this.groupContactChat.Controls.Add(this.panelChatStyle);
			this.groupContactChat.Controls.Add(this.labelChatStyle);
			this.groupContactChat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupContactChat.Dock")));
			this.groupContactChat.Enabled = ((bool)(resources.GetObject("groupContactChat.Enabled")));
			this.groupContactChat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupContactChat.Font = ((System.Drawing.Font)(resources.GetObject("groupContactChat.Font")));
			this.groupContactChat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupContactChat.ImeMode")));
			this.groupContactChat.Location = ((System.Drawing.Point)(resources.GetObject("groupContactChat.Location")));
			this.groupContactChat.Name = "groupContactChat";
			this.groupContactChat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupContactChat.RightToLeft")));
			this.groupContactChat.Size = ((System.Drawing.Size)(resources.GetObject("groupContactChat.Size")));
			this.groupContactChat.TabIndex = ((int)(resources.GetObject("groupContactChat.TabIndex")));
			this.groupContactChat.TabStop = false;
			this.groupContactChat.Text = resources.GetString("groupContactChat.Text");
			this.groupContactChat.Visible = ((bool)(resources.GetObject("groupContactChat.Visible")));
			// 
			// listDateFormat
			// 
			this.listDateFormat.AccessibleDescription = resources.GetString("listDateFormat.AccessibleDescription");
			this.listDateFormat.AccessibleName = resources.GetString("listDateFormat.AccessibleName");
			this.listDateFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listDateFormat.Anchor")));
			this.listDateFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listDateFormat.BackgroundImage")));
			this.listDateFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listDateFormat.Dock")));
			this.listDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listDateFormat.Enabled = ((bool)(resources.GetObject("listDateFormat.Enabled")));
			this.listDateFormat.Font = ((System.Drawing.Font)(resources.GetObject("listDateFormat.Font")));
			this.listDateFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listDateFormat.ImeMode")));
			this.listDateFormat.IntegralHeight = ((bool)(resources.GetObject("listDateFormat.IntegralHeight")));
			this.listDateFormat.ItemHeight = ((int)(resources.GetObject("listDateFormat.ItemHeight")));
			this.listDateFormat.Location = ((System.Drawing.Point)(resources.GetObject("listDateFormat.Location")));
			this.listDateFormat.MaxDropDownItems = ((int)(resources.GetObject("listDateFormat.MaxDropDownItems")));
			this.listDateFormat.MaxLength = ((int)(resources.GetObject("listDateFormat.MaxLength")));
			this.listDateFormat.Name = "listDateFormat";
			this.listDateFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listDateFormat.RightToLeft")));
			this.listDateFormat.Size = ((System.Drawing.Size)(resources.GetObject("listDateFormat.Size")));
			this.listDateFormat.TabIndex = ((int)(resources.GetObject("listDateFormat.TabIndex")));
			this.listDateFormat.Text = resources.GetString("listDateFormat.Text");
			this.listDateFormat.Visible = ((bool)(resources.GetObject("listDateFormat.Visible")));
			// 
			// labelDateFormat
			// 
			this.labelDateFormat.AccessibleDescription = resources.GetString("labelDateFormat.AccessibleDescription");
			this.labelDateFormat.AccessibleName = resources.GetString("labelDateFormat.AccessibleName");
			this.labelDateFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDateFormat.Anchor")));
			this.labelDateFormat.AutoSize = ((bool)(resources.GetObject("labelDateFormat.AutoSize")));
			this.labelDateFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDateFormat.Dock")));
			this.labelDateFormat.Enabled = ((bool)(resources.GetObject("labelDateFormat.Enabled")));
			this.labelDateFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDateFormat.Font = ((System.Drawing.Font)(resources.GetObject("labelDateFormat.Font")));
			this.labelDateFormat.Image = ((System.Drawing.Image)(resources.GetObject("labelDateFormat.Image")));
			this.labelDateFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDateFormat.ImageAlign")));
			this.labelDateFormat.ImageIndex = ((int)(resources.GetObject("labelDateFormat.ImageIndex")));
			this.labelDateFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDateFormat.ImeMode")));
			this.labelDateFormat.Location = ((System.Drawing.Point)(resources.GetObject("labelDateFormat.Location")));
			this.labelDateFormat.Name = "labelDateFormat";
			this.labelDateFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDateFormat.RightToLeft")));
			this.labelDateFormat.Size = ((System.Drawing.Size)(resources.GetObject("labelDateFormat.Size")));
			this.labelDateFormat.TabIndex = ((int)(resources.GetObject("labelDateFormat.TabIndex")));
			this.labelDateFormat.Text = resources.GetString("labelDateFormat.Text");
			this.labelDateFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDateFormat.TextAlign")));
			this.labelDateFormat.Visible = ((bool)(resources.GetObject("labelDateFormat.Visible")));
			this.labelDateFormat.UseMnemonic = false;
			// 
			// panelChatStyle
			// 
			this.panelChatStyle.AccessibleDescription = resources.GetString("panelChatStyle.AccessibleDescription");
			this.panelChatStyle.AccessibleName = resources.GetString("panelChatStyle.AccessibleName");
			this.panelChatStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelChatStyle.Anchor")));
			this.panelChatStyle.AutoScroll = ((bool)(resources.GetObject("panelChatStyle.AutoScroll")));
			this.panelChatStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelChatStyle.AutoScrollMargin")));
			this.panelChatStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelChatStyle.AutoScrollMinSize")));
			this.panelChatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelChatStyle.BackgroundImage")));
			this.panelChatStyle.Controls.Add(this.radioMSN);
			this.panelChatStyle.Controls.Add(this.radioICQ);
			this.panelChatStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelChatStyle.Dock")));
			this.panelChatStyle.Enabled = ((bool)(resources.GetObject("panelChatStyle.Enabled")));
			this.panelChatStyle.Font = ((System.Drawing.Font)(resources.GetObject("panelChatStyle.Font")));
			this.panelChatStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelChatStyle.ImeMode")));
			this.panelChatStyle.Location = ((System.Drawing.Point)(resources.GetObject("panelChatStyle.Location")));
			this.panelChatStyle.Name = "panelChatStyle";
			this.panelChatStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelChatStyle.RightToLeft")));
			this.panelChatStyle.Size = ((System.Drawing.Size)(resources.GetObject("panelChatStyle.Size")));
			this.panelChatStyle.TabIndex = ((int)(resources.GetObject("panelChatStyle.TabIndex")));
			this.panelChatStyle.Text = resources.GetString("panelChatStyle.Text");
			this.panelChatStyle.Visible = ((bool)(resources.GetObject("panelChatStyle.Visible")));
			// 
			// radioMSN
			// 
			this.radioMSN.AccessibleDescription = resources.GetString("radioMSN.AccessibleDescription");
			this.radioMSN.AccessibleName = resources.GetString("radioMSN.AccessibleName");
			this.radioMSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioMSN.Anchor")));
			this.radioMSN.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioMSN.Appearance")));
			this.radioMSN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioMSN.BackgroundImage")));
			this.radioMSN.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMSN.CheckAlign")));
			this.radioMSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioMSN.Dock")));
			this.radioMSN.Enabled = ((bool)(resources.GetObject("radioMSN.Enabled")));
			this.radioMSN.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioMSN.FlatStyle")));
			this.radioMSN.Font = ((System.Drawing.Font)(resources.GetObject("radioMSN.Font")));
			this.radioMSN.Image = ((System.Drawing.Image)(resources.GetObject("radioMSN.Image")));
			this.radioMSN.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMSN.ImageAlign")));
			this.radioMSN.ImageIndex = ((int)(resources.GetObject("radioMSN.ImageIndex")));
			this.radioMSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioMSN.ImeMode")));
			this.radioMSN.Location = ((System.Drawing.Point)(resources.GetObject("radioMSN.Location")));
			this.radioMSN.Name = "radioMSN";
			this.radioMSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioMSN.RightToLeft")));
			this.radioMSN.Size = ((System.Drawing.Size)(resources.GetObject("radioMSN.Size")));
			this.radioMSN.TabIndex = ((int)(resources.GetObject("radioMSN.TabIndex")));
			this.radioMSN.Text = resources.GetString("radioMSN.Text");
			this.radioMSN.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMSN.TextAlign")));
			this.radioMSN.Visible = ((bool)(resources.GetObject("radioMSN.Visible")));
			// 
			// radioICQ
			// 
			this.radioICQ.AccessibleDescription = resources.GetString("radioICQ.AccessibleDescription");
			this.radioICQ.AccessibleName = resources.GetString("radioICQ.AccessibleName");
			this.radioICQ.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioICQ.Anchor")));
			this.radioICQ.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioICQ.Appearance")));
			this.radioICQ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioICQ.BackgroundImage")));
			this.radioICQ.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioICQ.CheckAlign")));
			this.radioICQ.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioICQ.Dock")));
			this.radioICQ.Enabled = ((bool)(resources.GetObject("radioICQ.Enabled")));
			this.radioICQ.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioICQ.FlatStyle")));
			this.radioICQ.Font = ((System.Drawing.Font)(resources.GetObject("radioICQ.Font")));
			this.radioICQ.Image = ((System.Drawing.Image)(resources.GetObject("radioICQ.Image")));
			this.radioICQ.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioICQ.ImageAlign")));
			this.radioICQ.ImageIndex = ((int)(resources.GetObject("radioICQ.ImageIndex")));
			this.radioICQ.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioICQ.ImeMode")));
			this.radioICQ.Location = ((System.Drawing.Point)(resources.GetObject("radioICQ.Location")));
			this.radioICQ.Name = "radioICQ";
			this.radioICQ.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioICQ.RightToLeft")));
			this.radioICQ.Size = ((System.Drawing.Size)(resources.GetObject("radioICQ.Size")));
			this.radioICQ.TabIndex = ((int)(resources.GetObject("radioICQ.TabIndex")));
			this.radioICQ.Text = resources.GetString("radioICQ.Text");
			this.radioICQ.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioICQ.TextAlign")));
			this.radioICQ.Visible = ((bool)(resources.GetObject("radioICQ.Visible")));
			// 
			// labelChatStyle
			// 
			this.labelChatStyle.AccessibleDescription = resources.GetString("labelChatStyle.AccessibleDescription");
			this.labelChatStyle.AccessibleName = resources.GetString("labelChatStyle.AccessibleName");
			this.labelChatStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelChatStyle.Anchor")));
			this.labelChatStyle.AutoSize = ((bool)(resources.GetObject("labelChatStyle.AutoSize")));
			this.labelChatStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelChatStyle.Dock")));
			this.labelChatStyle.Enabled = ((bool)(resources.GetObject("labelChatStyle.Enabled")));
			this.labelChatStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelChatStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelChatStyle.Font")));
			this.labelChatStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelChatStyle.Image")));
			this.labelChatStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelChatStyle.ImageAlign")));
			this.labelChatStyle.ImageIndex = ((int)(resources.GetObject("labelChatStyle.ImageIndex")));
			this.labelChatStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelChatStyle.ImeMode")));
			this.labelChatStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelChatStyle.Location")));
			this.labelChatStyle.Name = "labelChatStyle";
			this.labelChatStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelChatStyle.RightToLeft")));
			this.labelChatStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelChatStyle.Size")));
			this.labelChatStyle.TabIndex = ((int)(resources.GetObject("labelChatStyle.TabIndex")));
			this.labelChatStyle.Text = resources.GetString("labelChatStyle.Text");
			this.labelChatStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelChatStyle.TextAlign")));
			this.labelChatStyle.Visible = ((bool)(resources.GetObject("labelChatStyle.Visible")));
			this.labelChatStyle.UseMnemonic = false;
			// 
			// groupContactNodes
			// 
			this.groupContactNodes.AccessibleDescription = resources.GetString("groupContactNodes.AccessibleDescription");
			this.groupContactNodes.AccessibleName = resources.GetString("groupContactNodes.AccessibleName");
			this.groupContactNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupContactNodes.Anchor")));
			this.groupContactNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupContactNodes.BackgroundImage")));
			this.groupContactNodes.Controls.Add(this.checkUseImportedContacts);
			this.groupContactNodes.Controls.Add(this.checkRequestingContacts);
			this.groupContactNodes.Controls.Add(this.checkAutoExpand);
			this.groupContactNodes.Controls.Add(this.checkContactStatus);
			this.groupContactNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupContactNodes.Dock")));
			this.groupContactNodes.Enabled = ((bool)(resources.GetObject("groupContactNodes.Enabled")));
			this.groupContactNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupContactNodes.Font = ((System.Drawing.Font)(resources.GetObject("groupContactNodes.Font")));
			this.groupContactNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupContactNodes.ImeMode")));
			this.groupContactNodes.Location = ((System.Drawing.Point)(resources.GetObject("groupContactNodes.Location")));
			this.groupContactNodes.Name = "groupContactNodes";
			this.groupContactNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupContactNodes.RightToLeft")));
			this.groupContactNodes.Size = ((System.Drawing.Size)(resources.GetObject("groupContactNodes.Size")));
			this.groupContactNodes.TabIndex = ((int)(resources.GetObject("groupContactNodes.TabIndex")));
			this.groupContactNodes.TabStop = false;
			this.groupContactNodes.Text = resources.GetString("groupContactNodes.Text");
			this.groupContactNodes.Visible = ((bool)(resources.GetObject("groupContactNodes.Visible")));
			// 
			// checkUseImportedContacts
			// 
			this.checkUseImportedContacts.AccessibleDescription = resources.GetString("checkUseImportedContacts.AccessibleDescription");
			this.checkUseImportedContacts.AccessibleName = resources.GetString("checkUseImportedContacts.AccessibleName");
			this.checkUseImportedContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkUseImportedContacts.Anchor")));
			this.checkUseImportedContacts.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkUseImportedContacts.Appearance")));
			this.checkUseImportedContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkUseImportedContacts.BackgroundImage")));
			this.checkUseImportedContacts.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseImportedContacts.CheckAlign")));
			this.checkUseImportedContacts.Checked = true;
			this.checkUseImportedContacts.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.checkUseImportedContacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkUseImportedContacts.Dock")));
			this.checkUseImportedContacts.Enabled = ((bool)(resources.GetObject("checkUseImportedContacts.Enabled")));
			this.checkUseImportedContacts.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkUseImportedContacts.FlatStyle")));
			this.checkUseImportedContacts.Font = ((System.Drawing.Font)(resources.GetObject("checkUseImportedContacts.Font")));
			this.checkUseImportedContacts.Image = ((System.Drawing.Image)(resources.GetObject("checkUseImportedContacts.Image")));
			this.checkUseImportedContacts.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseImportedContacts.ImageAlign")));
			this.checkUseImportedContacts.ImageIndex = ((int)(resources.GetObject("checkUseImportedContacts.ImageIndex")));
			this.checkUseImportedContacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkUseImportedContacts.ImeMode")));
			this.checkUseImportedContacts.Location = ((System.Drawing.Point)(resources.GetObject("checkUseImportedContacts.Location")));
			this.checkUseImportedContacts.Name = "checkUseImportedContacts";
			this.checkUseImportedContacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkUseImportedContacts.RightToLeft")));
			this.checkUseImportedContacts.Size = ((System.Drawing.Size)(resources.GetObject("checkUseImportedContacts.Size")));
			this.checkUseImportedContacts.TabIndex = ((int)(resources.GetObject("checkUseImportedContacts.TabIndex")));
			this.checkUseImportedContacts.Text = resources.GetString("checkUseImportedContacts.Text");
			this.checkUseImportedContacts.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkUseImportedContacts.TextAlign")));
			this.checkUseImportedContacts.Visible = ((bool)(resources.GetObject("checkUseImportedContacts.Visible")));
			// 
			// checkRequestingContacts
			// 
			this.checkRequestingContacts.AccessibleDescription = resources.GetString("checkRequestingContacts.AccessibleDescription");
			this.checkRequestingContacts.AccessibleName = resources.GetString("checkRequestingContacts.AccessibleName");
			this.checkRequestingContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkRequestingContacts.Anchor")));
			this.checkRequestingContacts.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkRequestingContacts.Appearance")));
			this.checkRequestingContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkRequestingContacts.BackgroundImage")));
			this.checkRequestingContacts.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkRequestingContacts.CheckAlign")));
			this.checkRequestingContacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkRequestingContacts.Dock")));
			this.checkRequestingContacts.Enabled = ((bool)(resources.GetObject("checkRequestingContacts.Enabled")));
			this.checkRequestingContacts.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkRequestingContacts.FlatStyle")));
			this.checkRequestingContacts.Font = ((System.Drawing.Font)(resources.GetObject("checkRequestingContacts.Font")));
			this.checkRequestingContacts.Image = ((System.Drawing.Image)(resources.GetObject("checkRequestingContacts.Image")));
			this.checkRequestingContacts.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkRequestingContacts.ImageAlign")));
			this.checkRequestingContacts.ImageIndex = ((int)(resources.GetObject("checkRequestingContacts.ImageIndex")));
			this.checkRequestingContacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkRequestingContacts.ImeMode")));
			this.checkRequestingContacts.Location = ((System.Drawing.Point)(resources.GetObject("checkRequestingContacts.Location")));
			this.checkRequestingContacts.Name = "checkRequestingContacts";
			this.checkRequestingContacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkRequestingContacts.RightToLeft")));
			this.checkRequestingContacts.Size = ((System.Drawing.Size)(resources.GetObject("checkRequestingContacts.Size")));
			this.checkRequestingContacts.TabIndex = ((int)(resources.GetObject("checkRequestingContacts.TabIndex")));
			this.checkRequestingContacts.Text = resources.GetString("checkRequestingContacts.Text");
			this.checkRequestingContacts.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkRequestingContacts.TextAlign")));
			this.checkRequestingContacts.Visible = ((bool)(resources.GetObject("checkRequestingContacts.Visible")));
			// 
			// checkAutoExpand
			// 
			this.checkAutoExpand.AccessibleDescription = resources.GetString("checkAutoExpand.AccessibleDescription");
			this.checkAutoExpand.AccessibleName = resources.GetString("checkAutoExpand.AccessibleName");
			this.checkAutoExpand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkAutoExpand.Anchor")));
			this.checkAutoExpand.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkAutoExpand.Appearance")));
			this.checkAutoExpand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkAutoExpand.BackgroundImage")));
			this.checkAutoExpand.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutoExpand.CheckAlign")));
			this.checkAutoExpand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkAutoExpand.Dock")));
			this.checkAutoExpand.Enabled = ((bool)(resources.GetObject("checkAutoExpand.Enabled")));
			this.checkAutoExpand.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkAutoExpand.FlatStyle")));
			this.checkAutoExpand.Font = ((System.Drawing.Font)(resources.GetObject("checkAutoExpand.Font")));
			this.checkAutoExpand.Image = ((System.Drawing.Image)(resources.GetObject("checkAutoExpand.Image")));
			this.checkAutoExpand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutoExpand.ImageAlign")));
			this.checkAutoExpand.ImageIndex = ((int)(resources.GetObject("checkAutoExpand.ImageIndex")));
			this.checkAutoExpand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkAutoExpand.ImeMode")));
			this.checkAutoExpand.Location = ((System.Drawing.Point)(resources.GetObject("checkAutoExpand.Location")));
			this.checkAutoExpand.Name = "checkAutoExpand";
			this.checkAutoExpand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkAutoExpand.RightToLeft")));
			this.checkAutoExpand.Size = ((System.Drawing.Size)(resources.GetObject("checkAutoExpand.Size")));
			this.checkAutoExpand.TabIndex = ((int)(resources.GetObject("checkAutoExpand.TabIndex")));
			this.checkAutoExpand.Text = resources.GetString("checkAutoExpand.Text");
			this.checkAutoExpand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutoExpand.TextAlign")));
			this.checkAutoExpand.Visible = ((bool)(resources.GetObject("checkAutoExpand.Visible")));
			// 
			// checkContactStatus
			// 
			this.checkContactStatus.AccessibleDescription = resources.GetString("checkContactStatus.AccessibleDescription");
			this.checkContactStatus.AccessibleName = resources.GetString("checkContactStatus.AccessibleName");
			this.checkContactStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkContactStatus.Anchor")));
			this.checkContactStatus.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkContactStatus.Appearance")));
			this.checkContactStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkContactStatus.BackgroundImage")));
			this.checkContactStatus.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkContactStatus.CheckAlign")));
			this.checkContactStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkContactStatus.Dock")));
			this.checkContactStatus.Enabled = ((bool)(resources.GetObject("checkContactStatus.Enabled")));
			this.checkContactStatus.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkContactStatus.FlatStyle")));
			this.checkContactStatus.Font = ((System.Drawing.Font)(resources.GetObject("checkContactStatus.Font")));
			this.checkContactStatus.Image = ((System.Drawing.Image)(resources.GetObject("checkContactStatus.Image")));
			this.checkContactStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkContactStatus.ImageAlign")));
			this.checkContactStatus.ImageIndex = ((int)(resources.GetObject("checkContactStatus.ImageIndex")));
			this.checkContactStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkContactStatus.ImeMode")));
			this.checkContactStatus.Location = ((System.Drawing.Point)(resources.GetObject("checkContactStatus.Location")));
			this.checkContactStatus.Name = "checkContactStatus";
			this.checkContactStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkContactStatus.RightToLeft")));
			this.checkContactStatus.Size = ((System.Drawing.Size)(resources.GetObject("checkContactStatus.Size")));
			this.checkContactStatus.TabIndex = ((int)(resources.GetObject("checkContactStatus.TabIndex")));
			this.checkContactStatus.Text = resources.GetString("checkContactStatus.Text");
			this.checkContactStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkContactStatus.TextAlign")));
			this.checkContactStatus.Visible = ((bool)(resources.GetObject("checkContactStatus.Visible")));
			// 
			// linkResetContacts
			// 
			this.linkResetContacts.AccessibleDescription = resources.GetString("linkResetContacts.AccessibleDescription");
			this.linkResetContacts.AccessibleName = resources.GetString("linkResetContacts.AccessibleName");
			this.linkResetContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetContacts.Anchor")));
			this.linkResetContacts.AutoSize = ((bool)(resources.GetObject("linkResetContacts.AutoSize")));
			this.linkResetContacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetContacts.Dock")));
			this.linkResetContacts.Enabled = ((bool)(resources.GetObject("linkResetContacts.Enabled")));
			this.linkResetContacts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetContacts.Font = ((System.Drawing.Font)(resources.GetObject("linkResetContacts.Font")));
			this.linkResetContacts.Image = ((System.Drawing.Image)(resources.GetObject("linkResetContacts.Image")));
			this.linkResetContacts.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetContacts.ImageAlign")));
			this.linkResetContacts.ImageIndex = ((int)(resources.GetObject("linkResetContacts.ImageIndex")));
			this.linkResetContacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetContacts.ImeMode")));
			this.linkResetContacts.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetContacts.LinkArea")));
			this.linkResetContacts.Location = ((System.Drawing.Point)(resources.GetObject("linkResetContacts.Location")));
			this.linkResetContacts.Name = "linkResetContacts";
			this.linkResetContacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetContacts.RightToLeft")));
			this.linkResetContacts.Size = ((System.Drawing.Size)(resources.GetObject("linkResetContacts.Size")));
			this.linkResetContacts.TabIndex = ((int)(resources.GetObject("linkResetContacts.TabIndex")));
			this.linkResetContacts.TabStop = true;
			this.linkResetContacts.Text = resources.GetString("linkResetContacts.Text");
			this.linkResetContacts.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetContacts.TextAlign")));
			this.linkResetContacts.Visible = ((bool)(resources.GetObject("linkResetContacts.Visible")));
			this.linkResetContacts.UseMnemonic = false;
			this.linkResetContacts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetContacts_LinkClicked);
			// 
			// ContactsConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupContactChat);
			this.Controls.Add(this.groupContactNodes);
			this.Controls.Add(this.linkResetContacts);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ContactsConfigurationSheet";
			this.Priority = 3;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetContacts, 0);
			this.Controls.SetChildIndex(this.groupContactNodes, 0);
			this.Controls.SetChildIndex(this.groupContactChat, 0);
			this.groupContactChat.ResumeLayout(false);
			this.panelChatStyle.ResumeLayout(false);
			this.groupContactNodes.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region DateTimeFormat
		/// <summary>
		/// Wraps one format string for data binding. LoadSettings binds the drop-down to the
		/// property names Value and Description, so renaming either property silently breaks the
		/// display or the selection.
		/// </summary>
		class DateTimeFormat
		{
			private string value;
			public DateTimeFormat(string value)
			{
				this.value = value;
			}
			public string Value
			{
				get
				{
					return this.value;
				}
			}
			public string Description
			{
				get
				{
					try
					{
						// An empty format means no date is shown, so a fixed message replaces the
						// formatted time.
						if(value.Length == 0)
						{
							return Messages.Message[ResPreferences.DateTimeNotDisplayed];
						}
						return DateTime.Now.ToString(value, CultureInfo.CurrentUICulture);
					}
					catch
					{
						// If DateTime.ToString throws for this pattern, the entry still gets a
						// readable label: the raw pattern is inserted into the unknown-format
						// message.
						return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.UnknownDateTime], value);
					}
				}
			}

		}
		#endregion
		/// <summary>
		/// Load settings
		/// </summary>
		public override void LoadSettings()
		{
			//Node
			checkAutoExpand.Checked = Settings.GetBoolValue("AutoExpandContacts", false);
			checkContactStatus.Checked = Settings.GetBoolValue("ShowContactsStatus", false);
			checkRequestingContacts.Checked = Settings.GetBoolValue("CheckRequestingContacts", false);
			// A missing key maps to Indeterminate. SaveSettings then resets the key instead of
			// writing false, so the absence round-trips unchanged.
			if(Settings.Contains("UseImportedContacts") == false)
			{
				checkUseImportedContacts.CheckState = CheckState.Indeterminate;
			}
			else
			{
				if(Settings.GetBoolValue("UseImportedContacts"))
				{
					checkUseImportedContacts.CheckState = CheckState.Checked;
				}
				else
				{
					checkUseImportedContacts.CheckState = CheckState.Unchecked;
				}
			}
			//Chat
			radioICQ.Checked = Settings.GetBoolValue("ContactChatIcqStyle", false);
			// The two radios are kept complementary, so MSN style is selected whenever the stored
			// ICQ flag is false or absent.
			radioMSN.Checked = !radioICQ.Checked;
			//ComboBox
			string chatDateTimeFormat = this.Settings["ContactChatDateFormat", false];
			//Date Formats
			string[] dateTimeFormats = Messages.Message[ResPreferences.ChatDateTimeFormats].Split('|');
			ArrayList dateFormats = new ArrayList();
			bool found = false;
			foreach(string format in dateTimeFormats)
			{
				// The stored format is compared with each list entry. For example, with three
				// entries and a stored format matching none of them, a fourth entry is appended
				// below, so SelectedValue can still select it. A match adds nothing, so no
				// duplicate appears.
				if(chatDateTimeFormat == format)
				{
					found = true;
				}
				dateFormats.Add(new DateTimeFormat(format));
			}
			if(found == false)
			{
				dateFormats.Add(new DateTimeFormat(chatDateTimeFormat));
			}
			//Load
			listDateFormat.DisplayMember = "Description";
			listDateFormat.ValueMember = "Value";
			// The display and value members are set before the data source is assigned.
			// SelectedValue is assigned after it, because SelectedValue is matched against the
			// Value of the bound items.
			listDateFormat.DataSource = dateFormats;
			listDateFormat.SelectedValue = chatDateTimeFormat;

			base.LoadSettings();
		}
		/// <summary>
		/// Save settings
		/// </summary>
		public override void SaveSettings()
		{
			//Node
			Settings.SetBoolValue("AutoExpandContacts", checkAutoExpand.Checked);
			Settings.SetBoolValue("ShowContactsStatus", checkContactStatus.Checked);
			Settings.SetBoolValue("CheckRequestingContacts", checkRequestingContacts.Checked);
			if(checkUseImportedContacts.CheckState == CheckState.Indeterminate)
			{
				Settings.Reset("UseImportedContacts");
			}
			else
			{
				Settings.SetBoolValue("UseImportedContacts", checkUseImportedContacts.CheckState == CheckState.Checked);
			}
			//Chat
			Settings.SetBoolValue("ContactChatIcqStyle", radioICQ.Checked);
			try
			{
				// When nothing is selected, SelectedValue is null and ToString throws. The catch
				// then resets the key instead of storing an empty value.
				Settings["ContactChatDateFormat"] = listDateFormat.SelectedValue.ToString();
			}
			catch
			{
				Settings.Reset("ContactChatDateFormat");
			}
			base.SaveSettings();
		}

		private void linkResetContacts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The reset only changes the controls; the store is not written here. The
			// imported-contacts box follows the same three-state rule as LoadSettings, keyed on
			// whether a default exists.
			this.checkAutoExpand.Checked = this.Settings.GetBoolDefaultValue("AutoExpandContacts");
			this.checkContactStatus.Checked = this.Settings.GetBoolDefaultValue("ShowContactsStatus");
			this.checkRequestingContacts.Checked = this.Settings.GetBoolDefaultValue("CheckRequestingContacts");
			if(Settings.HasDefaultValue("UseImportedContacts") == false)
			{
				checkUseImportedContacts.CheckState = CheckState.Indeterminate;
			}
			else
			{
				if(Settings.GetBoolDefaultValue("UseImportedContacts"))
				{
					checkUseImportedContacts.CheckState = CheckState.Checked;
				}
				else
				{
					checkUseImportedContacts.CheckState = CheckState.Unchecked;
				}
			}
			this.radioICQ.Checked = this.Settings.GetBoolDefaultValue("ContactChatIcqStyle");
			this.radioMSN.Checked = !this.Settings.GetBoolDefaultValue("ContactChatIcqStyle");
			this.listDateFormat.SelectedValue = this.Settings.GetDefaultValue("ContactChatDateFormat");

			this.linkResetContacts.LinkVisited = true;
		}     
	}
}
