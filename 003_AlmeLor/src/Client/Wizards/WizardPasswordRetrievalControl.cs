/*
 * Collects an email address on a wizard page and stops the wizard from advancing until the address
 * passes an email check. The constructor builds the controls first, then applies the default title
 * and the length cap. The address moves to and from the wizard's shared state bag under the key
 * "Email". It is loaded into the text box when controls update and written back when the bag
 * updates. On Next, the form validator's result can cancel the step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Gardatra.AlmeLor;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

namespace AlmeLor.Client.Wizards {
  /// <summary>
  /// WizardControl used to retrieve users lost password.
  /// </summary>
  public class WizardPasswordRetrievalControl : WizardStandardControl {
    #region Private members
    private System.Windows.Forms.Label labelEmail;
    private System.Windows.Forms.TextBox textEmail;
    private System.Windows.Forms.Label labelInfoDates;
    private System.Windows.Forms.Label labelNext;
    private Gardatra.Windows.Forms.FormValidator validator;
    private Gardatra.Windows.Forms.CustomValidator emailValidator;
    private System.ComponentModel.IContainer components = null;
    #endregion

    #region Constructor/Dispose
    public WizardPasswordRetrievalControl() : this(null) {
    }

    public WizardPasswordRetrievalControl(System.ComponentModel.IContainer container) : base(container) {
      InitializeComponent();
      // Must follow InitializeComponent: the text box does not exist before it, and the length set
      // here must replace the one loaded from resources.
      Initialize();
    }

    /// <summary>
    /// Clean-up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Hidden from the designer's property grid; get and set simply pass through to the base
    /// control.
    /// </summary>
    [Browsable(false)]
    public override string Title {
      get {
        return base.Title;
      }
      set {
        base.Title = value; 
      }
    }

    [Browsable(false)]
    public override string Description {
      get {
        return base.Description; 
      }
      set {
        base.Description = value; 
      }
    }

    [Browsable(false)]
    public override System.Drawing.Color TitleColor {
      get {
        return base.TitleColor; 
      }
      set {
        base.TitleColor = value; 
      }
    }

    [Browsable(false)]
    public override System.Drawing.Color DescriptionColor {
      get {
        return base.DescriptionColor; 
      }
      set {
        base.DescriptionColor = value; 
      }
    }
    #endregion

    #region Event handling
    protected override void OnUpdateControls(WizardStateBagEventArgs e) {
      base.OnUpdateControls(e);
      // Copies only when the key exists, so a first visit keeps the text set from resources.
      if (e.StateBag.Contains("Email")) {
        textEmail.Text = (string)e.StateBag["Email"];
      }
    }
    
    protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
      base.OnUpdateStateBag(e);
      // Written even when empty, so the key always exists after this runs.
      e.StateBag["Email"] = textEmail.Text;
    }

    protected override void OnNext(WizardCancelStateBagEventArgs e) {
      base.OnNext (e);
      // Using |= keeps any cancel already set by the base; a failed validation can add a cancel
      // but never clears one.
      e.Cancel |= !validator.Validate();
    }

    private void emailValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e) {
      // Decides the email validator's result from the current text box contents.
      e.IsValid = Gardatra.UrlUtility.IsEmailValid(textEmail.Text);
    }
    #endregion

    #region Private Methods
    private void Initialize() {
      DefaultTitle = Messages.Message[ResWizardPasswordRetrieval.Title];

      // Replaces the MaxLength value read from resources in InitializeComponent.
      textEmail.MaxLength = 80;
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPasswordRetrievalControl));
        this.labelEmail = new System.Windows.Forms.Label();
        this.textEmail = new System.Windows.Forms.TextBox();
        this.labelNext = new System.Windows.Forms.Label();
        this.labelInfoDates = new System.Windows.Forms.Label();
        this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
        this.emailValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).BeginInit();
        this.SuspendLayout();
        //
        // labelEmail
        //
        this.labelEmail.AccessibleDescription = ((string)(resources.GetObject("labelEmail.AccessibleDescription")));
        this.labelEmail.AccessibleName = ((string)(resources.GetObject("labelEmail.AccessibleName")));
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
        // textEmail
        //
        this.textEmail.AccessibleDescription = ((string)(resources.GetObject("textEmail.AccessibleDescription")));
        this.textEmail.AccessibleName = ((string)(resources.GetObject("textEmail.AccessibleName")));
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
        // labelNext
        //
        this.labelNext.AccessibleDescription = ((string)(resources.GetObject("labelNext.AccessibleDescription")));
        this.labelNext.AccessibleName = ((string)(resources.GetObject("labelNext.AccessibleName")));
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
        // labelInfoDates
        //
        this.labelInfoDates.AccessibleDescription = ((string)(resources.GetObject("labelInfoDates.AccessibleDescription")));
        this.labelInfoDates.AccessibleName = ((string)(resources.GetObject("labelInfoDates.AccessibleName")));
        this.labelInfoDates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoDates.Anchor")));
        this.labelInfoDates.AutoSize = ((bool)(resources.GetObject("labelInfoDates.AutoSize")));
        this.labelInfoDates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoDates.Dock")));
        this.labelInfoDates.Enabled = ((bool)(resources.GetObject("labelInfoDates.Enabled")));
        this.labelInfoDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelInfoDates.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoDates.Font")));
        this.labelInfoDates.ForeColor = System.Drawing.Color.Teal;
        this.labelInfoDates.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoDates.Image")));
        this.labelInfoDates.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoDates.ImageAlign")));
        this.labelInfoDates.ImageIndex = ((int)(resources.GetObject("labelInfoDates.ImageIndex")));
        this.labelInfoDates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoDates.ImeMode")));
        this.labelInfoDates.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoDates.Location")));
        this.labelInfoDates.Name = "labelInfoDates";
        this.labelInfoDates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoDates.RightToLeft")));
        this.labelInfoDates.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoDates.Size")));
        this.labelInfoDates.TabIndex = ((int)(resources.GetObject("labelInfoDates.TabIndex")));
        this.labelInfoDates.Text = resources.GetString("labelInfoDates.Text");
        this.labelInfoDates.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoDates.TextAlign")));
        this.labelInfoDates.UseMnemonic = false;
        this.labelInfoDates.Visible = ((bool)(resources.GetObject("labelInfoDates.Visible")));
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
        // WizardPasswordRetrievalControl
        //
        this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
        this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.BannerResource = resources.GetString("$this.BannerResource");
        this.Controls.Add(this.labelInfoDates);
        this.Controls.Add(this.labelNext);
        this.Controls.Add(this.labelEmail);
        this.Controls.Add(this.textEmail);
        this.Description = resources.GetString("$this.Description");
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.Name = "WizardPasswordRetrievalControl";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        this.Title = resources.GetString("$this.Title");
        this.Controls.SetChildIndex(this.textEmail, 0);
        this.Controls.SetChildIndex(this.labelEmail, 0);
        this.Controls.SetChildIndex(this.labelNext, 0);
        this.Controls.SetChildIndex(this.labelInfoDates, 0);
        ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
  }
}
