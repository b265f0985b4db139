/*
 * Shows three checkboxes for add-photos options, each tied to a boolean key in Settings.
 * LoadSettings fills the boxes from stored values and SaveSettings writes them back, each then
 * calling the base version. One link puts the boxes back to their defaults without saving, and the
 * other clears two stored keys at once and confirms with a balloon tip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Gardatra.Windows.Forms;

using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class AddPhotosConfigurationSheet : ConfigurationSheetBase
	{
		private System.Windows.Forms.GroupBox groupEventEditing;
		private System.Windows.Forms.LinkLabel linkResetAddPhotosState;
		private System.Windows.Forms.CheckBox checkSmartEndDate;
		private System.Windows.Forms.LinkLabel linkResetAddPhotos;
		private System.Windows.Forms.CheckBox checkIncludeSubFolders;
		private System.Windows.Forms.CheckBox checkAutoRotate;
		private BalloonTip balloonTip;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AddPhotosConfigurationSheet()
		{
			// This must run first: the lines below use controls that only exist once it has
			// created them.
			InitializeComponent();
			ParentCategory = typeof(SharingSectionSheet);
			UIHelper.SetLinkArea(linkResetAddPhotos);
			UIHelper.SetLinkArea(linkResetAddPhotosState);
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
			// The box shows the inverse of the stored key. Stored true leaves it unchecked, and a
			// missing key falls back to false, so the box is checked.
			checkSmartEndDate.Checked = !Settings.GetBoolValue("KeepSubmissionEndDate", false);
			checkAutoRotate.Checked = Settings.GetBoolValue("AutoRotate", false);
			checkIncludeSubFolders.Checked = Settings.GetBoolValue("IncludeSubFolders", false);

			base.LoadSettings();
		}

		public override void SaveSettings()
		{
			// The inverse is written back, so a load followed by a save leaves
			// KeepSubmissionEndDate as it was.
			Settings.SetBoolValue("KeepSubmissionEndDate", !checkSmartEndDate.Checked);
			Settings.SetBoolValue("AutoRotate", checkAutoRotate.Checked);
			Settings.SetBoolValue("IncludeSubFolders", checkIncludeSubFolders.Checked);

			base.SaveSettings();
		}

		private void linkResetAddPhotosState_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Unlike the defaults link, these resets go to Settings straight away and do not wait
			// for SaveSettings.
			Settings.Reset("LastSubmissionFolder");
			Settings.Reset("PictureDatesCorrect");
			linkResetAddPhotosState.LinkVisited = true;

			// The balloon is anchored to the clicked link so the confirmation appears next to it.
			balloonTip.Show(linkResetAddPhotosState, Messages.Message[ResPreferences.AddPhotosWizardResetMessage], Messages.Message[ResPreferences.ResetDone], SystemIcons.Information, ContentAlignment.BottomLeft);
		}

		private void linkResetAddPhotos_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Defaults are assigned to the boxes with the same inversion LoadSettings applies, and
			// nothing is written to Settings until SaveSettings runs.
			checkSmartEndDate.Checked = !Settings.GetBoolDefaultValue("KeepSubmissionEndDate");
			checkAutoRotate.Checked = Settings.GetBoolDefaultValue("AutoRotate");
			checkIncludeSubFolders.Checked = Settings.GetBoolDefaultValue("IncludeSubFolders");

			linkResetAddPhotos.LinkVisited = true;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddPhotosConfigurationSheet));
            this.groupEventEditing = new System.Windows.Forms.GroupBox();
            this.checkAutoRotate = new System.Windows.Forms.CheckBox();
            this.checkIncludeSubFolders = new System.Windows.Forms.CheckBox();
            this.linkResetAddPhotosState = new System.Windows.Forms.LinkLabel();
            this.checkSmartEndDate = new System.Windows.Forms.CheckBox();
            this.linkResetAddPhotos = new System.Windows.Forms.LinkLabel();
            this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
            this.groupEventEditing.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupEventEditing
            // 
            this.groupEventEditing.AccessibleDescription = resources.GetString("groupEventEditing.AccessibleDescription");
            this.groupEventEditing.AccessibleName = resources.GetString("groupEventEditing.AccessibleName");
            this.groupEventEditing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupEventEditing.Anchor")));
            this.groupEventEditing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupEventEditing.BackgroundImage")));
            this.groupEventEditing.Controls.Add(this.checkAutoRotate);
            this.groupEventEditing.Controls.Add(this.checkIncludeSubFolders);
            this.groupEventEditing.Controls.Add(this.linkResetAddPhotosState);
            this.groupEventEditing.Controls.Add(this.checkSmartEndDate);
            this.groupEventEditing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupEventEditing.Dock")));
            this.groupEventEditing.Enabled = ((bool)(resources.GetObject("groupEventEditing.Enabled")));
            this.groupEventEditing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupEventEditing.Font = ((System.Drawing.Font)(resources.GetObject("groupEventEditing.Font")));
            this.groupEventEditing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupEventEditing.ImeMode")));
            this.groupEventEditing.Location = ((System.Drawing.Point)(resources.GetObject("groupEventEditing.Location")));
            this.groupEventEditing.Name = "groupEventEditing";
            this.groupEventEditing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupEventEditing.RightToLeft")));
            this.groupEventEditing.Size = ((System.Drawing.Size)(resources.GetObject("groupEventEditing.Size")));
            this.groupEventEditing.TabIndex = ((int)(resources.GetObject("groupEventEditing.TabIndex")));
            this.groupEventEditing.TabStop = false;
            this.groupEventEditing.Text = resources.GetString("groupEventEditing.Text");
            this.groupEventEditing.Visible = ((bool)(resources.GetObject("groupEventEditing.Visible")));
            // 
            // checkAutoRotate
            // 
            this.checkAutoRotate.AccessibleDescription = resources.GetString("checkAutoRotate.AccessibleDescription");
            this.checkAutoRotate.AccessibleName = resources.GetString("checkAutoRotate.AccessibleName");
            this.checkAutoRotate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkAutoRotate.Anchor")));
            this.checkAutoRotate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkAutoRotate.Appearance")));
            this.checkAutoRotate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkAutoRotate.BackgroundImage")));
            this.checkAutoRotate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutoRotate.CheckAlign")));
            this.checkAutoRotate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkAutoRotate.Dock")));
            this.checkAutoRotate.Enabled = ((bool)(resources.GetObject("checkAutoRotate.Enabled")));
            this.checkAutoRotate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkAutoRotate.FlatStyle")));
            this.checkAutoRotate.Font = ((System.Drawing.Font)(resources.GetObject("checkAutoRotate.Font")));
            this.checkAutoRotate.Image = ((System.Drawing.Image)(resources.GetObject("checkAutoRotate.Image")));
            this.checkAutoRotate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutoRotate.ImageAlign")));
            this.checkAutoRotate.ImageIndex = ((int)(resources.GetObject("checkAutoRotate.ImageIndex")));
            this.checkAutoRotate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkAutoRotate.ImeMode")));
            this.checkAutoRotate.Location = ((System.Drawing.Point)(resources.GetObject("checkAutoRotate.Location")));
            this.checkAutoRotate.Name = "checkAutoRotate";
            this.checkAutoRotate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkAutoRotate.RightToLeft")));
            this.checkAutoRotate.Size = ((System.Drawing.Size)(resources.GetObject("checkAutoRotate.Size")));
            this.checkAutoRotate.TabIndex = ((int)(resources.GetObject("checkAutoRotate.TabIndex")));
            this.checkAutoRotate.Text = resources.GetString("checkAutoRotate.Text");
            this.checkAutoRotate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutoRotate.TextAlign")));
            this.checkAutoRotate.Visible = ((bool)(resources.GetObject("checkAutoRotate.Visible")));
            // 
            // checkIncludeSubFolders
            // 
            this.checkIncludeSubFolders.AccessibleDescription = resources.GetString("checkIncludeSubFolders.AccessibleDescription");
            this.checkIncludeSubFolders.AccessibleName = resources.GetString("checkIncludeSubFolders.AccessibleName");
            this.checkIncludeSubFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkIncludeSubFolders.Anchor")));
            this.checkIncludeSubFolders.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkIncludeSubFolders.Appearance")));
            this.checkIncludeSubFolders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkIncludeSubFolders.BackgroundImage")));
            this.checkIncludeSubFolders.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkIncludeSubFolders.CheckAlign")));
            this.checkIncludeSubFolders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkIncludeSubFolders.Dock")));
            this.checkIncludeSubFolders.Enabled = ((bool)(resources.GetObject("checkIncludeSubFolders.Enabled")));
            this.checkIncludeSubFolders.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkIncludeSubFolders.FlatStyle")));
            this.checkIncludeSubFolders.Font = ((System.Drawing.Font)(resources.GetObject("checkIncludeSubFolders.Font")));
            this.checkIncludeSubFolders.Image = ((System.Drawing.Image)(resources.GetObject("checkIncludeSubFolders.Image")));
            this.checkIncludeSubFolders.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkIncludeSubFolders.ImageAlign")));
            this.checkIncludeSubFolders.ImageIndex = ((int)(resources.GetObject("checkIncludeSubFolders.ImageIndex")));
            this.checkIncludeSubFolders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkIncludeSubFolders.ImeMode")));
            this.checkIncludeSubFolders.Location = ((System.Drawing.Point)(resources.GetObject("checkIncludeSubFolders.Location")));
            this.checkIncludeSubFolders.Name = "checkIncludeSubFolders";
            this.checkIncludeSubFolders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkIncludeSubFolders.RightToLeft")));
            this.checkIncludeSubFolders.Size = ((System.Drawing.Size)(resources.GetObject("checkIncludeSubFolders.Size")));
            this.checkIncludeSubFolders.TabIndex = ((int)(resources.GetObject("checkIncludeSubFolders.TabIndex")));
            this.checkIncludeSubFolders.Text = resources.GetString("checkIncludeSubFolders.Text");
            this.checkIncludeSubFolders.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkIncludeSubFolders.TextAlign")));
            this.checkIncludeSubFolders.Visible = ((bool)(resources.GetObject("checkIncludeSubFolders.Visible")));
            // 
            // linkResetAddPhotosState
            // 
            this.linkResetAddPhotosState.AccessibleDescription = resources.GetString("linkResetAddPhotosState.AccessibleDescription");
            this.linkResetAddPhotosState.AccessibleName = resources.GetString("linkResetAddPhotosState.AccessibleName");
            this.linkResetAddPhotosState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetAddPhotosState.Anchor")));
            this.linkResetAddPhotosState.AutoSize = ((bool)(resources.GetObject("linkResetAddPhotosState.AutoSize")));
            this.linkResetAddPhotosState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetAddPhotosState.Dock")));
            this.linkResetAddPhotosState.Enabled = ((bool)(resources.GetObject("linkResetAddPhotosState.Enabled")));
            this.linkResetAddPhotosState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkResetAddPhotosState.Font = ((System.Drawing.Font)(resources.GetObject("linkResetAddPhotosState.Font")));
            this.linkResetAddPhotosState.Image = ((System.Drawing.Image)(resources.GetObject("linkResetAddPhotosState.Image")));
            this.linkResetAddPhotosState.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetAddPhotosState.ImageAlign")));
            this.linkResetAddPhotosState.ImageIndex = ((int)(resources.GetObject("linkResetAddPhotosState.ImageIndex")));
            this.linkResetAddPhotosState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetAddPhotosState.ImeMode")));
            this.linkResetAddPhotosState.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetAddPhotosState.LinkArea")));
            this.linkResetAddPhotosState.Location = ((System.Drawing.Point)(resources.GetObject("linkResetAddPhotosState.Location")));
            this.linkResetAddPhotosState.Name = "linkResetAddPhotosState";
            this.linkResetAddPhotosState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetAddPhotosState.RightToLeft")));
            this.linkResetAddPhotosState.Size = ((System.Drawing.Size)(resources.GetObject("linkResetAddPhotosState.Size")));
            this.linkResetAddPhotosState.TabIndex = ((int)(resources.GetObject("linkResetAddPhotosState.TabIndex")));
            this.linkResetAddPhotosState.TabStop = true;
            this.linkResetAddPhotosState.Text = resources.GetString("linkResetAddPhotosState.Text");
            this.linkResetAddPhotosState.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetAddPhotosState.TextAlign")));
            this.linkResetAddPhotosState.UseMnemonic = false;
            this.linkResetAddPhotosState.Visible = ((bool)(resources.GetObject("linkResetAddPhotosState.Visible")));
            this.linkResetAddPhotosState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetAddPhotosState_LinkClicked);
            // 
            // checkSmartEndDate
            // 
            this.checkSmartEndDate.AccessibleDescription = resources.GetString("checkSmartEndDate.AccessibleDescription");
            this.checkSmartEndDate.AccessibleName = resources.GetString("checkSmartEndDate.AccessibleName");
            this.checkSmartEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkSmartEndDate.Anchor")));
            this.checkSmartEndDate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkSmartEndDate.Appearance")));
            this.checkSmartEndDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkSmartEndDate.BackgroundImage")));
            this.checkSmartEndDate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkSmartEndDate.CheckAlign")));
            this.checkSmartEndDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkSmartEndDate.Dock")));
            this.checkSmartEndDate.Enabled = ((bool)(resources.GetObject("checkSmartEndDate.Enabled")));
            this.checkSmartEndDate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkSmartEndDate.FlatStyle")));
            this.checkSmartEndDate.Font = ((System.Drawing.Font)(resources.GetObject("checkSmartEndDate.Font")));
            this.checkSmartEndDate.Image = ((System.Drawing.Image)(resources.GetObject("checkSmartEndDate.Image")));
            this.checkSmartEndDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkSmartEndDate.ImageAlign")));
            this.checkSmartEndDate.ImageIndex = ((int)(resources.GetObject("checkSmartEndDate.ImageIndex")));
            this.checkSmartEndDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkSmartEndDate.ImeMode")));
            this.checkSmartEndDate.Location = ((System.Drawing.Point)(resources.GetObject("checkSmartEndDate.Location")));
            this.checkSmartEndDate.Name = "checkSmartEndDate";
            this.checkSmartEndDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkSmartEndDate.RightToLeft")));
            this.checkSmartEndDate.Size = ((System.Drawing.Size)(resources.GetObject("checkSmartEndDate.Size")));
            this.checkSmartEndDate.TabIndex = ((int)(resources.GetObject("checkSmartEndDate.TabIndex")));
            this.checkSmartEndDate.Text = resources.GetString("checkSmartEndDate.Text");
            this.checkSmartEndDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkSmartEndDate.TextAlign")));
            this.checkSmartEndDate.Visible = ((bool)(resources.GetObject("checkSmartEndDate.Visible")));
            // 
            // linkResetAddPhotos
            // 
            this.linkResetAddPhotos.AccessibleDescription = resources.GetString("linkResetAddPhotos.AccessibleDescription");
            this.linkResetAddPhotos.AccessibleName = resources.GetString("linkResetAddPhotos.AccessibleName");
            this.linkResetAddPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetAddPhotos.Anchor")));
            this.linkResetAddPhotos.AutoSize = ((bool)(resources.GetObject("linkResetAddPhotos.AutoSize")));
            this.linkResetAddPhotos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetAddPhotos.Dock")));
            this.linkResetAddPhotos.Enabled = ((bool)(resources.GetObject("linkResetAddPhotos.Enabled")));
            this.linkResetAddPhotos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkResetAddPhotos.Font = ((System.Drawing.Font)(resources.GetObject("linkResetAddPhotos.Font")));
            this.linkResetAddPhotos.Image = ((System.Drawing.Image)(resources.GetObject("linkResetAddPhotos.Image")));
            this.linkResetAddPhotos.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetAddPhotos.ImageAlign")));
            this.linkResetAddPhotos.ImageIndex = ((int)(resources.GetObject("linkResetAddPhotos.ImageIndex")));
            this.linkResetAddPhotos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetAddPhotos.ImeMode")));
            this.linkResetAddPhotos.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetAddPhotos.LinkArea")));
            this.linkResetAddPhotos.Location = ((System.Drawing.Point)(resources.GetObject("linkResetAddPhotos.Location")));
            this.linkResetAddPhotos.Name = "linkResetAddPhotos";
            this.linkResetAddPhotos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetAddPhotos.RightToLeft")));
            this.linkResetAddPhotos.Size = ((System.Drawing.Size)(resources.GetObject("linkResetAddPhotos.Size")));
            this.linkResetAddPhotos.TabIndex = ((int)(resources.GetObject("linkResetAddPhotos.TabIndex")));
            this.linkResetAddPhotos.TabStop = true;
            this.linkResetAddPhotos.Text = resources.GetString("linkResetAddPhotos.Text");
            this.linkResetAddPhotos.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetAddPhotos.TextAlign")));
            this.linkResetAddPhotos.Visible = ((bool)(resources.GetObject("linkResetAddPhotos.Visible")));
            this.linkResetAddPhotos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetAddPhotos_LinkClicked);
            // 
            // AddPhotosConfigurationSheet
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Category = resources.GetString("$this.Category");
            this.Controls.Add(this.groupEventEditing);
            this.Controls.Add(this.linkResetAddPhotos);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "AddPhotosConfigurationSheet";
            this.Priority = 1;
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.linkResetAddPhotos, 0);
            this.Controls.SetChildIndex(this.groupEventEditing, 0);
            this.groupEventEditing.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
