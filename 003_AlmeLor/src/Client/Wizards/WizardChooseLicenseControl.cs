using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Gardatra.Security;
using Gardatra.Security.Licensing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Remoting;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Wizard page for choosing the license of a submission.
	/// </summary>
	public class WizardChooseLicenseControl : WizardStandardControl
	{
		#region Variables
		private ComboBox alignmentList;
		private CheckBox licenseCheck;
		private Panel licensePanel;
		private CreativeCommonsPanel creativeCommonsPanel;
		private CheckBox includeEmailCheck;
		private System.Windows.Forms.TextBox copyrightText;
		private Label copyrightLabel;
		private CheckBox addStampCheck;
		private Label licenseLabel;
		private ComboBox licenseList;
		private GroupBox licenseGroup;
		private FormValidator validator;
		private CustomValidator copyrightValidator;
		private EditSubmissionController editSubmissionController;
		private LinkLabel resetCopyrightLink;
		private string copyrightNotice;
		#endregion

		#region Constructors and Destructor
		/// <summary>
		/// Initializes a new instance of the <code>WizardChooseLicenseControl</code> class.
		/// </summary>
		public WizardChooseLicenseControl() : this(null)
		{
		}
		#endregion

		#region Components
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before Initialize, because Initialize fills licenseList and
		/// alignmentList, which InitializeComponent creates.
		/// </summary>
		public WizardChooseLicenseControl(IContainer container) : base(container)
		{
			InitializeComponent();
			Initialize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties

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
		#endregion

		#region Methods
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			//This allows the underlying Wizard to save information entered on this page:
			base.OnUpdateStateBag(e);
			LicenseOptions options = editSubmissionController.LicenseOptions;
			options.Enabled = licenseCheck.Checked;
			// Requires a selection in licenseList. Initialize adds entries only when a session
			// exists.
			CreativeCommonsLicense l = ((License)licenseList.SelectedItem).Value;
			options.License = new CreativeCommonsLicense(l.Author, l.NonCommercial, l.Derivative, l.CopyrightDate, copyrightNotice);
			options.IncludeEmailAddress = includeEmailCheck.Checked;
			options.Watermark = addStampCheck.Checked;
			options.WatermarkAlignment = ((Alignment)alignmentList.SelectedItem).Value;
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);
			editSubmissionController = (EditSubmissionController)e.StateBag["Controller"];
			LicenseOptions options = editSubmissionController.LicenseOptions;
			// The page shows the license as on only when the options say so and the license is a
			// Creative Commons one; any other license type leaves the checkbox and the group off.
			bool enabled = options.Enabled && options.License is CreativeCommonsLicense;
			CreativeCommonsLicense l = options.License as CreativeCommonsLicense;
			licenseCheck.Checked = enabled;
			licenseGroup.Enabled = enabled;
			if(l != null)
			{
				// A fresh wrapper can select the matching list entry because License.Equals
				// compares only Url. The selection raises SelectedIndexChanged, which calls
				// UpdateLicense.
				licenseList.SelectedItem = new License(l);
				// A notice equal to the license default is dropped, so it keeps following the
				// license when the user picks another one.
				if(l.CopyrightNotice != l.DefaultCopyrightNotice)
					copyrightNotice = l.CopyrightNotice;
				else
					copyrightNotice = null;
				copyrightText.Text = l.CopyrightNotice;
			}
			includeEmailCheck.Checked = options.IncludeEmailAddress;
			addStampCheck.Checked = options.Watermark;
			alignmentList.Enabled = options.Watermark;
			alignmentList.SelectedItem = new Alignment(options.WatermarkAlignment);
			// fixup the currently select license and the copyright from the options controller.
			UpdateLicense();
		}

		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext (e);
			// The |= keeps a cancel already set by the base class, and validation still runs.
			e.Cancel |= !validator.Validate();
			if(!e.Cancel)
			{
				Settings settings = Settings.Handler;
				LicenseOptions options = editSubmissionController.LicenseOptions;
				// Saves the values held in the controller's LicenseOptions, not the controls.
				settings.SetBoolValue("LicenseEnabled", options.Enabled);
				CreativeCommonsLicense l = options.License as CreativeCommonsLicense;
				if(l != null)
				{
					settings.SetBoolValue("LicenseNonCommercial", l.NonCommercial);
					settings.SetInt32Value("LicenseDerivative", (int)l.Derivative);
					// Only a non-default notice is stored; otherwise the key is reset so no
					// default text is saved.
					if(l.CopyrightNotice != l.DefaultCopyrightNotice)
						settings["LicenseCopyrightNotice"] = l.CopyrightNotice;
					else
						settings.Reset("LicenseCopyrightNotice");
				}
				settings.SetBoolValue("LicenseIncludeEmail", options.IncludeEmailAddress);
				settings.SetBoolValue("LicenseWatermark", options.Watermark);
				settings.SetInt32Value("LicenseWatermarkAlignment", (int)options.WatermarkAlignment);
			}
		}

		/// <summary>
		/// Author names come from the session user, so the license list stays empty without a
		/// current session. The six entries cover NonCommercial false/true crossed with Allow,
		/// ShareAlike and Disallow derivatives.
		/// </summary>
		private void Initialize()
		{
			this.DefaultTitle = Messages.Message[ResWizardEventLicense.Title];
			UIHelper.SetCheckWidth(licenseCheck);
			UIHelper.SetLinkArea(resetCopyrightLink);
			alignmentList.Items.Add(new Alignment(ContentAlignment.TopLeft));
			alignmentList.Items.Add(new Alignment(ContentAlignment.TopRight));
			alignmentList.Items.Add(new Alignment(ContentAlignment.BottomLeft));
			alignmentList.Items.Add(new Alignment(ContentAlignment.BottomRight));
			alignmentList.SelectedItem = new Alignment(ContentAlignment.BottomRight);
			if(Context.Current != null && Context.Current.Session != null)
			{
				string authorName = ContactListHelper.GetAuthorFullName(Context.Current.Session.User);
				licenseList.Items.Add(new License(new CreativeCommonsLicense(authorName,false,CreativeCommonsDerivative.Allow)));
				licenseList.Items.Add(new License(new CreativeCommonsLicense(authorName,true,CreativeCommonsDerivative.Allow)));
				licenseList.Items.Add(new License(new CreativeCommonsLicense(authorName,false,CreativeCommonsDerivative.ShareAlike)));
				licenseList.Items.Add(new License(new CreativeCommonsLicense(authorName,true,CreativeCommonsDerivative.ShareAlike)));
				licenseList.Items.Add(new License(new CreativeCommonsLicense(authorName,false,CreativeCommonsDerivative.Disallow)));
				licenseList.Items.Add(new License(new CreativeCommonsLicense(authorName,true,CreativeCommonsDerivative.Disallow)));
				// define our default license
				licenseList.SelectedItem = new License(new CreativeCommonsLicense(authorName));
			}
		}

		private void UpdateLicense()
		{
			// Initialize selects the default license before any controller exists. The resulting
			// SelectedIndexChanged event lands here and must do nothing.
			if(editSubmissionController == null)
				return;
			CreativeCommonsLicense l = ((License)licenseList.SelectedItem).Value;
			creativeCommonsPanel.License = l;
			// For example, a user who typed "Photo by me" and then switches license keeps "Photo
			// by me". With null, the new license's own notice is shown.
			if(copyrightNotice == null)
				copyrightText.Text = l.CopyrightNotice;
			else
				copyrightText.Text = copyrightNotice;
		}

		private void addStampCheck_CheckedChanged(object sender, EventArgs e)
		{
			alignmentList.Enabled = addStampCheck.Checked;
		}

		private void licenseCheck_CheckedChanged(object sender, EventArgs e)
		{
			licenseGroup.Enabled = licenseCheck.Checked;
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseLicenseControl));
			this.licenseCheck = new System.Windows.Forms.CheckBox();
			this.licenseGroup = new System.Windows.Forms.GroupBox();
			this.resetCopyrightLink = new System.Windows.Forms.LinkLabel();
			this.licensePanel = new System.Windows.Forms.Panel();
			this.creativeCommonsPanel = new Gardatra.Windows.Forms.CreativeCommonsPanel();
			this.includeEmailCheck = new System.Windows.Forms.CheckBox();
			this.copyrightText = new System.Windows.Forms.TextBox();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.addStampCheck = new System.Windows.Forms.CheckBox();
			this.licenseLabel = new System.Windows.Forms.Label();
			this.licenseList = new System.Windows.Forms.ComboBox();
			this.alignmentList = new System.Windows.Forms.ComboBox();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.copyrightValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.licenseGroup.SuspendLayout();
			this.licensePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.copyrightValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// licenseCheck
			// 
			this.licenseCheck.AccessibleDescription = resources.GetString("licenseCheck.AccessibleDescription");
			this.licenseCheck.AccessibleName = resources.GetString("licenseCheck.AccessibleName");
			this.licenseCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licenseCheck.Anchor")));
			this.licenseCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("licenseCheck.Appearance")));
			this.licenseCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("licenseCheck.BackgroundImage")));
			this.licenseCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseCheck.CheckAlign")));
			this.licenseCheck.Checked = true;
			this.licenseCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.licenseCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licenseCheck.Dock")));
			this.licenseCheck.Enabled = ((bool)(resources.GetObject("licenseCheck.Enabled")));
			this.licenseCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("licenseCheck.FlatStyle")));
			this.licenseCheck.Font = ((System.Drawing.Font)(resources.GetObject("licenseCheck.Font")));
			this.licenseCheck.Image = ((System.Drawing.Image)(resources.GetObject("licenseCheck.Image")));
			this.licenseCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseCheck.ImageAlign")));
			this.licenseCheck.ImageIndex = ((int)(resources.GetObject("licenseCheck.ImageIndex")));
			this.licenseCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("licenseCheck.ImeMode")));
			this.licenseCheck.Location = ((System.Drawing.Point)(resources.GetObject("licenseCheck.Location")));
			this.licenseCheck.Name = "licenseCheck";
			this.licenseCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("licenseCheck.RightToLeft")));
			this.licenseCheck.Size = ((System.Drawing.Size)(resources.GetObject("licenseCheck.Size")));
			this.licenseCheck.TabIndex = ((int)(resources.GetObject("licenseCheck.TabIndex")));
			this.licenseCheck.Text = resources.GetString("licenseCheck.Text");
			this.licenseCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("licenseCheck.TextAlign")));
			this.licenseCheck.Visible = ((bool)(resources.GetObject("licenseCheck.Visible")));
			this.licenseCheck.CheckedChanged += new System.EventHandler(this.licenseCheck_CheckedChanged);
			// 
			// licenseGroup
			// 
			this.licenseGroup.AccessibleDescription = resources.GetString("licenseGroup.AccessibleDescription");
			this.licenseGroup.AccessibleName = resources.GetString("licenseGroup.AccessibleName");
			this.licenseGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licenseGroup.Anchor")));
			this.licenseGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("licenseGroup.BackgroundImage")));
			this.licenseGroup.Controls.Add(this.resetCopyrightLink);
			this.licenseGroup.Controls.Add(this.licensePanel);
			this.licenseGroup.Controls.Add(this.includeEmailCheck);
			this.licenseGroup.Controls.Add(this.copyrightText);
			this.licenseGroup.Controls.Add(this.copyrightLabel);
			this.licenseGroup.Controls.Add(this.addStampCheck);
			this.licenseGroup.Controls.Add(this.licenseLabel);
			this.licenseGroup.Controls.Add(this.licenseList);
			this.licenseGroup.Controls.Add(this.alignmentList);
			this.licenseGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licenseGroup.Dock")));
			this.licenseGroup.Enabled = ((bool)(resources.GetObject("licenseGroup.Enabled")));
			this.licenseGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.licenseGroup.Font = ((System.Drawing.Font)(resources.GetObject("licenseGroup.Font")));
			this.licenseGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("licenseGroup.ImeMode")));
			this.licenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("licenseGroup.Location")));
			this.licenseGroup.Name = "licenseGroup";
			this.licenseGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("licenseGroup.RightToLeft")));
			this.licenseGroup.Size = ((System.Drawing.Size)(resources.GetObject("licenseGroup.Size")));
			this.licenseGroup.TabIndex = ((int)(resources.GetObject("licenseGroup.TabIndex")));
			this.licenseGroup.TabStop = false;
			this.licenseGroup.Text = resources.GetString("licenseGroup.Text");
			this.licenseGroup.Visible = ((bool)(resources.GetObject("licenseGroup.Visible")));
			// 
			// resetCopyrightLink
			// 
			this.resetCopyrightLink.AccessibleDescription = resources.GetString("resetCopyrightLink.AccessibleDescription");
			this.resetCopyrightLink.AccessibleName = resources.GetString("resetCopyrightLink.AccessibleName");
			this.resetCopyrightLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resetCopyrightLink.Anchor")));
			this.resetCopyrightLink.AutoSize = ((bool)(resources.GetObject("resetCopyrightLink.AutoSize")));
			this.resetCopyrightLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resetCopyrightLink.Dock")));
			this.resetCopyrightLink.Enabled = ((bool)(resources.GetObject("resetCopyrightLink.Enabled")));
			this.resetCopyrightLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.resetCopyrightLink.Font = ((System.Drawing.Font)(resources.GetObject("resetCopyrightLink.Font")));
			this.resetCopyrightLink.Image = ((System.Drawing.Image)(resources.GetObject("resetCopyrightLink.Image")));
			this.resetCopyrightLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resetCopyrightLink.ImageAlign")));
			this.resetCopyrightLink.ImageIndex = ((int)(resources.GetObject("resetCopyrightLink.ImageIndex")));
			this.resetCopyrightLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resetCopyrightLink.ImeMode")));
			this.resetCopyrightLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("resetCopyrightLink.LinkArea")));
			this.resetCopyrightLink.Location = ((System.Drawing.Point)(resources.GetObject("resetCopyrightLink.Location")));
			this.resetCopyrightLink.Name = "resetCopyrightLink";
			this.resetCopyrightLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resetCopyrightLink.RightToLeft")));
			this.resetCopyrightLink.Size = ((System.Drawing.Size)(resources.GetObject("resetCopyrightLink.Size")));
			this.resetCopyrightLink.TabIndex = ((int)(resources.GetObject("resetCopyrightLink.TabIndex")));
			this.resetCopyrightLink.TabStop = true;
			this.resetCopyrightLink.Text = resources.GetString("resetCopyrightLink.Text");
			this.resetCopyrightLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resetCopyrightLink.TextAlign")));
			this.resetCopyrightLink.UseMnemonic = false;
			this.resetCopyrightLink.Visible = ((bool)(resources.GetObject("resetCopyrightLink.Visible")));
			this.resetCopyrightLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.resetCopyrightLink_LinkClicked);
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
			this.creativeCommonsPanel.BackColor = System.Drawing.SystemColors.Info;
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
			this.creativeCommonsPanel.Visible = ((bool)(resources.GetObject("creativeCommonsPanel.Visible")));
			// 
			// includeEmailCheck
			// 
			this.includeEmailCheck.AccessibleDescription = resources.GetString("includeEmailCheck.AccessibleDescription");
			this.includeEmailCheck.AccessibleName = resources.GetString("includeEmailCheck.AccessibleName");
			this.includeEmailCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("includeEmailCheck.Anchor")));
			this.includeEmailCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("includeEmailCheck.Appearance")));
			this.includeEmailCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("includeEmailCheck.BackgroundImage")));
			this.includeEmailCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("includeEmailCheck.CheckAlign")));
			this.includeEmailCheck.Checked = true;
			this.includeEmailCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.includeEmailCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("includeEmailCheck.Dock")));
			this.includeEmailCheck.Enabled = ((bool)(resources.GetObject("includeEmailCheck.Enabled")));
			this.includeEmailCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("includeEmailCheck.FlatStyle")));
			this.includeEmailCheck.Font = ((System.Drawing.Font)(resources.GetObject("includeEmailCheck.Font")));
			this.includeEmailCheck.Image = ((System.Drawing.Image)(resources.GetObject("includeEmailCheck.Image")));
			this.includeEmailCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("includeEmailCheck.ImageAlign")));
			this.includeEmailCheck.ImageIndex = ((int)(resources.GetObject("includeEmailCheck.ImageIndex")));
			this.includeEmailCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("includeEmailCheck.ImeMode")));
			this.includeEmailCheck.Location = ((System.Drawing.Point)(resources.GetObject("includeEmailCheck.Location")));
			this.includeEmailCheck.Name = "includeEmailCheck";
			this.includeEmailCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("includeEmailCheck.RightToLeft")));
			this.includeEmailCheck.Size = ((System.Drawing.Size)(resources.GetObject("includeEmailCheck.Size")));
			this.includeEmailCheck.TabIndex = ((int)(resources.GetObject("includeEmailCheck.TabIndex")));
			this.includeEmailCheck.Text = resources.GetString("includeEmailCheck.Text");
			this.includeEmailCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("includeEmailCheck.TextAlign")));
			this.includeEmailCheck.Visible = ((bool)(resources.GetObject("includeEmailCheck.Visible")));
			// 
			// copyrightText
			// 
			this.copyrightText.AcceptsReturn = true;
			this.copyrightText.AccessibleDescription = resources.GetString("copyrightText.AccessibleDescription");
			this.copyrightText.AccessibleName = resources.GetString("copyrightText.AccessibleName");
			this.copyrightText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("copyrightText.Anchor")));
			this.copyrightText.AutoSize = ((bool)(resources.GetObject("copyrightText.AutoSize")));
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
			this.copyrightText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("copyrightText.RightToLeft")));
			this.copyrightText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("copyrightText.ScrollBars")));
			this.copyrightText.Size = ((System.Drawing.Size)(resources.GetObject("copyrightText.Size")));
			this.copyrightText.TabIndex = ((int)(resources.GetObject("copyrightText.TabIndex")));
			this.copyrightText.Text = resources.GetString("copyrightText.Text");
			this.copyrightText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("copyrightText.TextAlign")));
			this.copyrightText.Visible = ((bool)(resources.GetObject("copyrightText.Visible")));
			this.copyrightText.WordWrap = ((bool)(resources.GetObject("copyrightText.WordWrap")));
			this.copyrightText.TextChanged += new System.EventHandler(this.copyrightText_TextChanged);
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.AccessibleDescription = resources.GetString("copyrightLabel.AccessibleDescription");
			this.copyrightLabel.AccessibleName = resources.GetString("copyrightLabel.AccessibleName");
			this.copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("copyrightLabel.Anchor")));
			this.copyrightLabel.AutoSize = ((bool)(resources.GetObject("copyrightLabel.AutoSize")));
			this.copyrightLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("copyrightLabel.Dock")));
			this.copyrightLabel.Enabled = ((bool)(resources.GetObject("copyrightLabel.Enabled")));
			this.copyrightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.copyrightLabel.UseMnemonic = false;
			this.copyrightLabel.Visible = ((bool)(resources.GetObject("copyrightLabel.Visible")));
			// 
			// addStampCheck
			// 
			this.addStampCheck.AccessibleDescription = resources.GetString("addStampCheck.AccessibleDescription");
			this.addStampCheck.AccessibleName = resources.GetString("addStampCheck.AccessibleName");
			this.addStampCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addStampCheck.Anchor")));
			this.addStampCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("addStampCheck.Appearance")));
			this.addStampCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addStampCheck.BackgroundImage")));
			this.addStampCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addStampCheck.CheckAlign")));
			this.addStampCheck.Checked = true;
			this.addStampCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.addStampCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addStampCheck.Dock")));
			this.addStampCheck.Enabled = ((bool)(resources.GetObject("addStampCheck.Enabled")));
			this.addStampCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addStampCheck.FlatStyle")));
			this.addStampCheck.Font = ((System.Drawing.Font)(resources.GetObject("addStampCheck.Font")));
			this.addStampCheck.Image = ((System.Drawing.Image)(resources.GetObject("addStampCheck.Image")));
			this.addStampCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addStampCheck.ImageAlign")));
			this.addStampCheck.ImageIndex = ((int)(resources.GetObject("addStampCheck.ImageIndex")));
			this.addStampCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addStampCheck.ImeMode")));
			this.addStampCheck.Location = ((System.Drawing.Point)(resources.GetObject("addStampCheck.Location")));
			this.addStampCheck.Name = "addStampCheck";
			this.addStampCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addStampCheck.RightToLeft")));
			this.addStampCheck.Size = ((System.Drawing.Size)(resources.GetObject("addStampCheck.Size")));
			this.addStampCheck.TabIndex = ((int)(resources.GetObject("addStampCheck.TabIndex")));
			this.addStampCheck.Text = resources.GetString("addStampCheck.Text");
			this.addStampCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addStampCheck.TextAlign")));
			this.addStampCheck.Visible = ((bool)(resources.GetObject("addStampCheck.Visible")));
			this.addStampCheck.CheckedChanged += new System.EventHandler(this.addStampCheck_CheckedChanged);
			// 
			// licenseLabel
			// 
			this.licenseLabel.AccessibleDescription = resources.GetString("licenseLabel.AccessibleDescription");
			this.licenseLabel.AccessibleName = resources.GetString("licenseLabel.AccessibleName");
			this.licenseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licenseLabel.Anchor")));
			this.licenseLabel.AutoSize = ((bool)(resources.GetObject("licenseLabel.AutoSize")));
			this.licenseLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licenseLabel.Dock")));
			this.licenseLabel.Enabled = ((bool)(resources.GetObject("licenseLabel.Enabled")));
			this.licenseLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.licenseLabel.UseMnemonic = false;
			this.licenseLabel.Visible = ((bool)(resources.GetObject("licenseLabel.Visible")));
			// 
			// licenseList
			// 
			this.licenseList.AccessibleDescription = resources.GetString("licenseList.AccessibleDescription");
			this.licenseList.AccessibleName = resources.GetString("licenseList.AccessibleName");
			this.licenseList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("licenseList.Anchor")));
			this.licenseList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("licenseList.BackgroundImage")));
			this.licenseList.DisplayMember = "DisplayName";
			this.licenseList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("licenseList.Dock")));
			this.licenseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.licenseList.Enabled = ((bool)(resources.GetObject("licenseList.Enabled")));
			this.licenseList.Font = ((System.Drawing.Font)(resources.GetObject("licenseList.Font")));
			this.licenseList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("licenseList.ImeMode")));
			this.licenseList.IntegralHeight = ((bool)(resources.GetObject("licenseList.IntegralHeight")));
			this.licenseList.ItemHeight = ((int)(resources.GetObject("licenseList.ItemHeight")));
			this.licenseList.Location = ((System.Drawing.Point)(resources.GetObject("licenseList.Location")));
			this.licenseList.MaxDropDownItems = ((int)(resources.GetObject("licenseList.MaxDropDownItems")));
			this.licenseList.MaxLength = ((int)(resources.GetObject("licenseList.MaxLength")));
			this.licenseList.Name = "licenseList";
			this.licenseList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("licenseList.RightToLeft")));
			this.licenseList.Size = ((System.Drawing.Size)(resources.GetObject("licenseList.Size")));
			this.licenseList.TabIndex = ((int)(resources.GetObject("licenseList.TabIndex")));
			this.licenseList.Text = resources.GetString("licenseList.Text");
			this.licenseList.Visible = ((bool)(resources.GetObject("licenseList.Visible")));
			this.licenseList.SelectedIndexChanged += new System.EventHandler(this.licenseList_SelectedIndexChanged);
			// 
			// alignmentList
			// 
			this.alignmentList.AccessibleDescription = resources.GetString("alignmentList.AccessibleDescription");
			this.alignmentList.AccessibleName = resources.GetString("alignmentList.AccessibleName");
			this.alignmentList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("alignmentList.Anchor")));
			this.alignmentList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("alignmentList.BackgroundImage")));
			this.alignmentList.DisplayMember = "DisplayName";
			this.alignmentList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("alignmentList.Dock")));
			this.alignmentList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alignmentList.Enabled = ((bool)(resources.GetObject("alignmentList.Enabled")));
			this.alignmentList.Font = ((System.Drawing.Font)(resources.GetObject("alignmentList.Font")));
			this.alignmentList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("alignmentList.ImeMode")));
			this.alignmentList.IntegralHeight = ((bool)(resources.GetObject("alignmentList.IntegralHeight")));
			this.alignmentList.ItemHeight = ((int)(resources.GetObject("alignmentList.ItemHeight")));
			this.alignmentList.Location = ((System.Drawing.Point)(resources.GetObject("alignmentList.Location")));
			this.alignmentList.MaxDropDownItems = ((int)(resources.GetObject("alignmentList.MaxDropDownItems")));
			this.alignmentList.MaxLength = ((int)(resources.GetObject("alignmentList.MaxLength")));
			this.alignmentList.Name = "alignmentList";
			this.alignmentList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("alignmentList.RightToLeft")));
			this.alignmentList.Size = ((System.Drawing.Size)(resources.GetObject("alignmentList.Size")));
			this.alignmentList.TabIndex = ((int)(resources.GetObject("alignmentList.TabIndex")));
			this.alignmentList.Text = resources.GetString("alignmentList.Text");
			this.alignmentList.Visible = ((bool)(resources.GetObject("alignmentList.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// copyrightValidator
			// 
			this.copyrightValidator.ControlToValidate = this.copyrightText;
			this.copyrightValidator.Text = resources.GetString("copyrightValidator.Text");
			this.copyrightValidator.Title = resources.GetString("copyrightValidator.Title");
			this.copyrightValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.copyrightValidator_Validating);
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
			this.Controls.Add(this.licenseCheck);
			this.Controls.Add(this.licenseGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChooseLicenseControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.licenseGroup, 0);
			this.Controls.SetChildIndex(this.licenseCheck, 0);
			this.licenseGroup.ResumeLayout(false);
			this.licensePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.copyrightValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void licenseList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateLicense();
		}

		private void copyrightValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			e.IsValid = !licenseCheck.Checked || (copyrightText.Text != null && copyrightText.Text.Length != 0);
		}

		private void copyrightText_TextChanged(object sender, System.EventArgs e)
		{
			// TextChanged also fires while the designer code sets Text, before any controller
			// exists.
			if(editSubmissionController == null) return;
			CreativeCommonsLicense l = ((License)licenseList.SelectedItem).Value;
			// Typing text that equals the license's notice clears the custom marker again.
			if(copyrightText.Text == l.CopyrightNotice)
				copyrightNotice = null;
			else
				copyrightNotice = copyrightText.Text;
		}

		private void resetCopyrightLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			copyrightNotice = null;
			CreativeCommonsLicense l = ((License)licenseList.SelectedItem).Value;
			copyrightText.Text = l.CopyrightNotice;
		}

		/// <summary>
		/// Wraps a license for the combo box: DisplayName feeds DisplayMember, and equality by Url
		/// lets a newly built license select the matching entry.
		/// </summary>
		private class License
		{
			private CreativeCommonsLicense license;

			public License(CreativeCommonsLicense license)
			{
				this.license = license;
			}

			public CreativeCommonsLicense Value { get { return license; } }

			public string DisplayName { get { return license.LicenseName; } }

			#region Overrides
			public override int GetHashCode()
			{
				// Hashing on Url matches Equals, so two licenses with the same Url but different
				// authors or notices count as one.
				return license.Url.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				License x = obj as License;
				if(object.Equals(obj, null)) return false;
				return license.Url.Equals(x.Value.Url);
			}

			public static bool operator == (License x, License y)
			{
				// Two null references are equal, and a null is never equal to a non-null License.
				if(object.Equals(x, null))
					return object.Equals(y, null);
				return x.Equals(y);
			}

			public static bool operator != (License x, License y)
			{
				return !(x == y);
			}
			#endregion
		}

	}
}
