/*
 * A wizard page that collects the current password, a new password and its confirmation, and
 * checks them when Next is pressed. InitializeComponent builds the controls from resources and
 * attaches three custom validators to the text boxes. Initialize then sets the default title and
 * caps the input length. OnNext runs the form validator, which raises each validator's Validating
 * handler, and cancels navigation if any check fails. OnUpdateStateBag copies the three raw
 * entries into the wizard's state bag.
 */
namespace AlmeLor.Client.Wizards
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Gardatra.Windows.Forms;
	using Gardatra.Windows.Forms.Wizards;
	using AlmeLor.PhotoSharing.Data;

	/// <summary>
	/// Summary description for WizardChangePasswordControl.
	/// </summary>
	public class WizardChangePasswordControl : WizardStandardControl
	{
		private System.Windows.Forms.TextBox textConfirm;
		private System.Windows.Forms.Label labelConfirm;
		private System.Windows.Forms.TextBox textNew;
		private System.Windows.Forms.Label labelNew;
		private System.Windows.Forms.TextBox textCurrent;
		private System.Windows.Forms.Label labelCurrent;
		private System.Windows.Forms.Label labelNextWillModify;
		private System.Windows.Forms.Label labelText;
		/// <summary>
		/// validator targets the whole page, while each custom validator below targets one text box
		/// and gets its verdict from the matching Validating handler.
		/// </summary>
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator currentPasswordValidator;
		private Gardatra.Windows.Forms.CustomValidator matchPasswordValidator;
		private Gardatra.Windows.Forms.CustomValidator rangePasswordValidator;
		private System.Windows.Forms.GroupBox currentPasswordGroup;
		private System.Windows.Forms.GroupBox newPasswordGroup;
		public WizardChangePasswordControl():this(null)
		{
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizardChangePasswordControl(System.ComponentModel.IContainer container):base(container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because it writes to text boxes that only exist
			// once that method has created them.
			Initialize();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Properties
		/// <summary>
		/// Pagina title
		/// </summary>
		[Browsable(false)]
		public override string Title
		{
			// Browsable(false) hides these pass-through overrides from the designer's property
			// grid.
			get	{ return base.Title; }
			set	{ base.Title = value; }
		}

		/// <summary>
		/// Pagina description
		/// </summary>
		[Browsable(false)]
		public override string Description
		{
			get	{ return base.Description; }
			set	{ base.Description = value; }
		}

		/// <summary>
		/// Pagina title color
		/// </summary>
		[Browsable(false)]
		public override Color TitleColor
		{
			get	{ return base.TitleColor; }
			set	{ base.TitleColor = value; }
		}

		/// <summary>
		/// Pagina description color
		/// </summary>
		[Browsable(false)]
		public override Color DescriptionColor
		{
			get	{ return base.DescriptionColor; }
			set	{ base.DescriptionColor = value; }
		}
		#endregion

		#region Wizard Methods
		/// <summary>
		/// 'StateBag' is updated
		/// </summary>
		/// <param name="e">WizardStateBagEventArgs</param>
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);

			// The raw text is stored under fixed keys, so an empty box stores an empty string.
			e.StateBag["CurrentPassword"] = textCurrent.Text;
			e.StateBag["NewPassword"] = textNew.Text;
			e.StateBag["ConfirmPassword"] = textConfirm.Text;
		}

		/// <summary>
		/// Click next button
		/// </summary>
		/// <param name="e">Property/Value pairs</param>
		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext (e);

			// The |= keeps any cancel already set by base.OnNext, so a failed validation can add a
			// cancel but never clear one.
			e.Cancel |= !validator.Validate();
		}
		#endregion

		#region Actions
		void Initialize()
		{
			DefaultTitle = Messages.Message[ResWizardPassword.Title];
			// This overrides the MaxLength loaded from resources, so typing stops at 10
			// characters; as a result the "too long" branch below only triggers for text set from
			// code.
			textConfirm.MaxLength = textNew.MaxLength = textCurrent.MaxLength = 10;
		}
		#endregion

		#region Password Validation
		private void rangePasswordValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// The checks run in order, and each failing branch swaps in its own message. For
			// example, "abc" (length 3) gets the too-short text. Lengths 5 to 10 leave e.IsValid
			// as it arrived.
			if ( textNew.Text.Length == 0 )
			{
				rangePasswordValidator.Text = Messages.Message[ResWizardPassword.NoEmptyPassword];
				e.IsValid = false;
			}
			else if( textNew.Text.Length < 5 )
			{
				rangePasswordValidator.Text = Messages.Message[ResWizardPassword.PasswordTooShort];
				e.IsValid = false;
			}
			else if( textNew.Text.Length > 10 )
			{
				rangePasswordValidator.Text = Messages.Message[ResWizardPassword.PasswordTooLong];
				e.IsValid = false;
			}
		}

		private void matchPasswordValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// This is an exact, case-sensitive match. Two empty boxes pass here, but the range
			// check rejects an empty new password.
			e.IsValid = textConfirm.Text == textNew.Text;
		}

		private void currentPasswordValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// The entry is compared, case-sensitively, against the password held in the current
			// session's account info.
			e.IsValid = textCurrent.Text == Context.Current.Session.AccountInfo.Password;
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChangePasswordControl));
			this.textConfirm = new System.Windows.Forms.TextBox();
			this.labelConfirm = new System.Windows.Forms.Label();
			this.textNew = new System.Windows.Forms.TextBox();
			this.labelNew = new System.Windows.Forms.Label();
			this.textCurrent = new System.Windows.Forms.TextBox();
			this.labelCurrent = new System.Windows.Forms.Label();
			this.labelNextWillModify = new System.Windows.Forms.Label();
			this.labelText = new System.Windows.Forms.Label();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.currentPasswordValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.matchPasswordValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.rangePasswordValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.currentPasswordGroup = new System.Windows.Forms.GroupBox();
			this.newPasswordGroup = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentPasswordValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.matchPasswordValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rangePasswordValidator)).BeginInit();
			this.currentPasswordGroup.SuspendLayout();
			this.newPasswordGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// textConfirm
			// 
			this.textConfirm.AccessibleDescription = resources.GetString("textConfirm.AccessibleDescription");
			this.textConfirm.AccessibleName = resources.GetString("textConfirm.AccessibleName");
			this.textConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textConfirm.Anchor")));
			this.textConfirm.AutoSize = ((bool)(resources.GetObject("textConfirm.AutoSize")));
			this.textConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textConfirm.BackgroundImage")));
			this.textConfirm.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textConfirm.Dock")));
			this.textConfirm.Enabled = ((bool)(resources.GetObject("textConfirm.Enabled")));
			this.textConfirm.Font = ((System.Drawing.Font)(resources.GetObject("textConfirm.Font")));
			this.textConfirm.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textConfirm.ImeMode")));
			this.textConfirm.Location = ((System.Drawing.Point)(resources.GetObject("textConfirm.Location")));
			this.textConfirm.MaxLength = ((int)(resources.GetObject("textConfirm.MaxLength")));
			this.textConfirm.Multiline = ((bool)(resources.GetObject("textConfirm.Multiline")));
			this.textConfirm.Name = "textConfirm";
			this.textConfirm.PasswordChar = ((char)(resources.GetObject("textConfirm.PasswordChar")));
			this.textConfirm.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textConfirm.RightToLeft")));
			this.textConfirm.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textConfirm.ScrollBars")));
			this.textConfirm.Size = ((System.Drawing.Size)(resources.GetObject("textConfirm.Size")));
			this.textConfirm.TabIndex = ((int)(resources.GetObject("textConfirm.TabIndex")));
			this.textConfirm.Text = resources.GetString("textConfirm.Text");
			this.textConfirm.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textConfirm.TextAlign")));
			this.textConfirm.Visible = ((bool)(resources.GetObject("textConfirm.Visible")));
			this.textConfirm.WordWrap = ((bool)(resources.GetObject("textConfirm.WordWrap")));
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
			// textNew
			// 
			this.textNew.AccessibleDescription = resources.GetString("textNew.AccessibleDescription");
			this.textNew.AccessibleName = resources.GetString("textNew.AccessibleName");
			this.textNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textNew.Anchor")));
			this.textNew.AutoSize = ((bool)(resources.GetObject("textNew.AutoSize")));
			this.textNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textNew.BackgroundImage")));
			this.textNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textNew.Dock")));
			this.textNew.Enabled = ((bool)(resources.GetObject("textNew.Enabled")));
			this.textNew.Font = ((System.Drawing.Font)(resources.GetObject("textNew.Font")));
			this.textNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textNew.ImeMode")));
			this.textNew.Location = ((System.Drawing.Point)(resources.GetObject("textNew.Location")));
			this.textNew.MaxLength = ((int)(resources.GetObject("textNew.MaxLength")));
			this.textNew.Multiline = ((bool)(resources.GetObject("textNew.Multiline")));
			this.textNew.Name = "textNew";
			this.textNew.PasswordChar = ((char)(resources.GetObject("textNew.PasswordChar")));
			this.textNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textNew.RightToLeft")));
			this.textNew.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textNew.ScrollBars")));
			this.textNew.Size = ((System.Drawing.Size)(resources.GetObject("textNew.Size")));
			this.textNew.TabIndex = ((int)(resources.GetObject("textNew.TabIndex")));
			this.textNew.Text = resources.GetString("textNew.Text");
			this.textNew.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textNew.TextAlign")));
			this.textNew.Visible = ((bool)(resources.GetObject("textNew.Visible")));
			this.textNew.WordWrap = ((bool)(resources.GetObject("textNew.WordWrap")));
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
			// textCurrent
			// 
			this.textCurrent.AccessibleDescription = resources.GetString("textCurrent.AccessibleDescription");
			this.textCurrent.AccessibleName = resources.GetString("textCurrent.AccessibleName");
			this.textCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textCurrent.Anchor")));
			this.textCurrent.AutoSize = ((bool)(resources.GetObject("textCurrent.AutoSize")));
			this.textCurrent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textCurrent.BackgroundImage")));
			this.textCurrent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textCurrent.Dock")));
			this.textCurrent.Enabled = ((bool)(resources.GetObject("textCurrent.Enabled")));
			this.textCurrent.Font = ((System.Drawing.Font)(resources.GetObject("textCurrent.Font")));
			this.textCurrent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCurrent.ImeMode")));
			this.textCurrent.Location = ((System.Drawing.Point)(resources.GetObject("textCurrent.Location")));
			this.textCurrent.MaxLength = ((int)(resources.GetObject("textCurrent.MaxLength")));
			this.textCurrent.Multiline = ((bool)(resources.GetObject("textCurrent.Multiline")));
			this.textCurrent.Name = "textCurrent";
			this.textCurrent.PasswordChar = ((char)(resources.GetObject("textCurrent.PasswordChar")));
			this.textCurrent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCurrent.RightToLeft")));
			this.textCurrent.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textCurrent.ScrollBars")));
			this.textCurrent.Size = ((System.Drawing.Size)(resources.GetObject("textCurrent.Size")));
			this.textCurrent.TabIndex = ((int)(resources.GetObject("textCurrent.TabIndex")));
			this.textCurrent.Text = resources.GetString("textCurrent.Text");
			this.textCurrent.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textCurrent.TextAlign")));
			this.textCurrent.Visible = ((bool)(resources.GetObject("textCurrent.Visible")));
			this.textCurrent.WordWrap = ((bool)(resources.GetObject("textCurrent.WordWrap")));
			// 
			// labelCurrent
			// 
			this.labelCurrent.AccessibleDescription = resources.GetString("labelCurrent.AccessibleDescription");
			this.labelCurrent.AccessibleName = resources.GetString("labelCurrent.AccessibleName");
			this.labelCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCurrent.Anchor")));
			this.labelCurrent.AutoSize = ((bool)(resources.GetObject("labelCurrent.AutoSize")));
			this.labelCurrent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCurrent.Dock")));
			this.labelCurrent.Enabled = ((bool)(resources.GetObject("labelCurrent.Enabled")));
			this.labelCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCurrent.Font = ((System.Drawing.Font)(resources.GetObject("labelCurrent.Font")));
			this.labelCurrent.Image = ((System.Drawing.Image)(resources.GetObject("labelCurrent.Image")));
			this.labelCurrent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrent.ImageAlign")));
			this.labelCurrent.ImageIndex = ((int)(resources.GetObject("labelCurrent.ImageIndex")));
			this.labelCurrent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCurrent.ImeMode")));
			this.labelCurrent.Location = ((System.Drawing.Point)(resources.GetObject("labelCurrent.Location")));
			this.labelCurrent.Name = "labelCurrent";
			this.labelCurrent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCurrent.RightToLeft")));
			this.labelCurrent.Size = ((System.Drawing.Size)(resources.GetObject("labelCurrent.Size")));
			this.labelCurrent.TabIndex = ((int)(resources.GetObject("labelCurrent.TabIndex")));
			this.labelCurrent.Text = resources.GetString("labelCurrent.Text");
			this.labelCurrent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrent.TextAlign")));
			this.labelCurrent.UseMnemonic = false;
			this.labelCurrent.Visible = ((bool)(resources.GetObject("labelCurrent.Visible")));
			// 
			// labelNextWillModify
			// 
			this.labelNextWillModify.AccessibleDescription = resources.GetString("labelNextWillModify.AccessibleDescription");
			this.labelNextWillModify.AccessibleName = resources.GetString("labelNextWillModify.AccessibleName");
			this.labelNextWillModify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNextWillModify.Anchor")));
			this.labelNextWillModify.AutoSize = ((bool)(resources.GetObject("labelNextWillModify.AutoSize")));
			this.labelNextWillModify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNextWillModify.Dock")));
			this.labelNextWillModify.Enabled = ((bool)(resources.GetObject("labelNextWillModify.Enabled")));
			this.labelNextWillModify.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNextWillModify.Font = ((System.Drawing.Font)(resources.GetObject("labelNextWillModify.Font")));
			this.labelNextWillModify.Image = ((System.Drawing.Image)(resources.GetObject("labelNextWillModify.Image")));
			this.labelNextWillModify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNextWillModify.ImageAlign")));
			this.labelNextWillModify.ImageIndex = ((int)(resources.GetObject("labelNextWillModify.ImageIndex")));
			this.labelNextWillModify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNextWillModify.ImeMode")));
			this.labelNextWillModify.Location = ((System.Drawing.Point)(resources.GetObject("labelNextWillModify.Location")));
			this.labelNextWillModify.Name = "labelNextWillModify";
			this.labelNextWillModify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNextWillModify.RightToLeft")));
			this.labelNextWillModify.Size = ((System.Drawing.Size)(resources.GetObject("labelNextWillModify.Size")));
			this.labelNextWillModify.TabIndex = ((int)(resources.GetObject("labelNextWillModify.TabIndex")));
			this.labelNextWillModify.Text = resources.GetString("labelNextWillModify.Text");
			this.labelNextWillModify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNextWillModify.TextAlign")));
			this.labelNextWillModify.UseMnemonic = false;
			this.labelNextWillModify.Visible = ((bool)(resources.GetObject("labelNextWillModify.Visible")));
			// 
			// labelText
			// 
			this.labelText.AccessibleDescription = resources.GetString("labelText.AccessibleDescription");
			this.labelText.AccessibleName = resources.GetString("labelText.AccessibleName");
			this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelText.Anchor")));
			this.labelText.AutoSize = ((bool)(resources.GetObject("labelText.AutoSize")));
			this.labelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelText.Dock")));
			this.labelText.Enabled = ((bool)(resources.GetObject("labelText.Enabled")));
			this.labelText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelText.Font = ((System.Drawing.Font)(resources.GetObject("labelText.Font")));
			this.labelText.Image = ((System.Drawing.Image)(resources.GetObject("labelText.Image")));
			this.labelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.ImageAlign")));
			this.labelText.ImageIndex = ((int)(resources.GetObject("labelText.ImageIndex")));
			this.labelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelText.ImeMode")));
			this.labelText.Location = ((System.Drawing.Point)(resources.GetObject("labelText.Location")));
			this.labelText.Name = "labelText";
			this.labelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelText.RightToLeft")));
			this.labelText.Size = ((System.Drawing.Size)(resources.GetObject("labelText.Size")));
			this.labelText.TabIndex = ((int)(resources.GetObject("labelText.TabIndex")));
			this.labelText.Text = resources.GetString("labelText.Text");
			this.labelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.TextAlign")));
			this.labelText.UseMnemonic = false;
			this.labelText.Visible = ((bool)(resources.GetObject("labelText.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// currentPasswordValidator
			// 
			this.currentPasswordValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.currentPasswordValidator.ControlToValidate = this.textCurrent;
			this.currentPasswordValidator.Text = resources.GetString("currentPasswordValidator.Text");
			this.currentPasswordValidator.Title = resources.GetString("currentPasswordValidator.Title");
			this.currentPasswordValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.currentPasswordValidator_Validating);
			// 
			// matchPasswordValidator
			// 
			this.matchPasswordValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.matchPasswordValidator.ControlToValidate = this.textConfirm;
			this.matchPasswordValidator.Text = resources.GetString("matchPasswordValidator.Text");
			this.matchPasswordValidator.Title = resources.GetString("matchPasswordValidator.Title");
			this.matchPasswordValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.matchPasswordValidator_Validating);
			// 
			// rangePasswordValidator
			// 
			this.rangePasswordValidator.ControlToValidate = this.textNew;
			this.rangePasswordValidator.Text = resources.GetString("rangePasswordValidator.Text");
			this.rangePasswordValidator.Title = resources.GetString("rangePasswordValidator.Title");
			this.rangePasswordValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.rangePasswordValidator_Validating);
			// 
			// currentPasswordGroup
			// 
			this.currentPasswordGroup.AccessibleDescription = resources.GetString("currentPasswordGroup.AccessibleDescription");
			this.currentPasswordGroup.AccessibleName = resources.GetString("currentPasswordGroup.AccessibleName");
			this.currentPasswordGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("currentPasswordGroup.Anchor")));
			this.currentPasswordGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("currentPasswordGroup.BackgroundImage")));
			this.currentPasswordGroup.Controls.Add(this.labelCurrent);
			this.currentPasswordGroup.Controls.Add(this.textCurrent);
			this.currentPasswordGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("currentPasswordGroup.Dock")));
			this.currentPasswordGroup.Enabled = ((bool)(resources.GetObject("currentPasswordGroup.Enabled")));
			this.currentPasswordGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.currentPasswordGroup.Font = ((System.Drawing.Font)(resources.GetObject("currentPasswordGroup.Font")));
			this.currentPasswordGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("currentPasswordGroup.ImeMode")));
			this.currentPasswordGroup.Location = ((System.Drawing.Point)(resources.GetObject("currentPasswordGroup.Location")));
			this.currentPasswordGroup.Name = "currentPasswordGroup";
			this.currentPasswordGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("currentPasswordGroup.RightToLeft")));
			this.currentPasswordGroup.Size = ((System.Drawing.Size)(resources.GetObject("currentPasswordGroup.Size")));
			this.currentPasswordGroup.TabIndex = ((int)(resources.GetObject("currentPasswordGroup.TabIndex")));
			this.currentPasswordGroup.TabStop = false;
			this.currentPasswordGroup.Text = resources.GetString("currentPasswordGroup.Text");
			this.currentPasswordGroup.Visible = ((bool)(resources.GetObject("currentPasswordGroup.Visible")));
			// 
			// newPasswordGroup
			// 
			this.newPasswordGroup.AccessibleDescription = resources.GetString("newPasswordGroup.AccessibleDescription");
			this.newPasswordGroup.AccessibleName = resources.GetString("newPasswordGroup.AccessibleName");
			this.newPasswordGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newPasswordGroup.Anchor")));
			this.newPasswordGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newPasswordGroup.BackgroundImage")));
			this.newPasswordGroup.Controls.Add(this.labelConfirm);
			this.newPasswordGroup.Controls.Add(this.textConfirm);
			this.newPasswordGroup.Controls.Add(this.textNew);
			this.newPasswordGroup.Controls.Add(this.labelNew);
			this.newPasswordGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newPasswordGroup.Dock")));
			this.newPasswordGroup.Enabled = ((bool)(resources.GetObject("newPasswordGroup.Enabled")));
			this.newPasswordGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.newPasswordGroup.Font = ((System.Drawing.Font)(resources.GetObject("newPasswordGroup.Font")));
			this.newPasswordGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newPasswordGroup.ImeMode")));
			this.newPasswordGroup.Location = ((System.Drawing.Point)(resources.GetObject("newPasswordGroup.Location")));
			this.newPasswordGroup.Name = "newPasswordGroup";
			this.newPasswordGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newPasswordGroup.RightToLeft")));
			this.newPasswordGroup.Size = ((System.Drawing.Size)(resources.GetObject("newPasswordGroup.Size")));
			this.newPasswordGroup.TabIndex = ((int)(resources.GetObject("newPasswordGroup.TabIndex")));
			this.newPasswordGroup.TabStop = false;
			this.newPasswordGroup.Text = resources.GetString("newPasswordGroup.Text");
			this.newPasswordGroup.Visible = ((bool)(resources.GetObject("newPasswordGroup.Visible")));
			// 
			// WizardChangePasswordControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.newPasswordGroup);
			this.Controls.Add(this.currentPasswordGroup);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.labelNextWillModify);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChangePasswordControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.labelNextWillModify, 0);
			this.Controls.SetChildIndex(this.labelText, 0);
			this.Controls.SetChildIndex(this.currentPasswordGroup, 0);
			this.Controls.SetChildIndex(this.newPasswordGroup, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentPasswordValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.matchPasswordValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rangePasswordValidator)).EndInit();
			this.currentPasswordGroup.ResumeLayout(false);
			this.newPasswordGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
