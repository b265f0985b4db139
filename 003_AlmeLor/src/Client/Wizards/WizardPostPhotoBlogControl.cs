/*
 * Shows a wizard page that steps through a set of photo blog publish settings one photo at a time,
 * letting the user edit each photo's title, description and publish-source flag. The settings
 * array comes from the wizard state bag in OnUpdateControls, and the scrollbar value is the index
 * into it. UpdatePhoto copies the selected entry into the controls, and the edit handlers write
 * changes back into that entry. When the shared-settings box is checked, each edit goes to every
 * entry instead. The box's state is written back to the state bag as SameSettings.
 */
namespace AlmeLor.Client.Wizards {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ServiceProcess;
	using System.Data;
	using System.IO;
	
	using Gardatra;
	using Gardatra.Drawing;
	using Gardatra.Windows.Forms;
	using Gardatra.Windows.Forms.Wizards;
	using AlmeLor.Remoting;
	using AlmeLor.Data;

	public class WizardPostPhotoBlogControl : WizardStandardControl {

		private Panel panel;
		private VScrollBar scrollbar;
		private PictureBox thumbnailPicture;
		private CheckBox sameTitleCheck;
		private Label fileNameLabel;
		private Label titleLabel;
		private Label descriptionLabel;
		private TextBox titleText;
		private TextBox descriptionText;
		private Label photosLabel;
		private Label fileNumberLabel;
		private CheckBox publishSourceCheck;

		/// <summary>
		/// Shared with the wizard through the state bag; entries are edited in place rather than
		/// copied.
		/// </summary>
		private PhotoBlogPublishSettings[] publishSettings;

		public WizardPostPhotoBlogControl() : this(null) {}
		private System.ComponentModel.IContainer components = null;

