/*
 * Edits a user profile as one wizard page. OnUpdateControls takes an IProfileController from the
 * wizard state bag under "Controller" and fills the name, nickname, country and icon fields from
 * it. OnNext refuses to advance unless every validator passes. OnUpdateStateBag writes the trimmed
 * field values back to that controller. Icon edits reach the controller as soon as the icon
 * changes, but text and country reach it only when the state bag is updated. The controller field
 * is set only by OnUpdateControls, so that call has to come before the state-bag update or any
 * icon change.
 */
using System;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Client.Helpers;
using Gardatra.Net;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Summary description for WizardEditProfileControl.
	/// </summary>
	public class WizardEditProfileControl : Gardatra.Windows.Forms.Wizards.WizardStandardControl
    {
        private System.Windows.Forms.LinkLabel linkPrivacy;
        private System.Windows.Forms.Label labelInfoSearch;
        private System.Windows.Forms.TextBox textNickname;
        private System.Windows.Forms.Label labelNickname;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.TextBox textFirstname;
        private System.Windows.Forms.Label labelFirstname;
        private System.Windows.Forms.TextBox textLastname;
        private System.Windows.Forms.Label labelLastname;
        private Gardatra.Windows.Forms.CountryComboBox country;
        private Gardatra.Windows.Forms.FormValidator validator;
        private Gardatra.Windows.Forms.CustomValidator nicknameValidator;
        private Gardatra.Windows.Forms.CustomValidator firstNameValidator;
        private Gardatra.Windows.Forms.CustomValidator lastNameValidator;
        private Gardatra.Windows.Forms.CustomValidator countryValidator;
        private System.Windows.Forms.GroupBox profileGroup;
        private AlmeLor.Client.Controls.UserIconControl userIcon;
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public WizardEditProfileControl() : this(null)
		{
		}

        public WizardEditProfileControl(System.ComponentModel.IContainer container) : base(container)
		{
			InitializeComponent();
            // Initialize runs after InitializeComponent, so the MaxLength values it sets (32, 32,
            // 16) replace whatever the resources loaded.
            Initialize();
        }
			
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		
		#region Public Properties

        /// <summary>
        /// These four overrides only forward to the base members; they exist to hide the properties
        /// from the designer's property browser.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Title
        {
            get { return base.Title; }
            set { base.Title = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override string Description
        {
            get { return base.Description; }
            set { base.Description = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override System.Drawing.Color TitleColor
        {
            get { return base.TitleColor; }
            set { base.TitleColor = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override System.Drawing.Color DescriptionColor
        {
            get { return base.DescriptionColor; }
            set { base.DescriptionColor = value; }
        }

        #endregion

        #region Wizard events
        protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
        {
            base.OnUpdateStateBag(e);

            // Each value is trimmed before it is stored, so "  Ann " becomes "Ann". The validators
            // test the same trimmed text, so what passes validation is what gets saved.
            this.profileController.FirstName = textFirstname.Text.Trim();
            this.profileController.LastName = textLastname.Text.Trim();
            this.profileController.Nickname = textNickname.Text.Trim();
            this.profileController.Country = country.SelectedCountry;

        }

        protected override void OnNext(WizardCancelStateBagEventArgs e)
        {
            base.OnNext(e);
            // The |= keeps any cancel already set by base.OnNext. A failed validation can add a
            // cancel but never clears one.
            e.Cancel |= !this.validator.Validate();
        }

        protected override void OnUpdateControls(WizardStateBagEventArgs e)
        {
            base.OnUpdateControls(e);

            // The field is replaced every time the page refreshes its controls. Later writes from
            // OnUpdateStateBag and the icon handler go to whichever controller was read most
            // recently.
            this.profileController = (e.StateBag["Controller"] as IProfileController);

            this.textFirstname.Text = profileController.FirstName;
            this.textLastname.Text = profileController.LastName;
            this.textNickname.Text = profileController.Nickname;
            this.country.SelectedCountry = profileController.Country;
            this.userIcon.LoadImage(profileController.UserIcon, true);

        }

        #endregion

        #region Private Methods

        void Initialize()
        {
            this.DefaultTitle = Messages.Message[ResWizardProfile.Title];
            this.textFirstname.MaxLength = 32;
            this.textLastname.MaxLength = 32;
            this.textNickname.MaxLength = 16;
            UIHelper.SetLinkArea(this.linkPrivacy);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This field is null until OnUpdateControls first assigns it from the state bag.
        /// </summary>
        private IProfileController profileController;

        private void countryValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
        {
            // InitializeComponent starts the combo box with SelectedCountry set to null, so the
            // page fails this check until a country is set from the controller or picked by the
            // user.
            e.IsValid = (country.SelectedCountry != null);
        }

        private void lastNameValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
        {
            // Whitespace-only input such as "   " trims to length 0 and fails, just as empty input
            // does.
            e.IsValid = (this.textLastname.Text.Trim().Length != 0);
        }

        private void firstNameValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
        {
            e.IsValid = (this.textFirstname.Text.Trim().Length != 0);
        }

        private void nicknameValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
        {
            e.IsValid = (this.textNickname.Text.Trim().Length != 0);
        }

        private void linkPrivacy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception thrown while opening the browser is swallowed. The link is then
                // marked visited whether or not the launch worked.
                Gardatra.Net.WebBrowser.Launch(Constants.PrivacyUrl);
            }
            catch { }
            this.linkPrivacy.LinkVisited = true;
        }

        private void userIcon_IconModified(object sender, System.EventArgs e)
        {
            // The preview is copied to the controller on every icon change rather than waiting for
            // OnUpdateStateBag.
            this.profileController.UserIcon = this.userIcon.IconPreview;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Most properties come from the resource manager. The FormValidator is bound to this whole
        /// control, and each CustomValidator watches one field through its own Validating handler.
        /// The three SetChildIndex calls each move a control to index 0, so profileGroup, called
        /// last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardEditProfileControl));
            this.textFirstname = new System.Windows.Forms.TextBox();
            this.labelFirstname = new System.Windows.Forms.Label();
            this.textLastname = new System.Windows.Forms.TextBox();
            this.labelLastname = new System.Windows.Forms.Label();
            this.textNickname = new System.Windows.Forms.TextBox();
            this.labelNickname = new System.Windows.Forms.Label();
            this.labelCountry = new System.Windows.Forms.Label();
            this.linkPrivacy = new System.Windows.Forms.LinkLabel();
            this.labelInfoSearch = new System.Windows.Forms.Label();
            this.country = new Gardatra.Windows.Forms.CountryComboBox();
            this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
            this.nicknameValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.firstNameValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.lastNameValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.countryValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.profileGroup = new System.Windows.Forms.GroupBox();
            this.userIcon = new AlmeLor.Client.Controls.UserIconControl();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nicknameValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastNameValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.countryValidator)).BeginInit();
            this.profileGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // textFirstname
            // 
            this.textFirstname.AccessibleDescription = resources.GetString("textFirstname.AccessibleDescription");
            this.textFirstname.AccessibleName = resources.GetString("textFirstname.AccessibleName");
            this.textFirstname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFirstname.Anchor")));
            this.textFirstname.AutoSize = ((bool)(resources.GetObject("textFirstname.AutoSize")));
            this.textFirstname.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFirstname.BackgroundImage")));
            this.textFirstname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFirstname.Dock")));
            this.textFirstname.Enabled = ((bool)(resources.GetObject("textFirstname.Enabled")));
            this.textFirstname.Font = ((System.Drawing.Font)(resources.GetObject("textFirstname.Font")));
            this.textFirstname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFirstname.ImeMode")));
            this.textFirstname.Location = ((System.Drawing.Point)(resources.GetObject("textFirstname.Location")));
            this.textFirstname.MaxLength = ((int)(resources.GetObject("textFirstname.MaxLength")));
            this.textFirstname.Multiline = ((bool)(resources.GetObject("textFirstname.Multiline")));
            this.textFirstname.Name = "textFirstname";
            this.textFirstname.PasswordChar = ((char)(resources.GetObject("textFirstname.PasswordChar")));
            this.textFirstname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFirstname.RightToLeft")));
            this.textFirstname.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFirstname.ScrollBars")));
            this.textFirstname.Size = ((System.Drawing.Size)(resources.GetObject("textFirstname.Size")));
            this.textFirstname.TabIndex = ((int)(resources.GetObject("textFirstname.TabIndex")));
            this.textFirstname.Text = resources.GetString("textFirstname.Text");
            this.textFirstname.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFirstname.TextAlign")));
            this.textFirstname.Visible = ((bool)(resources.GetObject("textFirstname.Visible")));
            this.textFirstname.WordWrap = ((bool)(resources.GetObject("textFirstname.WordWrap")));
            // 
            // labelFirstname
            // 
            this.labelFirstname.AccessibleDescription = resources.GetString("labelFirstname.AccessibleDescription");
            this.labelFirstname.AccessibleName = resources.GetString("labelFirstname.AccessibleName");
            this.labelFirstname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirstname.Anchor")));
            this.labelFirstname.AutoSize = ((bool)(resources.GetObject("labelFirstname.AutoSize")));
            this.labelFirstname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirstname.Dock")));
            this.labelFirstname.Enabled = ((bool)(resources.GetObject("labelFirstname.Enabled")));
            this.labelFirstname.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFirstname.Font = ((System.Drawing.Font)(resources.GetObject("labelFirstname.Font")));
            this.labelFirstname.Image = ((System.Drawing.Image)(resources.GetObject("labelFirstname.Image")));
            this.labelFirstname.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstname.ImageAlign")));
            this.labelFirstname.ImageIndex = ((int)(resources.GetObject("labelFirstname.ImageIndex")));
            this.labelFirstname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirstname.ImeMode")));
            this.labelFirstname.Location = ((System.Drawing.Point)(resources.GetObject("labelFirstname.Location")));
            this.labelFirstname.Name = "labelFirstname";
            this.labelFirstname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirstname.RightToLeft")));
            this.labelFirstname.Size = ((System.Drawing.Size)(resources.GetObject("labelFirstname.Size")));
            this.labelFirstname.TabIndex = ((int)(resources.GetObject("labelFirstname.TabIndex")));
            this.labelFirstname.Text = resources.GetString("labelFirstname.Text");
            this.labelFirstname.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstname.TextAlign")));
            this.labelFirstname.UseMnemonic = false;
            this.labelFirstname.Visible = ((bool)(resources.GetObject("labelFirstname.Visible")));
            // 
            // textLastname
            // 
            this.textLastname.AccessibleDescription = resources.GetString("textLastname.AccessibleDescription");
            this.textLastname.AccessibleName = resources.GetString("textLastname.AccessibleName");
            this.textLastname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textLastname.Anchor")));
            this.textLastname.AutoSize = ((bool)(resources.GetObject("textLastname.AutoSize")));
            this.textLastname.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLastname.BackgroundImage")));
            this.textLastname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textLastname.Dock")));
            this.textLastname.Enabled = ((bool)(resources.GetObject("textLastname.Enabled")));
            this.textLastname.Font = ((System.Drawing.Font)(resources.GetObject("textLastname.Font")));
            this.textLastname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLastname.ImeMode")));
            this.textLastname.Location = ((System.Drawing.Point)(resources.GetObject("textLastname.Location")));
            this.textLastname.MaxLength = ((int)(resources.GetObject("textLastname.MaxLength")));
            this.textLastname.Multiline = ((bool)(resources.GetObject("textLastname.Multiline")));
            this.textLastname.Name = "textLastname";
            this.textLastname.PasswordChar = ((char)(resources.GetObject("textLastname.PasswordChar")));
            this.textLastname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLastname.RightToLeft")));
            this.textLastname.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textLastname.ScrollBars")));
            this.textLastname.Size = ((System.Drawing.Size)(resources.GetObject("textLastname.Size")));
            this.textLastname.TabIndex = ((int)(resources.GetObject("textLastname.TabIndex")));
            this.textLastname.Text = resources.GetString("textLastname.Text");
            this.textLastname.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textLastname.TextAlign")));
            this.textLastname.Visible = ((bool)(resources.GetObject("textLastname.Visible")));
            this.textLastname.WordWrap = ((bool)(resources.GetObject("textLastname.WordWrap")));
            // 
            // labelLastname
            // 
            this.labelLastname.AccessibleDescription = resources.GetString("labelLastname.AccessibleDescription");
            this.labelLastname.AccessibleName = resources.GetString("labelLastname.AccessibleName");
            this.labelLastname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastname.Anchor")));
            this.labelLastname.AutoSize = ((bool)(resources.GetObject("labelLastname.AutoSize")));
            this.labelLastname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastname.Dock")));
            this.labelLastname.Enabled = ((bool)(resources.GetObject("labelLastname.Enabled")));
            this.labelLastname.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelLastname.Font = ((System.Drawing.Font)(resources.GetObject("labelLastname.Font")));
            this.labelLastname.Image = ((System.Drawing.Image)(resources.GetObject("labelLastname.Image")));
            this.labelLastname.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastname.ImageAlign")));
            this.labelLastname.ImageIndex = ((int)(resources.GetObject("labelLastname.ImageIndex")));
            this.labelLastname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLastname.ImeMode")));
            this.labelLastname.Location = ((System.Drawing.Point)(resources.GetObject("labelLastname.Location")));
            this.labelLastname.Name = "labelLastname";
            this.labelLastname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLastname.RightToLeft")));
            this.labelLastname.Size = ((System.Drawing.Size)(resources.GetObject("labelLastname.Size")));
            this.labelLastname.TabIndex = ((int)(resources.GetObject("labelLastname.TabIndex")));
            this.labelLastname.Text = resources.GetString("labelLastname.Text");
            this.labelLastname.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastname.TextAlign")));
            this.labelLastname.UseMnemonic = false;
            this.labelLastname.Visible = ((bool)(resources.GetObject("labelLastname.Visible")));
            // 
            // textNickname
            // 
            this.textNickname.AccessibleDescription = resources.GetString("textNickname.AccessibleDescription");
            this.textNickname.AccessibleName = resources.GetString("textNickname.AccessibleName");
            this.textNickname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textNickname.Anchor")));
            this.textNickname.AutoSize = ((bool)(resources.GetObject("textNickname.AutoSize")));
            this.textNickname.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textNickname.BackgroundImage")));
            this.textNickname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textNickname.Dock")));
            this.textNickname.Enabled = ((bool)(resources.GetObject("textNickname.Enabled")));
            this.textNickname.Font = ((System.Drawing.Font)(resources.GetObject("textNickname.Font")));
            this.textNickname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textNickname.ImeMode")));
            this.textNickname.Location = ((System.Drawing.Point)(resources.GetObject("textNickname.Location")));
            this.textNickname.MaxLength = ((int)(resources.GetObject("textNickname.MaxLength")));
            this.textNickname.Multiline = ((bool)(resources.GetObject("textNickname.Multiline")));
            this.textNickname.Name = "textNickname";
            this.textNickname.PasswordChar = ((char)(resources.GetObject("textNickname.PasswordChar")));
            this.textNickname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textNickname.RightToLeft")));
            this.textNickname.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textNickname.ScrollBars")));
            this.textNickname.Size = ((System.Drawing.Size)(resources.GetObject("textNickname.Size")));
            this.textNickname.TabIndex = ((int)(resources.GetObject("textNickname.TabIndex")));
            this.textNickname.Text = resources.GetString("textNickname.Text");
            this.textNickname.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textNickname.TextAlign")));
            this.textNickname.Visible = ((bool)(resources.GetObject("textNickname.Visible")));
            this.textNickname.WordWrap = ((bool)(resources.GetObject("textNickname.WordWrap")));
            // 
            // labelNickname
            // 
            this.labelNickname.AccessibleDescription = resources.GetString("labelNickname.AccessibleDescription");
            this.labelNickname.AccessibleName = resources.GetString("labelNickname.AccessibleName");
            this.labelNickname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNickname.Anchor")));
            this.labelNickname.AutoSize = ((bool)(resources.GetObject("labelNickname.AutoSize")));
            this.labelNickname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNickname.Dock")));
            this.labelNickname.Enabled = ((bool)(resources.GetObject("labelNickname.Enabled")));
            this.labelNickname.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelNickname.Font = ((System.Drawing.Font)(resources.GetObject("labelNickname.Font")));
            this.labelNickname.Image = ((System.Drawing.Image)(resources.GetObject("labelNickname.Image")));
            this.labelNickname.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNickname.ImageAlign")));
            this.labelNickname.ImageIndex = ((int)(resources.GetObject("labelNickname.ImageIndex")));
            this.labelNickname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNickname.ImeMode")));
            this.labelNickname.Location = ((System.Drawing.Point)(resources.GetObject("labelNickname.Location")));
            this.labelNickname.Name = "labelNickname";
            this.labelNickname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNickname.RightToLeft")));
            this.labelNickname.Size = ((System.Drawing.Size)(resources.GetObject("labelNickname.Size")));
            this.labelNickname.TabIndex = ((int)(resources.GetObject("labelNickname.TabIndex")));
            this.labelNickname.Text = resources.GetString("labelNickname.Text");
            this.labelNickname.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNickname.TextAlign")));
            this.labelNickname.UseMnemonic = false;
            this.labelNickname.Visible = ((bool)(resources.GetObject("labelNickname.Visible")));
            // 
            // labelCountry
            // 
            this.labelCountry.AccessibleDescription = resources.GetString("labelCountry.AccessibleDescription");
            this.labelCountry.AccessibleName = resources.GetString("labelCountry.AccessibleName");
            this.labelCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCountry.Anchor")));
            this.labelCountry.AutoSize = ((bool)(resources.GetObject("labelCountry.AutoSize")));
            this.labelCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCountry.Dock")));
            this.labelCountry.Enabled = ((bool)(resources.GetObject("labelCountry.Enabled")));
            this.labelCountry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCountry.Font = ((System.Drawing.Font)(resources.GetObject("labelCountry.Font")));
            this.labelCountry.Image = ((System.Drawing.Image)(resources.GetObject("labelCountry.Image")));
            this.labelCountry.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCountry.ImageAlign")));
            this.labelCountry.ImageIndex = ((int)(resources.GetObject("labelCountry.ImageIndex")));
            this.labelCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCountry.ImeMode")));
            this.labelCountry.Location = ((System.Drawing.Point)(resources.GetObject("labelCountry.Location")));
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCountry.RightToLeft")));
            this.labelCountry.Size = ((System.Drawing.Size)(resources.GetObject("labelCountry.Size")));
            this.labelCountry.TabIndex = ((int)(resources.GetObject("labelCountry.TabIndex")));
            this.labelCountry.Text = resources.GetString("labelCountry.Text");
            this.labelCountry.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCountry.TextAlign")));
            this.labelCountry.UseMnemonic = false;
            this.labelCountry.Visible = ((bool)(resources.GetObject("labelCountry.Visible")));
            // 
            // linkPrivacy
            // 
            this.linkPrivacy.AccessibleDescription = resources.GetString("linkPrivacy.AccessibleDescription");
            this.linkPrivacy.AccessibleName = resources.GetString("linkPrivacy.AccessibleName");
            this.linkPrivacy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkPrivacy.Anchor")));
            this.linkPrivacy.AutoSize = ((bool)(resources.GetObject("linkPrivacy.AutoSize")));
            this.linkPrivacy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkPrivacy.Dock")));
            this.linkPrivacy.Enabled = ((bool)(resources.GetObject("linkPrivacy.Enabled")));
            this.linkPrivacy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkPrivacy.Font = ((System.Drawing.Font)(resources.GetObject("linkPrivacy.Font")));
            this.linkPrivacy.Image = ((System.Drawing.Image)(resources.GetObject("linkPrivacy.Image")));
            this.linkPrivacy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkPrivacy.ImageAlign")));
            this.linkPrivacy.ImageIndex = ((int)(resources.GetObject("linkPrivacy.ImageIndex")));
            this.linkPrivacy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkPrivacy.ImeMode")));
            this.linkPrivacy.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkPrivacy.LinkArea")));
            this.linkPrivacy.Location = ((System.Drawing.Point)(resources.GetObject("linkPrivacy.Location")));
            this.linkPrivacy.Name = "linkPrivacy";
            this.linkPrivacy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkPrivacy.RightToLeft")));
            this.linkPrivacy.Size = ((System.Drawing.Size)(resources.GetObject("linkPrivacy.Size")));
            this.linkPrivacy.TabIndex = ((int)(resources.GetObject("linkPrivacy.TabIndex")));
            this.linkPrivacy.TabStop = true;
            this.linkPrivacy.Text = resources.GetString("linkPrivacy.Text");
            this.linkPrivacy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkPrivacy.TextAlign")));
            this.linkPrivacy.UseMnemonic = false;
            this.linkPrivacy.Visible = ((bool)(resources.GetObject("linkPrivacy.Visible")));
            this.linkPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrivacy_LinkClicked);
            // 
            // labelInfoSearch
            // 
            this.labelInfoSearch.AccessibleDescription = resources.GetString("labelInfoSearch.AccessibleDescription");
            this.labelInfoSearch.AccessibleName = resources.GetString("labelInfoSearch.AccessibleName");
            this.labelInfoSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoSearch.Anchor")));
            this.labelInfoSearch.AutoSize = ((bool)(resources.GetObject("labelInfoSearch.AutoSize")));
            this.labelInfoSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoSearch.Dock")));
            this.labelInfoSearch.Enabled = ((bool)(resources.GetObject("labelInfoSearch.Enabled")));
            this.labelInfoSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelInfoSearch.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoSearch.Font")));
            this.labelInfoSearch.ForeColor = System.Drawing.Color.Teal;
            this.labelInfoSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoSearch.Image")));
            this.labelInfoSearch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoSearch.ImageAlign")));
            this.labelInfoSearch.ImageIndex = ((int)(resources.GetObject("labelInfoSearch.ImageIndex")));
            this.labelInfoSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoSearch.ImeMode")));
            this.labelInfoSearch.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoSearch.Location")));
            this.labelInfoSearch.Name = "labelInfoSearch";
            this.labelInfoSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoSearch.RightToLeft")));
            this.labelInfoSearch.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoSearch.Size")));
            this.labelInfoSearch.TabIndex = ((int)(resources.GetObject("labelInfoSearch.TabIndex")));
            this.labelInfoSearch.Text = resources.GetString("labelInfoSearch.Text");
            this.labelInfoSearch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoSearch.TextAlign")));
            this.labelInfoSearch.UseMnemonic = false;
            this.labelInfoSearch.Visible = ((bool)(resources.GetObject("labelInfoSearch.Visible")));
            // 
            // country
            // 
            this.country.AccessibleDescription = resources.GetString("country.AccessibleDescription");
            this.country.AccessibleName = resources.GetString("country.AccessibleName");
            this.country.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("country.Anchor")));
            this.country.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("country.BackgroundImage")));
            this.country.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("country.Dock")));
            this.country.Enabled = ((bool)(resources.GetObject("country.Enabled")));
            this.country.Font = ((System.Drawing.Font)(resources.GetObject("country.Font")));
            this.country.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("country.ImeMode")));
            this.country.IntegralHeight = ((bool)(resources.GetObject("country.IntegralHeight")));
            this.country.ItemHeight = ((int)(resources.GetObject("country.ItemHeight")));
            this.country.Location = ((System.Drawing.Point)(resources.GetObject("country.Location")));
            this.country.MaxDropDownItems = ((int)(resources.GetObject("country.MaxDropDownItems")));
            this.country.MaxLength = ((int)(resources.GetObject("country.MaxLength")));
            this.country.Name = "country";
            this.country.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("country.RightToLeft")));
            this.country.SelectedCountry = null;
            this.country.Size = ((System.Drawing.Size)(resources.GetObject("country.Size")));
            this.country.TabIndex = ((int)(resources.GetObject("country.TabIndex")));
            this.country.Title = resources.GetString("country.Title");
            this.country.Visible = ((bool)(resources.GetObject("country.Visible")));
            // 
            // validator
            // 
            this.validator.ControlToValidate = this;
            // 
            // nicknameValidator
            // 
            this.nicknameValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.nicknameValidator.ControlToValidate = this.textNickname;
            this.nicknameValidator.Text = resources.GetString("nicknameValidator.Text");
            this.nicknameValidator.Title = resources.GetString("nicknameValidator.Title");
            this.nicknameValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.nicknameValidator_Validating);
            // 
            // firstNameValidator
            // 
            this.firstNameValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.firstNameValidator.ControlToValidate = this.textFirstname;
            this.firstNameValidator.Text = resources.GetString("firstNameValidator.Text");
            this.firstNameValidator.Title = resources.GetString("firstNameValidator.Title");
            this.firstNameValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.firstNameValidator_Validating);
            // 
            // lastNameValidator
            // 
            this.lastNameValidator.ControlToValidate = this.textLastname;
            this.lastNameValidator.Text = resources.GetString("lastNameValidator.Text");
            this.lastNameValidator.Title = resources.GetString("lastNameValidator.Title");
            this.lastNameValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.lastNameValidator_Validating);
            // 
            // countryValidator
            // 
            this.countryValidator.ControlToValidate = this.country;
            this.countryValidator.Text = resources.GetString("countryValidator.Text");
            this.countryValidator.Title = resources.GetString("countryValidator.Title");
            this.countryValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.countryValidator_Validating);
            // 
            // profileGroup
            // 
            this.profileGroup.AccessibleDescription = resources.GetString("profileGroup.AccessibleDescription");
            this.profileGroup.AccessibleName = resources.GetString("profileGroup.AccessibleName");
            this.profileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("profileGroup.Anchor")));
            this.profileGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("profileGroup.BackgroundImage")));
            this.profileGroup.Controls.Add(this.userIcon);
            this.profileGroup.Controls.Add(this.labelNickname);
            this.profileGroup.Controls.Add(this.labelCountry);
            this.profileGroup.Controls.Add(this.textFirstname);
            this.profileGroup.Controls.Add(this.country);
            this.profileGroup.Controls.Add(this.labelFirstname);
            this.profileGroup.Controls.Add(this.textLastname);
            this.profileGroup.Controls.Add(this.labelLastname);
            this.profileGroup.Controls.Add(this.textNickname);
            this.profileGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("profileGroup.Dock")));
            this.profileGroup.Enabled = ((bool)(resources.GetObject("profileGroup.Enabled")));
            this.profileGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.profileGroup.Font = ((System.Drawing.Font)(resources.GetObject("profileGroup.Font")));
            this.profileGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("profileGroup.ImeMode")));
            this.profileGroup.Location = ((System.Drawing.Point)(resources.GetObject("profileGroup.Location")));
            this.profileGroup.Name = "profileGroup";
            this.profileGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("profileGroup.RightToLeft")));
            this.profileGroup.Size = ((System.Drawing.Size)(resources.GetObject("profileGroup.Size")));
            this.profileGroup.TabIndex = ((int)(resources.GetObject("profileGroup.TabIndex")));
            this.profileGroup.TabStop = false;
            this.profileGroup.Text = resources.GetString("profileGroup.Text");
            this.profileGroup.Visible = ((bool)(resources.GetObject("profileGroup.Visible")));
            // 
            // userIcon
            // 
            this.userIcon.AccessibleDescription = resources.GetString("userIcon.AccessibleDescription");
            this.userIcon.AccessibleName = resources.GetString("userIcon.AccessibleName");
            this.userIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("userIcon.Anchor")));
            this.userIcon.Author = null;
            this.userIcon.AutoScroll = ((bool)(resources.GetObject("userIcon.AutoScroll")));
            this.userIcon.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("userIcon.AutoScrollMargin")));
            this.userIcon.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("userIcon.AutoScrollMinSize")));
            this.userIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userIcon.BackgroundImage")));
            this.userIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("userIcon.Dock")));
            this.userIcon.Enabled = ((bool)(resources.GetObject("userIcon.Enabled")));
            this.userIcon.Font = ((System.Drawing.Font)(resources.GetObject("userIcon.Font")));
            this.userIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("userIcon.ImeMode")));
            this.userIcon.Location = ((System.Drawing.Point)(resources.GetObject("userIcon.Location")));
            this.userIcon.Name = "userIcon";
            this.userIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("userIcon.RightToLeft")));
            this.userIcon.Size = ((System.Drawing.Size)(resources.GetObject("userIcon.Size")));
            this.userIcon.TabIndex = ((int)(resources.GetObject("userIcon.TabIndex")));
            this.userIcon.Visible = ((bool)(resources.GetObject("userIcon.Visible")));
            this.userIcon.IconModified += new System.EventHandler(this.userIcon_IconModified);
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BannerResource = resources.GetString("$this.BannerResource");
            this.Controls.Add(this.profileGroup);
            this.Controls.Add(this.labelInfoSearch);
            this.Controls.Add(this.linkPrivacy);
            this.Description = resources.GetString("$this.Description");
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardEditProfileControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.linkPrivacy, 0);
            this.Controls.SetChildIndex(this.labelInfoSearch, 0);
            this.Controls.SetChildIndex(this.profileGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nicknameValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastNameValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.countryValidator)).EndInit();
            this.profileGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
