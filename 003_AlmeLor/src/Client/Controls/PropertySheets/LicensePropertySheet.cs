using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;
using Gardatra.Security.Licensing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;
using AlmeLor.Remoting;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.PropertySheets
{
    /// <summary>
    /// Summary description for LicensePropertySheet.
    /// </summary>
    public class LicensePropertySheet : PropertySheetBase
    {
		private Gardatra.Windows.Forms.Themes.ThemeLabel authorLabel;
		private Gardatra.Windows.Forms.Themes.ThemeLabel copyrightLabel;
		private Gardatra.Windows.Forms.Themes.ThemeLabel dateLabel;
		private Gardatra.Windows.Forms.Themes.ThemeLabel dateText;
		private Gardatra.Windows.Forms.CreativeCommonsPanel creativeCommonsPanel;
		private System.Windows.Forms.Panel licensePanel;
		private System.Windows.Forms.TextBox copyrightText;
		private Gardatra.Windows.Forms.Themes.ThemeLinkLabel authorText;

		private Gardatra.Windows.Forms.Themes.ThemeGroupBox ccLicenseBox;
		private Gardatra.Windows.Forms.Themes.ThemeGroupBox noLicenseBox;
		private Gardatra.Windows.Forms.Themes.ThemeLabel noLicenseLabel;
		private Gardatra.Windows.Forms.Themes.ThemeLabel licenseLabel;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Set by Initialize; LoadLicense and SendMail dereference it without a null check.
		/// </summary>
		private Photo photo;

		#region Construction

		public LicensePropertySheet() : this(null)
		{
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Registering with the container ties this sheet's disposal to the container's; the
		/// parameterless constructor passes null and skips that.
		/// </summary>
		public LicensePropertySheet(System.ComponentModel.IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }

            InitializeComponent();
		}

		#endregion Construction

		#region Dispose

		/// <summary>
		/// Disposing components also disposes the toolTip, which InitializeComponent created inside
		/// that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region PropertySheetBase Members

		/// <summary>
		/// Initialize calls this first, so any value that is not a Photo makes Initialize return
		/// false.
		/// </summary>
		public static bool Match(object value)
		{
			return value is Photo;
		}
    
		/// <summary>
		/// Returns false for a non-Photo or for any exception while filling the fields; returns
		/// true when no license is found, and in that case only the no-license box is visible.
		/// </summary>
		public override bool Initialize(object value)
		{
			try
			{
				if (!Match(value))
				{
					return false;
				}

				this.photo = value as Photo;

				CreativeCommonsLicense license;
				string fileName;

				bool available = this.LoadLicense(out license, out fileName);
				this.ccLicenseBox.Visible = available;
				this.noLicenseBox.Visible = !available;
			
				if (available)
				{
                    string author ,email;

                    // An email-form author is split into an address and a display name; an empty
                    // or null display name falls back to the address, so the link never has an
                    // empty span.
                    if (UrlUtility.IsEmailValid(license.Author))
                    {
                        email = UrlUtility.GetEmailAddress(license.Author);
                        author = UrlUtility.GetEmailDisplayName(license.Author);
                        if (author == null || author.Length == 0)
                        {
                            author = email;
                        }
                    }
                    else
                    {
                        author = license.Author;
                        email = null;
                    }

					this.authorText.Text = author;
                    // The link spans the whole displayed name, and Tag keeps the raw Author
                    // string, which authorText_LinkClicked hands to SendMail; otherwise a
                    // zero-length LinkArea leaves no clickable span.
                    if (email != null)
                    {
                        this.authorText.LinkArea = new LinkArea(0, author.Length);
                        this.authorText.Tag = license.Author;
                    }
                    else
                    {
                        this.authorText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
                    }

					// "F" is the current culture's full date and long time pattern, and the helper
					// then adjusts the letter case.
					this.dateText.Text = StringUtility.ToFirstLetterTitleCase(license.CopyrightDate.ToString("F"));
					this.copyrightText.Text = license.CopyrightNotice;

					this.creativeCommonsPanel.License  = license;
				}

                return true;
			}
			catch
			{
                return false;
			}
		}

		#endregion

		#region Methods

        /// <summary>
        /// Tries the source image first and then the display image, returning the first XMP
        /// XmlDocument that yields a non-null license. A failing file is caught, so the search
        /// falls through to the next file. On false, both out values are null.
        /// </summary>
        private bool LoadLicense(out CreativeCommonsLicense license, out string fileName)
        {
            if (photo.IsSourceValid)
            {
                try
                {
                    using (ImageStorage imageStorage = ImageStorage.FromFile(photo.SourceFilePath))
                    {
                        ExifProperty property = imageStorage.ExifProperties[IfdPropertyTag.Xmp];
                        if (property != null)
                        {
                            System.Xml.XmlDocument xml = ((IfdProperty)property).Value as System.Xml.XmlDocument; ;
                            if (xml != null)
                            {
                                license = CreativeCommonsLicense.FromXmp(xml);
                                if (license != null)
                                {
                                    fileName = imageStorage.FileName;
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch {}
            }

            if (photo.IsDisplayAvailable)
            {
                try
                {
                    using (ImageStorage imageStorage = ImageStorage.FromFile(photo.DisplayFilePath))
                    {
                        ExifProperty property = imageStorage.ExifProperties[IfdPropertyTag.Xmp];
                        if (property != null)
                        {
                            System.Xml.XmlDocument xml = ((IfdProperty)property).Value as System.Xml.XmlDocument; ;
                            if (xml != null)
                            {
                                license = CreativeCommonsLicense.FromXmp(xml);
                                if (license != null)
                                {
                                    fileName = imageStorage.FileName;
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch {}
            }

            license = null;
            fileName = null;
            return false;
        }

        /// <summary>
        /// Fills the localized body template with the event name, photo date, and the session
        /// user's first and last name as arguments 0 to 3. The display image is attached only when
        /// available, with a footer added after two newlines. Only SendMailException is swallowed;
        /// other exceptions propagate to the caller.
        /// </summary>
        private void SendMail(string email)
        {
            try
            {
                using (SendMailDialog task = new SendMailDialog())
                {
                    task.Subject = Messages.Message[ResLicenseProperties.MailSubject];
                    task.Recipients.Add(email);
                    User user = Context.Current.Session.User;
                    task.Body = string.Format(
                        Messages.Message[ResLicenseProperties.MailBody], 
                        this.photo.Event.Name,
                        this.photo.Date,
                        user.FirstName,
                        user.LastName);

                    if (this.photo.IsDisplayAvailable)
                    {
                        task.Attachments.Add(this.photo.DisplayFilePath);
                        task.Body +=
                            new String('\n', 2) +
                            AlmeLor.Client.Helpers.PhotoHelper.FormatAttachmentFooter(false, this.photo);
                    }
                    task.Show(this);
                }
            }
            catch (SendMailException)
            {
            }
        }

        /// <summary>
        /// Marks the link visited even when Tag holds no string; the mail is only sent when it
        /// does.
        /// </summary>
        private void authorText_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string email = this.authorText.Tag as string;
            this.authorText.LinkVisited = true;
            if (email != null)
            {
                SendMail(email);
            }
        }

		#endregion
    
		/// <summary>
		/// Designer layout that reads each property from the resources keyed by control name. Both
		/// group boxes are added here, and Initialize later sets which one is visible.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources =
                new System.Resources.
                ResourceManager(typeof(LicensePropertySheet));
            this.ccLicenseBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.licenseLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.copyrightText = new System.Windows.Forms.TextBox();
            this.licensePanel = new System.Windows.Forms.Panel();
            this.creativeCommonsPanel = new Gardatra.Windows.Forms.CreativeCommonsPanel();
            this.copyrightLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.authorLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.dateLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.dateText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.authorText = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
            this.noLicenseBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.noLicenseLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.ccLicenseBox.SuspendLayout();
            this.licensePanel.SuspendLayout();
            this.noLicenseBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ccLicenseBox
            // 
            this.ccLicenseBox.AccessibleDescription = resources.GetString("ccLicenseBox.AccessibleDescription");
            this.ccLicenseBox.AccessibleName = resources.GetString("ccLicenseBox.AccessibleName");
            this.ccLicenseBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ccLicenseBox.Anchor")));
            this.ccLicenseBox.BackColor = System.Drawing.Color.Transparent;
            this.ccLicenseBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ccLicenseBox.BackgroundImage")));
            this.ccLicenseBox.Controls.Add(this.licenseLabel);
            this.ccLicenseBox.Controls.Add(this.copyrightText);
            this.ccLicenseBox.Controls.Add(this.licensePanel);
            this.ccLicenseBox.Controls.Add(this.copyrightLabel);
            this.ccLicenseBox.Controls.Add(this.authorLabel);
            this.ccLicenseBox.Controls.Add(this.dateLabel);
            this.ccLicenseBox.Controls.Add(this.dateText);
            this.ccLicenseBox.Controls.Add(this.authorText);
            this.ccLicenseBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ccLicenseBox.Dock")));
            this.ccLicenseBox.Enabled = ((bool)(resources.GetObject("ccLicenseBox.Enabled")));
            this.ccLicenseBox.Font = ((System.Drawing.Font)(resources.GetObject("ccLicenseBox.Font")));
            this.ccLicenseBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ccLicenseBox.ImeMode")));
            this.ccLicenseBox.Location = ((System.Drawing.Point)(resources.GetObject("ccLicenseBox.Location")));
            this.ccLicenseBox.Name = "ccLicenseBox";
            this.ccLicenseBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ccLicenseBox.RightToLeft")));
            this.ccLicenseBox.Size = ((System.Drawing.Size)(resources.GetObject("ccLicenseBox.Size")));
            this.ccLicenseBox.TabIndex = ((int)(resources.GetObject("ccLicenseBox.TabIndex")));
            this.ccLicenseBox.TabStop = false;
            this.ccLicenseBox.Text = resources.GetString("ccLicenseBox.Text");
            this.toolTip.SetToolTip(this.ccLicenseBox, resources.GetString("ccLicenseBox.ToolTip"));
            this.ccLicenseBox.Visible = ((bool)(resources.GetObject("ccLicenseBox.Visible")));
            // 
            // licenseLabel
            // 
            this.licenseLabel.AccessibleDescription = resources.GetString("licenseLabel.AccessibleDescription");
            this.licenseLabel.AccessibleName = resources.GetString("licenseLabel.AccessibleName");
            this.licenseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licenseLabel.Anchor")));
            this.licenseLabel.AutoSize = ((bool)(resources.GetObject("licenseLabel.AutoSize")));
            this.licenseLabel.BackColor = System.Drawing.Color.Transparent;
            this.licenseLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licenseLabel.Dock")));
            this.licenseLabel.Enabled = ((bool)(resources.GetObject("licenseLabel.Enabled")));
            this.licenseLabel.Font = ((System.Drawing.Font)(resources.GetObject("licenseLabel.Font")));
            this.licenseLabel.Image = ((System.Drawing.Image)(resources.GetObject("licenseLabel.Image")));
            this.licenseLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseLabel.ImageAlign")));
            this.licenseLabel.ImageIndex = ((int)(resources.GetObject("licenseLabel.ImageIndex")));
            this.licenseLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("licenseLabel.ImeMode")));
            this.licenseLabel.Location = ((System.Drawing.Point)(resources.GetObject("licenseLabel.Location")));
            this.licenseLabel.Name = "licenseLabel";
            this.licenseLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("licenseLabel.RightToLeft")));
            this.licenseLabel.Size = ((System.Drawing.Size)(resources.GetObject("licenseLabel.Size")));
            this.licenseLabel.TabIndex = ((int)(resources.GetObject("licenseLabel.TabIndex")));
            this.licenseLabel.Text = resources.GetString("licenseLabel.Text");
            this.licenseLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseLabel.TextAlign")));
            this.licenseLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.licenseLabel, resources.GetString("licenseLabel.ToolTip"));
            this.licenseLabel.Trimming = System.Drawing.StringTrimming.None;
            this.licenseLabel.UseMnemonic = false;
            this.licenseLabel.Visible = ((bool)(resources.GetObject("licenseLabel.Visible")));
            // 
            // copyrightText
            // 
            this.copyrightText.AcceptsReturn = true;
            this.copyrightText.AccessibleDescription = resources.GetString("copyrightText.AccessibleDescription");
            this.copyrightText.AccessibleName = resources.GetString("copyrightText.AccessibleName");
            this.copyrightText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("copyrightText.Anchor")));
            this.copyrightText.AutoSize = ((bool)(resources.GetObject("copyrightText.AutoSize")));
            this.copyrightText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.copyrightText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("copyrightText.BackgroundImage")));
            this.copyrightText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("copyrightText.Dock")));
            this.copyrightText.Enabled = ((bool)(resources.GetObject("copyrightText.Enabled")));
            this.copyrightText.Font = ((System.Drawing.Font)(resources.GetObject("copyrightText.Font")));
            this.copyrightText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("copyrightText.ImeMode")));
            this.copyrightText.Location = ((System.Drawing.Point)(resources.GetObject("copyrightText.Location")));
            this.copyrightText.MaxLength = ((int)(resources.GetObject("copyrightText.MaxLength")));
            this.copyrightText.Multiline = ((bool)(resources.GetObject("copyrightText.Multiline")));
            this.copyrightText.Name = "copyrightText";
            this.copyrightText.PasswordChar = ((char)(resources.GetObject("copyrightText.PasswordChar")));
            this.copyrightText.ReadOnly = true;
            this.copyrightText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("copyrightText.RightToLeft")));
            this.copyrightText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("copyrightText.ScrollBars")));
            this.copyrightText.Size = ((System.Drawing.Size)(resources.GetObject("copyrightText.Size")));
            this.copyrightText.TabIndex = ((int)(resources.GetObject("copyrightText.TabIndex")));
            this.copyrightText.Text = resources.GetString("copyrightText.Text");
            this.copyrightText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("copyrightText.TextAlign")));
            this.toolTip.SetToolTip(this.copyrightText, resources.GetString("copyrightText.ToolTip"));
            this.copyrightText.Visible = ((bool)(resources.GetObject("copyrightText.Visible")));
            this.copyrightText.WordWrap = ((bool)(resources.GetObject("copyrightText.WordWrap")));
            // 
            // licensePanel
            // 
            this.licensePanel.AccessibleDescription = resources.GetString("licensePanel.AccessibleDescription");
            this.licensePanel.AccessibleName = resources.GetString("licensePanel.AccessibleName");
            this.licensePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licensePanel.Anchor")));
            this.licensePanel.AutoScroll = ((bool)(resources.GetObject("licensePanel.AutoScroll")));
            this.licensePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("licensePanel.AutoScrollMargin")));
            this.licensePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("licensePanel.AutoScrollMinSize")));
            this.licensePanel.BackColor = System.Drawing.SystemColors.Info;
            this.licensePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("licensePanel.BackgroundImage")));
            this.licensePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.licensePanel.Controls.Add(this.creativeCommonsPanel);
            this.licensePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licensePanel.Dock")));
            this.licensePanel.Enabled = ((bool)(resources.GetObject("licensePanel.Enabled")));
            this.licensePanel.Font = ((System.Drawing.Font)(resources.GetObject("licensePanel.Font")));
            this.licensePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("licensePanel.ImeMode")));
            this.licensePanel.Location = ((System.Drawing.Point)(resources.GetObject("licensePanel.Location")));
            this.licensePanel.Name = "licensePanel";
            this.licensePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("licensePanel.RightToLeft")));
            this.licensePanel.Size = ((System.Drawing.Size)(resources.GetObject("licensePanel.Size")));
            this.licensePanel.TabIndex = ((int)(resources.GetObject("licensePanel.TabIndex")));
            this.licensePanel.Text = resources.GetString("licensePanel.Text");
            this.toolTip.SetToolTip(this.licensePanel, resources.GetString("licensePanel.ToolTip"));
            this.licensePanel.Visible = ((bool)(resources.GetObject("licensePanel.Visible")));
            // 
            // creativeCommonsPanel
            // 
            this.creativeCommonsPanel.AccessibleDescription = resources.GetString("creativeCommonsPanel.AccessibleDescription");
            this.creativeCommonsPanel.AccessibleName = resources.GetString("creativeCommonsPanel.AccessibleName");
            this.creativeCommonsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("creativeCommonsPanel.Anchor")));
            this.creativeCommonsPanel.AutoScroll = ((bool)(resources.GetObject("creativeCommonsPanel.AutoScroll")));
            this.creativeCommonsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("creativeCommonsPanel.AutoScrollMargin")));
            this.creativeCommonsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("creativeCommonsPanel.AutoScrollMinSize")));
            this.creativeCommonsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("creativeCommonsPanel.BackgroundImage")));
            this.creativeCommonsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("creativeCommonsPanel.Dock")));
            this.creativeCommonsPanel.Enabled = ((bool)(resources.GetObject("creativeCommonsPanel.Enabled")));
            this.creativeCommonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("creativeCommonsPanel.Font")));
            this.creativeCommonsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("creativeCommonsPanel.ImeMode")));
            this.creativeCommonsPanel.License = null;
            this.creativeCommonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("creativeCommonsPanel.Location")));
            this.creativeCommonsPanel.Name = "creativeCommonsPanel";
            this.creativeCommonsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("creativeCommonsPanel.RightToLeft")));
            this.creativeCommonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("creativeCommonsPanel.Size")));
            this.creativeCommonsPanel.TabIndex = ((int)(resources.GetObject("creativeCommonsPanel.TabIndex")));
            this.toolTip.SetToolTip(this.creativeCommonsPanel, resources.GetString("creativeCommonsPanel.ToolTip"));
            this.creativeCommonsPanel.Visible = ((bool)(resources.GetObject("creativeCommonsPanel.Visible")));
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.AccessibleDescription = resources.GetString("copyrightLabel.AccessibleDescription");
            this.copyrightLabel.AccessibleName = resources.GetString("copyrightLabel.AccessibleName");
            this.copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("copyrightLabel.Anchor")));
            this.copyrightLabel.AutoSize = ((bool)(resources.GetObject("copyrightLabel.AutoSize")));
            this.copyrightLabel.BackColor = System.Drawing.Color.Transparent;
            this.copyrightLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("copyrightLabel.Dock")));
            this.copyrightLabel.Enabled = ((bool)(resources.GetObject("copyrightLabel.Enabled")));
            this.copyrightLabel.Font = ((System.Drawing.Font)(resources.GetObject("copyrightLabel.Font")));
            this.copyrightLabel.Image = ((System.Drawing.Image)(resources.GetObject("copyrightLabel.Image")));
            this.copyrightLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("copyrightLabel.ImageAlign")));
            this.copyrightLabel.ImageIndex = ((int)(resources.GetObject("copyrightLabel.ImageIndex")));
            this.copyrightLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("copyrightLabel.ImeMode")));
            this.copyrightLabel.Location = ((System.Drawing.Point)(resources.GetObject("copyrightLabel.Location")));
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("copyrightLabel.RightToLeft")));
            this.copyrightLabel.Size = ((System.Drawing.Size)(resources.GetObject("copyrightLabel.Size")));
            this.copyrightLabel.TabIndex = ((int)(resources.GetObject("copyrightLabel.TabIndex")));
            this.copyrightLabel.Text = resources.GetString("copyrightLabel.Text");
            this.copyrightLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("copyrightLabel.TextAlign")));
            this.copyrightLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.copyrightLabel, resources.GetString("copyrightLabel.ToolTip"));
            this.copyrightLabel.Trimming = System.Drawing.StringTrimming.None;
            this.copyrightLabel.UseMnemonic = false;
            this.copyrightLabel.Visible = ((bool)(resources.GetObject("copyrightLabel.Visible")));
            // 
            // authorLabel
            // 
            this.authorLabel.AccessibleDescription = resources.GetString("authorLabel.AccessibleDescription");
            this.authorLabel.AccessibleName = resources.GetString("authorLabel.AccessibleName");
            this.authorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("authorLabel.Anchor")));
            this.authorLabel.AutoSize = ((bool)(resources.GetObject("authorLabel.AutoSize")));
            this.authorLabel.BackColor = System.Drawing.Color.Transparent;
            this.authorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("authorLabel.Dock")));
            this.authorLabel.Enabled = ((bool)(resources.GetObject("authorLabel.Enabled")));
            this.authorLabel.Font = ((System.Drawing.Font)(resources.GetObject("authorLabel.Font")));
            this.authorLabel.Image = ((System.Drawing.Image)(resources.GetObject("authorLabel.Image")));
            this.authorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorLabel.ImageAlign")));
            this.authorLabel.ImageIndex = ((int)(resources.GetObject("authorLabel.ImageIndex")));
            this.authorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("authorLabel.ImeMode")));
            this.authorLabel.Location = ((System.Drawing.Point)(resources.GetObject("authorLabel.Location")));
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("authorLabel.RightToLeft")));
            this.authorLabel.Size = ((System.Drawing.Size)(resources.GetObject("authorLabel.Size")));
            this.authorLabel.TabIndex = ((int)(resources.GetObject("authorLabel.TabIndex")));
            this.authorLabel.Text = resources.GetString("authorLabel.Text");
            this.authorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorLabel.TextAlign")));
            this.authorLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.authorLabel, resources.GetString("authorLabel.ToolTip"));
            this.authorLabel.Trimming = System.Drawing.StringTrimming.None;
            this.authorLabel.UseMnemonic = false;
            this.authorLabel.Visible = ((bool)(resources.GetObject("authorLabel.Visible")));
            // 
            // dateLabel
            // 
            this.dateLabel.AccessibleDescription = resources.GetString("dateLabel.AccessibleDescription");
            this.dateLabel.AccessibleName = resources.GetString("dateLabel.AccessibleName");
            this.dateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateLabel.Anchor")));
            this.dateLabel.AutoSize = ((bool)(resources.GetObject("dateLabel.AutoSize")));
            this.dateLabel.BackColor = System.Drawing.Color.Transparent;
            this.dateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateLabel.Dock")));
            this.dateLabel.Enabled = ((bool)(resources.GetObject("dateLabel.Enabled")));
            this.dateLabel.Font = ((System.Drawing.Font)(resources.GetObject("dateLabel.Font")));
            this.dateLabel.Image = ((System.Drawing.Image)(resources.GetObject("dateLabel.Image")));
            this.dateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateLabel.ImageAlign")));
            this.dateLabel.ImageIndex = ((int)(resources.GetObject("dateLabel.ImageIndex")));
            this.dateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateLabel.ImeMode")));
            this.dateLabel.Location = ((System.Drawing.Point)(resources.GetObject("dateLabel.Location")));
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateLabel.RightToLeft")));
            this.dateLabel.Size = ((System.Drawing.Size)(resources.GetObject("dateLabel.Size")));
            this.dateLabel.TabIndex = ((int)(resources.GetObject("dateLabel.TabIndex")));
            this.dateLabel.Text = resources.GetString("dateLabel.Text");
            this.dateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateLabel.TextAlign")));
            this.dateLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.dateLabel, resources.GetString("dateLabel.ToolTip"));
            this.dateLabel.Trimming = System.Drawing.StringTrimming.None;
            this.dateLabel.UseMnemonic = false;
            this.dateLabel.Visible = ((bool)(resources.GetObject("dateLabel.Visible")));
            // 
            // dateText
            // 
            this.dateText.AccessibleDescription = resources.GetString("dateText.AccessibleDescription");
            this.dateText.AccessibleName = resources.GetString("dateText.AccessibleName");
            this.dateText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateText.Anchor")));
            this.dateText.AutoSize = ((bool)(resources.GetObject("dateText.AutoSize")));
            this.dateText.BackColor = System.Drawing.Color.Transparent;
            this.dateText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateText.Dock")));
            this.dateText.Enabled = ((bool)(resources.GetObject("dateText.Enabled")));
            this.dateText.Font = ((System.Drawing.Font)(resources.GetObject("dateText.Font")));
            this.dateText.Image = ((System.Drawing.Image)(resources.GetObject("dateText.Image")));
            this.dateText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateText.ImageAlign")));
            this.dateText.ImageIndex = ((int)(resources.GetObject("dateText.ImageIndex")));
            this.dateText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateText.ImeMode")));
            this.dateText.Location = ((System.Drawing.Point)(resources.GetObject("dateText.Location")));
            this.dateText.Name = "dateText";
            this.dateText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateText.RightToLeft")));
            this.dateText.Size = ((System.Drawing.Size)(resources.GetObject("dateText.Size")));
            this.dateText.TabIndex = ((int)(resources.GetObject("dateText.TabIndex")));
            this.dateText.Text = resources.GetString("dateText.Text");
            this.dateText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateText.TextAlign")));
            this.dateText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.dateText, resources.GetString("dateText.ToolTip"));
            this.dateText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.dateText.UseMnemonic = false;
            this.dateText.Visible = ((bool)(resources.GetObject("dateText.Visible")));
            // 
            // authorText
            // 
            this.authorText.AccessibleDescription = resources.GetString("authorText.AccessibleDescription");
            this.authorText.AccessibleName = resources.GetString("authorText.AccessibleName");
            this.authorText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("authorText.Anchor")));
            this.authorText.AutoSize = ((bool)(resources.GetObject("authorText.AutoSize")));
            this.authorText.BackColor = System.Drawing.Color.Transparent;
            this.authorText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("authorText.Dock")));
            this.authorText.Enabled = ((bool)(resources.GetObject("authorText.Enabled")));
            this.authorText.Font = ((System.Drawing.Font)(resources.GetObject("authorText.Font")));
            this.authorText.Image = ((System.Drawing.Image)(resources.GetObject("authorText.Image")));
            this.authorText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorText.ImageAlign")));
            this.authorText.ImageIndex = ((int)(resources.GetObject("authorText.ImageIndex")));
            this.authorText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("authorText.ImeMode")));
            this.authorText.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("authorText.LinkArea")));
            this.authorText.Location = ((System.Drawing.Point)(resources.GetObject("authorText.Location")));
            this.authorText.Name = "authorText";
            this.authorText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("authorText.RightToLeft")));
            this.authorText.Size = ((System.Drawing.Size)(resources.GetObject("authorText.Size")));
            this.authorText.TabIndex = ((int)(resources.GetObject("authorText.TabIndex")));
            this.authorText.Text = resources.GetString("authorText.Text");
            this.authorText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorText.TextAlign")));
            this.authorText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.authorText, resources.GetString("authorText.ToolTip"));
            this.authorText.Trimming = true;
            this.authorText.Visible = ((bool)(resources.GetObject("authorText.Visible")));
            this.authorText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.authorText_LinkClicked);
            // 
            // noLicenseBox
            // 
            this.noLicenseBox.AccessibleDescription = resources.GetString("noLicenseBox.AccessibleDescription");
            this.noLicenseBox.AccessibleName = resources.GetString("noLicenseBox.AccessibleName");
            this.noLicenseBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noLicenseBox.Anchor")));
            this.noLicenseBox.BackColor = System.Drawing.Color.Transparent;
            this.noLicenseBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noLicenseBox.BackgroundImage")));
            this.noLicenseBox.Controls.Add(this.noLicenseLabel);
            this.noLicenseBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noLicenseBox.Dock")));
            this.noLicenseBox.Enabled = ((bool)(resources.GetObject("noLicenseBox.Enabled")));
            this.noLicenseBox.Font = ((System.Drawing.Font)(resources.GetObject("noLicenseBox.Font")));
            this.noLicenseBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noLicenseBox.ImeMode")));
            this.noLicenseBox.Location = ((System.Drawing.Point)(resources.GetObject("noLicenseBox.Location")));
            this.noLicenseBox.Name = "noLicenseBox";
            this.noLicenseBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noLicenseBox.RightToLeft")));
            this.noLicenseBox.Size = ((System.Drawing.Size)(resources.GetObject("noLicenseBox.Size")));
            this.noLicenseBox.TabIndex = ((int)(resources.GetObject("noLicenseBox.TabIndex")));
            this.noLicenseBox.TabStop = false;
            this.noLicenseBox.Text = resources.GetString("noLicenseBox.Text");
            this.toolTip.SetToolTip(this.noLicenseBox, resources.GetString("noLicenseBox.ToolTip"));
            this.noLicenseBox.Visible = ((bool)(resources.GetObject("noLicenseBox.Visible")));
            // 
            // noLicenseLabel
            // 
            this.noLicenseLabel.AccessibleDescription = resources.GetString("noLicenseLabel.AccessibleDescription");
            this.noLicenseLabel.AccessibleName = resources.GetString("noLicenseLabel.AccessibleName");
            this.noLicenseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noLicenseLabel.Anchor")));
            this.noLicenseLabel.AutoSize = ((bool)(resources.GetObject("noLicenseLabel.AutoSize")));
            this.noLicenseLabel.BackColor = System.Drawing.Color.Transparent;
            this.noLicenseLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noLicenseLabel.Dock")));
            this.noLicenseLabel.Enabled = ((bool)(resources.GetObject("noLicenseLabel.Enabled")));
            this.noLicenseLabel.Font = ((System.Drawing.Font)(resources.GetObject("noLicenseLabel.Font")));
            this.noLicenseLabel.Image = ((System.Drawing.Image)(resources.GetObject("noLicenseLabel.Image")));
            this.noLicenseLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noLicenseLabel.ImageAlign")));
            this.noLicenseLabel.ImageIndex = ((int)(resources.GetObject("noLicenseLabel.ImageIndex")));
            this.noLicenseLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noLicenseLabel.ImeMode")));
            this.noLicenseLabel.Location = ((System.Drawing.Point)(resources.GetObject("noLicenseLabel.Location")));
            this.noLicenseLabel.Name = "noLicenseLabel";
            this.noLicenseLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noLicenseLabel.RightToLeft")));
            this.noLicenseLabel.Size = ((System.Drawing.Size)(resources.GetObject("noLicenseLabel.Size")));
            this.noLicenseLabel.TabIndex = ((int)(resources.GetObject("noLicenseLabel.TabIndex")));
            this.noLicenseLabel.Text = resources.GetString("noLicenseLabel.Text");
            this.noLicenseLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noLicenseLabel.TextAlign")));
            this.noLicenseLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.noLicenseLabel, resources.GetString("noLicenseLabel.ToolTip"));
            this.noLicenseLabel.Trimming = System.Drawing.StringTrimming.None;
            this.noLicenseLabel.UseMnemonic = false;
            this.noLicenseLabel.Visible = ((bool)(resources.GetObject("noLicenseLabel.Visible")));
            // 
            // LicensePropertySheet
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.ccLicenseBox);
            this.Controls.Add(this.noLicenseBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "LicensePropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ccLicenseBox.ResumeLayout(false);
            this.licensePanel.ResumeLayout(false);
            this.noLicenseBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
