/*
 * Shows a wizard page for editing an account's email address, password and remember-password
 * option. When the page is shown, OnUpdateControls takes the account controller from the wizard
 * state bag under "Controller" and fills the fields from it. OnNext runs the form validator and
 * cancels the step when validation fails, while three custom validators check the email format,
 * the password length and the confirmation match. OnUpdateStateBag writes the fields back into the
 * same controller, so it depends on OnUpdateControls having run first.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Net;
using Gardatra.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Configuration;

#endregion

namespace AlmeLor.Client.Wizards
{
	public class WizardEditAccountControl : Gardatra.Windows.Forms.Wizards.WizardStandardControl
	{
        #region Fields (18)

        private TextBox textPassword;
        private Label labelNew;
        private Label labelInfoPassword;
        private LinkLabel linkPrivacy;
        private TextBox textConfirmPassword;
        private Label labelEmail;
        private Label labelConfirm;
        private TextBox textEmail;
        private Label labelNext;
        private CheckBox remindPasswordCheck;
		private FormValidator validator;
        private CustomValidator emailValidator;
        private CustomValidator matchPasswordValidator;
        private CustomValidator rangePasswordValidator;
        private GroupBox emailGroup;
        private GroupBox passwordGroup;
        /// <summary>
        /// Set only in OnUpdateControls and null before that; OnUpdateStateBag dereferences it
        /// without a check.
        /// </summary>
        private IAccountController accountController;
        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Parameterless form chains to the container overload with null, so both paths build the
        /// control the same way.
        /// </summary>
        public WizardEditAccountControl() : this(null) {}

        public WizardEditAccountControl(IContainer container)
            : base(container)
		{
			// InitializeComponent must run first, because Initialize sets properties on the
			// controls it creates.
			InitializeComponent();
			Initialize();
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #endregion

        #region Properties (4)

        /// <summary>
        /// These four overrides only forward to the base class; Browsable(false) hides them from
        /// the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public override string Title
        {
            get { return base.Title; }
            set { base.Title = value; }
        }

        [Browsable(false)]
        public override string Description
        {
            get { return base.Description; }
            set { base.Description = value; }
        }

        [Browsable(false)]
        public override Color TitleColor
        {
            get { return base.TitleColor; }
            set { base.TitleColor = value; }
        }

        [Browsable(false)]
        public override Color DescriptionColor
        {
            get { return base.DescriptionColor; }
            set { base.DescriptionColor = value; }
        }

        #endregion Properties

        #region Methods (8)

        #region Protected Methods (3)

        protected override void OnUpdateStateBag( Gardatra.Windows.Forms.Wizards.WizardStateBagEventArgs e )
        {
            base.OnUpdateStateBag (e);

            // Update the email and password
            this.accountController.Email = this.textEmail.Text;
            // Only the first password box is stored; the confirmation box exists for validation
            // alone.
            this.accountController.Password = this.textPassword.Text;
            this.accountController.RemindPassword = this.remindPasswordCheck.Checked;
        }

        protected override void OnUpdateControls( Gardatra.Windows.Forms.Wizards.WizardStateBagEventArgs e )
        {
            base.OnUpdateControls (e);

            // Get the values
            this.accountController = e.StateBag["Controller"] as IAccountController;

            // Set the controls
            this.textEmail.Text = accountController.Email;
            this.textPassword.Text = accountController.Password;
            // Filling the confirmation box with the same password lets an unchanged account pass
            // the match check without retyping.
            this.textConfirmPassword.Text = accountController.Password;
            this.remindPasswordCheck.Checked = accountController.RemindPassword;
        }

        protected override void OnNext( Gardatra.Windows.Forms.Wizards.WizardCancelStateBagEventArgs e )
        {
            base.OnNext (e);

            // Validate
            e.Cancel |= !this.validator.Validate();
        }

        #endregion Protected Methods

        #region Private Methods (5)

        private void Initialize()
        {
            // Adjust text
            base.DefaultTitle = Messages.Message[ResWizardAccount.Title];
            // These limits are applied after InitializeComponent, so they replace the resource
            // values; the 10 here matches the upper bound in rangePasswordValidator_Validating.
            this.textEmail.MaxLength = 80;
            this.textPassword.MaxLength = 10;
            this.textConfirmPassword.MaxLength = 10;

            UIHelper.SetLinkArea(this.linkPrivacy);
        }

        private void emailValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
        {
            // Whether the email is accepted is left entirely to UrlUtility.IsEmailValid, applied
            // to the raw text.
            e.IsValid = Gardatra.UrlUtility.IsEmailValid(this.textEmail.Text);
        }

		private void matchPasswordValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// Ordinal, case-sensitive comparison; two empty boxes match, and an empty password is
			// rejected by the range check instead.
			e.IsValid = this.textConfirmPassword.Text == this.textPassword.Text;
		}

        private void rangePasswordValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
            // The checks run in order and swap the message shown for the first failure, e.g. "abc"
            // has length 3 and gets PasswordTooShort. Lengths 5 through 10 leave e.IsValid as it
            // arrived.
            if (this.textPassword.Text.Length == 0)
            {
                this.rangePasswordValidator.Text = Messages.Message[ResWizardPassword.NoEmptyPassword];
                e.IsValid = false;
                return;
            }

            if (this.textPassword.Text.Length < 5)
            {
                this.rangePasswordValidator.Text = Messages.Message[ResWizardPassword.PasswordTooShort];
                e.IsValid = false;
                return;
            }

            // Typing is capped by MaxLength 10, but Text set in code, as OnUpdateControls does, is
            // not, so this branch can still fire.
            if (this.textPassword.Text.Length > 10)
            {
                this.rangePasswordValidator.Text = Messages.Message[ResWizardPassword.PasswordTooLong];
                e.IsValid = false;
            }
		}
		private void linkPrivacy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // Run the privacy policy
            try
            {
                // Any exception from launching the browser is ignored, and the link is marked
                // visited either way.
                Gardatra.Net.WebBrowser.Launch(Constants.PrivacyUrl);
            }
            catch {}

            this.linkPrivacy.LinkVisited = true;
		}

		#endregion Private Methods

		#endregion

        #region Autogenerated Methods (1)

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardEditAccountControl));
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelNew = new System.Windows.Forms.Label();
            this.textEmail = new System.Windows.Forms.TextBox();
            this.labelInfoPassword = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textConfirmPassword = new System.Windows.Forms.TextBox();
            this.labelConfirm = new System.Windows.Forms.Label();
            this.linkPrivacy = new System.Windows.Forms.LinkLabel();
            this.labelNext = new System.Windows.Forms.Label();
            this.remindPasswordCheck = new System.Windows.Forms.CheckBox();
            this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
            this.emailValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.matchPasswordValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.rangePasswordValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.emailGroup = new System.Windows.Forms.GroupBox();
            this.passwordGroup = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchPasswordValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangePasswordValidator)).BeginInit();
            this.emailGroup.SuspendLayout();
            this.passwordGroup.SuspendLayout();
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
            // textConfirmPassword
            // 
            this.textConfirmPassword.AccessibleDescription = resources.GetString("textConfirmPassword.AccessibleDescription");
            this.textConfirmPassword.AccessibleName = resources.GetString("textConfirmPassword.AccessibleName");
            this.textConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textConfirmPassword.Anchor")));
            this.textConfirmPassword.AutoSize = ((bool)(resources.GetObject("textConfirmPassword.AutoSize")));
            this.textConfirmPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textConfirmPassword.BackgroundImage")));
            this.textConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textConfirmPassword.Dock")));
            this.textConfirmPassword.Enabled = ((bool)(resources.GetObject("textConfirmPassword.Enabled")));
            this.textConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("textConfirmPassword.Font")));
            this.textConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textConfirmPassword.ImeMode")));
            this.textConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("textConfirmPassword.Location")));
            this.textConfirmPassword.MaxLength = ((int)(resources.GetObject("textConfirmPassword.MaxLength")));
            this.textConfirmPassword.Multiline = ((bool)(resources.GetObject("textConfirmPassword.Multiline")));
            this.textConfirmPassword.Name = "textConfirmPassword";
            this.textConfirmPassword.PasswordChar = ((char)(resources.GetObject("textConfirmPassword.PasswordChar")));
            this.textConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textConfirmPassword.RightToLeft")));
            this.textConfirmPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textConfirmPassword.ScrollBars")));
            this.textConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("textConfirmPassword.Size")));
            this.textConfirmPassword.TabIndex = ((int)(resources.GetObject("textConfirmPassword.TabIndex")));
            this.textConfirmPassword.Text = resources.GetString("textConfirmPassword.Text");
            this.textConfirmPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textConfirmPassword.TextAlign")));
            this.textConfirmPassword.Visible = ((bool)(resources.GetObject("textConfirmPassword.Visible")));
            this.textConfirmPassword.WordWrap = ((bool)(resources.GetObject("textConfirmPassword.WordWrap")));
            // 
            // labelConfirm
            // 
            this.labelConfirm.AccessibleDescription = resources.GetString("labelConfirm.AccessibleDescription");
            this.labelConfirm.AccessibleName = resources.GetString("labelConfirm.AccessibleName");
            this.labelConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelConfirm.Anchor")));
            this.labelConfirm.AutoSize = ((bool)(resources.GetObject("labelConfirm.AutoSize")));
            this.labelConfirm.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelConfirm.Dock")));
            this.labelConfirm.Enabled = ((bool)(resources.GetObject("labelConfirm.Enabled")));
            this.labelConfirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelConfirm.Font = ((System.Drawing.Font)(resources.GetObject("labelConfirm.Font")));
            this.labelConfirm.Image = ((System.Drawing.Image)(resources.GetObject("labelConfirm.Image")));
            this.labelConfirm.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelConfirm.ImageAlign")));
            this.labelConfirm.ImageIndex = ((int)(resources.GetObject("labelConfirm.ImageIndex")));
            this.labelConfirm.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelConfirm.ImeMode")));
            this.labelConfirm.Location = ((System.Drawing.Point)(resources.GetObject("labelConfirm.Location")));
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelConfirm.RightToLeft")));
            this.labelConfirm.Size = ((System.Drawing.Size)(resources.GetObject("labelConfirm.Size")));
            this.labelConfirm.TabIndex = ((int)(resources.GetObject("labelConfirm.TabIndex")));
            this.labelConfirm.Text = resources.GetString("labelConfirm.Text");
            this.labelConfirm.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelConfirm.TextAlign")));
            this.labelConfirm.UseMnemonic = false;
            this.labelConfirm.Visible = ((bool)(resources.GetObject("labelConfirm.Visible")));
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
            this.linkPrivacy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkPrivacy_LinkClicked);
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
            // remindPasswordCheck
            // 
            this.remindPasswordCheck.AccessibleDescription = resources.GetString("remindPasswordCheck.AccessibleDescription");
            this.remindPasswordCheck.AccessibleName = resources.GetString("remindPasswordCheck.AccessibleName");
            this.remindPasswordCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("remindPasswordCheck.Anchor")));
            this.remindPasswordCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("remindPasswordCheck.Appearance")));
            this.remindPasswordCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("remindPasswordCheck.BackgroundImage")));
            this.remindPasswordCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.CheckAlign")));
            this.remindPasswordCheck.Checked = true;
            this.remindPasswordCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.remindPasswordCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("remindPasswordCheck.Dock")));
            this.remindPasswordCheck.Enabled = ((bool)(resources.GetObject("remindPasswordCheck.Enabled")));
            this.remindPasswordCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("remindPasswordCheck.FlatStyle")));
            this.remindPasswordCheck.Font = ((System.Drawing.Font)(resources.GetObject("remindPasswordCheck.Font")));
            this.remindPasswordCheck.Image = ((System.Drawing.Image)(resources.GetObject("remindPasswordCheck.Image")));
            this.remindPasswordCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.ImageAlign")));
            this.remindPasswordCheck.ImageIndex = ((int)(resources.GetObject("remindPasswordCheck.ImageIndex")));
            this.remindPasswordCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("remindPasswordCheck.ImeMode")));
            this.remindPasswordCheck.Location = ((System.Drawing.Point)(resources.GetObject("remindPasswordCheck.Location")));
            this.remindPasswordCheck.Name = "remindPasswordCheck";
            this.remindPasswordCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("remindPasswordCheck.RightToLeft")));
            this.remindPasswordCheck.Size = ((System.Drawing.Size)(resources.GetObject("remindPasswordCheck.Size")));
            this.remindPasswordCheck.TabIndex = ((int)(resources.GetObject("remindPasswordCheck.TabIndex")));
            this.remindPasswordCheck.Text = resources.GetString("remindPasswordCheck.Text");
            this.remindPasswordCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.TextAlign")));
            this.remindPasswordCheck.Visible = ((bool)(resources.GetObject("remindPasswordCheck.Visible")));
            // 
            // validator
            // 
            this.validator.ControlToValidate = this;
            // 
            // emailValidator
            // 
            this.emailValidator.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.emailValidator.ControlToValidate = this.textEmail;
            this.emailValidator.Text = resources.GetString("emailValidator.Text");
            this.emailValidator.Title = resources.GetString("emailValidator.Title");
            this.emailValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.emailValidator_Validating);
            // 
            // matchPasswordValidator
            // 
            this.matchPasswordValidator.ControlToValidate = this.textConfirmPassword;
            this.matchPasswordValidator.Text = resources.GetString("matchPasswordValidator.Text");
            this.matchPasswordValidator.Title = resources.GetString("matchPasswordValidator.Title");
            this.matchPasswordValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.matchPasswordValidator_Validating);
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
            // passwordGroup
            // 
            this.passwordGroup.AccessibleDescription = resources.GetString("passwordGroup.AccessibleDescription");
            this.passwordGroup.AccessibleName = resources.GetString("passwordGroup.AccessibleName");
            this.passwordGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("passwordGroup.Anchor")));
            this.passwordGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("passwordGroup.BackgroundImage")));
            this.passwordGroup.Controls.Add(this.textConfirmPassword);
            this.passwordGroup.Controls.Add(this.labelConfirm);
            this.passwordGroup.Controls.Add(this.textPassword);
            this.passwordGroup.Controls.Add(this.remindPasswordCheck);
            this.passwordGroup.Controls.Add(this.labelNew);
            this.passwordGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("passwordGroup.Dock")));
            this.passwordGroup.Enabled = ((bool)(resources.GetObject("passwordGroup.Enabled")));
            this.passwordGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passwordGroup.Font = ((System.Drawing.Font)(resources.GetObject("passwordGroup.Font")));
            this.passwordGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("passwordGroup.ImeMode")));
            this.passwordGroup.Location = ((System.Drawing.Point)(resources.GetObject("passwordGroup.Location")));
            this.passwordGroup.Name = "passwordGroup";
            this.passwordGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("passwordGroup.RightToLeft")));
            this.passwordGroup.Size = ((System.Drawing.Size)(resources.GetObject("passwordGroup.Size")));
            this.passwordGroup.TabIndex = ((int)(resources.GetObject("passwordGroup.TabIndex")));
            this.passwordGroup.TabStop = false;
            this.passwordGroup.Text = resources.GetString("passwordGroup.Text");
            this.passwordGroup.Visible = ((bool)(resources.GetObject("passwordGroup.Visible")));
            // 
            // WizardEditAccountControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BannerResource = resources.GetString("$this.BannerResource");
            this.Controls.Add(this.passwordGroup);
            this.Controls.Add(this.emailGroup);
            this.Controls.Add(this.labelNext);
            this.Description = resources.GetString("$this.Description");
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardEditAccountControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.labelNext, 0);
            this.Controls.SetChildIndex(this.emailGroup, 0);
            this.Controls.SetChildIndex(this.passwordGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchPasswordValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangePasswordValidator)).EndInit();
            this.emailGroup.ResumeLayout(false);
            this.passwordGroup.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion
    }
}
