namespace Gardatra.Windows.Forms {

  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.Text;
  using System.Windows.Forms;


  // Component instead of Control, because this validator is always visible. It makes more sense to
  // use a renderer to draw the error into the graphics of the control

  public abstract class BaseValidator : Component, ISupportInitialize {

    /// <summary>
    /// Name under which every validator in the same container shares one BalloonTip.
    /// </summary>
    private const String validatorTipName = "__ValidatorTip";

    private Control controlToValidate;
    private Icon icon = SystemIcons.Error;
    private ContentAlignment alignment = ContentAlignment.TopLeft;
    private bool automatic = false;
    /// <summary>
    /// Stays false until Validate has run at least once.
    /// </summary>
    private bool isValid = false;
    private string title;
    private string text;
    private BalloonTip tip;
    private bool errorVisible;


    protected BaseValidator() {
    }


    protected BaseValidator(IContainer container) {
      if (container != null) {
        container.Add(this);
      }
    }


    [Category("Behavior")]
    [Browsable(true)]
    [DefaultValue((String) null)]
    [TypeConverter(typeof(ValidationControlConverter))]
    public virtual Control ControlToValidate {
      get {
        return controlToValidate;
      }
      set {
        // HideError detaches handlers from controlToValidate, so it has to run before the field
        // points to the new control.
        if (controlToValidate != null) {
          HideError();
          controlToValidate.Validating -= new CancelEventHandler(this.controlToValidate_Validating);
        }
        controlToValidate = value;
        // No Validating hook at design time, so the designer never runs a check.
        if (controlToValidate != null && !base.DesignMode) {
          controlToValidate.Validating += new CancelEventHandler(this.controlToValidate_Validating);
        }
      }
    }


    [Browsable(true)]
    [Category("Behavior")]
    [DefaultValue(ContentAlignment.TopLeft)]
    public ContentAlignment Alignment {
      get {
        return alignment;
      }
      set {
        alignment = value;
      }
    }


    [Browsable(true)]
    [DefaultValue(false)]
    [Category("Behavior")]
    public virtual bool Automatic {
      get {
        return automatic;
      }
      set {
        automatic = value;
      }
    }


    [Browsable(false)]
    public bool IsValid {
      get {
        return isValid;
      }
    }


    [Browsable(true)]
    [Localizable(true)]
    [DefaultValue((String) null)]
    [Category("Error message")]
    public String Title {
      get {
        return title;
      }
      set {
        title = value;
      }
    }


    [Localizable(true)]
    [Browsable(true)]
    [DefaultValue((String)null)]
    [Category("Error message")]
    public String Text {
      get {
        return text;
      }
      set {
        text = value;
      }
    }


    [Category("Error message")]
    [Browsable(true)]
    public Icon Icon {
      get {
        return icon;
      }
      set {
        icon = value;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal bool ShouldSerializeIcon() {
      // Compared by reference, so only the exact SystemIcons.Error instance counts as the default.
      return ! (icon == SystemIcons.Error);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetIcon() {
      icon = SystemIcons.Error;
    }



    [Browsable(false)]
    protected BalloonTip BalloonTip {

      get {

        // Created on first use. Inside a container, all validators reuse one named tip, so showing
        // one validator's error closes another's. Without a container, each validator has its own
        // tip.
        if (tip == null) {
          if (Container != null) {
            tip = Container.Components[validatorTipName] as BalloonTip;
            if (tip == null) {
              tip = new BalloonTip();
              Container.Add(tip, validatorTipName);
            }
          } else {
            tip = new BalloonTip();
          }
        }
        return tip;
      }
    }


    public virtual void BeginInit() {
    }


    public virtual void EndInit() {

      // Runs when designer initialization ends, so a validator with no control fails at form load.
      if (this.controlToValidate == null) {
        throw new InvalidOperationException("The ControlToValidate property should not be null.");
      }
    }


    private void controlToValidate_Validating(object sender, CancelEventArgs e) {

      // Only checks when Automatic is set. e.Cancel is never set, so focus still leaves an invalid
      // field.
      if (automatic) {
        Validate(true);
      }
    }


    public virtual void Validate(bool showTip) {

      isValid = EvaluateIsValid();
      // With showTip false, a failing check still hides any tip that is showing.
      if (!isValid && showTip) {
        ShowError();
      } else {
        HideError();
      }
    }


    public virtual void ShowError() {

      // The flag keeps the handlers from being attached twice, and it pairs each ShowError with
      // exactly one detaching HideError.
      if (!errorVisible) {

        errorVisible = true;

        BalloonTip.Show(controlToValidate, text, title, icon, alignment);

        controlToValidate.KeyDown += new KeyEventHandler(controlToValidate_KeyChanged);
        controlToValidate.MouseDown += new MouseEventHandler(controlToValidate_MouseChanged);
        controlToValidate.MouseWheel += new MouseEventHandler(controlToValidate_MouseChanged);
        controlToValidate.VisibleChanged += new EventHandler(controlToValidate_Changed);

        // The control must be on a form here, or FindForm returns null. HideError can run when
        // Mono has already taken the control off its form (its VisibleChanged fires on removal).
        Form controlForm = controlToValidate.FindForm();
        controlForm.Move += new EventHandler(controlToValidate_Changed);

        controlToValidate.LostFocus += new EventHandler(controlToValidate_Changed);
      }
    }


    public virtual void HideError() {

      if (errorVisible) {

        errorVisible = false;

        BalloonTip.Hide();

        controlToValidate.KeyDown -= new KeyEventHandler(controlToValidate_KeyChanged);
        controlToValidate.MouseDown -= new MouseEventHandler(controlToValidate_MouseChanged);
        controlToValidate.MouseWheel -= new MouseEventHandler(controlToValidate_MouseChanged);
        controlToValidate.VisibleChanged -= new EventHandler(controlToValidate_Changed);
        controlToValidate.TextChanged -= new EventHandler(controlToValidate_Changed);

        Form controlForm = controlToValidate.FindForm();
        if (controlForm != null)
          controlForm.Move -= new EventHandler(controlToValidate_Changed);

        controlToValidate.LostFocus -= new EventHandler(controlToValidate_Changed);
      }
    }


    /// <summary>
    /// TabIndex of each control, outermost parent first, three digits each. Form 0, panel 2 and
    /// textbox 5 give "000002005". Strings compare in tab order only while every TabIndex stays
    /// below 1000.
    /// </summary>
    internal String FlattenedTabIndex {

      get {
        StringBuilder stringBuilder = new StringBuilder();
        for (Control current = controlToValidate; current != null; current = current.Parent) {
          String encodedTabIndex = current.TabIndex.ToString("d3", CultureInfo.InvariantCulture);
          stringBuilder.Insert(0, encodedTabIndex);
        }
        return stringBuilder.ToString();
      }
    }


    /// <summary>
    /// Returns whether the current value of ControlToValidate passes this validator's rule.
    /// </summary>
    protected abstract bool EvaluateIsValid();


    private void controlToValidate_Changed(object sender, EventArgs e) {
      HideError();
    }

    private void controlToValidate_KeyChanged(object sender, KeyEventArgs e) {
      HideError();
    }

    private void controlToValidate_MouseChanged(object sender, MouseEventArgs e) {
      HideError();
    }
  }
}
