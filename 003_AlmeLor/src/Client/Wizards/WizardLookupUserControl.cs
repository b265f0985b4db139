/*
 * A wizard page where the user picks one of three ways to look up a user: by email address, by
 * number, or by first name, last name, nickname and country. The radio buttons enable only the
 * matching group, and on Next a form validator runs per-mode checks that pass whenever their mode
 * is not selected. The chosen mode and field values go into the wizard state bag, and
 * OnUpdateControls writes them back when the page is shown again. The email box offers
 * autocomplete from imported mail contacts, but only after the user has agreed, on the first key
 * press, to use them. A one-second timer keeps polling until the contact list is available.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Globalization;

using Gardatra;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Configuration;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Wizards
{
	public class WizardLookupUserControl : WizardStandardControl
	{
		/// <summary>
		/// Gives entries such as "Ann Lee &lt;ann@host&gt;". The email part therefore starts at the
		/// name length plus 2, counting the space and '&lt;'.
		/// </summary>
		private const string MailFormat = "{0} <{1}>";

		/// <summary>
		/// Stays null until ContactListHelper.MailContacts returns a list. While it is null the
		/// timer keeps polling.
		/// </summary>
		private MailContactCollection mailContacts;
		/// <summary>
		/// Stays false until the stored setting or the authorize dialog turns it on, so no
		/// suggestions appear before consent.
		/// </summary>
		private bool useImportedContacts;
		private ImportAuthorizeForm authorizeForm;
		private RadioButton radioByEmail;
		private RadioButton radioByInfo;
		private TextBox textEmail;
		private Label labelEmail;
		private TextBox textNickname;
		private Label labelNickname;
		private TextBox textLastName;
		private TextBox textFirstName;
		private Label labelLastName;
		private Label labelFirstName;
		private Label labelCountry;
		private CountryComboBox country;
		private TextBox textNumber;
		private Label labelNumber;
		private RadioButton radioByNumber;
		private Button buttonImport;
		private AutoComplete autoComplete;
		private Timer timer;
		private FormValidator validator;
		private CustomValidator emailValidator;
		private CustomValidator nicknameValidator;
		private CustomValidator numberValidator;
		private GroupBox emailGroup;
		private GroupBox informationGroup;
		private GroupBox numberGroup;

		public WizardLookupUserControl() : this(null)
		{}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before Initialize, because Initialize works on the controls
		/// it creates.
		/// </summary>
		public WizardLookupUserControl(System.ComponentModel.IContainer container) : base(container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			Initialize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardLookupUserControl));
			this.radioByEmail = new System.Windows.Forms.RadioButton();
			this.radioByInfo = new System.Windows.Forms.RadioButton();
			this.buttonImport = new System.Windows.Forms.Button();
			this.textEmail = new System.Windows.Forms.TextBox();
			this.labelEmail = new System.Windows.Forms.Label();
			this.country = new Gardatra.Windows.Forms.CountryComboBox();
			this.labelCountry = new System.Windows.Forms.Label();
			this.textNickname = new System.Windows.Forms.TextBox();
			this.labelNickname = new System.Windows.Forms.Label();
			this.textLastName = new System.Windows.Forms.TextBox();
			this.textFirstName = new System.Windows.Forms.TextBox();
			this.labelLastName = new System.Windows.Forms.Label();
			this.labelFirstName = new System.Windows.Forms.Label();
			this.textNumber = new System.Windows.Forms.TextBox();
			this.labelNumber = new System.Windows.Forms.Label();
			this.radioByNumber = new System.Windows.Forms.RadioButton();
			this.autoComplete = new Gardatra.Windows.Forms.AutoComplete(this.components);
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.emailValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.nicknameValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.numberValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.emailGroup = new System.Windows.Forms.GroupBox();
			this.informationGroup = new System.Windows.Forms.GroupBox();
			this.numberGroup = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.autoComplete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nicknameValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numberValidator)).BeginInit();
			this.emailGroup.SuspendLayout();
			this.informationGroup.SuspendLayout();
			this.numberGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioByEmail
			// 
			this.radioByEmail.AccessibleDescription = resources.GetString("radioByEmail.AccessibleDescription");
			this.radioByEmail.AccessibleName = resources.GetString("radioByEmail.AccessibleName");
			this.radioByEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioByEmail.Anchor")));
			this.radioByEmail.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioByEmail.Appearance")));
			this.radioByEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioByEmail.BackgroundImage")));
			this.radioByEmail.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByEmail.CheckAlign")));
			this.radioByEmail.Checked = true;
			this.radioByEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioByEmail.Dock")));
			this.radioByEmail.Enabled = ((bool)(resources.GetObject("radioByEmail.Enabled")));
			this.radioByEmail.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioByEmail.FlatStyle")));
			this.radioByEmail.Font = ((System.Drawing.Font)(resources.GetObject("radioByEmail.Font")));
			this.radioByEmail.Image = ((System.Drawing.Image)(resources.GetObject("radioByEmail.Image")));
			this.radioByEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByEmail.ImageAlign")));
			this.radioByEmail.ImageIndex = ((int)(resources.GetObject("radioByEmail.ImageIndex")));
			this.radioByEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioByEmail.ImeMode")));
			this.radioByEmail.Location = ((System.Drawing.Point)(resources.GetObject("radioByEmail.Location")));
			this.radioByEmail.Name = "radioByEmail";
			this.radioByEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioByEmail.RightToLeft")));
			this.radioByEmail.Size = ((System.Drawing.Size)(resources.GetObject("radioByEmail.Size")));
			this.radioByEmail.TabIndex = ((int)(resources.GetObject("radioByEmail.TabIndex")));
			this.radioByEmail.TabStop = true;
			this.radioByEmail.Text = resources.GetString("radioByEmail.Text");
			this.radioByEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByEmail.TextAlign")));
			this.radioByEmail.Visible = ((bool)(resources.GetObject("radioByEmail.Visible")));
			this.radioByEmail.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
			// 
			// radioByInfo
			// 
			this.radioByInfo.AccessibleDescription = resources.GetString("radioByInfo.AccessibleDescription");
			this.radioByInfo.AccessibleName = resources.GetString("radioByInfo.AccessibleName");
			this.radioByInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioByInfo.Anchor")));
			this.radioByInfo.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioByInfo.Appearance")));
			this.radioByInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioByInfo.BackgroundImage")));
			this.radioByInfo.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByInfo.CheckAlign")));
			this.radioByInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioByInfo.Dock")));
			this.radioByInfo.Enabled = ((bool)(resources.GetObject("radioByInfo.Enabled")));
			this.radioByInfo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioByInfo.FlatStyle")));
			this.radioByInfo.Font = ((System.Drawing.Font)(resources.GetObject("radioByInfo.Font")));
			this.radioByInfo.Image = ((System.Drawing.Image)(resources.GetObject("radioByInfo.Image")));
			this.radioByInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByInfo.ImageAlign")));
			this.radioByInfo.ImageIndex = ((int)(resources.GetObject("radioByInfo.ImageIndex")));
			this.radioByInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioByInfo.ImeMode")));
			this.radioByInfo.Location = ((System.Drawing.Point)(resources.GetObject("radioByInfo.Location")));
			this.radioByInfo.Name = "radioByInfo";
			this.radioByInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioByInfo.RightToLeft")));
			this.radioByInfo.Size = ((System.Drawing.Size)(resources.GetObject("radioByInfo.Size")));
			this.radioByInfo.TabIndex = ((int)(resources.GetObject("radioByInfo.TabIndex")));
			this.radioByInfo.Text = resources.GetString("radioByInfo.Text");
			this.radioByInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByInfo.TextAlign")));
			this.radioByInfo.Visible = ((bool)(resources.GetObject("radioByInfo.Visible")));
			this.radioByInfo.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
			// 
			// buttonImport
			// 
			this.buttonImport.AccessibleDescription = resources.GetString("buttonImport.AccessibleDescription");
			this.buttonImport.AccessibleName = resources.GetString("buttonImport.AccessibleName");
			this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonImport.Anchor")));
			this.buttonImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonImport.BackgroundImage")));
			this.buttonImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonImport.Dock")));
			this.buttonImport.Enabled = ((bool)(resources.GetObject("buttonImport.Enabled")));
			this.buttonImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonImport.FlatStyle")));
			this.buttonImport.Font = ((System.Drawing.Font)(resources.GetObject("buttonImport.Font")));
			this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
			this.buttonImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonImport.ImageAlign")));
			this.buttonImport.ImageIndex = ((int)(resources.GetObject("buttonImport.ImageIndex")));
			this.buttonImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonImport.ImeMode")));
			this.buttonImport.Location = ((System.Drawing.Point)(resources.GetObject("buttonImport.Location")));
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonImport.RightToLeft")));
			this.buttonImport.Size = ((System.Drawing.Size)(resources.GetObject("buttonImport.Size")));
			this.buttonImport.TabIndex = ((int)(resources.GetObject("buttonImport.TabIndex")));
			this.buttonImport.Text = resources.GetString("buttonImport.Text");
			this.buttonImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonImport.TextAlign")));
			this.buttonImport.Visible = ((bool)(resources.GetObject("buttonImport.Visible")));
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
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
			this.country.NotSpecifiedItem = true;
			this.country.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("country.RightToLeft")));
			this.country.SelectedCountry = null;
			this.country.Size = ((System.Drawing.Size)(resources.GetObject("country.Size")));
			this.country.TabIndex = ((int)(resources.GetObject("country.TabIndex")));
			this.country.Title = resources.GetString("country.Title");
			this.country.Visible = ((bool)(resources.GetObject("country.Visible")));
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
			// textLastName
			// 
			this.textLastName.AccessibleDescription = resources.GetString("textLastName.AccessibleDescription");
			this.textLastName.AccessibleName = resources.GetString("textLastName.AccessibleName");
			this.textLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textLastName.Anchor")));
			this.textLastName.AutoSize = ((bool)(resources.GetObject("textLastName.AutoSize")));
			this.textLastName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLastName.BackgroundImage")));
			this.textLastName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textLastName.Dock")));
			this.textLastName.Enabled = ((bool)(resources.GetObject("textLastName.Enabled")));
			this.textLastName.Font = ((System.Drawing.Font)(resources.GetObject("textLastName.Font")));
			this.textLastName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLastName.ImeMode")));
			this.textLastName.Location = ((System.Drawing.Point)(resources.GetObject("textLastName.Location")));
			this.textLastName.MaxLength = ((int)(resources.GetObject("textLastName.MaxLength")));
			this.textLastName.Multiline = ((bool)(resources.GetObject("textLastName.Multiline")));
			this.textLastName.Name = "textLastName";
			this.textLastName.PasswordChar = ((char)(resources.GetObject("textLastName.PasswordChar")));
			this.textLastName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLastName.RightToLeft")));
			this.textLastName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textLastName.ScrollBars")));
			this.textLastName.Size = ((System.Drawing.Size)(resources.GetObject("textLastName.Size")));
			this.textLastName.TabIndex = ((int)(resources.GetObject("textLastName.TabIndex")));
			this.textLastName.Text = resources.GetString("textLastName.Text");
			this.textLastName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textLastName.TextAlign")));
			this.textLastName.Visible = ((bool)(resources.GetObject("textLastName.Visible")));
			this.textLastName.WordWrap = ((bool)(resources.GetObject("textLastName.WordWrap")));
			// 
			// textFirstName
			// 
			this.textFirstName.AccessibleDescription = resources.GetString("textFirstName.AccessibleDescription");
			this.textFirstName.AccessibleName = resources.GetString("textFirstName.AccessibleName");
			this.textFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFirstName.Anchor")));
			this.textFirstName.AutoSize = ((bool)(resources.GetObject("textFirstName.AutoSize")));
			this.textFirstName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFirstName.BackgroundImage")));
			this.textFirstName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFirstName.Dock")));
			this.textFirstName.Enabled = ((bool)(resources.GetObject("textFirstName.Enabled")));
			this.textFirstName.Font = ((System.Drawing.Font)(resources.GetObject("textFirstName.Font")));
			this.textFirstName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFirstName.ImeMode")));
			this.textFirstName.Location = ((System.Drawing.Point)(resources.GetObject("textFirstName.Location")));
			this.textFirstName.MaxLength = ((int)(resources.GetObject("textFirstName.MaxLength")));
			this.textFirstName.Multiline = ((bool)(resources.GetObject("textFirstName.Multiline")));
			this.textFirstName.Name = "textFirstName";
			this.textFirstName.PasswordChar = ((char)(resources.GetObject("textFirstName.PasswordChar")));
			this.textFirstName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFirstName.RightToLeft")));
			this.textFirstName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFirstName.ScrollBars")));
			this.textFirstName.Size = ((System.Drawing.Size)(resources.GetObject("textFirstName.Size")));
			this.textFirstName.TabIndex = ((int)(resources.GetObject("textFirstName.TabIndex")));
			this.textFirstName.Text = resources.GetString("textFirstName.Text");
			this.textFirstName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFirstName.TextAlign")));
			this.textFirstName.Visible = ((bool)(resources.GetObject("textFirstName.Visible")));
			this.textFirstName.WordWrap = ((bool)(resources.GetObject("textFirstName.WordWrap")));
			// 
			// labelLastName
			// 
			this.labelLastName.AccessibleDescription = resources.GetString("labelLastName.AccessibleDescription");
			this.labelLastName.AccessibleName = resources.GetString("labelLastName.AccessibleName");
			this.labelLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastName.Anchor")));
			this.labelLastName.AutoSize = ((bool)(resources.GetObject("labelLastName.AutoSize")));
			this.labelLastName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastName.Dock")));
			this.labelLastName.Enabled = ((bool)(resources.GetObject("labelLastName.Enabled")));
			this.labelLastName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLastName.Font = ((System.Drawing.Font)(resources.GetObject("labelLastName.Font")));
			this.labelLastName.Image = ((System.Drawing.Image)(resources.GetObject("labelLastName.Image")));
			this.labelLastName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastName.ImageAlign")));
			this.labelLastName.ImageIndex = ((int)(resources.GetObject("labelLastName.ImageIndex")));
			this.labelLastName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLastName.ImeMode")));
			this.labelLastName.Location = ((System.Drawing.Point)(resources.GetObject("labelLastName.Location")));
			this.labelLastName.Name = "labelLastName";
			this.labelLastName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLastName.RightToLeft")));
			this.labelLastName.Size = ((System.Drawing.Size)(resources.GetObject("labelLastName.Size")));
			this.labelLastName.TabIndex = ((int)(resources.GetObject("labelLastName.TabIndex")));
			this.labelLastName.Text = resources.GetString("labelLastName.Text");
			this.labelLastName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastName.TextAlign")));
			this.labelLastName.UseMnemonic = false;
			this.labelLastName.Visible = ((bool)(resources.GetObject("labelLastName.Visible")));
			// 
			// labelFirstName
			// 
			this.labelFirstName.AccessibleDescription = resources.GetString("labelFirstName.AccessibleDescription");
			this.labelFirstName.AccessibleName = resources.GetString("labelFirstName.AccessibleName");
			this.labelFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirstName.Anchor")));
			this.labelFirstName.AutoSize = ((bool)(resources.GetObject("labelFirstName.AutoSize")));
			this.labelFirstName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirstName.Dock")));
			this.labelFirstName.Enabled = ((bool)(resources.GetObject("labelFirstName.Enabled")));
			this.labelFirstName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirstName.Font = ((System.Drawing.Font)(resources.GetObject("labelFirstName.Font")));
			this.labelFirstName.Image = ((System.Drawing.Image)(resources.GetObject("labelFirstName.Image")));
			this.labelFirstName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstName.ImageAlign")));
			this.labelFirstName.ImageIndex = ((int)(resources.GetObject("labelFirstName.ImageIndex")));
			this.labelFirstName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirstName.ImeMode")));
			this.labelFirstName.Location = ((System.Drawing.Point)(resources.GetObject("labelFirstName.Location")));
			this.labelFirstName.Name = "labelFirstName";
			this.labelFirstName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirstName.RightToLeft")));
			this.labelFirstName.Size = ((System.Drawing.Size)(resources.GetObject("labelFirstName.Size")));
			this.labelFirstName.TabIndex = ((int)(resources.GetObject("labelFirstName.TabIndex")));
			this.labelFirstName.Text = resources.GetString("labelFirstName.Text");
			this.labelFirstName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstName.TextAlign")));
			this.labelFirstName.UseMnemonic = false;
			this.labelFirstName.Visible = ((bool)(resources.GetObject("labelFirstName.Visible")));
			// 
			// textNumber
			// 
			this.textNumber.AccessibleDescription = resources.GetString("textNumber.AccessibleDescription");
			this.textNumber.AccessibleName = resources.GetString("textNumber.AccessibleName");
			this.textNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textNumber.Anchor")));
			this.textNumber.AutoSize = ((bool)(resources.GetObject("textNumber.AutoSize")));
			this.textNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textNumber.BackgroundImage")));
			this.textNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textNumber.Dock")));
			this.textNumber.Enabled = ((bool)(resources.GetObject("textNumber.Enabled")));
			this.textNumber.Font = ((System.Drawing.Font)(resources.GetObject("textNumber.Font")));
			this.textNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textNumber.ImeMode")));
			this.textNumber.Location = ((System.Drawing.Point)(resources.GetObject("textNumber.Location")));
			this.textNumber.MaxLength = ((int)(resources.GetObject("textNumber.MaxLength")));
			this.textNumber.Multiline = ((bool)(resources.GetObject("textNumber.Multiline")));
			this.textNumber.Name = "textNumber";
			this.textNumber.PasswordChar = ((char)(resources.GetObject("textNumber.PasswordChar")));
			this.textNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textNumber.RightToLeft")));
			this.textNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textNumber.ScrollBars")));
			this.textNumber.Size = ((System.Drawing.Size)(resources.GetObject("textNumber.Size")));
			this.textNumber.TabIndex = ((int)(resources.GetObject("textNumber.TabIndex")));
			this.textNumber.Text = resources.GetString("textNumber.Text");
			this.textNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textNumber.TextAlign")));
			this.textNumber.Visible = ((bool)(resources.GetObject("textNumber.Visible")));
			this.textNumber.WordWrap = ((bool)(resources.GetObject("textNumber.WordWrap")));
			this.textNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textNumber_KeyPress);
			// 
			// labelNumber
			// 
			this.labelNumber.AccessibleDescription = resources.GetString("labelNumber.AccessibleDescription");
			this.labelNumber.AccessibleName = resources.GetString("labelNumber.AccessibleName");
			this.labelNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNumber.Anchor")));
			this.labelNumber.AutoSize = ((bool)(resources.GetObject("labelNumber.AutoSize")));
			this.labelNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNumber.Dock")));
			this.labelNumber.Enabled = ((bool)(resources.GetObject("labelNumber.Enabled")));
			this.labelNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNumber.Font = ((System.Drawing.Font)(resources.GetObject("labelNumber.Font")));
			this.labelNumber.Image = ((System.Drawing.Image)(resources.GetObject("labelNumber.Image")));
			this.labelNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNumber.ImageAlign")));
			this.labelNumber.ImageIndex = ((int)(resources.GetObject("labelNumber.ImageIndex")));
			this.labelNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNumber.ImeMode")));
			this.labelNumber.Location = ((System.Drawing.Point)(resources.GetObject("labelNumber.Location")));
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNumber.RightToLeft")));
			this.labelNumber.Size = ((System.Drawing.Size)(resources.GetObject("labelNumber.Size")));
			this.labelNumber.TabIndex = ((int)(resources.GetObject("labelNumber.TabIndex")));
			this.labelNumber.Text = resources.GetString("labelNumber.Text");
			this.labelNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNumber.TextAlign")));
			this.labelNumber.UseMnemonic = false;
			this.labelNumber.Visible = ((bool)(resources.GetObject("labelNumber.Visible")));
			// 
			// radioByNumber
			// 
			this.radioByNumber.AccessibleDescription = resources.GetString("radioByNumber.AccessibleDescription");
			this.radioByNumber.AccessibleName = resources.GetString("radioByNumber.AccessibleName");
			this.radioByNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioByNumber.Anchor")));
			this.radioByNumber.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioByNumber.Appearance")));
			this.radioByNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioByNumber.BackgroundImage")));
			this.radioByNumber.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByNumber.CheckAlign")));
			this.radioByNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioByNumber.Dock")));
			this.radioByNumber.Enabled = ((bool)(resources.GetObject("radioByNumber.Enabled")));
			this.radioByNumber.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioByNumber.FlatStyle")));
			this.radioByNumber.Font = ((System.Drawing.Font)(resources.GetObject("radioByNumber.Font")));
			this.radioByNumber.Image = ((System.Drawing.Image)(resources.GetObject("radioByNumber.Image")));
			this.radioByNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByNumber.ImageAlign")));
			this.radioByNumber.ImageIndex = ((int)(resources.GetObject("radioByNumber.ImageIndex")));
			this.radioByNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioByNumber.ImeMode")));
			this.radioByNumber.Location = ((System.Drawing.Point)(resources.GetObject("radioByNumber.Location")));
			this.radioByNumber.Name = "radioByNumber";
			this.radioByNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioByNumber.RightToLeft")));
			this.radioByNumber.Size = ((System.Drawing.Size)(resources.GetObject("radioByNumber.Size")));
			this.radioByNumber.TabIndex = ((int)(resources.GetObject("radioByNumber.TabIndex")));
			this.radioByNumber.Text = resources.GetString("radioByNumber.Text");
			this.radioByNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioByNumber.TextAlign")));
			this.radioByNumber.Visible = ((bool)(resources.GetObject("radioByNumber.Visible")));
			// 
			// autoComplete
			// 
			this.autoComplete.AutoAppend = false;
			this.autoComplete.HighlightFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.autoComplete.TextBox = this.textEmail;
			this.autoComplete.UpdateItems += new System.EventHandler(this.autoComplete_UpdateItems);
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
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
			// nicknameValidator
			// 
			this.nicknameValidator.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			this.nicknameValidator.ControlToValidate = this.textNickname;
			this.nicknameValidator.Text = resources.GetString("nicknameValidator.Text");
			this.nicknameValidator.Title = resources.GetString("nicknameValidator.Title");
			this.nicknameValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.nicknameValidator_Validating);
			// 
			// numberValidator
			// 
			this.numberValidator.ControlToValidate = this.textNumber;
			this.numberValidator.Text = resources.GetString("numberValidator.Text");
			this.numberValidator.Title = resources.GetString("numberValidator.Title");
			this.numberValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.numberValidator_Validating);
			// 
			// emailGroup
			// 
			this.emailGroup.AccessibleDescription = resources.GetString("emailGroup.AccessibleDescription");
			this.emailGroup.AccessibleName = resources.GetString("emailGroup.AccessibleName");
			this.emailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("emailGroup.Anchor")));
			this.emailGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("emailGroup.BackgroundImage")));
			this.emailGroup.Controls.Add(this.labelEmail);
			this.emailGroup.Controls.Add(this.buttonImport);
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
			// informationGroup
			// 
			this.informationGroup.AccessibleDescription = resources.GetString("informationGroup.AccessibleDescription");
			this.informationGroup.AccessibleName = resources.GetString("informationGroup.AccessibleName");
			this.informationGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("informationGroup.Anchor")));
			this.informationGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("informationGroup.BackgroundImage")));
			this.informationGroup.Controls.Add(this.textFirstName);
			this.informationGroup.Controls.Add(this.labelCountry);
			this.informationGroup.Controls.Add(this.labelFirstName);
			this.informationGroup.Controls.Add(this.textNickname);
			this.informationGroup.Controls.Add(this.country);
			this.informationGroup.Controls.Add(this.labelNickname);
			this.informationGroup.Controls.Add(this.labelLastName);
			this.informationGroup.Controls.Add(this.textLastName);
			this.informationGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("informationGroup.Dock")));
			this.informationGroup.Enabled = ((bool)(resources.GetObject("informationGroup.Enabled")));
			this.informationGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.informationGroup.Font = ((System.Drawing.Font)(resources.GetObject("informationGroup.Font")));
			this.informationGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("informationGroup.ImeMode")));
			this.informationGroup.Location = ((System.Drawing.Point)(resources.GetObject("informationGroup.Location")));
			this.informationGroup.Name = "informationGroup";
			this.informationGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("informationGroup.RightToLeft")));
			this.informationGroup.Size = ((System.Drawing.Size)(resources.GetObject("informationGroup.Size")));
			this.informationGroup.TabIndex = ((int)(resources.GetObject("informationGroup.TabIndex")));
			this.informationGroup.TabStop = false;
			this.informationGroup.Text = resources.GetString("informationGroup.Text");
			this.informationGroup.Visible = ((bool)(resources.GetObject("informationGroup.Visible")));
			// 
			// numberGroup
			// 
			this.numberGroup.AccessibleDescription = resources.GetString("numberGroup.AccessibleDescription");
			this.numberGroup.AccessibleName = resources.GetString("numberGroup.AccessibleName");
			this.numberGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numberGroup.Anchor")));
			this.numberGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numberGroup.BackgroundImage")));
			this.numberGroup.Controls.Add(this.labelNumber);
			this.numberGroup.Controls.Add(this.textNumber);
			this.numberGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numberGroup.Dock")));
			this.numberGroup.Enabled = ((bool)(resources.GetObject("numberGroup.Enabled")));
			this.numberGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.numberGroup.Font = ((System.Drawing.Font)(resources.GetObject("numberGroup.Font")));
			this.numberGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numberGroup.ImeMode")));
			this.numberGroup.Location = ((System.Drawing.Point)(resources.GetObject("numberGroup.Location")));
			this.numberGroup.Name = "numberGroup";
			this.numberGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numberGroup.RightToLeft")));
			this.numberGroup.Size = ((System.Drawing.Size)(resources.GetObject("numberGroup.Size")));
			this.numberGroup.TabIndex = ((int)(resources.GetObject("numberGroup.TabIndex")));
			this.numberGroup.TabStop = false;
			this.numberGroup.Text = resources.GetString("numberGroup.Text");
			this.numberGroup.Visible = ((bool)(resources.GetObject("numberGroup.Visible")));
			// 
			// WizardLookupUserControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.radioByInfo);
			this.Controls.Add(this.informationGroup);
			this.Controls.Add(this.radioByNumber);
			this.Controls.Add(this.radioByEmail);
			this.Controls.Add(this.emailGroup);
			this.Controls.Add(this.numberGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardLookupUserControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.numberGroup, 0);
			this.Controls.SetChildIndex(this.emailGroup, 0);
			this.Controls.SetChildIndex(this.radioByEmail, 0);
			this.Controls.SetChildIndex(this.radioByNumber, 0);
			this.Controls.SetChildIndex(this.informationGroup, 0);
			this.Controls.SetChildIndex(this.radioByInfo, 0);
			((System.ComponentModel.ISupportInitialize)(this.autoComplete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nicknameValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numberValidator)).EndInit();
			this.emailGroup.ResumeLayout(false);
			this.informationGroup.ResumeLayout(false);
			this.numberGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		
		}
		#endregion

		/// <summary>
		/// These four overrides only pass through to the base. The attribute hides them from the
		/// designer's property grid.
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
		public override System.Drawing.Color TitleColor
		{
			get { return base.TitleColor; }
			set { base.TitleColor = value; }
		}

		[Browsable(false)]
		public override System.Drawing.Color DescriptionColor
		{
			get { return base.DescriptionColor; }
			set { base.DescriptionColor = value; }
		}

		private void Initialize()
		{
			textEmail.KeyPress += new KeyPressEventHandler(textEmail_KeyPress);

            DefaultTitle = Messages.Message[ResWizardLookupUser.Title];
			
			// These lengths replace any MaxLength values loaded from resources.
			textEmail.MaxLength = 80;
			textNickname.MaxLength = 16;
			textFirstName.MaxLength = 32;
			textLastName.MaxLength = 32;

			UIHelper.SetRadioWidth(radioByEmail);
			UIHelper.SetRadioWidth(radioByInfo);
			UIHelper.SetRadioWidth(radioByNumber);
		}

		/// <summary>
		/// Passing true is meant for the timer. It pops the list open once contacts exist, but only
		/// if the email box has focus and the user has opted in.
		/// </summary>
		private void CheckAutoComplete(bool forceShowAutoComplete)
		{
			// لودینگ دفترچه آدرس
			if (mailContacts == null) mailContacts = ContactListHelper.MailContacts;

			if (forceShowAutoComplete && textEmail.Focused && useImportedContacts) autoComplete.Show();

			// اگر دفترچه آدرس لود نشده باشد تایمر را فعال کن
			timer.Enabled = (mailContacts == null);
		}

		private void autoComplete_UpdateItems(object sender, System.EventArgs e)
		{
			CheckAutoComplete(false);

			if (useImportedContacts && mailContacts != null)
			{
				autoComplete.Items.Clear();

				string text = textEmail.Text;
				// The contacts are copied under the collection's SyncRoot, so the loop below works
				// on a snapshot rather than the live collection.
				MailContact[] mcItems; lock (mailContacts.SyncRoot)
				{
					// ایجاد آرایه به صورت ایمن
					mcItems = new MailContact[mailContacts.Count];
					mailContacts.CopyTo(mcItems, 0);
				}

				foreach (MailContact mc in mcItems)
				{
					string mailAddress = string.Format(MailFormat, mc.Name, mc.Email);
					AutoCompleteItem aci = null;

					string simplifiedText = StringUtility.Simplify(mc.Name, SimplifyOptions.LowercaseWord | SimplifyOptions.AlphaNumericOnly);

					// Each entry pairs a word with the next one, and the last word stands alone.
					// For example, "john smith" gives ["john smith", "smith"].
					string[] words = simplifiedText.Split(' ');
					string[] items = new string[words.Length];
					items[items.Length - 1] = words[items.Length - 1];
					for (int i = items.Length - 2; i >= 0; i--) items[i] = words[i] + ' ' + words[i + 1];

					// نام
					int index = 0; for (int i = 0; i < items.Length; i++)
					{
						// The typed text is simplified the same way and compared as a prefix. For
						// "smi" against "john smith", i=0 fails and index grows to 5, then i=1
						// matches, so the item is built with 5 and 3.
						if (string.Compare(StringUtility.Simplify(text, SimplifyOptions.LowercaseWord | SimplifyOptions.AlphaNumericOnly), 0, items[i], 0, text.Length, true, CultureInfo.CurrentUICulture) == 0)
						{
							aci = new AutoCompleteItem(mailAddress, index, text.Length);
							break;
						}
						index += (1 + words[i].Length);
					}

					// ایمیل اگر بستنگی به نام نداشت
					if (aci == null && string.Compare(text, 0, mc.Email, 0, text.Length, true, CultureInfo.CurrentUICulture) == 0)
					{
						// This branch is used when the typed text is a prefix of the email address
						// rather than of a name word.
						aci = new AutoCompleteItem(mailAddress, mc.Name.Length + 2, text.Length);
					}

					// اگر در ابتدای رشته حاوی ایمیل باشد مسطابقت پیدا شود آدرس ایمیل به پیشنهادات اضافه شود به صورت ناقص
					if (aci == null && string.Compare(text, 0, mailAddress, 0, text.Length, true, CultureInfo.CurrentUICulture) == 0)
					{
						// The last fallback matches against the whole "Name <email>" string from
						// its start.
						aci = new AutoCompleteItem(mailAddress, 0, text.Length);
					}

					if (aci != null) autoComplete.Items.Add(aci);
				}
			}
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);

			// نحوه جستجو
			if (radioByEmail.Checked) e.StateBag["LookupMode"] = 0;
			else if (radioByNumber.Checked) e.StateBag["LookupMode"] = 1;
			else if (radioByInfo.Checked) e.StateBag["LookupMode"] = 2;
			
			// اطلاعات برای جستجو
			e.StateBag["Email"] = textEmail.Text.Trim();
			string number = textNumber.Text.Trim();
			// Nothing is written for Number when the box is empty or the value does not fit an int.
			if (number.Length > 0 && IsNumberInRange(number)) e.StateBag["Number"] = int.Parse(number, CultureInfo.CurrentUICulture);
			e.StateBag["FirstName"] = textFirstName.Text.Trim();
			e.StateBag["LastName"] = textLastName.Text.Trim();
			e.StateBag["Nickname"] = textNickname.Text.Trim();
			e.StateBag["Country"] = country.SelectedCountry;
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);

			// اطلاعات
			if (e.StateBag["Email"] != null) textEmail.Text = (string)e.StateBag["Email"];
			// Number is only present when a value fit an int, so this cast matches what
			// OnUpdateStateBag wrote.
			if (e.StateBag["Number"] != null) textNumber.Text = ((int)e.StateBag["Number"]).ToString(CultureInfo.CurrentUICulture);
			if (e.StateBag["FirstName"] != null) textFirstName.Text = (string)e.StateBag["FirstName"];
			if (e.StateBag["LastName"] != null) textLastName.Text = (string)e.StateBag["LastName"];
			if (e.StateBag["Nickname"] != null) textNickname.Text = (string)e.StateBag["Nickname"];

			// A missing Country clears the combo box, while other missing keys leave their text
			// boxes unchanged.
			if (e.StateBag["Country"] != null) country.SelectedCountry = (RegionInfo)e.StateBag["Country"];
			else country.SelectedCountry = null;

			// روش جستجو را تنظیم کن
			if (e.StateBag["LookupMode"] != null)
			{
				// Setting Checked raises CheckedChanged, which re-enables the matching group. A
				// code other than 0, 1 or 2 leaves the selection unchanged.
				switch ((int)e.StateBag["LookupMode"])
				{
					case 0: radioByEmail.Checked = true; break;
					case 1: radioByNumber.Checked = true; break;
					case 2: radioByInfo.Checked = true; break;
				}
			}
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			CheckAutoComplete(true);
		}

		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext(e);

			// OR-ing keeps any cancel already set by the base class.
			e.Cancel |= !validator.Validate();
		}

		private void numberValidator_Validating(object sender, ValidationEventArgs e)
		{
			e.IsValid = !radioByNumber.Checked || (textNumber.Text.Trim().Length > 0 && IsNumberInRange(textNumber.Text.Trim()));
		}

		/// <summary>
		/// Returns false only when parsing overflows. For example, "3000000000" is larger than
		/// int.MaxValue (2147483647).
		/// </summary>
		private bool IsNumberInRange(string number)
		{
			try
			{
				int.Parse(number, CultureInfo.CurrentUICulture);
				return true;
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		private void nicknameValidator_Validating(object sender, ValidationEventArgs e)
		{
			// In info mode, any one of the three name fields is enough. Country alone does not
			// pass.
			e.IsValid = !radioByInfo.Checked
				|| textFirstName.Text.Trim().Length > 0
				|| textLastName.Text.Trim().Length > 0
				|| textNickname.Text.Trim().Length > 0;
		}

		private void emailValidator_Validating(object sender, ValidationEventArgs e)
		{
			// In the other modes IsValid is left untouched. The message text is swapped so that
			// one validator can report both the empty and the malformed case.
			if (radioByEmail.Checked)
			{
				if (textEmail.Text.Trim().Length == 0)
				{
					emailValidator.Text = Messages.Message[ResWizardLookupUser.NoEmailAddress];
					e.IsValid = false;
				}
				else if (!UrlUtility.IsEmailValid(textEmail.Text.Trim()))
				{
					emailValidator.Text = Messages.Message[ResWizardLookupUser.InvalidEmailAddress];
					e.IsValid = false;
				}
			}
		}

		private void radio_CheckedChanged(object sender, EventArgs e)
		{
			// All three groups are recalculated from the radio states, so the result is the same
			// whichever radio raised the event.
			emailGroup.Enabled = radioByEmail.Checked;
			informationGroup.Enabled = radioByInfo.Checked;
			numberGroup.Enabled = radioByNumber.Checked;
		}

		private void textEmail_KeyPress(object sender, KeyPressEventArgs e)
		{
			Settings settings = Settings.Handler;

			// A stored answer is reused without asking. Otherwise a non-modal prompt opens next to
			// the email box, and its Closed handler records the choice.
			if (settings.Contains("UseImportedContacts")) useImportedContacts = settings.GetBoolValue("UseImportedContacts");
			else
			{
				authorizeForm = new ImportAuthorizeForm();
				authorizeForm.Closed += new EventHandler(authorizeForm_Closed);
				authorizeForm.Show(textEmail);
			}

			// The handler removes itself, so this check runs on the first key press only.
			textEmail.KeyPress -= new KeyPressEventHandler(textEmail_KeyPress);
		}

		private void textNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters stay allowed so Backspace still works. All other non-digit keys
			// are swallowed.
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		}

		private void buttonImport_Click(object sender, EventArgs e)
		{
			// Autocomplete is switched off while the modal picker is open. The finally block turns
			// it back on even if the dialog throws.
			autoComplete.Enabled = false;
			try
			{
				using (ImportContactsForm importContactsForm = new ImportContactsForm(mailContacts))
				{
					if (importContactsForm.ShowDialog(this) == DialogResult.OK)
					{
						if (importContactsForm.SelectedContact != null)
						{
							MailContact mc = importContactsForm.SelectedContact;
							textEmail.Text = string.Format(MailFormat, mc.Name, mc.Email);
						}
					}
				}
			}
			finally
			{
				autoComplete.Enabled = true;
			}
		}


		private void authorizeForm_Closed(object sender, EventArgs e)
		{
			Settings settings = Settings.Handler;

			// Yes and No are saved to settings. Any other result disables contacts for this
			// control only, without saving, and the key handler is already gone, so the prompt
			// does not come back here.
			switch (authorizeForm.Result)
			{
				case DialogResult.Yes:
					useImportedContacts = true;
					settings.SetBoolValue("UseImportedContacts", useImportedContacts);

					// The list is loaded and suggestions are shown at once; the timer picks up the
					// list when it becomes available.
					ContactListHelper.LoadMailContacts(true);
					autoComplete.Show();
					break;
				case DialogResult.No:
					useImportedContacts = false;
					settings.SetBoolValue("UseImportedContacts", useImportedContacts);
					break;
				default:
					useImportedContacts = false;
					break;
			}

			authorizeForm.Closed -= new EventHandler(authorizeForm_Closed);
			authorizeForm = null;
		}
	}
}
