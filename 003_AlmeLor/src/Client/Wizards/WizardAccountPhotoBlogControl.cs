/*
 * A wizard page that collects a photo blog service, a login, a password and a remember-password
 * flag, and moves them through the wizard's shared state bag. OnUpdateControls fills the controls
 * from the bag and reads the "LoginFailed" and "AlreadyRegistered" flags into fields.
 * OnUpdateStateBag writes the user's entries back. When either flag is set, a validation pass is
 * posted to the control's message queue. Its two custom validators read those fields, so the error
 * shows on the login box or on the service list.
 */
namespace AlmeLor.Client.Wizards {

#region Using directives

using System;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using AlmeLor.Data;

using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

#endregion

	/// <summary>
	/// This wizard lets the user to login.
	/// </summary>

	public class WizardAccountPhotoBlogControl : WizardStandardControl {

		private System.Windows.Forms.Label serviceLabel;
		private System.Windows.Forms.ComboBox serviceList;
		private System.Windows.Forms.Label loginLabel;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.TextBox loginText;
		private System.Windows.Forms.TextBox passwordText;
		private System.Windows.Forms.GroupBox accountGroup;
		private System.Windows.Forms.GroupBox serviceGroup;
		private System.Windows.Forms.CheckBox remindPasswordCheck;
		private FormValidator validator;
		private CustomValidator accountValidator;

		/// <summary>
		/// Copied from the state bag on each OnUpdateControls. While true, accountValidator reports
		/// the login box as invalid.
		/// </summary>
		private bool loginFailed;

		/// <summary>
		/// Initializes a new instance of WizardAccountPhotoBlogControl.
		/// </summary>

		public WizardAccountPhotoBlogControl()
			: this(null) {
		}

		private CustomValidator blogValidator;
		/// <summary>
		/// Copied from the state bag on each OnUpdateControls. While true, blogValidator reports
		/// the service list as invalid.
		/// </summary>
		private bool alreadyRegistered;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes a new instance of WizardAccountPhotoBlogControl.
		/// </summary>

