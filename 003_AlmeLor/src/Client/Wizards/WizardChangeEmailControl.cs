/*
 * A wizard page that edits an e-mail address and password held in an EditEmailController shared
 * through the wizard's state bag. OnUpdateControls takes the controller from the bag's
 * "Controller" entry and copies its values into the text boxes, and OnUpdateStateBag copies the
 * text boxes back into it. OnNext cancels navigation when validator.Validate() returns false. The
 * two custom validators check the e-mail with UrlUtility.IsEmailValid and the password's length. A
 * privacy link opens Constants.PrivacyUrl in a browser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Client;
using Messages = AlmeLor.Client.Messages;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Wizards
{
    /// <summary>
    /// Wizard control which is used for changing the user's e-mail address.
    /// </summary>
    /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Class/*' />
    public class WizardChangeEmailControl : WizardStandardControl
    {
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelNew;
        private System.Windows.Forms.Label labelInfoPassword;
        private System.Windows.Forms.LinkLabel linkPrivacy;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox textEmail;
        private System.Windows.Forms.Label labelNext;
        private Gardatra.Windows.Forms.FormValidator validator;
        private Gardatra.Windows.Forms.CustomValidator emailValidator;
        private Gardatra.Windows.Forms.CustomValidator rangePasswordValidator;
        private System.Windows.Forms.GroupBox emailGroup;

        /// <summary>
        /// Assigned only in OnUpdateControls, so it is null until then, and OnUpdateStateBag would
        /// throw if it ran first.
        /// </summary>
        private EditEmailController emailController;

        private System.ComponentModel.IContainer components = null;
        
        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Constructor/*' />
        public WizardChangeEmailControl()
            : this(null)
        {
        }

        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Constructor/*' />
        public WizardChangeEmailControl(IContainer container)
            : base(container)
        {
            // InitializeComponent must run first: Initialize sets MaxLength on text boxes it
            // creates, and these values replace the ones the designer loaded from resources.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The validators were created with this.components as their container, so disposing it
            // disposes them too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Properties/Title/*' />
        [Browsable(false)]
        public override String Title
        {
            get
            {
                // The override only forwards to the base; its effect is the Browsable(false)
                // attribute, which keeps the property out of the designer's property grid, as with
                // the other three overrides.
                return base.Title;
            }
            set
            {
                base.Title = value;
            }

        }

        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Properties/Description/*' />
        [Browsable(false)]
        public override String Description
        {
            get
            {
                return base.Description;
            }
            set
            {
                base.Description = value;
            }

        }


        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Properties/TitleColor/*' />
        [Browsable(false)]
        public override System.Drawing.Color TitleColor
        {
            get
            {
                return base.TitleColor;
            }
            set
            {
                base.TitleColor = value;
            }
        }

        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Properties/DescriptionColor/*' />
        [Browsable(false)]
        public override System.Drawing.Color DescriptionColor
        {
            get
            {
                return base.DescriptionColor;
            }
            set
            {
                base.DescriptionColor = value;
            }

        }


        // Protected methods
        
        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Methods/OnUpdateStateBag/*' />
        protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
        {
            base.OnUpdateStateBag(e);
            emailController.Email = textEmail.Text;
            emailController.Password = textPassword.Text;
        }

        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Methods/OnUpdateControls/*' />
        protected override void OnUpdateControls(WizardStateBagEventArgs e)
        {
            base.OnUpdateControls(e);
            // `as` yields null if the entry is missing or of another type, and the next line then
            // throws a NullReferenceException.
            emailController = e.StateBag["Controller"] as EditEmailController;
            textEmail.Text = emailController.Email;
            textPassword.Text = emailController.Password;
        }


        /// <include file='ApiDocIntegration.xml' path='AlmeLorApi/Client/WizardChangeEmailControl/Methods/OnNext/*' />
        protected override void OnNext(WizardCancelStateBagEventArgs e)
        {
            base.OnNext(e);
            // The |= keeps a cancel already set by base.OnNext. Validation still runs in that
            // case, so its messages still appear.
            e.Cancel |= !validator.Validate();
        }


        // Private methods

        private void Initialize()
        {
            DefaultTitle = Messages.Message[ResWizardEmail.Title];
            textEmail.MaxLength = 80;
            // MaxLength limits typing only, not Text assigned in code. A longer password loaded
            // from the controller can still reach the too-long check.
            textPassword.MaxLength = 10;
            UIHelper.SetLinkArea(linkPrivacy);
         }

        private void emailValidator_Validating(object sender, ValidationEventArgs e)
        {
           // The raw text is checked as typed, without trimming.
           e.IsValid = UrlUtility.IsEmailValid(textEmail.Text);
        }

        /// <summary>
        /// Checks run in order: empty, then under 5, then over 10, each replacing the validator's
        /// message text. For example, "abc" has length 3 and gets PasswordTooShort. Lengths 5
        /// through 10 match no branch, and e.IsValid is left unchanged.
        /// </summary>
        private void rangePasswordValidator_Validating(object sender, ValidationEventArgs e)
        {
            if (textPassword.Text.Length == 0)
            {
                rangePasswordValidator.Text = Messages.Message[ResWizardPassword.NoEmptyPassword];
                e.IsValid = false;
            }
            else if (textPassword.Text.Length < 5)
            {
                rangePasswordValidator.Text = Messages.Message[ResWizardPassword.PasswordTooShort];
                e.IsValid = false;
            }
            else if (textPassword.Text.Length > 10)
            {
                rangePasswordValidator.Text = Messages.Message[ResWizardPassword.PasswordTooLong];
                e.IsValid = false;
            }
        }

        private void linkPrivacy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from launching the browser is swallowed, and the link is still marked
            // visited.
            try
            {
                Gardatra.Net.WebBrowser.Launch(Constants.PrivacyUrl);
            }
            catch
            {
            }
            linkPrivacy.LinkVisited = true;
        }

        #region Component Designer generated code

        /// <summary>
        /// Most sizes, positions, texts and flags come from the control's resource file. The two
        /// text boxes, four labels and link sit inside emailGroup, and the validator handlers and
        /// the link's click handler are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChangeEmailControl));
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelNew = new System.Windows.Forms.Label();
            this.textEmail = new System.Windows.Forms.TextBox();
            this.labelInfoPassword = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.linkPrivacy = new System.Windows.Forms.LinkLabel();
            this.labelNext = new System.Windows.Forms.Label();
            this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
            this.emailValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.rangePasswordValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.emailGroup = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangePasswordValidator)).BeginInit();
            this.emailGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // textPassword
            // 
            this.textPassword.AccessibleDescription = resources.GetString("textPassword.AccessibleDescription");
            this.textPassword.AccessibleName = resources.GetString("textPassword.AccessibleName");
            this.textPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textPassword.Anchor")));
            this.textPassword.AutoSize = ((bool)(resources.GetObject("textPassword.AutoSize")));
            this.textPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textPassword.BackgroundImage")));
            this.textPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textPassword.Dock")));
            this.textPassword.Enabled = ((bool)(resources.GetObject("textPassword.Enabled")));
            this.textPassword.Font = ((System.Drawing.Font)(resources.GetObject("textPassword.Font")));
            this.textPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textPassword.ImeMode")));
            this.textPassword.Location = ((System.Drawing.Point)(resources.GetObject("textPassword.Location")));
            this.textPassword.MaxLength = ((int)(resources.GetObject("textPassword.MaxLength")));
            this.textPassword.Multiline = ((bool)(resources.GetObject("textPassword.Multiline")));
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = ((char)(resources.GetObject("textPassword.PasswordChar")));
            this.textPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textPassword.RightToLeft")));
            this.textPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textPassword.ScrollBars")));
            this.textPassword.Size = ((System.Drawing.Size)(resources.GetObject("textPassword.Size")));
            this.textPassword.TabIndex = ((int)(resources.GetObject("textPassword.TabIndex")));
            this.textPassword.Text = resources.GetString("textPassword.Text");
            this.textPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textPassword.TextAlign")));
            this.textPassword.Visible = ((bool)(resources.GetObject("textPassword.Visible")));
            this.textPassword.WordWrap = ((bool)(resources.GetObject("textPassword.WordWrap")));
            // 
            // labelNew
            // 
            this.labelNew.AccessibleDescription = resources.GetString("labelNew.AccessibleDescription");
            this.labelNew.AccessibleName = resources.GetString("labelNew.AccessibleName");
            this.labelNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNew.Anchor")));
            this.labelNew.AutoSize = ((bool)(resources.GetObject("labelNew.AutoSize")));
            this.labelNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNew.Dock")));
            this.labelNew.Enabled = ((bool)(resources.GetObject("labelNew.Enabled")));
            this.labelNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelNew.Font = ((System.Drawing.Font)(resources.GetObject("labelNew.Font")));
            this.labelNew.Image = ((System.Drawing.Image)(resources.GetObject("labelNew.Image")));
            this.labelNew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNew.ImageAlign")));
            this.labelNew.ImageIndex = ((int)(resources.GetObject("labelNew.ImageIndex")));
            this.labelNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNew.ImeMode")));
            this.labelNew.Location = ((System.Drawing.Point)(resources.GetObject("labelNew.Location")));
            this.labelNew.Name = "labelNew";
            this.labelNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNew.RightToLeft")));
            this.labelNew.Size = ((System.Drawing.Size)(resources.GetObject("labelNew.Size")));
            this.labelNew.TabIndex = ((int)(resources.GetObject("labelNew.TabIndex")));
            this.labelNew.Text = resources.GetString("labelNew.Text");
            this.labelNew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNew.TextAlign")));
            this.labelNew.UseMnemonic = false;
            this.labelNew.Visible = ((bool)(resources.GetObject("labelNew.Visible")));
            // 
            // textEmail
            // 
            this.textEmail.AccessibleDescription = resources.GetString("textEmail.AccessibleDescription");
            this.textEmail.AccessibleName = resources.GetString("textEmail.AccessibleName");
            this.textEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textEmail.Anchor")));
            this.textEmail.AutoSize = ((bool)(resources.GetObject("textEmail.AutoSize")));
            this.textEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textEmail.BackgroundImage")));
            this.textEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textEmail.Dock")));
            this.textEmail.Enabled = ((bool)(resources.GetObject("textEmail.Enabled")));
            this.textEmail.Font = ((System.Drawing.Font)(resources.GetObject("textEmail.Font")));
            this.textEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textEmail.ImeMode")));
            this.textEmail.Location = ((System.Drawing.Point)(resources.GetObject("textEmail.Location")));
            this.textEmail.MaxLength = ((int)(resources.GetObject("textEmail.MaxLength")));
            this.textEmail.Multiline = ((bool)(resources.GetObject("textEmail.Multiline")));
            this.textEmail.Name = "textEmail";
            this.textEmail.PasswordChar = ((char)(resources.GetObject("textEmail.PasswordChar")));
            this.textEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textEmail.RightToLeft")));
            this.textEmail.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textEmail.ScrollBars")));
            this.textEmail.Size = ((System.Drawing.Size)(resources.GetObject("textEmail.Size")));
            this.textEmail.TabIndex = ((int)(resources.GetObject("textEmail.TabIndex")));
            this.textEmail.Text = resources.GetString("textEmail.Text");
            this.textEmail.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textEmail.TextAlign")));
            this.textEmail.Visible = ((bool)(resources.GetObject("textEmail.Visible")));
            this.textEmail.WordWrap = ((bool)(resources.GetObject("textEmail.WordWrap")));
            // 
            // labelInfoPassword
            // 
            this.labelInfoPassword.AccessibleDescription = resources.GetString("labelInfoPassword.AccessibleDescription");
            this.labelInfoPassword.AccessibleName = resources.GetString("labelInfoPassword.AccessibleName");
            this.labelInfoPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoPassword.Anchor")));
            this.labelInfoPassword.AutoSize = ((bool)(resources.GetObject("labelInfoPassword.AutoSize")));
            this.labelInfoPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoPassword.Dock")));
            this.labelInfoPassword.Enabled = ((bool)(resources.GetObject("labelInfoPassword.Enabled")));
            this.labelInfoPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelInfoPassword.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoPassword.Font")));
            this.labelInfoPassword.ForeColor = System.Drawing.Color.Teal;
            this.labelInfoPassword.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoPassword.Image")));
            this.labelInfoPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoPassword.ImageAlign")));
            this.labelInfoPassword.ImageIndex = ((int)(resources.GetObject("labelInfoPassword.ImageIndex")));
            this.labelInfoPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoPassword.ImeMode")));
            this.labelInfoPassword.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoPassword.Location")));
            this.labelInfoPassword.Name = "labelInfoPassword";
            this.labelInfoPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoPassword.RightToLeft")));
            this.labelInfoPassword.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoPassword.Size")));
            this.labelInfoPassword.TabIndex = ((int)(resources.GetObject("labelInfoPassword.TabIndex")));
            this.labelInfoPassword.Text = resources.GetString("labelInfoPassword.Text");
            this.labelInfoPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoPassword.TextAlign")));
            this.labelInfoPassword.UseMnemonic = false;
            this.labelInfoPassword.Visible = ((bool)(resources.GetObject("labelInfoPassword.Visible")));
            // 
            // labelEmail
            // 
            this.labelEmail.AccessibleDescription = resources.GetString("labelEmail.AccessibleDescription");
            this.labelEmail.AccessibleName = resources.GetString("labelEmail.AccessibleName");
            this.labelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmail.Anchor")));
            this.labelEmail.AutoSize = ((bool)(resources.GetObject("labelEmail.AutoSize")));
            this.labelEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmail.Dock")));
            this.labelEmail.Enabled = ((bool)(resources.GetObject("labelEmail.Enabled")));
            this.labelEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelEmail.Font = ((System.Drawing.Font)(resources.GetObject("labelEmail.Font")));
            this.labelEmail.Image = ((System.Drawing.Image)(resources.GetObject("labelEmail.Image")));
            this.labelEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmail.ImageAlign")));
            this.labelEmail.ImageIndex = ((int)(resources.GetObject("labelEmail.ImageIndex")));
            this.labelEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEmail.ImeMode")));
            this.labelEmail.Location = ((System.Drawing.Point)(resources.GetObject("labelEmail.Location")));
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEmail.RightToLeft")));
            this.labelEmail.Size = ((System.Drawing.Size)(resources.GetObject("labelEmail.Size")));
            this.labelEmail.TabIndex = ((int)(resources.GetObject("labelEmail.TabIndex")));
            this.labelEmail.Text = resources.GetString("labelEmail.Text");
            this.labelEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmail.TextAlign")));
            this.labelEmail.UseMnemonic = false;
            this.labelEmail.Visible = ((bool)(resources.GetObject("labelEmail.Visible")));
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
            // labelNext
            // 
            this.labelNext.AccessibleDescription = resources.GetString("labelNext.AccessibleDescription");
            this.labelNext.AccessibleName = resources.GetString("labelNext.AccessibleName");
            this.labelNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNext.Anchor")));
            this.labelNext.AutoSize = ((bool)(resources.GetObject("labelNext.AutoSize")));
            this.labelNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNext.Dock")));
            this.labelNext.Enabled = ((bool)(resources.GetObject("labelNext.Enabled")));
            this.labelNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelNext.Font = ((System.Drawing.Font)(resources.GetObject("labelNext.Font")));
            this.labelNext.Image = ((System.Drawing.Image)(resources.GetObject("labelNext.Image")));
            this.labelNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNext.ImageAlign")));
            this.labelNext.ImageIndex = ((int)(resources.GetObject("labelNext.ImageIndex")));
            this.labelNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNext.ImeMode")));
            this.labelNext.Location = ((System.Drawing.Point)(resources.GetObject("labelNext.Location")));
            this.labelNext.Name = "labelNext";
            this.labelNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNext.RightToLeft")));
            this.labelNext.Size = ((System.Drawing.Size)(resources.GetObject("labelNext.Size")));
            this.labelNext.TabIndex = ((int)(resources.GetObject("labelNext.TabIndex")));
            this.labelNext.Text = resources.GetString("labelNext.Text");
            this.labelNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNext.TextAlign")));
            this.labelNext.UseMnemonic = false;
            this.labelNext.Visible = ((bool)(resources.GetObject("labelNext.Visible")));
            // 
            // validator
            // 
            this.validator.ControlToValidate = this;
            // 
            // emailValidator
            // 
            this.emailValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.emailValidator.ControlToValidate = this.textEmail;
            this.emailValidator.Text = resources.GetString("emailValidator.Text");
            this.emailValidator.Title = resources.GetString("emailValidator.Title");
            this.emailValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.emailValidator_Validating);
            // 
            // rangePasswordValidator
            // 
            this.rangePasswordValidator.ControlToValidate = this.textPassword;
            this.rangePasswordValidator.Text = resources.GetString("rangePasswordValidator.Text");
            this.rangePasswordValidator.Title = resources.GetString("rangePasswordValidator.Title");
            this.rangePasswordValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.rangePasswordValidator_Validating);
            // 
            // emailGroup
            // 
            this.emailGroup.AccessibleDescription = resources.GetString("emailGroup.AccessibleDescription");
            this.emailGroup.AccessibleName = resources.GetString("emailGroup.AccessibleName");
            this.emailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("emailGroup.Anchor")));
            this.emailGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("emailGroup.BackgroundImage")));
            this.emailGroup.Controls.Add(this.linkPrivacy);
            this.emailGroup.Controls.Add(this.labelInfoPassword);
            this.emailGroup.Controls.Add(this.labelEmail);
            this.emailGroup.Controls.Add(this.textEmail);
            this.emailGroup.Controls.Add(this.labelNew);
            this.emailGroup.Controls.Add(this.textPassword);
            this.emailGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("emailGroup.Dock")));
            this.emailGroup.Enabled = ((bool)(resources.GetObject("emailGroup.Enabled")));
            this.emailGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.emailGroup.Font = ((System.Drawing.Font)(resources.GetObject("emailGroup.Font")));
            this.emailGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("emailGroup.ImeMode")));
            this.emailGroup.Location = ((System.Drawing.Point)(resources.GetObject("emailGroup.Location")));
            this.emailGroup.Name = "emailGroup";
            this.emailGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("emailGroup.RightToLeft")));
            this.emailGroup.Size = ((System.Drawing.Size)(resources.GetObject("emailGroup.Size")));
            this.emailGroup.TabIndex = ((int)(resources.GetObject("emailGroup.TabIndex")));
            this.emailGroup.TabStop = false;
            this.emailGroup.Text = resources.GetString("emailGroup.Text");
            this.emailGroup.Visible = ((bool)(resources.GetObject("emailGroup.Visible")));
            // 
            // WizardChangeEmailControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BannerResource = resources.GetString("$this.BannerResource");
            this.Controls.Add(this.emailGroup);
            this.Controls.Add(this.labelNext);
            this.Description = resources.GetString("$this.Description");
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardChangeEmailControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.labelNext, 0);
            this.Controls.SetChildIndex(this.emailGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangePasswordValidator)).EndInit();
            this.emailGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
