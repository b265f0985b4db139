/*
 * A configuration sheet showing a description label and a box of three links, each of which moves
 * the configuration dialog to another sheet and then marks itself visited. Layout, text and
 * visibility are loaded from the sheet's resources in InitializeComponent, which the constructor
 * runs before adjusting the links. Asking for help opens a settings help page in the web browser.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Net;
using WebBrowser = Gardatra.Net.WebBrowser;

using AlmeLor.Configuration;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class SharingSectionSheet : ConfigurationSheetBase
	{
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.GroupBox taskBox;
		private System.Windows.Forms.LinkLabel wizardLink;
		private System.Windows.Forms.LinkLabel sourceLink;
		private System.Windows.Forms.LinkLabel rawLink;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SharingSectionSheet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The link fields stay null until InitializeComponent creates them, so these calls
			// must follow it.
			UIHelper.SetLinkArea(wizardLink);
			UIHelper.SetLinkArea(sourceLink);
			UIHelper.SetLinkArea(rawLink);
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


		#region Overrides

		public override void ShowHelp()
		{
			try
			{
				// Any exception from building the URL or launching the browser is swallowed, so a
				// help request never fails out of the sheet.
				WebBrowser.Launch(HelpHelper.GetHelpUrl(HelpCategory.Settings, HelpTopic.PhotoSharing));
			}
			catch {}
		}

		#endregion


		#region Event handling

		
		private void wizardLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(typeof(AddPhotosConfigurationSheet));
			// Setting LinkVisited after navigating shows the link in its visited colour; the other
			// two handlers follow the same pattern.
			this.wizardLink.LinkVisited = true;
		}

		private void rawLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(typeof(RawConfigurationSheet));
			this.rawLink.LinkVisited = true;
		}

		private void sourceLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ConfigurationDialog.Navigate(typeof(SourceRotationConfigurationSheet));
			this.sourceLink.LinkVisited = true;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SharingSectionSheet));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.taskBox = new System.Windows.Forms.GroupBox();
			this.rawLink = new System.Windows.Forms.LinkLabel();
			this.wizardLink = new System.Windows.Forms.LinkLabel();
			this.sourceLink = new System.Windows.Forms.LinkLabel();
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
			this.taskBox.Controls.Add(this.rawLink);
			this.taskBox.Controls.Add(this.wizardLink);
			this.taskBox.Controls.Add(this.sourceLink);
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
			// rawLink
			// 
			this.rawLink.AccessibleDescription = resources.GetString("rawLink.AccessibleDescription");
			this.rawLink.AccessibleName = resources.GetString("rawLink.AccessibleName");
			this.rawLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rawLink.Anchor")));
			this.rawLink.AutoSize = ((bool)(resources.GetObject("rawLink.AutoSize")));
			this.rawLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rawLink.Dock")));
			this.rawLink.Enabled = ((bool)(resources.GetObject("rawLink.Enabled")));
			this.rawLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rawLink.Font = ((System.Drawing.Font)(resources.GetObject("rawLink.Font")));
			this.rawLink.Image = ((System.Drawing.Image)(resources.GetObject("rawLink.Image")));
			this.rawLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rawLink.ImageAlign")));
			this.rawLink.ImageIndex = ((int)(resources.GetObject("rawLink.ImageIndex")));
			this.rawLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rawLink.ImeMode")));
			this.rawLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("rawLink.LinkArea")));
			this.rawLink.Location = ((System.Drawing.Point)(resources.GetObject("rawLink.Location")));
			this.rawLink.Name = "rawLink";
			this.rawLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rawLink.RightToLeft")));
			this.rawLink.Size = ((System.Drawing.Size)(resources.GetObject("rawLink.Size")));
			this.rawLink.TabIndex = ((int)(resources.GetObject("rawLink.TabIndex")));
			this.rawLink.TabStop = true;
			this.rawLink.Text = resources.GetString("rawLink.Text");
			this.rawLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rawLink.TextAlign")));
			this.rawLink.Visible = ((bool)(resources.GetObject("rawLink.Visible")));
			this.rawLink.UseMnemonic = false;
			this.rawLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.rawLink_LinkClicked);
			// 
			// wizardLink
			// 
			this.wizardLink.AccessibleDescription = resources.GetString("wizardLink.AccessibleDescription");
			this.wizardLink.AccessibleName = resources.GetString("wizardLink.AccessibleName");
			this.wizardLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardLink.Anchor")));
			this.wizardLink.AutoSize = ((bool)(resources.GetObject("wizardLink.AutoSize")));
			this.wizardLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wizardLink.Dock")));
			this.wizardLink.Enabled = ((bool)(resources.GetObject("wizardLink.Enabled")));
			this.wizardLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wizardLink.Font = ((System.Drawing.Font)(resources.GetObject("wizardLink.Font")));
			this.wizardLink.Image = ((System.Drawing.Image)(resources.GetObject("wizardLink.Image")));
			this.wizardLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("wizardLink.ImageAlign")));
			this.wizardLink.ImageIndex = ((int)(resources.GetObject("wizardLink.ImageIndex")));
			this.wizardLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardLink.ImeMode")));
			this.wizardLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("wizardLink.LinkArea")));
			this.wizardLink.Location = ((System.Drawing.Point)(resources.GetObject("wizardLink.Location")));
			this.wizardLink.Name = "wizardLink";
			this.wizardLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wizardLink.RightToLeft")));
			this.wizardLink.Size = ((System.Drawing.Size)(resources.GetObject("wizardLink.Size")));
			this.wizardLink.TabIndex = ((int)(resources.GetObject("wizardLink.TabIndex")));
			this.wizardLink.TabStop = true;
			this.wizardLink.Text = resources.GetString("wizardLink.Text");
			this.wizardLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("wizardLink.TextAlign")));
			this.wizardLink.Visible = ((bool)(resources.GetObject("wizardLink.Visible")));
			this.wizardLink.UseMnemonic = false;
			this.wizardLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.wizardLink_LinkClicked);
			// 
			// sourceLink
			// 
			this.sourceLink.AccessibleDescription = resources.GetString("sourceLink.AccessibleDescription");
			this.sourceLink.AccessibleName = resources.GetString("sourceLink.AccessibleName");
			this.sourceLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceLink.Anchor")));
			this.sourceLink.AutoSize = ((bool)(resources.GetObject("sourceLink.AutoSize")));
			this.sourceLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceLink.Dock")));
			this.sourceLink.Enabled = ((bool)(resources.GetObject("sourceLink.Enabled")));
			this.sourceLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.sourceLink.Font = ((System.Drawing.Font)(resources.GetObject("sourceLink.Font")));
			this.sourceLink.Image = ((System.Drawing.Image)(resources.GetObject("sourceLink.Image")));
			this.sourceLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceLink.ImageAlign")));
			this.sourceLink.ImageIndex = ((int)(resources.GetObject("sourceLink.ImageIndex")));
			this.sourceLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceLink.ImeMode")));
			this.sourceLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("sourceLink.LinkArea")));
			this.sourceLink.Location = ((System.Drawing.Point)(resources.GetObject("sourceLink.Location")));
			this.sourceLink.Name = "sourceLink";
			this.sourceLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceLink.RightToLeft")));
			this.sourceLink.Size = ((System.Drawing.Size)(resources.GetObject("sourceLink.Size")));
			this.sourceLink.TabIndex = ((int)(resources.GetObject("sourceLink.TabIndex")));
			this.sourceLink.TabStop = true;
			this.sourceLink.Text = resources.GetString("sourceLink.Text");
			this.sourceLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceLink.TextAlign")));
			this.sourceLink.Visible = ((bool)(resources.GetObject("sourceLink.Visible")));
			this.sourceLink.UseMnemonic = false;
			this.sourceLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sourceLink_LinkClicked);
			// 
			// SharingSectionSheet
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
			this.Name = "SharingSectionSheet";
			this.Priority = 3;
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
