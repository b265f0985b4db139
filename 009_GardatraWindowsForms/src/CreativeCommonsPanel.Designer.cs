namespace Gardatra.Windows.Forms
{
	partial class CreativeCommonsPanel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CreativeCommonsPanel));
			this.creativeCommonsPicture = new System.Windows.Forms.PictureBox();
			this.ccLinkLabel = new System.Windows.Forms.LinkLabel();
			this.licenseDetailsLink = new System.Windows.Forms.LinkLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.right1Image = new System.Windows.Forms.PictureBox();
			this.right2Image = new System.Windows.Forms.PictureBox();
			this.right3Image = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// creativeCommonsPicture
			// 
			this.creativeCommonsPicture.AccessibleDescription = resources.GetString("creativeCommonsPicture.AccessibleDescription");
			this.creativeCommonsPicture.AccessibleName = resources.GetString("creativeCommonsPicture.AccessibleName");
			this.creativeCommonsPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("creativeCommonsPicture.Anchor")));
			this.creativeCommonsPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("creativeCommonsPicture.BackgroundImage")));
			this.creativeCommonsPicture.Cursor = System.Windows.Forms.Cursors.Hand;
			this.creativeCommonsPicture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("creativeCommonsPicture.Dock")));
			this.creativeCommonsPicture.Enabled = ((bool)(resources.GetObject("creativeCommonsPicture.Enabled")));
			this.creativeCommonsPicture.Font = ((System.Drawing.Font)(resources.GetObject("creativeCommonsPicture.Font")));
			this.creativeCommonsPicture.Image = ((System.Drawing.Image)(resources.GetObject("creativeCommonsPicture.Image")));
			this.creativeCommonsPicture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("creativeCommonsPicture.ImeMode")));
			this.creativeCommonsPicture.Location = ((System.Drawing.Point)(resources.GetObject("creativeCommonsPicture.Location")));
			this.creativeCommonsPicture.Name = "creativeCommonsPicture";
			this.creativeCommonsPicture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("creativeCommonsPicture.RightToLeft")));
			this.creativeCommonsPicture.Size = ((System.Drawing.Size)(resources.GetObject("creativeCommonsPicture.Size")));
			this.creativeCommonsPicture.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("creativeCommonsPicture.SizeMode")));
			this.creativeCommonsPicture.TabIndex = ((int)(resources.GetObject("creativeCommonsPicture.TabIndex")));
			this.creativeCommonsPicture.TabStop = false;
			this.creativeCommonsPicture.Text = resources.GetString("creativeCommonsPicture.Text");
			this.toolTip.SetToolTip(this.creativeCommonsPicture, resources.GetString("creativeCommonsPicture.ToolTip"));
			this.creativeCommonsPicture.Visible = ((bool)(resources.GetObject("creativeCommonsPicture.Visible")));
			this.creativeCommonsPicture.Click += new System.EventHandler(this.creativeCommonsPicture_Click);
			// 
			// ccLinkLabel
			// 
			this.ccLinkLabel.AccessibleDescription = resources.GetString("ccLinkLabel.AccessibleDescription");
			this.ccLinkLabel.AccessibleName = resources.GetString("ccLinkLabel.AccessibleName");
			this.ccLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ccLinkLabel.Anchor")));
			this.ccLinkLabel.AutoSize = ((bool)(resources.GetObject("ccLinkLabel.AutoSize")));
			this.ccLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ccLinkLabel.Dock")));
			this.ccLinkLabel.Enabled = ((bool)(resources.GetObject("ccLinkLabel.Enabled")));
			this.ccLinkLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ccLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("ccLinkLabel.Font")));
			this.ccLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("ccLinkLabel.Image")));
			this.ccLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ccLinkLabel.ImageAlign")));
			this.ccLinkLabel.ImageIndex = ((int)(resources.GetObject("ccLinkLabel.ImageIndex")));
			this.ccLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ccLinkLabel.ImeMode")));
			this.ccLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("ccLinkLabel.LinkArea")));
			this.ccLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("ccLinkLabel.Location")));
			this.ccLinkLabel.Name = "ccLinkLabel";
			this.ccLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ccLinkLabel.RightToLeft")));
			this.ccLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("ccLinkLabel.Size")));
			this.ccLinkLabel.TabIndex = ((int)(resources.GetObject("ccLinkLabel.TabIndex")));
			this.ccLinkLabel.TabStop = true;
			this.ccLinkLabel.Text = resources.GetString("ccLinkLabel.Text");
			this.ccLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ccLinkLabel.TextAlign")));
			this.toolTip.SetToolTip(this.ccLinkLabel, resources.GetString("ccLinkLabel.ToolTip"));
			this.ccLinkLabel.UseMnemonic = false;
			this.ccLinkLabel.Visible = ((bool)(resources.GetObject("ccLinkLabel.Visible")));
			this.ccLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ccLinkLabel_LinkClicked);
			// 
			// licenseDetailsLink
			// 
			this.licenseDetailsLink.AccessibleDescription = resources.GetString("licenseDetailsLink.AccessibleDescription");
			this.licenseDetailsLink.AccessibleName = resources.GetString("licenseDetailsLink.AccessibleName");
			this.licenseDetailsLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licenseDetailsLink.Anchor")));
			this.licenseDetailsLink.AutoSize = ((bool)(resources.GetObject("licenseDetailsLink.AutoSize")));
			this.licenseDetailsLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licenseDetailsLink.Dock")));
			this.licenseDetailsLink.Enabled = ((bool)(resources.GetObject("licenseDetailsLink.Enabled")));
			this.licenseDetailsLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.licenseDetailsLink.Font = ((System.Drawing.Font)(resources.GetObject("licenseDetailsLink.Font")));
			this.licenseDetailsLink.Image = ((System.Drawing.Image)(resources.GetObject("licenseDetailsLink.Image")));
			this.licenseDetailsLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseDetailsLink.ImageAlign")));
			this.licenseDetailsLink.ImageIndex = ((int)(resources.GetObject("licenseDetailsLink.ImageIndex")));
			this.licenseDetailsLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("licenseDetailsLink.ImeMode")));
			this.licenseDetailsLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("licenseDetailsLink.LinkArea")));
			this.licenseDetailsLink.Location = ((System.Drawing.Point)(resources.GetObject("licenseDetailsLink.Location")));
			this.licenseDetailsLink.Name = "licenseDetailsLink";
			this.licenseDetailsLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("licenseDetailsLink.RightToLeft")));
			this.licenseDetailsLink.Size = ((System.Drawing.Size)(resources.GetObject("licenseDetailsLink.Size")));
			this.licenseDetailsLink.TabIndex = ((int)(resources.GetObject("licenseDetailsLink.TabIndex")));
			this.licenseDetailsLink.TabStop = true;
			this.licenseDetailsLink.Text = resources.GetString("licenseDetailsLink.Text");
			this.licenseDetailsLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseDetailsLink.TextAlign")));
			this.toolTip.SetToolTip(this.licenseDetailsLink, resources.GetString("licenseDetailsLink.ToolTip"));
			this.licenseDetailsLink.UseMnemonic = false;
			this.licenseDetailsLink.Visible = ((bool)(resources.GetObject("licenseDetailsLink.Visible")));
			this.licenseDetailsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.licenseDetailsLink_LinkClicked);
			// 
			// right1Image
			// 
			this.right1Image.AccessibleDescription = resources.GetString("right1Image.AccessibleDescription");
			this.right1Image.AccessibleName = resources.GetString("right1Image.AccessibleName");
			this.right1Image.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right1Image.Anchor")));
			this.right1Image.BackColor = System.Drawing.Color.Transparent;
			this.right1Image.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("right1Image.BackgroundImage")));
			this.right1Image.Cursor = System.Windows.Forms.Cursors.Hand;
			this.right1Image.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right1Image.Dock")));
			this.right1Image.Enabled = ((bool)(resources.GetObject("right1Image.Enabled")));
			this.right1Image.Font = ((System.Drawing.Font)(resources.GetObject("right1Image.Font")));
			this.right1Image.Image = ((System.Drawing.Image)(resources.GetObject("right1Image.Image")));
			this.right1Image.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right1Image.ImeMode")));
			this.right1Image.Location = ((System.Drawing.Point)(resources.GetObject("right1Image.Location")));
			this.right1Image.Name = "right1Image";
			this.right1Image.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right1Image.RightToLeft")));
			this.right1Image.Size = ((System.Drawing.Size)(resources.GetObject("right1Image.Size")));
			this.right1Image.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("right1Image.SizeMode")));
			this.right1Image.TabIndex = ((int)(resources.GetObject("right1Image.TabIndex")));
			this.right1Image.TabStop = false;
			this.right1Image.Text = resources.GetString("right1Image.Text");
			this.toolTip.SetToolTip(this.right1Image, resources.GetString("right1Image.ToolTip"));
			this.right1Image.Visible = ((bool)(resources.GetObject("right1Image.Visible")));
			this.right1Image.Click += new System.EventHandler(this.rightImage_Click);
			// 
			// right2Image
			// 
			this.right2Image.AccessibleDescription = resources.GetString("right2Image.AccessibleDescription");
			this.right2Image.AccessibleName = resources.GetString("right2Image.AccessibleName");
			this.right2Image.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right2Image.Anchor")));
			this.right2Image.BackColor = System.Drawing.Color.Transparent;
			this.right2Image.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("right2Image.BackgroundImage")));
			this.right2Image.Cursor = System.Windows.Forms.Cursors.Hand;
			this.right2Image.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right2Image.Dock")));
			this.right2Image.Enabled = ((bool)(resources.GetObject("right2Image.Enabled")));
			this.right2Image.Font = ((System.Drawing.Font)(resources.GetObject("right2Image.Font")));
			this.right2Image.Image = ((System.Drawing.Image)(resources.GetObject("right2Image.Image")));
			this.right2Image.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right2Image.ImeMode")));
			this.right2Image.Location = ((System.Drawing.Point)(resources.GetObject("right2Image.Location")));
			this.right2Image.Name = "right2Image";
			this.right2Image.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right2Image.RightToLeft")));
			this.right2Image.Size = ((System.Drawing.Size)(resources.GetObject("right2Image.Size")));
			this.right2Image.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("right2Image.SizeMode")));
			this.right2Image.TabIndex = ((int)(resources.GetObject("right2Image.TabIndex")));
			this.right2Image.TabStop = false;
			this.right2Image.Text = resources.GetString("right2Image.Text");
			this.toolTip.SetToolTip(this.right2Image, resources.GetString("right2Image.ToolTip"));
			this.right2Image.Visible = ((bool)(resources.GetObject("right2Image.Visible")));
			this.right2Image.Click += new System.EventHandler(this.rightImage_Click);
			// 
			// right3Image
			// 
			this.right3Image.AccessibleDescription = resources.GetString("right3Image.AccessibleDescription");
			this.right3Image.AccessibleName = resources.GetString("right3Image.AccessibleName");
			this.right3Image.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right3Image.Anchor")));
			this.right3Image.BackColor = System.Drawing.Color.Transparent;
			this.right3Image.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("right3Image.BackgroundImage")));
			this.right3Image.Cursor = System.Windows.Forms.Cursors.Hand;
			this.right3Image.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right3Image.Dock")));
			this.right3Image.Enabled = ((bool)(resources.GetObject("right3Image.Enabled")));
			this.right3Image.Font = ((System.Drawing.Font)(resources.GetObject("right3Image.Font")));
			this.right3Image.Image = ((System.Drawing.Image)(resources.GetObject("right3Image.Image")));
			this.right3Image.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right3Image.ImeMode")));
			this.right3Image.Location = ((System.Drawing.Point)(resources.GetObject("right3Image.Location")));
			this.right3Image.Name = "right3Image";
			this.right3Image.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right3Image.RightToLeft")));
			this.right3Image.Size = ((System.Drawing.Size)(resources.GetObject("right3Image.Size")));
			this.right3Image.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("right3Image.SizeMode")));
			this.right3Image.TabIndex = ((int)(resources.GetObject("right3Image.TabIndex")));
			this.right3Image.TabStop = false;
			this.right3Image.Text = resources.GetString("right3Image.Text");
			this.toolTip.SetToolTip(this.right3Image, resources.GetString("right3Image.ToolTip"));
			this.right3Image.Visible = ((bool)(resources.GetObject("right3Image.Visible")));
			this.right3Image.Click += new System.EventHandler(this.rightImage_Click);
			// 
			// CreativeCommonsPanel
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.right1Image);
			this.Controls.Add(this.right2Image);
			this.Controls.Add(this.right3Image);
			this.Controls.Add(this.ccLinkLabel);
			this.Controls.Add(this.licenseDetailsLink);
			this.Controls.Add(this.creativeCommonsPicture);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CreativeCommonsPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.PictureBox creativeCommonsPicture;
		private System.Windows.Forms.LinkLabel ccLinkLabel;
		private System.Windows.Forms.LinkLabel licenseDetailsLink;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox right3Image;

		/// <summary>
		/// Gets or sets the license.
		/// </summary>
		/// <value>The license.</value>
		[System.ComponentModel.Browsable(false)]
		public Gardatra.Security.Licensing.CreativeCommonsLicense License
		{
			get { return license; }
			set
			{
				license = value;
				UpdateLicense();
			}
		}

		private Gardatra.Security.Licensing.CreativeCommonsLicense license;
		private AlphaImageList creativeCommonsLogoImages;
		private System.Windows.Forms.PictureBox right1Image;
		private System.Windows.Forms.PictureBox right2Image;
		private AlphaImageList creativeCommonsRightsImages;
	}
}