		public WizardPostPhotoBlogControl(System.ComponentModel.IContainer container) : base(container) {
			InitializeComponent();

			DefaultTitle = Messages.Message[ResWizardPostPhoto.Title];
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		[Browsable(false)]
		public override string Title {
			get { return base.Title; }
			set { base.Title = value; }
		}

		[Browsable(false)]
		public override string Description {
			get { return base.Description; }
			set { base.Description = value; }
		}

		[Browsable(false)]
		public override Color TitleColor {
			get { return base.TitleColor; }
			set { base.TitleColor = value; }
		}

		[Browsable(false)]
		public override Color DescriptionColor {
			get { return base.DescriptionColor; }
			set { base.DescriptionColor = value; }
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e) {
			base.OnUpdateControls(e);

			// The scrollbar range is rebuilt from the array, so for 5 entries it runs 0 to 4. The
			// shared box is only enabled when there is more than one photo.
			publishSettings = (PhotoBlogPublishSettings[])e.StateBag["PublishSettings"];

			scrollbar.Minimum = 0;
			scrollbar.Maximum = publishSettings.Length-1;
			sameTitleCheck.Enabled = scrollbar.Enabled = publishSettings.Length > 1;
			// Setting Value to the value it already has raises no ValueChanged event, so at 0 the
			// display is refreshed directly; otherwise the assignment triggers UpdatePhoto through
			// scrollbar_ValueChanged.
			if(scrollbar.Value != 0) 
				scrollbar.Value = 0;
			else UpdatePhoto();
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
			base.OnUpdateStateBag (e);

			e.StateBag["SameSettings"] = sameTitleCheck.Checked;
		}

		/// <summary>
		/// Valid only while scrollbar.Value stays within the array bounds set in OnUpdateControls.
		/// </summary>
		private PhotoBlogPublishSettings CurrentPhoto {
			get { return publishSettings[scrollbar.Value]; }
		}

		private void scrollbar_ValueChanged(object sender, System.EventArgs e) {
			UpdatePhoto();
		}

		private void UpdatePhoto() {
			// With Value 2 and Maximum 6, the counter reads "3 / 7".
			fileNumberLabel.Text = string.Format("{0} / {1}", scrollbar.Value+1, scrollbar.Maximum+1);
			string filePath;
			if(CurrentPhoto.Photo.IsSourceAvailable) {
				filePath = string.Format("{0} - {1}", CurrentPhoto.Photo.Event.Name, Path.GetFileNameWithoutExtension(CurrentPhoto.Photo.SourceFilePath));
			} else {
				filePath = string.Format("{0} - {1:G}", CurrentPhoto.Photo.Event.Name, CurrentPhoto.Photo.Date);
			}
			fileNameLabel.Text = LightweightShell.GetShortenedString(fileNameLabel, filePath);

			// Assigning Text raises the TextChanged handlers, which write the value straight back
			// into the settings, or into all of them when the shared box is checked.
			titleText.Text = CurrentPhoto.Title;
			descriptionText.Text = CurrentPhoto.Description;
			publishSourceCheck.Checked = CurrentPhoto.PublishSource;

			// The old thumbnail is disposed before it is replaced so its image resources are
			// released.
			if(this.thumbnailPicture.Image != null) this.thumbnailPicture.Image.Dispose();
			this.thumbnailPicture.Image = CurrentPhoto.Photo.GetThumbnail(true);

			// Selecting the focused box's text lets typing replace the value carried over from the
			// previous photo.
			if(titleText.Focused) titleText.SelectAll();
			else if(descriptionText.Focused) descriptionText.SelectAll();
		}

		private void sameTitleCheck_CheckedChanged(object sender, System.EventArgs e) {
			if(sameTitleCheck.Checked) UpdateAllPhotos();
			else {
				// Unchecking gives up the shared values by resetting every entry, then reloads the
				// current photo's controls.
				foreach(PhotoBlogPublishSettings settings in publishSettings) 
					settings.Reset();
				UpdatePhoto();
			}
		}

		/// <summary>
		/// Takes the values from the controls, so whichever control changed last sets the value for
		/// all photos.
		/// </summary>
		private void UpdateAllPhotos() {
			string title = titleText.Text;
			string description = descriptionText.Text;
			// Copies the current control values to every photo, including PublishSource.
			foreach(PhotoBlogPublishSettings settings in publishSettings) {
				settings.Title = title;
				settings.Description = description;
				settings.PublishSource = publishSourceCheck.Checked;
			}
		}

		private void titleText_TextChanged(object sender, System.EventArgs e) {
			if(sameTitleCheck.Checked) UpdateAllPhotos();
			else CurrentPhoto.Title = titleText.Text;
		}

		private void descriptionText_TextChanged(object sender, System.EventArgs e) {
			if(sameTitleCheck.Checked) UpdateAllPhotos();
			else CurrentPhoto.Description = descriptionText.Text;
		}

		private void publishSourceCheck_CheckedChanged(object sender, System.EventArgs e) {
			if(sameTitleCheck.Checked) UpdateAllPhotos();
			else CurrentPhoto.PublishSource = publishSourceCheck.Checked;
		}

		private void thumbnailPicture_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Graphics g = e.Graphics;
			Rectangle clipBounds = e.ClipRectangle;

			Rectangle r = thumbnailPicture.ClientRectangle;
			if(clipBounds.IntersectsWith(r)) {
				// The same rounded rectangle with radius 4 is used for the client area; the image
				// is fitted and centered inside it and then outlined.
				GraphicsPath path = Shapes.RoundRect(r, 4);
				Image image = thumbnailPicture.Image;
				if(image != null) {
					FitData fit = ImageUtility.FitIn(image.Size, r, ContentAlignment.MiddleCenter);
					g.DrawImage(image, fit.Destination, fit.Source, GraphicsUnit.Pixel);
				}

				using(Pen borderPen = new Pen(ControlColor.Border)) {
					// High-quality smoothing is turned on only for the border and then reset, so
					// later drawing on this Graphics is unaffected.
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawPath(borderPen, path);
					g.SmoothingMode = SmoothingMode.Default;
				}
			}
		}
		/// <summary>
		/// Layout and text come from the class resources. LargeChange 1 makes each page step move
		/// by one photo, and the scrollbar Maximum set here is replaced in OnUpdateControls.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardPostPhotoBlogControl));
			this.panel = new System.Windows.Forms.Panel();
			this.fileNumberLabel = new System.Windows.Forms.Label();
			this.titleText = new System.Windows.Forms.TextBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.thumbnailPicture = new System.Windows.Forms.PictureBox();
			this.scrollbar = new System.Windows.Forms.VScrollBar();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.descriptionText = new System.Windows.Forms.TextBox();
			this.publishSourceCheck = new System.Windows.Forms.CheckBox();
			this.sameTitleCheck = new System.Windows.Forms.CheckBox();
			this.photosLabel = new System.Windows.Forms.Label();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			this.panel.AccessibleDescription = resources.GetString("panel.AccessibleDescription");
			this.panel.AccessibleName = resources.GetString("panel.AccessibleName");
			this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel.Anchor")));
			this.panel.AutoScroll = ((bool)(resources.GetObject("panel.AutoScroll")));
			this.panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMargin")));
			this.panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMinSize")));
			this.panel.BackColor = System.Drawing.SystemColors.Window;
			this.panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel.BackgroundImage")));
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel.Controls.Add(this.fileNumberLabel);
			this.panel.Controls.Add(this.titleText);
			this.panel.Controls.Add(this.titleLabel);
			this.panel.Controls.Add(this.fileNameLabel);
			this.panel.Controls.Add(this.thumbnailPicture);
			this.panel.Controls.Add(this.scrollbar);
			this.panel.Controls.Add(this.descriptionLabel);
			this.panel.Controls.Add(this.descriptionText);
			this.panel.Controls.Add(this.publishSourceCheck);
			this.panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel.Dock")));
			this.panel.Enabled = ((bool)(resources.GetObject("panel.Enabled")));
			this.panel.Font = ((System.Drawing.Font)(resources.GetObject("panel.Font")));
			this.panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel.ImeMode")));
			this.panel.Location = ((System.Drawing.Point)(resources.GetObject("panel.Location")));
			this.panel.Name = "panel";
			this.panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel.RightToLeft")));
			this.panel.Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));
			this.panel.TabIndex = ((int)(resources.GetObject("panel.TabIndex")));
			this.panel.Text = resources.GetString("panel.Text");
			this.panel.Visible = ((bool)(resources.GetObject("panel.Visible")));
			this.fileNumberLabel.AccessibleDescription = resources.GetString("fileNumberLabel.AccessibleDescription");
			this.fileNumberLabel.AccessibleName = resources.GetString("fileNumberLabel.AccessibleName");
			this.fileNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileNumberLabel.Anchor")));
			this.fileNumberLabel.AutoSize = ((bool)(resources.GetObject("fileNumberLabel.AutoSize")));
			this.fileNumberLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileNumberLabel.Dock")));
			this.fileNumberLabel.Enabled = ((bool)(resources.GetObject("fileNumberLabel.Enabled")));
			this.fileNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fileNumberLabel.Font = ((System.Drawing.Font)(resources.GetObject("fileNumberLabel.Font")));
			this.fileNumberLabel.Image = ((System.Drawing.Image)(resources.GetObject("fileNumberLabel.Image")));
			this.fileNumberLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileNumberLabel.ImageAlign")));
			this.fileNumberLabel.ImageIndex = ((int)(resources.GetObject("fileNumberLabel.ImageIndex")));
			this.fileNumberLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileNumberLabel.ImeMode")));
			this.fileNumberLabel.Location = ((System.Drawing.Point)(resources.GetObject("fileNumberLabel.Location")));
			this.fileNumberLabel.Name = "fileNumberLabel";
			this.fileNumberLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileNumberLabel.RightToLeft")));
			this.fileNumberLabel.Size = ((System.Drawing.Size)(resources.GetObject("fileNumberLabel.Size")));
			this.fileNumberLabel.TabIndex = ((int)(resources.GetObject("fileNumberLabel.TabIndex")));
			this.fileNumberLabel.Text = resources.GetString("fileNumberLabel.Text");
			this.fileNumberLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileNumberLabel.TextAlign")));
			this.fileNumberLabel.Visible = ((bool)(resources.GetObject("fileNumberLabel.Visible")));
			this.titleText.AccessibleDescription = resources.GetString("titleText.AccessibleDescription");
			this.titleText.AccessibleName = resources.GetString("titleText.AccessibleName");
			this.titleText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("titleText.Anchor")));
			this.titleText.AutoSize = ((bool)(resources.GetObject("titleText.AutoSize")));
			this.titleText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("titleText.BackgroundImage")));
			this.titleText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("titleText.Dock")));
			this.titleText.Enabled = ((bool)(resources.GetObject("titleText.Enabled")));
			this.titleText.Font = ((System.Drawing.Font)(resources.GetObject("titleText.Font")));
			this.titleText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("titleText.ImeMode")));
			this.titleText.Location = ((System.Drawing.Point)(resources.GetObject("titleText.Location")));
			this.titleText.MaxLength = ((int)(resources.GetObject("titleText.MaxLength")));
			this.titleText.Multiline = ((bool)(resources.GetObject("titleText.Multiline")));
			this.titleText.Name = "titleText";
			this.titleText.PasswordChar = ((char)(resources.GetObject("titleText.PasswordChar")));
			this.titleText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("titleText.RightToLeft")));
			this.titleText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("titleText.ScrollBars")));
			this.titleText.Size = ((System.Drawing.Size)(resources.GetObject("titleText.Size")));
			this.titleText.TabIndex = ((int)(resources.GetObject("titleText.TabIndex")));
			this.titleText.Text = resources.GetString("titleText.Text");
			this.titleText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("titleText.TextAlign")));
			this.titleText.Visible = ((bool)(resources.GetObject("titleText.Visible")));
			this.titleText.WordWrap = ((bool)(resources.GetObject("titleText.WordWrap")));
			this.titleText.TextChanged += new System.EventHandler(this.titleText_TextChanged);
			this.titleLabel.AccessibleDescription = resources.GetString("titleLabel.AccessibleDescription");
			this.titleLabel.AccessibleName = resources.GetString("titleLabel.AccessibleName");
			this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("titleLabel.Anchor")));
			this.titleLabel.AutoSize = ((bool)(resources.GetObject("titleLabel.AutoSize")));
			this.titleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("titleLabel.Dock")));
			this.titleLabel.Enabled = ((bool)(resources.GetObject("titleLabel.Enabled")));
			this.titleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.titleLabel.Font = ((System.Drawing.Font)(resources.GetObject("titleLabel.Font")));
			this.titleLabel.Image = ((System.Drawing.Image)(resources.GetObject("titleLabel.Image")));
			this.titleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("titleLabel.ImageAlign")));
			this.titleLabel.ImageIndex = ((int)(resources.GetObject("titleLabel.ImageIndex")));
			this.titleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("titleLabel.ImeMode")));
			this.titleLabel.Location = ((System.Drawing.Point)(resources.GetObject("titleLabel.Location")));
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("titleLabel.RightToLeft")));
			this.titleLabel.Size = ((System.Drawing.Size)(resources.GetObject("titleLabel.Size")));
			this.titleLabel.TabIndex = ((int)(resources.GetObject("titleLabel.TabIndex")));
			this.titleLabel.Text = resources.GetString("titleLabel.Text");
			this.titleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("titleLabel.TextAlign")));
			this.titleLabel.UseMnemonic = false;
			this.titleLabel.Visible = ((bool)(resources.GetObject("titleLabel.Visible")));
			this.fileNameLabel.AccessibleDescription = resources.GetString("fileNameLabel.AccessibleDescription");
			this.fileNameLabel.AccessibleName = resources.GetString("fileNameLabel.AccessibleName");
			this.fileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileNameLabel.Anchor")));
			this.fileNameLabel.AutoSize = ((bool)(resources.GetObject("fileNameLabel.AutoSize")));
			this.fileNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileNameLabel.Dock")));
			this.fileNameLabel.Enabled = ((bool)(resources.GetObject("fileNameLabel.Enabled")));
			this.fileNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fileNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("fileNameLabel.Font")));
			this.fileNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("fileNameLabel.Image")));
			this.fileNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileNameLabel.ImageAlign")));
			this.fileNameLabel.ImageIndex = ((int)(resources.GetObject("fileNameLabel.ImageIndex")));
			this.fileNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileNameLabel.ImeMode")));
			this.fileNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("fileNameLabel.Location")));
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileNameLabel.RightToLeft")));
			this.fileNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("fileNameLabel.Size")));
			this.fileNameLabel.TabIndex = ((int)(resources.GetObject("fileNameLabel.TabIndex")));
			this.fileNameLabel.Text = resources.GetString("fileNameLabel.Text");
			this.fileNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileNameLabel.TextAlign")));
			this.fileNameLabel.Visible = ((bool)(resources.GetObject("fileNameLabel.Visible")));
			this.thumbnailPicture.AccessibleDescription = resources.GetString("thumbnailPicture.AccessibleDescription");
			this.thumbnailPicture.AccessibleName = resources.GetString("thumbnailPicture.AccessibleName");
			this.thumbnailPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thumbnailPicture.Anchor")));
			this.thumbnailPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("thumbnailPicture.BackgroundImage")));
			this.thumbnailPicture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thumbnailPicture.Dock")));
			this.thumbnailPicture.Enabled = ((bool)(resources.GetObject("thumbnailPicture.Enabled")));
			this.thumbnailPicture.Font = ((System.Drawing.Font)(resources.GetObject("thumbnailPicture.Font")));
			this.thumbnailPicture.Image = ((System.Drawing.Image)(resources.GetObject("thumbnailPicture.Image")));
			this.thumbnailPicture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thumbnailPicture.ImeMode")));
			this.thumbnailPicture.Location = ((System.Drawing.Point)(resources.GetObject("thumbnailPicture.Location")));
			this.thumbnailPicture.Name = "thumbnailPicture";
			this.thumbnailPicture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thumbnailPicture.RightToLeft")));
			this.thumbnailPicture.Size = ((System.Drawing.Size)(resources.GetObject("thumbnailPicture.Size")));
			this.thumbnailPicture.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("thumbnailPicture.SizeMode")));
			this.thumbnailPicture.TabIndex = ((int)(resources.GetObject("thumbnailPicture.TabIndex")));
			this.thumbnailPicture.TabStop = false;
			this.thumbnailPicture.Text = resources.GetString("thumbnailPicture.Text");
			this.thumbnailPicture.Visible = ((bool)(resources.GetObject("thumbnailPicture.Visible")));
			this.thumbnailPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.thumbnailPicture_Paint);
			this.scrollbar.AccessibleDescription = resources.GetString("scrollbar.AccessibleDescription");
			this.scrollbar.AccessibleName = resources.GetString("scrollbar.AccessibleName");
			this.scrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scrollbar.Anchor")));
			this.scrollbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scrollbar.BackgroundImage")));
			this.scrollbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scrollbar.Dock")));
			this.scrollbar.Enabled = ((bool)(resources.GetObject("scrollbar.Enabled")));
			this.scrollbar.Font = ((System.Drawing.Font)(resources.GetObject("scrollbar.Font")));
			this.scrollbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scrollbar.ImeMode")));
			this.scrollbar.LargeChange = 1;
			this.scrollbar.Location = ((System.Drawing.Point)(resources.GetObject("scrollbar.Location")));
			this.scrollbar.Maximum = 10;
			this.scrollbar.Name = "scrollbar";
			this.scrollbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scrollbar.RightToLeft")));
			this.scrollbar.Size = ((System.Drawing.Size)(resources.GetObject("scrollbar.Size")));
			this.scrollbar.TabIndex = ((int)(resources.GetObject("scrollbar.TabIndex")));
			this.scrollbar.Visible = ((bool)(resources.GetObject("scrollbar.Visible")));
			this.scrollbar.ValueChanged += new System.EventHandler(this.scrollbar_ValueChanged);
			this.descriptionLabel.AccessibleDescription = resources.GetString("descriptionLabel.AccessibleDescription");
			this.descriptionLabel.AccessibleName = resources.GetString("descriptionLabel.AccessibleName");
			this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabel.Anchor")));
			this.descriptionLabel.AutoSize = ((bool)(resources.GetObject("descriptionLabel.AutoSize")));
			this.descriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabel.Dock")));
			this.descriptionLabel.Enabled = ((bool)(resources.GetObject("descriptionLabel.Enabled")));
			this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.descriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Font")));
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
			this.descriptionLabel.UseMnemonic = false;
			this.descriptionLabel.Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
			this.descriptionText.AccessibleDescription = resources.GetString("descriptionText.AccessibleDescription");
			this.descriptionText.AccessibleName = resources.GetString("descriptionText.AccessibleName");
			this.descriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionText.Anchor")));
			this.descriptionText.AutoSize = ((bool)(resources.GetObject("descriptionText.AutoSize")));
			this.descriptionText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("descriptionText.BackgroundImage")));
			this.descriptionText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionText.Dock")));
			this.descriptionText.Enabled = ((bool)(resources.GetObject("descriptionText.Enabled")));
			this.descriptionText.Font = ((System.Drawing.Font)(resources.GetObject("descriptionText.Font")));
			this.descriptionText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionText.ImeMode")));
			this.descriptionText.Location = ((System.Drawing.Point)(resources.GetObject("descriptionText.Location")));
			this.descriptionText.MaxLength = ((int)(resources.GetObject("descriptionText.MaxLength")));
			this.descriptionText.Multiline = ((bool)(resources.GetObject("descriptionText.Multiline")));
			this.descriptionText.Name = "descriptionText";
			this.descriptionText.PasswordChar = ((char)(resources.GetObject("descriptionText.PasswordChar")));
			this.descriptionText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionText.RightToLeft")));
			this.descriptionText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("descriptionText.ScrollBars")));
			this.descriptionText.Size = ((System.Drawing.Size)(resources.GetObject("descriptionText.Size")));
			this.descriptionText.TabIndex = ((int)(resources.GetObject("descriptionText.TabIndex")));
			this.descriptionText.Text = resources.GetString("descriptionText.Text");
			this.descriptionText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("descriptionText.TextAlign")));
			this.descriptionText.Visible = ((bool)(resources.GetObject("descriptionText.Visible")));
			this.descriptionText.WordWrap = ((bool)(resources.GetObject("descriptionText.WordWrap")));
			this.descriptionText.TextChanged += new System.EventHandler(this.descriptionText_TextChanged);
			this.publishSourceCheck.AccessibleDescription = resources.GetString("publishSourceCheck.AccessibleDescription");
			this.publishSourceCheck.AccessibleName = resources.GetString("publishSourceCheck.AccessibleName");
			this.publishSourceCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("publishSourceCheck.Anchor")));
			this.publishSourceCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("publishSourceCheck.Appearance")));
			this.publishSourceCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("publishSourceCheck.BackgroundImage")));
			this.publishSourceCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("publishSourceCheck.CheckAlign")));
			this.publishSourceCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("publishSourceCheck.Dock")));
			this.publishSourceCheck.Enabled = ((bool)(resources.GetObject("publishSourceCheck.Enabled")));
			this.publishSourceCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("publishSourceCheck.FlatStyle")));
			this.publishSourceCheck.Font = ((System.Drawing.Font)(resources.GetObject("publishSourceCheck.Font")));
			this.publishSourceCheck.Image = ((System.Drawing.Image)(resources.GetObject("publishSourceCheck.Image")));
			this.publishSourceCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("publishSourceCheck.ImageAlign")));
			this.publishSourceCheck.ImageIndex = ((int)(resources.GetObject("publishSourceCheck.ImageIndex")));
			this.publishSourceCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("publishSourceCheck.ImeMode")));
			this.publishSourceCheck.Location = ((System.Drawing.Point)(resources.GetObject("publishSourceCheck.Location")));
			this.publishSourceCheck.Name = "publishSourceCheck";
			this.publishSourceCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("publishSourceCheck.RightToLeft")));
			this.publishSourceCheck.Size = ((System.Drawing.Size)(resources.GetObject("publishSourceCheck.Size")));
			this.publishSourceCheck.TabIndex = ((int)(resources.GetObject("publishSourceCheck.TabIndex")));
			this.publishSourceCheck.Text = resources.GetString("publishSourceCheck.Text");
			this.publishSourceCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("publishSourceCheck.TextAlign")));
			this.publishSourceCheck.Visible = ((bool)(resources.GetObject("publishSourceCheck.Visible")));
			this.publishSourceCheck.CheckedChanged += new System.EventHandler(this.publishSourceCheck_CheckedChanged);
			this.sameTitleCheck.AccessibleDescription = resources.GetString("sameTitleCheck.AccessibleDescription");
			this.sameTitleCheck.AccessibleName = resources.GetString("sameTitleCheck.AccessibleName");
			this.sameTitleCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sameTitleCheck.Anchor")));
			this.sameTitleCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("sameTitleCheck.Appearance")));
			this.sameTitleCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sameTitleCheck.BackgroundImage")));
			this.sameTitleCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sameTitleCheck.CheckAlign")));
			this.sameTitleCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sameTitleCheck.Dock")));
			this.sameTitleCheck.Enabled = ((bool)(resources.GetObject("sameTitleCheck.Enabled")));
			this.sameTitleCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("sameTitleCheck.FlatStyle")));
			this.sameTitleCheck.Font = ((System.Drawing.Font)(resources.GetObject("sameTitleCheck.Font")));
			this.sameTitleCheck.Image = ((System.Drawing.Image)(resources.GetObject("sameTitleCheck.Image")));
			this.sameTitleCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sameTitleCheck.ImageAlign")));
			this.sameTitleCheck.ImageIndex = ((int)(resources.GetObject("sameTitleCheck.ImageIndex")));
			this.sameTitleCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sameTitleCheck.ImeMode")));
			this.sameTitleCheck.Location = ((System.Drawing.Point)(resources.GetObject("sameTitleCheck.Location")));
			this.sameTitleCheck.Name = "sameTitleCheck";
			this.sameTitleCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sameTitleCheck.RightToLeft")));
			this.sameTitleCheck.Size = ((System.Drawing.Size)(resources.GetObject("sameTitleCheck.Size")));
			this.sameTitleCheck.TabIndex = ((int)(resources.GetObject("sameTitleCheck.TabIndex")));
			this.sameTitleCheck.Text = resources.GetString("sameTitleCheck.Text");
			this.sameTitleCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sameTitleCheck.TextAlign")));
			this.sameTitleCheck.Visible = ((bool)(resources.GetObject("sameTitleCheck.Visible")));
			this.sameTitleCheck.CheckedChanged += new System.EventHandler(this.sameTitleCheck_CheckedChanged);
			this.photosLabel.AccessibleDescription = resources.GetString("photosLabel.AccessibleDescription");
			this.photosLabel.AccessibleName = resources.GetString("photosLabel.AccessibleName");
			this.photosLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("photosLabel.Anchor")));
			this.photosLabel.AutoSize = ((bool)(resources.GetObject("photosLabel.AutoSize")));
			this.photosLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("photosLabel.Dock")));
			this.photosLabel.Enabled = ((bool)(resources.GetObject("photosLabel.Enabled")));
			this.photosLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.photosLabel.Font = ((System.Drawing.Font)(resources.GetObject("photosLabel.Font")));
			this.photosLabel.Image = ((System.Drawing.Image)(resources.GetObject("photosLabel.Image")));
			this.photosLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("photosLabel.ImageAlign")));
			this.photosLabel.ImageIndex = ((int)(resources.GetObject("photosLabel.ImageIndex")));
			this.photosLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("photosLabel.ImeMode")));
			this.photosLabel.Location = ((System.Drawing.Point)(resources.GetObject("photosLabel.Location")));
			this.photosLabel.Name = "photosLabel";
			this.photosLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("photosLabel.RightToLeft")));
			this.photosLabel.Size = ((System.Drawing.Size)(resources.GetObject("photosLabel.Size")));
			this.photosLabel.TabIndex = ((int)(resources.GetObject("photosLabel.TabIndex")));
			this.photosLabel.Text = resources.GetString("photosLabel.Text");
			this.photosLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("photosLabel.TextAlign")));
			this.photosLabel.UseMnemonic = false;
			this.photosLabel.Visible = ((bool)(resources.GetObject("photosLabel.Visible")));
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.sameTitleCheck);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.photosLabel);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardPostPhotoBlogControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.photosLabel, 0);
			this.Controls.SetChildIndex(this.panel, 0);
			this.Controls.SetChildIndex(this.sameTitleCheck, 0);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