		public WizardAccountPhotoBlogControl(System.ComponentModel.IContainer container) 
			: base(container)
		{	
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			DefaultTitle = Messages.Message[ResWizardAccountBlog.Title];
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components owns the validators created in InitializeComponent, so disposing it
			// releases them too.
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets or sets the title.
		/// </summary>

		[System.ComponentModel.Browsable(false)]

		public override string Title {
			get {
				return base.Title;
			}
			set {
				base.Title = value;
			}
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>

		[System.ComponentModel.Browsable(false)]

		public override string Description {
			get {
				return base.Description;
			}
			set {
				base.Description = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the title.
		/// </summary>

		[System.ComponentModel.Browsable(false)]

		public override System.Drawing.Color TitleColor {
			get {
				return base.TitleColor;
			}
			set {
				base.TitleColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the description.
		/// </summary>

		[System.ComponentModel.Browsable(false)]

		public override System.Drawing.Color DescriptionColor {
			get {
				return base.DescriptionColor;
			}
			set {
				base.DescriptionColor = value;
			}
		}

		/// <summary>
		/// Initializes the state bag.
		/// </summary>

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
			base.OnUpdateStateBag(e);

			// SelectedItem is null when the list is empty. OnUpdateControls reads this entry back
			// with an as-cast, so a null falls through to selecting the first item.
			e.StateBag["Service"] = serviceList.SelectedItem;
			e.StateBag["Login"] = loginText.Text;
			e.StateBag["Password"] = passwordText.Text;
			e.StateBag["RemindPassword"] = remindPasswordCheck.Checked;
		}

		/// <summary>
		/// Initializes the controls.
		/// </summary>

		protected override void OnUpdateControls(WizardStateBagEventArgs e) {
			base.OnUpdateControls(e);

			// A direct cast: a missing entry gives null, and an entry of another type throws
			// InvalidCastException.
			PhotoBlogService[] services = (PhotoBlogService[])e.StateBag["Services"];

			// The binding is cleared first because a ComboBox rejects Items.Clear while a
			// DataSource is set.
			serviceList.DataSource = null;
			serviceList.Items.Clear();
			serviceList.DisplayMember = "Name";
			serviceList.DataSource = services;

			PhotoBlogService service = e.StateBag["Service"] as PhotoBlogService;

			if(service != null) {
				serviceList.SelectedItem = service;
			} else {
				// This assumes at least one service. With none, index 0 is out of range.
				serviceList.SelectedIndex = 0;
			}

			// A missing entry gives null, which the TextBox shows as an empty string.
			loginText.Text = e.StateBag["Login"] as string;

			passwordText.Text = e.StateBag["Password"] as string;

			// The box defaults to checked when the entry is missing or is not a bool.
			if(e.StateBag["RemindPassword"] is bool) {
				remindPasswordCheck.Checked = (bool)e.StateBag["RemindPassword"];
			} else {
				remindPasswordCheck.Checked = true;
			}

			if(e.StateBag.Contains("LoginFailed")) {
				// When present, the entry must be a boxed bool, or the unboxing throws. An absent
				// entry clears the flag, so an earlier failure stops blocking the page.
				loginFailed = (bool)e.StateBag["LoginFailed"];
			} else {
				loginFailed = false;
			}

			if(e.StateBag.Contains("AlreadyRegistered")) {
				alreadyRegistered = (bool)e.StateBag["AlreadyRegistered"];
			} else {
				alreadyRegistered = false;
			}

			if(!IsDisposed) {
				if(loginFailed || alreadyRegistered) {
					///
					/// If the login failed or if the blog has already been registered, the user
					/// stays in the current page. In that case, we try to invoke validation via async call.
					///
					if(!IsHandleCreated) {
						// BeginInvoke needs a window handle, so one is created if the control has
						// not been shown yet.
						CreateHandle();
					}
					// The call is posted rather than made directly, so validation runs after this
					// update returns and sees the values just loaded.
					BeginInvoke(new ValidateDelegate(Validate));
				}
			}
		}

		[OneWay]

		private void Validate() {
			validator.Validate();
		}

		private void customValidator_Validating(object sender, ValidationEventArgs e) {
			// Stays invalid until a later OnUpdateControls clears loginFailed.
			e.IsValid = !loginFailed;
		}

		private void blogValidator_Validating(object sender, ValidationEventArgs e) {
			e.IsValid = !alreadyRegistered;
		}

		#region Windows.Forms Class Composition Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardAccountPhotoBlogControl));
			this.serviceLabel = new System.Windows.Forms.Label();
			this.serviceList = new System.Windows.Forms.ComboBox();
			this.loginLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.loginText = new System.Windows.Forms.TextBox();
			this.passwordText = new System.Windows.Forms.TextBox();
			this.remindPasswordCheck = new System.Windows.Forms.CheckBox();
			this.accountGroup = new System.Windows.Forms.GroupBox();
			this.serviceGroup = new System.Windows.Forms.GroupBox();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.accountValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.blogValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.accountGroup.SuspendLayout();
			this.serviceGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accountValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blogValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// serviceLabel
			// 
			this.serviceLabel.AccessibleDescription = resources.GetString("serviceLabel.AccessibleDescription");
			this.serviceLabel.AccessibleName = resources.GetString("serviceLabel.AccessibleName");
			this.serviceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("serviceLabel.Anchor")));
			this.serviceLabel.AutoSize = ((bool)(resources.GetObject("serviceLabel.AutoSize")));
			this.serviceLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("serviceLabel.Dock")));
			this.serviceLabel.Enabled = ((bool)(resources.GetObject("serviceLabel.Enabled")));
			this.serviceLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.serviceLabel.Font = ((System.Drawing.Font)(resources.GetObject("serviceLabel.Font")));
			this.serviceLabel.Image = ((System.Drawing.Image)(resources.GetObject("serviceLabel.Image")));
			this.serviceLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("serviceLabel.ImageAlign")));
			this.serviceLabel.ImageIndex = ((int)(resources.GetObject("serviceLabel.ImageIndex")));
			this.serviceLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("serviceLabel.ImeMode")));
			this.serviceLabel.Location = ((System.Drawing.Point)(resources.GetObject("serviceLabel.Location")));
			this.serviceLabel.Name = "serviceLabel";
			this.serviceLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("serviceLabel.RightToLeft")));
			this.serviceLabel.Size = ((System.Drawing.Size)(resources.GetObject("serviceLabel.Size")));
			this.serviceLabel.TabIndex = ((int)(resources.GetObject("serviceLabel.TabIndex")));
			this.serviceLabel.Text = resources.GetString("serviceLabel.Text");
			this.serviceLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("serviceLabel.TextAlign")));
			this.serviceLabel.Visible = ((bool)(resources.GetObject("serviceLabel.Visible")));
			// 
			// serviceList
			// 
			this.serviceList.AccessibleDescription = resources.GetString("serviceList.AccessibleDescription");
			this.serviceList.AccessibleName = resources.GetString("serviceList.AccessibleName");
			this.serviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("serviceList.Anchor")));
			this.serviceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("serviceList.BackgroundImage")));
			this.serviceList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("serviceList.Dock")));
			this.serviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.serviceList.Enabled = ((bool)(resources.GetObject("serviceList.Enabled")));
			this.serviceList.Font = ((System.Drawing.Font)(resources.GetObject("serviceList.Font")));
			this.serviceList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("serviceList.ImeMode")));
			this.serviceList.IntegralHeight = ((bool)(resources.GetObject("serviceList.IntegralHeight")));
			this.serviceList.ItemHeight = ((int)(resources.GetObject("serviceList.ItemHeight")));
			this.serviceList.Location = ((System.Drawing.Point)(resources.GetObject("serviceList.Location")));
			this.serviceList.MaxDropDownItems = ((int)(resources.GetObject("serviceList.MaxDropDownItems")));
			this.serviceList.MaxLength = ((int)(resources.GetObject("serviceList.MaxLength")));
			this.serviceList.Name = "serviceList";
			this.serviceList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("serviceList.RightToLeft")));
			this.serviceList.Size = ((System.Drawing.Size)(resources.GetObject("serviceList.Size")));
			this.serviceList.TabIndex = ((int)(resources.GetObject("serviceList.TabIndex")));
			this.serviceList.Text = resources.GetString("serviceList.Text");
			this.serviceList.Visible = ((bool)(resources.GetObject("serviceList.Visible")));
			// 
			// loginLabel
			// 
			this.loginLabel.AccessibleDescription = resources.GetString("loginLabel.AccessibleDescription");
			this.loginLabel.AccessibleName = resources.GetString("loginLabel.AccessibleName");
			this.loginLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("loginLabel.Anchor")));
			this.loginLabel.AutoSize = ((bool)(resources.GetObject("loginLabel.AutoSize")));
			this.loginLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("loginLabel.Dock")));
			this.loginLabel.Enabled = ((bool)(resources.GetObject("loginLabel.Enabled")));
			this.loginLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.loginLabel.Font = ((System.Drawing.Font)(resources.GetObject("loginLabel.Font")));
			this.loginLabel.Image = ((System.Drawing.Image)(resources.GetObject("loginLabel.Image")));
			this.loginLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loginLabel.ImageAlign")));
			this.loginLabel.ImageIndex = ((int)(resources.GetObject("loginLabel.ImageIndex")));
			this.loginLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("loginLabel.ImeMode")));
			this.loginLabel.Location = ((System.Drawing.Point)(resources.GetObject("loginLabel.Location")));
			this.loginLabel.Name = "loginLabel";
			this.loginLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("loginLabel.RightToLeft")));
			this.loginLabel.Size = ((System.Drawing.Size)(resources.GetObject("loginLabel.Size")));
			this.loginLabel.TabIndex = ((int)(resources.GetObject("loginLabel.TabIndex")));
			this.loginLabel.Text = resources.GetString("loginLabel.Text");
			this.loginLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loginLabel.TextAlign")));
			this.loginLabel.Visible = ((bool)(resources.GetObject("loginLabel.Visible")));
			// 
			// passwordLabel
			// 
			this.passwordLabel.AccessibleDescription = resources.GetString("passwordLabel.AccessibleDescription");
			this.passwordLabel.AccessibleName = resources.GetString("passwordLabel.AccessibleName");
			this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("passwordLabel.Anchor")));
			this.passwordLabel.AutoSize = ((bool)(resources.GetObject("passwordLabel.AutoSize")));
			this.passwordLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("passwordLabel.Dock")));
			this.passwordLabel.Enabled = ((bool)(resources.GetObject("passwordLabel.Enabled")));
			this.passwordLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.passwordLabel.Font = ((System.Drawing.Font)(resources.GetObject("passwordLabel.Font")));
			this.passwordLabel.Image = ((System.Drawing.Image)(resources.GetObject("passwordLabel.Image")));
			this.passwordLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("passwordLabel.ImageAlign")));
			this.passwordLabel.ImageIndex = ((int)(resources.GetObject("passwordLabel.ImageIndex")));
			this.passwordLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("passwordLabel.ImeMode")));
			this.passwordLabel.Location = ((System.Drawing.Point)(resources.GetObject("passwordLabel.Location")));
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("passwordLabel.RightToLeft")));
			this.passwordLabel.Size = ((System.Drawing.Size)(resources.GetObject("passwordLabel.Size")));
			this.passwordLabel.TabIndex = ((int)(resources.GetObject("passwordLabel.TabIndex")));
			this.passwordLabel.Text = resources.GetString("passwordLabel.Text");
			this.passwordLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("passwordLabel.TextAlign")));
			this.passwordLabel.Visible = ((bool)(resources.GetObject("passwordLabel.Visible")));
			// 
			// loginText
			// 
			this.loginText.AccessibleDescription = resources.GetString("loginText.AccessibleDescription");
			this.loginText.AccessibleName = resources.GetString("loginText.AccessibleName");
			this.loginText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("loginText.Anchor")));
			this.loginText.AutoSize = ((bool)(resources.GetObject("loginText.AutoSize")));
			this.loginText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("loginText.BackgroundImage")));
			this.loginText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("loginText.Dock")));
			this.loginText.Enabled = ((bool)(resources.GetObject("loginText.Enabled")));
			this.loginText.Font = ((System.Drawing.Font)(resources.GetObject("loginText.Font")));
			this.loginText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("loginText.ImeMode")));
			this.loginText.Location = ((System.Drawing.Point)(resources.GetObject("loginText.Location")));
			this.loginText.MaxLength = ((int)(resources.GetObject("loginText.MaxLength")));
			this.loginText.Multiline = ((bool)(resources.GetObject("loginText.Multiline")));
			this.loginText.Name = "loginText";
			this.loginText.PasswordChar = ((char)(resources.GetObject("loginText.PasswordChar")));
			this.loginText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("loginText.RightToLeft")));
			this.loginText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("loginText.ScrollBars")));
			this.loginText.Size = ((System.Drawing.Size)(resources.GetObject("loginText.Size")));
			this.loginText.TabIndex = ((int)(resources.GetObject("loginText.TabIndex")));
			this.loginText.Text = resources.GetString("loginText.Text");
			this.loginText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("loginText.TextAlign")));
			this.loginText.Visible = ((bool)(resources.GetObject("loginText.Visible")));
			this.loginText.WordWrap = ((bool)(resources.GetObject("loginText.WordWrap")));
			// 
			// passwordText
			// 
			this.passwordText.AccessibleDescription = resources.GetString("passwordText.AccessibleDescription");
			this.passwordText.AccessibleName = resources.GetString("passwordText.AccessibleName");
			this.passwordText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("passwordText.Anchor")));
			this.passwordText.AutoSize = ((bool)(resources.GetObject("passwordText.AutoSize")));
			this.passwordText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("passwordText.BackgroundImage")));
			this.passwordText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("passwordText.Dock")));
			this.passwordText.Enabled = ((bool)(resources.GetObject("passwordText.Enabled")));
			this.passwordText.Font = ((System.Drawing.Font)(resources.GetObject("passwordText.Font")));
			this.passwordText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("passwordText.ImeMode")));
			this.passwordText.Location = ((System.Drawing.Point)(resources.GetObject("passwordText.Location")));
			this.passwordText.MaxLength = ((int)(resources.GetObject("passwordText.MaxLength")));
			this.passwordText.Multiline = ((bool)(resources.GetObject("passwordText.Multiline")));
			this.passwordText.Name = "passwordText";
			this.passwordText.PasswordChar = ((char)(resources.GetObject("passwordText.PasswordChar")));
			this.passwordText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("passwordText.RightToLeft")));
			this.passwordText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("passwordText.ScrollBars")));
			this.passwordText.Size = ((System.Drawing.Size)(resources.GetObject("passwordText.Size")));
			this.passwordText.TabIndex = ((int)(resources.GetObject("passwordText.TabIndex")));
			this.passwordText.Text = resources.GetString("passwordText.Text");
			this.passwordText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("passwordText.TextAlign")));
			this.passwordText.Visible = ((bool)(resources.GetObject("passwordText.Visible")));
			this.passwordText.WordWrap = ((bool)(resources.GetObject("passwordText.WordWrap")));
			// 
			// remindPasswordCheck
			// 
			this.remindPasswordCheck.AccessibleDescription = resources.GetString("remindPasswordCheck.AccessibleDescription");
			this.remindPasswordCheck.AccessibleName = resources.GetString("remindPasswordCheck.AccessibleName");
			this.remindPasswordCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("remindPasswordCheck.Anchor")));
			this.remindPasswordCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("remindPasswordCheck.Appearance")));
			this.remindPasswordCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("remindPasswordCheck.BackgroundImage")));
			this.remindPasswordCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.CheckAlign")));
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
			// accountGroup
			// 
			this.accountGroup.AccessibleDescription = resources.GetString("accountGroup.AccessibleDescription");
			this.accountGroup.AccessibleName = resources.GetString("accountGroup.AccessibleName");
			this.accountGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountGroup.Anchor")));
			this.accountGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accountGroup.BackgroundImage")));
			this.accountGroup.Controls.Add(this.loginLabel);
			this.accountGroup.Controls.Add(this.passwordText);
			this.accountGroup.Controls.Add(this.loginText);
			this.accountGroup.Controls.Add(this.passwordLabel);
			this.accountGroup.Controls.Add(this.remindPasswordCheck);
			this.accountGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountGroup.Dock")));
			this.accountGroup.Enabled = ((bool)(resources.GetObject("accountGroup.Enabled")));
			this.accountGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.accountGroup.Font = ((System.Drawing.Font)(resources.GetObject("accountGroup.Font")));
			this.accountGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountGroup.ImeMode")));
			this.accountGroup.Location = ((System.Drawing.Point)(resources.GetObject("accountGroup.Location")));
			this.accountGroup.Name = "accountGroup";
			this.accountGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountGroup.RightToLeft")));
			this.accountGroup.Size = ((System.Drawing.Size)(resources.GetObject("accountGroup.Size")));
			this.accountGroup.TabIndex = ((int)(resources.GetObject("accountGroup.TabIndex")));
			this.accountGroup.TabStop = false;
			this.accountGroup.Text = resources.GetString("accountGroup.Text");
			this.accountGroup.Visible = ((bool)(resources.GetObject("accountGroup.Visible")));
			// 
			// serviceGroup
			// 
			this.serviceGroup.AccessibleDescription = resources.GetString("serviceGroup.AccessibleDescription");
			this.serviceGroup.AccessibleName = resources.GetString("serviceGroup.AccessibleName");
			this.serviceGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("serviceGroup.Anchor")));
			this.serviceGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("serviceGroup.BackgroundImage")));
			this.serviceGroup.Controls.Add(this.serviceList);
			this.serviceGroup.Controls.Add(this.serviceLabel);
			this.serviceGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("serviceGroup.Dock")));
			this.serviceGroup.Enabled = ((bool)(resources.GetObject("serviceGroup.Enabled")));
			this.serviceGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.serviceGroup.Font = ((System.Drawing.Font)(resources.GetObject("serviceGroup.Font")));
			this.serviceGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("serviceGroup.ImeMode")));
			this.serviceGroup.Location = ((System.Drawing.Point)(resources.GetObject("serviceGroup.Location")));
			this.serviceGroup.Name = "serviceGroup";
			this.serviceGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("serviceGroup.RightToLeft")));
			this.serviceGroup.Size = ((System.Drawing.Size)(resources.GetObject("serviceGroup.Size")));
			this.serviceGroup.TabIndex = ((int)(resources.GetObject("serviceGroup.TabIndex")));
			this.serviceGroup.TabStop = false;
			this.serviceGroup.Text = resources.GetString("serviceGroup.Text");
			this.serviceGroup.Visible = ((bool)(resources.GetObject("serviceGroup.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// accountValidator
			// 
			this.accountValidator.ControlToValidate = this.loginText;
			this.accountValidator.Text = resources.GetString("accountValidator.Text");
			this.accountValidator.Title = resources.GetString("accountValidator.Title");
			this.accountValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.customValidator_Validating);
			// 
			// blogValidator
			// 
			this.blogValidator.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			this.blogValidator.ControlToValidate = this.serviceList;
			this.blogValidator.Text = resources.GetString("blogValidator.Text");
			this.blogValidator.Title = resources.GetString("blogValidator.Title");
			this.blogValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.blogValidator_Validating);
			// 
			// WizardAccountPhotoBlogControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.serviceGroup);
			this.Controls.Add(this.accountGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardAccountPhotoBlogControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.accountGroup, 0);
			this.Controls.SetChildIndex(this.serviceGroup, 0);
			this.accountGroup.ResumeLayout(false);
			this.serviceGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blogValidator)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Signature matching Validate, used to post it through BeginInvoke.
		/// </summary>
		private delegate void ValidateDelegate();
	}
}
