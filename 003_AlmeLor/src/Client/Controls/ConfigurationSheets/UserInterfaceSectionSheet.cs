/*
 * Builds a settings page whose links each jump to another configuration sheet, with its layout and
 * text loaded from localized resources. The constructor runs InitializeComponent first, because
 * the link setup that follows needs the controls it creates. Each link click asks
 * ConfigurationDialog to navigate to a sheet type and then marks that link as visited. ShowHelp
 * opens the interface help topic in a web browser.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Net;
using WebBrowser = Gardatra.Net.WebBrowser;
using Gardatra.Windows.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class UserInterfaceSectionSheet : ConfigurationSheetBase
	{
		private Label descriptionLabel;
		private GroupBox taskBox;
		private LinkLabel startupLink;
		private LinkLabel languageLink;
		private LinkLabel contactLink;
		private LinkLabel eventLink;
		private LinkLabel qualityLink;
		private LinkLabel advancedLink;
		private IContainer components = null;

		public UserInterfaceSectionSheet()
		{
			InitializeComponent();

			// This runs after InitializeComponent, so it acts on the LinkArea each link already
			// got from resources instead of being overwritten by it.
			UIHelper.SetLinkArea(startupLink);
			UIHelper.SetLinkArea(languageLink);
			UIHelper.SetLinkArea(contactLink);
			UIHelper.SetLinkArea(eventLink);
			UIHelper.SetLinkArea(qualityLink);
			UIHelper.SetLinkArea(advancedLink);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override void ShowHelp()
		{
			// Any failure while building or opening the help URL is swallowed, so a help request
			// never passes an exception back to the dialog.
			try
			{
				WebBrowser.Launch(
					HelpHelper.GetHelpUrl(
						HelpCategory.Settings,
						HelpTopic.Interface
					)
				);
			}
			catch
			{
			}
		}

		private void startupLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(
				typeof(StartupConfigurationSheet)
			);
			
			// The link is marked visited only after Navigate returns, so if Navigate throws, the
			// link keeps its unvisited look.
			startupLink.LinkVisited = true;
		}

		private void languageLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(
				typeof(LanguageConfigurationSheet)
			);
			
			languageLink.LinkVisited = true;
		}

		private void contactLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(
				typeof(ContactsConfigurationSheet)
			);
			
			contactLink.LinkVisited = true;
		}

		private void eventLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(
				typeof(EventsConfigurationSheet)
			);
			
			eventLink.LinkVisited = true;
		}

		private void qualityLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(
				typeof(ImageQualityConfigurationSheet)
			);
			
			qualityLink.LinkVisited = true;
		}

		private void advancedLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(
				typeof(AdvancedInterfaceConfigurationSheet)
			);
			
			advancedLink.LinkVisited = true;
		}

		/// <summary>
		/// Most properties come from resources keyed by the control name, so renaming a field also
		/// needs matching resource keys.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserInterfaceSectionSheet));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.taskBox = new System.Windows.Forms.GroupBox();
			this.languageLink = new System.Windows.Forms.LinkLabel();
			this.startupLink = new System.Windows.Forms.LinkLabel();
			this.contactLink = new System.Windows.Forms.LinkLabel();
			this.eventLink = new System.Windows.Forms.LinkLabel();
			this.qualityLink = new System.Windows.Forms.LinkLabel();
			this.advancedLink = new System.Windows.Forms.LinkLabel();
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
			// taskBox
			// 
			this.taskBox.AccessibleDescription = resources.GetString("taskBox.AccessibleDescription");
			this.taskBox.AccessibleName = resources.GetString("taskBox.AccessibleName");
			this.taskBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("taskBox.Anchor")));
			this.taskBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("taskBox.BackgroundImage")));
			this.taskBox.Controls.Add(this.languageLink);
			this.taskBox.Controls.Add(this.startupLink);
			this.taskBox.Controls.Add(this.contactLink);
			this.taskBox.Controls.Add(this.eventLink);
			this.taskBox.Controls.Add(this.qualityLink);
			this.taskBox.Controls.Add(this.advancedLink);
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
			// languageLink
			// 
			this.languageLink.AccessibleDescription = resources.GetString("languageLink.AccessibleDescription");
			this.languageLink.AccessibleName = resources.GetString("languageLink.AccessibleName");
			this.languageLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("languageLink.Anchor")));
			this.languageLink.AutoSize = ((bool)(resources.GetObject("languageLink.AutoSize")));
			this.languageLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("languageLink.Dock")));
			this.languageLink.Enabled = ((bool)(resources.GetObject("languageLink.Enabled")));
			this.languageLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.languageLink.Font = ((System.Drawing.Font)(resources.GetObject("languageLink.Font")));
			this.languageLink.Image = ((System.Drawing.Image)(resources.GetObject("languageLink.Image")));
			this.languageLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("languageLink.ImageAlign")));
			this.languageLink.ImageIndex = ((int)(resources.GetObject("languageLink.ImageIndex")));
			this.languageLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("languageLink.ImeMode")));
			this.languageLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("languageLink.LinkArea")));
			this.languageLink.Location = ((System.Drawing.Point)(resources.GetObject("languageLink.Location")));
			this.languageLink.Name = "languageLink";
			this.languageLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("languageLink.RightToLeft")));
			this.languageLink.Size = ((System.Drawing.Size)(resources.GetObject("languageLink.Size")));
			this.languageLink.TabIndex = ((int)(resources.GetObject("languageLink.TabIndex")));
			this.languageLink.TabStop = true;
			this.languageLink.Text = resources.GetString("languageLink.Text");
			this.languageLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("languageLink.TextAlign")));
			this.languageLink.Visible = ((bool)(resources.GetObject("languageLink.Visible")));
			this.languageLink.UseMnemonic = false;
			this.languageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.languageLink_LinkClicked);
			// 
			// startupLink
			// 
			this.startupLink.AccessibleDescription = resources.GetString("startupLink.AccessibleDescription");
			this.startupLink.AccessibleName = resources.GetString("startupLink.AccessibleName");
			this.startupLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startupLink.Anchor")));
			this.startupLink.AutoSize = ((bool)(resources.GetObject("startupLink.AutoSize")));
			this.startupLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startupLink.Dock")));
			this.startupLink.Enabled = ((bool)(resources.GetObject("startupLink.Enabled")));
			this.startupLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startupLink.Font = ((System.Drawing.Font)(resources.GetObject("startupLink.Font")));
			this.startupLink.Image = ((System.Drawing.Image)(resources.GetObject("startupLink.Image")));
			this.startupLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startupLink.ImageAlign")));
			this.startupLink.ImageIndex = ((int)(resources.GetObject("startupLink.ImageIndex")));
			this.startupLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startupLink.ImeMode")));
			this.startupLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("startupLink.LinkArea")));
			this.startupLink.Location = ((System.Drawing.Point)(resources.GetObject("startupLink.Location")));
			this.startupLink.Name = "startupLink";
			this.startupLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startupLink.RightToLeft")));
			this.startupLink.Size = ((System.Drawing.Size)(resources.GetObject("startupLink.Size")));
			this.startupLink.TabIndex = ((int)(resources.GetObject("startupLink.TabIndex")));
			this.startupLink.TabStop = true;
			this.startupLink.Text = resources.GetString("startupLink.Text");
			this.startupLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startupLink.TextAlign")));
			this.startupLink.Visible = ((bool)(resources.GetObject("startupLink.Visible")));
			this.startupLink.UseMnemonic = false;
			this.startupLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startupLink_LinkClicked);
			// 
			// contactLink
			// 
			this.contactLink.AccessibleDescription = resources.GetString("contactLink.AccessibleDescription");
			this.contactLink.AccessibleName = resources.GetString("contactLink.AccessibleName");
			this.contactLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactLink.Anchor")));
			this.contactLink.AutoSize = ((bool)(resources.GetObject("contactLink.AutoSize")));
			this.contactLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactLink.Dock")));
			this.contactLink.Enabled = ((bool)(resources.GetObject("contactLink.Enabled")));
			this.contactLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.contactLink.Font = ((System.Drawing.Font)(resources.GetObject("contactLink.Font")));
			this.contactLink.Image = ((System.Drawing.Image)(resources.GetObject("contactLink.Image")));
			this.contactLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactLink.ImageAlign")));
			this.contactLink.ImageIndex = ((int)(resources.GetObject("contactLink.ImageIndex")));
			this.contactLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactLink.ImeMode")));
			this.contactLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("contactLink.LinkArea")));
			this.contactLink.Location = ((System.Drawing.Point)(resources.GetObject("contactLink.Location")));
			this.contactLink.Name = "contactLink";
			this.contactLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactLink.RightToLeft")));
			this.contactLink.Size = ((System.Drawing.Size)(resources.GetObject("contactLink.Size")));
			this.contactLink.TabIndex = ((int)(resources.GetObject("contactLink.TabIndex")));
			this.contactLink.TabStop = true;
			this.contactLink.Text = resources.GetString("contactLink.Text");
			this.contactLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactLink.TextAlign")));
			this.contactLink.Visible = ((bool)(resources.GetObject("contactLink.Visible")));
			this.contactLink.UseMnemonic = false;
			this.contactLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.contactLink_LinkClicked);
			// 
			// eventLink
			// 
			this.eventLink.AccessibleDescription = resources.GetString("eventLink.AccessibleDescription");
			this.eventLink.AccessibleName = resources.GetString("eventLink.AccessibleName");
			this.eventLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("eventLink.Anchor")));
			this.eventLink.AutoSize = ((bool)(resources.GetObject("eventLink.AutoSize")));
			this.eventLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("eventLink.Dock")));
			this.eventLink.Enabled = ((bool)(resources.GetObject("eventLink.Enabled")));
			this.eventLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.eventLink.Font = ((System.Drawing.Font)(resources.GetObject("eventLink.Font")));
			this.eventLink.Image = ((System.Drawing.Image)(resources.GetObject("eventLink.Image")));
			this.eventLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("eventLink.ImageAlign")));
			this.eventLink.ImageIndex = ((int)(resources.GetObject("eventLink.ImageIndex")));
			this.eventLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("eventLink.ImeMode")));
			this.eventLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("eventLink.LinkArea")));
			this.eventLink.Location = ((System.Drawing.Point)(resources.GetObject("eventLink.Location")));
			this.eventLink.Name = "eventLink";
			this.eventLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("eventLink.RightToLeft")));
			this.eventLink.Size = ((System.Drawing.Size)(resources.GetObject("eventLink.Size")));
			this.eventLink.TabIndex = ((int)(resources.GetObject("eventLink.TabIndex")));
			this.eventLink.TabStop = true;
			this.eventLink.Text = resources.GetString("eventLink.Text");
			this.eventLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("eventLink.TextAlign")));
			this.eventLink.Visible = ((bool)(resources.GetObject("eventLink.Visible")));
			this.eventLink.UseMnemonic = false;
			this.eventLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.eventLink_LinkClicked);
			// 
			// qualityLink
			// 
			this.qualityLink.AccessibleDescription = resources.GetString("qualityLink.AccessibleDescription");
			this.qualityLink.AccessibleName = resources.GetString("qualityLink.AccessibleName");
			this.qualityLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("qualityLink.Anchor")));
			this.qualityLink.AutoSize = ((bool)(resources.GetObject("qualityLink.AutoSize")));
			this.qualityLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("qualityLink.Dock")));
			this.qualityLink.Enabled = ((bool)(resources.GetObject("qualityLink.Enabled")));
			this.qualityLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.qualityLink.Font = ((System.Drawing.Font)(resources.GetObject("qualityLink.Font")));
			this.qualityLink.Image = ((System.Drawing.Image)(resources.GetObject("qualityLink.Image")));
			this.qualityLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("qualityLink.ImageAlign")));
			this.qualityLink.ImageIndex = ((int)(resources.GetObject("qualityLink.ImageIndex")));
			this.qualityLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("qualityLink.ImeMode")));
			this.qualityLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("qualityLink.LinkArea")));
			this.qualityLink.Location = ((System.Drawing.Point)(resources.GetObject("qualityLink.Location")));
			this.qualityLink.Name = "qualityLink";
			this.qualityLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("qualityLink.RightToLeft")));
			this.qualityLink.Size = ((System.Drawing.Size)(resources.GetObject("qualityLink.Size")));
			this.qualityLink.TabIndex = ((int)(resources.GetObject("qualityLink.TabIndex")));
			this.qualityLink.TabStop = true;
			this.qualityLink.Text = resources.GetString("qualityLink.Text");
			this.qualityLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("qualityLink.TextAlign")));
			this.qualityLink.Visible = ((bool)(resources.GetObject("qualityLink.Visible")));
			this.qualityLink.UseMnemonic = false;
			this.qualityLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.qualityLink_LinkClicked);
			// 
			// advancedLink
			// 
			this.advancedLink.AccessibleDescription = resources.GetString("advancedLink.AccessibleDescription");
			this.advancedLink.AccessibleName = resources.GetString("advancedLink.AccessibleName");
			this.advancedLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("advancedLink.Anchor")));
			this.advancedLink.AutoSize = ((bool)(resources.GetObject("advancedLink.AutoSize")));
			this.advancedLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("advancedLink.Dock")));
			this.advancedLink.Enabled = ((bool)(resources.GetObject("advancedLink.Enabled")));
			this.advancedLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.advancedLink.Font = ((System.Drawing.Font)(resources.GetObject("advancedLink.Font")));
			this.advancedLink.Image = ((System.Drawing.Image)(resources.GetObject("advancedLink.Image")));
			this.advancedLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("advancedLink.ImageAlign")));
			this.advancedLink.ImageIndex = ((int)(resources.GetObject("advancedLink.ImageIndex")));
			this.advancedLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("advancedLink.ImeMode")));
			this.advancedLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("advancedLink.LinkArea")));
			this.advancedLink.Location = ((System.Drawing.Point)(resources.GetObject("advancedLink.Location")));
			this.advancedLink.Name = "advancedLink";
			this.advancedLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("advancedLink.RightToLeft")));
			this.advancedLink.Size = ((System.Drawing.Size)(resources.GetObject("advancedLink.Size")));
			this.advancedLink.TabIndex = ((int)(resources.GetObject("advancedLink.TabIndex")));
			this.advancedLink.TabStop = true;
			this.advancedLink.Text = resources.GetString("advancedLink.Text");
			this.advancedLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("advancedLink.TextAlign")));
			this.advancedLink.Visible = ((bool)(resources.GetObject("advancedLink.Visible")));
			this.advancedLink.UseMnemonic = false;
			this.advancedLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.advancedLink_LinkClicked);
			// 
			// UserInterfaceSectionSheet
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
			this.Name = "UserInterfaceSectionSheet";
			this.Priority = 2;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.descriptionLabel, 0);
			this.Controls.SetChildIndex(this.taskBox, 0);
			this.taskBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
