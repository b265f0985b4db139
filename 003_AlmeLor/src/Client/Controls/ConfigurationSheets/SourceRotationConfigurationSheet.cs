/*
 * Shows a stored integer rotation mode as three radio buttons and two stored RAW/JPEG flags as
 * check boxes. LoadSettings copies stored values into the controls, SaveSettings writes them back,
 * and the reset link fills the controls from default values. LoadSettings and SaveSettings call
 * the base method after their own work.
 */
using System.Windows.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class SourceRotationConfigurationSheet : ConfigurationSheetBase
	{
		private System.Windows.Forms.GroupBox groupPictureRotation;
		private System.Windows.Forms.RadioButton radioRotationNever;
		private System.Windows.Forms.RadioButton radioRotationAlways;
		private System.Windows.Forms.RadioButton radioRotationQuality;
		// required designer variable
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.LinkLabel linkResetAddPhotos;
		private System.Windows.Forms.GroupBox rawJpegGroup;
		private System.Windows.Forms.CheckBox useJpegIfPresentCheck;
		private System.Windows.Forms.CheckBox generateJpegFromRawCheck;

		#region Constructor/Destructor

		/// <summary>
		/// InitializeComponent has to run first, because it creates the link label that SetLinkArea
		/// styles.
		/// </summary>
		public SourceRotationConfigurationSheet()
		{
			// required for Win Form Designer support
			InitializeComponent();
	
			// sheet category setting
			this.ParentCategory = typeof(SharingSectionSheet);

			// initialize link styles
			UIHelper.SetLinkArea(this.linkResetAddPhotos);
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

		#endregion
	
		#region Settings

		public override void LoadSettings()
		{
			// Only 0 and 2 have their own buttons; any other stored value, such as 5, checks the
			// quality button, and a later save stores that as 1.
			switch (Settings.GetInt32Value("SourceRotationMode", false))
			{
				case 2:
					this.radioRotationAlways.Checked = true;
					break;
				case 0:
					this.radioRotationNever.Checked = true;
					break;
				default: 
					this.radioRotationQuality.Checked = true;
					break;
			}

			this.useJpegIfPresentCheck.Checked = Settings.GetBoolValue("RawUseJpegIfPresent", false);
			this.generateJpegFromRawCheck.Checked = Settings.GetBoolValue("RawGenerateJpeg", false);

			base.LoadSettings ();
		}

		public override void SaveSettings()
		{
			// The three buttons share one group box, so at most one is checked, and the final else
			// stores 1 for the quality button.
			if (radioRotationAlways.Checked)
				Settings.SetInt32Value("SourceRotationMode", 2);
			else if (radioRotationNever.Checked)
				Settings.SetInt32Value("SourceRotationMode", 0);
			else
				Settings.SetInt32Value("SourceRotationMode", 1);

			Settings.SetBoolValue("RawUseJpegIfPresent", this.useJpegIfPresentCheck.Checked);
			Settings.SetBoolValue("RawGenerateJpeg", this.generateJpegFromRawCheck.Checked);

			base.SaveSettings ();
		}
		#endregion
		/// <summary>
		/// Wired to the link in InitializeComponent. It changes only the controls, so the defaults
		/// are stored only if SaveSettings runs afterwards; the mode switch matches the one in
		/// LoadSettings.
		/// </summary>
		private void linkResetAddPhotos_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			switch (Settings.GetInt32DefaultValue("SourceRotationMode"))
			{
				case 2:
					this.radioRotationAlways.Checked = true;
					break;
				case 0:
					this.radioRotationNever.Checked = true;
					break;
				default: 
					this.radioRotationQuality.Checked = true;
					break;
			}

			this.useJpegIfPresentCheck.Checked = Settings.GetBoolDefaultValue("RawUseJpegIfPresent");
			this.generateJpegFromRawCheck.Checked = Settings.GetBoolDefaultValue("RawGenerateJpeg");

			this.linkResetAddPhotos.LinkVisited = true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SourceRotationConfigurationSheet));
			this.groupPictureRotation = new System.Windows.Forms.GroupBox();
			this.radioRotationNever = new System.Windows.Forms.RadioButton();
			this.radioRotationAlways = new System.Windows.Forms.RadioButton();
			this.radioRotationQuality = new System.Windows.Forms.RadioButton();
			this.linkResetAddPhotos = new System.Windows.Forms.LinkLabel();
			this.rawJpegGroup = new System.Windows.Forms.GroupBox();
			this.useJpegIfPresentCheck = new System.Windows.Forms.CheckBox();
			this.generateJpegFromRawCheck = new System.Windows.Forms.CheckBox();
			this.groupPictureRotation.SuspendLayout();
			this.rawJpegGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupPictureRotation
			// 
			this.groupPictureRotation.AccessibleDescription = resources.GetString("groupPictureRotation.AccessibleDescription");
			this.groupPictureRotation.AccessibleName = resources.GetString("groupPictureRotation.AccessibleName");
			this.groupPictureRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupPictureRotation.Anchor")));
			this.groupPictureRotation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupPictureRotation.BackgroundImage")));
			this.groupPictureRotation.Controls.Add(this.radioRotationNever);
			this.groupPictureRotation.Controls.Add(this.radioRotationAlways);
			this.groupPictureRotation.Controls.Add(this.radioRotationQuality);
			this.groupPictureRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupPictureRotation.Dock")));
			this.groupPictureRotation.Enabled = ((bool)(resources.GetObject("groupPictureRotation.Enabled")));
			this.groupPictureRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupPictureRotation.Font = ((System.Drawing.Font)(resources.GetObject("groupPictureRotation.Font")));
			this.groupPictureRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupPictureRotation.ImeMode")));
			this.groupPictureRotation.Location = ((System.Drawing.Point)(resources.GetObject("groupPictureRotation.Location")));
			this.groupPictureRotation.Name = "groupPictureRotation";
			this.groupPictureRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupPictureRotation.RightToLeft")));
			this.groupPictureRotation.Size = ((System.Drawing.Size)(resources.GetObject("groupPictureRotation.Size")));
			this.groupPictureRotation.TabIndex = ((int)(resources.GetObject("groupPictureRotation.TabIndex")));
			this.groupPictureRotation.TabStop = false;
			this.groupPictureRotation.Text = resources.GetString("groupPictureRotation.Text");
			this.groupPictureRotation.Visible = ((bool)(resources.GetObject("groupPictureRotation.Visible")));
			// 
			// radioRotationNever
			// 
			this.radioRotationNever.AccessibleDescription = resources.GetString("radioRotationNever.AccessibleDescription");
			this.radioRotationNever.AccessibleName = resources.GetString("radioRotationNever.AccessibleName");
			this.radioRotationNever.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioRotationNever.Anchor")));
			this.radioRotationNever.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioRotationNever.Appearance")));
			this.radioRotationNever.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioRotationNever.BackgroundImage")));
			this.radioRotationNever.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationNever.CheckAlign")));
			this.radioRotationNever.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioRotationNever.Dock")));
			this.radioRotationNever.Enabled = ((bool)(resources.GetObject("radioRotationNever.Enabled")));
			this.radioRotationNever.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioRotationNever.FlatStyle")));
			this.radioRotationNever.Font = ((System.Drawing.Font)(resources.GetObject("radioRotationNever.Font")));
			this.radioRotationNever.Image = ((System.Drawing.Image)(resources.GetObject("radioRotationNever.Image")));
			this.radioRotationNever.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationNever.ImageAlign")));
			this.radioRotationNever.ImageIndex = ((int)(resources.GetObject("radioRotationNever.ImageIndex")));
			this.radioRotationNever.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioRotationNever.ImeMode")));
			this.radioRotationNever.Location = ((System.Drawing.Point)(resources.GetObject("radioRotationNever.Location")));
			this.radioRotationNever.Name = "radioRotationNever";
			this.radioRotationNever.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioRotationNever.RightToLeft")));
			this.radioRotationNever.Size = ((System.Drawing.Size)(resources.GetObject("radioRotationNever.Size")));
			this.radioRotationNever.TabIndex = ((int)(resources.GetObject("radioRotationNever.TabIndex")));
			this.radioRotationNever.Text = resources.GetString("radioRotationNever.Text");
			this.radioRotationNever.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationNever.TextAlign")));
			this.radioRotationNever.Visible = ((bool)(resources.GetObject("radioRotationNever.Visible")));
			// 
			// radioRotationAlways
			// 
			this.radioRotationAlways.AccessibleDescription = resources.GetString("radioRotationAlways.AccessibleDescription");
			this.radioRotationAlways.AccessibleName = resources.GetString("radioRotationAlways.AccessibleName");
			this.radioRotationAlways.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioRotationAlways.Anchor")));
			this.radioRotationAlways.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioRotationAlways.Appearance")));
			this.radioRotationAlways.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioRotationAlways.BackgroundImage")));
			this.radioRotationAlways.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationAlways.CheckAlign")));
			this.radioRotationAlways.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioRotationAlways.Dock")));
			this.radioRotationAlways.Enabled = ((bool)(resources.GetObject("radioRotationAlways.Enabled")));
			this.radioRotationAlways.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioRotationAlways.FlatStyle")));
			this.radioRotationAlways.Font = ((System.Drawing.Font)(resources.GetObject("radioRotationAlways.Font")));
			this.radioRotationAlways.Image = ((System.Drawing.Image)(resources.GetObject("radioRotationAlways.Image")));
			this.radioRotationAlways.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationAlways.ImageAlign")));
			this.radioRotationAlways.ImageIndex = ((int)(resources.GetObject("radioRotationAlways.ImageIndex")));
			this.radioRotationAlways.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioRotationAlways.ImeMode")));
			this.radioRotationAlways.Location = ((System.Drawing.Point)(resources.GetObject("radioRotationAlways.Location")));
			this.radioRotationAlways.Name = "radioRotationAlways";
			this.radioRotationAlways.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioRotationAlways.RightToLeft")));
			this.radioRotationAlways.Size = ((System.Drawing.Size)(resources.GetObject("radioRotationAlways.Size")));
			this.radioRotationAlways.TabIndex = ((int)(resources.GetObject("radioRotationAlways.TabIndex")));
			this.radioRotationAlways.Text = resources.GetString("radioRotationAlways.Text");
			this.radioRotationAlways.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationAlways.TextAlign")));
			this.radioRotationAlways.Visible = ((bool)(resources.GetObject("radioRotationAlways.Visible")));
			// 
			// radioRotationQuality
			// 
			this.radioRotationQuality.AccessibleDescription = resources.GetString("radioRotationQuality.AccessibleDescription");
			this.radioRotationQuality.AccessibleName = resources.GetString("radioRotationQuality.AccessibleName");
			this.radioRotationQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioRotationQuality.Anchor")));
			this.radioRotationQuality.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioRotationQuality.Appearance")));
			this.radioRotationQuality.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioRotationQuality.BackgroundImage")));
			this.radioRotationQuality.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationQuality.CheckAlign")));
			this.radioRotationQuality.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioRotationQuality.Dock")));
			this.radioRotationQuality.Enabled = ((bool)(resources.GetObject("radioRotationQuality.Enabled")));
			this.radioRotationQuality.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioRotationQuality.FlatStyle")));
			this.radioRotationQuality.Font = ((System.Drawing.Font)(resources.GetObject("radioRotationQuality.Font")));
			this.radioRotationQuality.Image = ((System.Drawing.Image)(resources.GetObject("radioRotationQuality.Image")));
			this.radioRotationQuality.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationQuality.ImageAlign")));
			this.radioRotationQuality.ImageIndex = ((int)(resources.GetObject("radioRotationQuality.ImageIndex")));
			this.radioRotationQuality.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioRotationQuality.ImeMode")));
			this.radioRotationQuality.Location = ((System.Drawing.Point)(resources.GetObject("radioRotationQuality.Location")));
			this.radioRotationQuality.Name = "radioRotationQuality";
			this.radioRotationQuality.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioRotationQuality.RightToLeft")));
			this.radioRotationQuality.Size = ((System.Drawing.Size)(resources.GetObject("radioRotationQuality.Size")));
			this.radioRotationQuality.TabIndex = ((int)(resources.GetObject("radioRotationQuality.TabIndex")));
			this.radioRotationQuality.Text = resources.GetString("radioRotationQuality.Text");
			this.radioRotationQuality.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRotationQuality.TextAlign")));
			this.radioRotationQuality.Visible = ((bool)(resources.GetObject("radioRotationQuality.Visible")));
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
			this.linkResetAddPhotos.UseMnemonic = false;
			this.linkResetAddPhotos.Visible = ((bool)(resources.GetObject("linkResetAddPhotos.Visible")));
			this.linkResetAddPhotos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetAddPhotos_LinkClicked);
			// 
			// rawJpegGroup
			// 
			this.rawJpegGroup.AccessibleDescription = resources.GetString("rawJpegGroup.AccessibleDescription");
			this.rawJpegGroup.AccessibleName = resources.GetString("rawJpegGroup.AccessibleName");
			this.rawJpegGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rawJpegGroup.Anchor")));
			this.rawJpegGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rawJpegGroup.BackgroundImage")));
			this.rawJpegGroup.Controls.Add(this.useJpegIfPresentCheck);
			this.rawJpegGroup.Controls.Add(this.generateJpegFromRawCheck);
			this.rawJpegGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rawJpegGroup.Dock")));
			this.rawJpegGroup.Enabled = ((bool)(resources.GetObject("rawJpegGroup.Enabled")));
			this.rawJpegGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rawJpegGroup.Font = ((System.Drawing.Font)(resources.GetObject("rawJpegGroup.Font")));
			this.rawJpegGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rawJpegGroup.ImeMode")));
			this.rawJpegGroup.Location = ((System.Drawing.Point)(resources.GetObject("rawJpegGroup.Location")));
			this.rawJpegGroup.Name = "rawJpegGroup";
			this.rawJpegGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rawJpegGroup.RightToLeft")));
			this.rawJpegGroup.Size = ((System.Drawing.Size)(resources.GetObject("rawJpegGroup.Size")));
			this.rawJpegGroup.TabIndex = ((int)(resources.GetObject("rawJpegGroup.TabIndex")));
			this.rawJpegGroup.TabStop = false;
			this.rawJpegGroup.Text = resources.GetString("rawJpegGroup.Text");
			this.rawJpegGroup.Visible = ((bool)(resources.GetObject("rawJpegGroup.Visible")));
			// 
			// useJpegIfPresentCheck
			// 
			this.useJpegIfPresentCheck.AccessibleDescription = resources.GetString("useJpegIfPresentCheck.AccessibleDescription");
			this.useJpegIfPresentCheck.AccessibleName = resources.GetString("useJpegIfPresentCheck.AccessibleName");
			this.useJpegIfPresentCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("useJpegIfPresentCheck.Anchor")));
			this.useJpegIfPresentCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("useJpegIfPresentCheck.Appearance")));
			this.useJpegIfPresentCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("useJpegIfPresentCheck.BackgroundImage")));
			this.useJpegIfPresentCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useJpegIfPresentCheck.CheckAlign")));
			this.useJpegIfPresentCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("useJpegIfPresentCheck.Dock")));
			this.useJpegIfPresentCheck.Enabled = ((bool)(resources.GetObject("useJpegIfPresentCheck.Enabled")));
			this.useJpegIfPresentCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("useJpegIfPresentCheck.FlatStyle")));
			this.useJpegIfPresentCheck.Font = ((System.Drawing.Font)(resources.GetObject("useJpegIfPresentCheck.Font")));
			this.useJpegIfPresentCheck.Image = ((System.Drawing.Image)(resources.GetObject("useJpegIfPresentCheck.Image")));
			this.useJpegIfPresentCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useJpegIfPresentCheck.ImageAlign")));
			this.useJpegIfPresentCheck.ImageIndex = ((int)(resources.GetObject("useJpegIfPresentCheck.ImageIndex")));
			this.useJpegIfPresentCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("useJpegIfPresentCheck.ImeMode")));
			this.useJpegIfPresentCheck.Location = ((System.Drawing.Point)(resources.GetObject("useJpegIfPresentCheck.Location")));
			this.useJpegIfPresentCheck.Name = "useJpegIfPresentCheck";
			this.useJpegIfPresentCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("useJpegIfPresentCheck.RightToLeft")));
			this.useJpegIfPresentCheck.Size = ((System.Drawing.Size)(resources.GetObject("useJpegIfPresentCheck.Size")));
			this.useJpegIfPresentCheck.TabIndex = ((int)(resources.GetObject("useJpegIfPresentCheck.TabIndex")));
			this.useJpegIfPresentCheck.Text = resources.GetString("useJpegIfPresentCheck.Text");
			this.useJpegIfPresentCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useJpegIfPresentCheck.TextAlign")));
			this.useJpegIfPresentCheck.Visible = ((bool)(resources.GetObject("useJpegIfPresentCheck.Visible")));
			// 
			// generateJpegFromRawCheck
			// 
			this.generateJpegFromRawCheck.AccessibleDescription = resources.GetString("generateJpegFromRawCheck.AccessibleDescription");
			this.generateJpegFromRawCheck.AccessibleName = resources.GetString("generateJpegFromRawCheck.AccessibleName");
			this.generateJpegFromRawCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("generateJpegFromRawCheck.Anchor")));
			this.generateJpegFromRawCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("generateJpegFromRawCheck.Appearance")));
			this.generateJpegFromRawCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("generateJpegFromRawCheck.BackgroundImage")));
			this.generateJpegFromRawCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("generateJpegFromRawCheck.CheckAlign")));
			this.generateJpegFromRawCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("generateJpegFromRawCheck.Dock")));
			this.generateJpegFromRawCheck.Enabled = ((bool)(resources.GetObject("generateJpegFromRawCheck.Enabled")));
			this.generateJpegFromRawCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("generateJpegFromRawCheck.FlatStyle")));
			this.generateJpegFromRawCheck.Font = ((System.Drawing.Font)(resources.GetObject("generateJpegFromRawCheck.Font")));
			this.generateJpegFromRawCheck.Image = ((System.Drawing.Image)(resources.GetObject("generateJpegFromRawCheck.Image")));
			this.generateJpegFromRawCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("generateJpegFromRawCheck.ImageAlign")));
			this.generateJpegFromRawCheck.ImageIndex = ((int)(resources.GetObject("generateJpegFromRawCheck.ImageIndex")));
			this.generateJpegFromRawCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("generateJpegFromRawCheck.ImeMode")));
			this.generateJpegFromRawCheck.Location = ((System.Drawing.Point)(resources.GetObject("generateJpegFromRawCheck.Location")));
			this.generateJpegFromRawCheck.Name = "generateJpegFromRawCheck";
			this.generateJpegFromRawCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("generateJpegFromRawCheck.RightToLeft")));
			this.generateJpegFromRawCheck.Size = ((System.Drawing.Size)(resources.GetObject("generateJpegFromRawCheck.Size")));
			this.generateJpegFromRawCheck.TabIndex = ((int)(resources.GetObject("generateJpegFromRawCheck.TabIndex")));
			this.generateJpegFromRawCheck.Text = resources.GetString("generateJpegFromRawCheck.Text");
			this.generateJpegFromRawCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("generateJpegFromRawCheck.TextAlign")));
			this.generateJpegFromRawCheck.Visible = ((bool)(resources.GetObject("generateJpegFromRawCheck.Visible")));
			// 
			// SourceRotationConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.rawJpegGroup);
			this.Controls.Add(this.groupPictureRotation);
			this.Controls.Add(this.linkResetAddPhotos);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SourceRotationConfigurationSheet";
			this.Priority = 2;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetAddPhotos, 0);
			this.Controls.SetChildIndex(this.groupPictureRotation, 0);
			this.Controls.SetChildIndex(this.rawJpegGroup, 0);
			this.groupPictureRotation.ResumeLayout(false);
			this.rawJpegGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
