using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Gardatra.Windows.Forms.Wizards
{
	/// <summary>
	/// Represents the welcome control for the wizard
	/// </summary>
	public class WizardWelcomeControl : WizardControl {
		/// <summary>
		/// Picture box that contains the welcome image displayed in the left panel
		/// </summary>
        internal System.Windows.Forms.PictureBox pictureBox;
        /// <summary>
        /// Wizard step title
        /// </summary>
        internal System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Wizard step description
        /// </summary>
        internal System.Windows.Forms.Label labelDescription;

        /// <summary>
        /// Holds only the image set through Image. ImageResource writes to the picture box
        /// directly, so Image does not return a resource image.
        /// </summary>
        Image userImage;	// images set in the IDE are stored here
		string imageResource;	// name of embedded image resource
		string defaultTitle = string.Empty;
		string defaultDescription = string.Empty;
		
		/// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		public WizardWelcomeControl(IContainer container) : base(container) {
			InitializeComponent();
		}
		
		/// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		public WizardWelcomeControl() : this(null) {}

		/// <summary>
		/// Gets or sets the wizard step title
		/// </summary>
		[DefaultValue("")]
        [Category("Wizard content")]
        [Localizable(true)]
		public virtual string Title {
			get {
				return labelTitle.Text;
			}
			set {
				labelTitle.Text = value;
			}
		}

		/// <summary>
		/// The designer finds ShouldSerializeTitle and ResetTitle by name. The title is persisted
		/// only while it differs from defaultTitle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool ShouldSerializeTitle() {
			return (labelTitle.Text != defaultTitle);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTitle() {
			labelTitle.Text = defaultTitle;
		}

		/// <summary>
		/// Gets or sets the default title displayed at the top right corner of the wizard.
		/// Protected.
		/// </summary>
		protected string DefaultTitle {
			get {
				return defaultTitle;
			}
			set {
				defaultTitle = value;
				// Also overwrites the current title, so ShouldSerializeTitle is false until the
				// title is changed again.
				Title = value;
			}
		}

		/// <summary>
		/// Gets or sets the wizard step description
		/// </summary>
		[DefaultValue("")]
        [Category("Wizard content")]
        [Localizable(true)]
		public virtual string Description {
			get {
				return labelDescription.Text;
			}
			set {
				labelDescription.Text = value;
			}
		}

		/// <summary>
		/// Same convention as for Title: the description is persisted only while it differs from
		/// defaultDescription.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool ShouldSerializeDescription() {
			return (labelDescription.Text != defaultDescription);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDescription() {
			labelDescription.Text = defaultDescription;
		}

		/// <summary>
		/// Gets or sets the default description. Protected.
		/// </summary>
		protected string DefaultDescription {
			get {
				return defaultDescription;
			}
			set {
				defaultDescription = value;
				// Also overwrites the current description, so it stops being serialized until it
				// changes.
				Description = value;
			}
		}

        /// <summary>
        /// Gets or sets the image displayed in the left panel of the control
        /// </summary>
		[DefaultValue(null)]
		[Category("Wizard")]
		public virtual Image Image {
			get { return userImage; }
			set {
				userImage = value;
				// The picture box shows the image, and userImage keeps it so the getter can return
				// it.
				pictureBox.Image = value;
			}
		}

        /// <summary>
        /// Gets or sets the image resource displayed in the left panel of the control.
        /// To load image from an external assembly, specify both image and assembly locations,
        /// separated by comma.
        /// </summary>
		[DefaultValue(null)]
        [Category("Wizard content")]
        [Localizable(true)]
		public virtual string ImageResource {
			get {
				return imageResource;
			}
			set {
				imageResource = value;
				// Null or empty clears the picture box. userImage is left as it was.
				if (value != null && value.Length > 0) {
					// Expects "resource name, assembly name", for example "App.Images.Welcome.png,
					// App". Each part is trimmed.
					string[] fragments = value.Split(',');
					Assembly assembly = fragments.Length > 1 ? Assembly.Load(fragments[1].Trim()) : GetType().Assembly;
					// The decoded image is copied into a new Bitmap. An image from
					// Image.FromStream needs its stream kept open, and the using blocks close both
					// the stream and the first image.
					using (Stream stream = assembly.GetManifestResourceStream(fragments[0].Trim()))
					using (Image image = Image.FromStream(stream))
						pictureBox.Image = new Bitmap(image);
				}
				else
					pictureBox.Image = null;
			}
		}

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
		private void InitializeComponent()
		{
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Enabled = false;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(164, 312);
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// labelTitle
			// 
			this.labelTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(172, 13);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(300, 51);
			this.labelTitle.TabIndex = 1;
			// 
			// labelDescription
			// 
			this.labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDescription.Location = new System.Drawing.Point(172, 65);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(300, 231);
			this.labelDescription.TabIndex = 2;
			// 
			// WizardWelcomeControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelDescription,
																		  this.labelTitle,
																		  this.pictureBox});
			this.Name = "WizardWelcomeControl";
			this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// Represents the welcome control with one option in the panel. <see cref="WizardWelcomeControl"/>
	/// </summary>
	public class WizardWelcomeCheckControl : WizardWelcomeControl {
        private System.Windows.Forms.CheckBox checkOption;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
		public WizardWelcomeCheckControl(IContainer container) : base(container) {
			InitializeComponent();
		}

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
		public WizardWelcomeCheckControl() : this(null) {
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Gets or sets the title
        /// </summary>
		[DefaultValue("")]
        [Category("Wizard")]
        [Localizable(true)]
		public new string Title {
			get {
				return base.Title;
			}
			set {
				// Re-declared only to show Title under the "Wizard" category. Reads and writes go
				// to the base property.
				base.Title = value;
			}
		}

        /// <summary>
        /// Gets or sets the option text
        /// </summary>
		[DefaultValue("")]
        [Category("Wizard")]
		[Localizable(true)]
		public virtual string Option {
			get {
				return checkOption.Text;
			}
			set {
				checkOption.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the option is checked
		/// </summary>
		[DefaultValue(false)]
		[Category("Wizard")]
		public virtual bool OptionChecked {
			get {
				return checkOption.Checked;
			}
			set {
				checkOption.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to show the option
		/// </summary>
		[DefaultValue(true)]
		[Category("Wizard")]
		public virtual bool OptionVisible {
			get {
				return checkOption.Visible;
			}
			set {
				checkOption.Visible = value;
			}
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.checkOption = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkOption
            // 
            this.checkOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkOption.Location = new System.Drawing.Point(184, 184);
            this.checkOption.Name = "checkOption";
            this.checkOption.Size = new System.Drawing.Size(272, 16);
            this.checkOption.TabIndex = 1;
            // 
            // WizardWelcomeCheckControl
            // 
            this.Controls.Add(this.checkOption);
            this.Name = "WizardWelcomeCheckControl";
            this.Controls.SetChildIndex(this.checkOption, 0);
            this.ResumeLayout(false);
        }
		#endregion

		protected override void OnUpdateControls(WizardStateBagEventArgs e) {
			base.OnUpdateControls(e);
			// Restores the checkbox only when a value is stored, so the first visit keeps the
			// designer's setting.
			if (e.StateBag["WelcomeCheck"] != null)
				checkOption.Checked = (bool)e.StateBag["WelcomeCheck"];
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
			base.OnUpdateStateBag(e);
			// Stored as a boxed bool under "WelcomeCheck". OnUpdateControls casts it back to bool,
			// so anything else writing this key must store a bool.
			e.StateBag["WelcomeCheck"] = checkOption.Checked;
		}
	}

    /// <summary>
    /// Represents the welcome control that displays multiple-choice options.
    /// Maximum 4 options can be displayed at this moment.
    /// </summary>
    public class WizardWelcomeChoiceControl : WizardWelcomeControl {
        System.Windows.Forms.RadioButton radioOption1;
        System.Windows.Forms.RadioButton radioOption2;
        System.Windows.Forms.RadioButton radioOption3;
        System.Windows.Forms.RadioButton radioOption4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// choiceCount stays within 0..4 and defaultChoice within 0..choiceCount. A default of 0
		/// leaves no option checked.
		/// </summary>
		int choiceCount = 4;
		int defaultChoice = 1;

        public WizardWelcomeChoiceControl(IContainer container) : base(container) {
			InitializeComponent();
			// Runs after InitializeComponent because it needs the radio buttons. It replaces the
			// designer's check on option 1 with the defaultChoice setting.
			UpdateChoices();
		}

        public WizardWelcomeChoiceControl() : this(null) {
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        [DefaultValue("")]
        [Category("Wizard")]
        [Localizable(true)]
        public new string Title {
			get {
				return base.Title;
			}
			set {
				base.Title = value;
			}
		}

        /// <summary>
        /// Gets or sets the number of choices to display
        /// </summary>
        [DefaultValue(4)]
        [Category("Wizard")]
        public virtual int Choices {
			get {
				return choiceCount;
			}
			set {
				if (value < 0 || value > 4)
					throw new ArgumentOutOfRangeException("value", "Value must be between 0 and 4.");
				choiceCount = value;
				// Lowering the count pulls the default down with it. With DefaultChoice 3, setting
				// Choices to 2 makes DefaultChoice 2. Going through the property means
				// UpdateChoices runs here as well.
				if (defaultChoice > value)
					DefaultChoice = value;
				UpdateChoices();
			}
		}

        /// <summary>
        /// Gets or sets the number of the default choice
        /// </summary>
        [DefaultValue(1)]
        [Category("Wizard")]
        public virtual int DefaultChoice {
			get {
				return defaultChoice;
			}
			set {
				// The upper bound is the current Choices value, so set Choices before
				// DefaultChoice.
				if (value < 0 || value > choiceCount)
					throw new ArgumentOutOfRangeException("value", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Value must be between 0 and {0}.", choiceCount));
				defaultChoice = value;
				UpdateChoices();
			}
		}

        /// <summary>
        /// Gets or sets choice #1
        /// </summary>
        [DefaultValue("")]
        [Category("Wizard")]
        [Localizable(true)]
        public virtual string Choice1 {
			get {
				return radioOption1.Text;
			}
			set {
				radioOption1.Text = value;
			}
		}

        /// <summary>
        /// Gets or sets choice #2
        /// </summary>
        [DefaultValue("")]
        [Category("Wizard")]
        [Localizable(true)]
        public virtual string Choice2 {
			get {
				return radioOption2.Text;
			}
			set {
				radioOption2.Text = value;
			}
		}

        /// <summary>
        /// Gets or sets choice #3
        /// </summary>
        [DefaultValue("")]
        [Category("Wizard")]
        [Localizable(true)]
        public virtual string Choice3 {
			get {
				return radioOption3.Text;
			}
			set {
				radioOption3.Text = value;
			}
		}

        /// <summary>
        /// Gets or sets choice #4
        /// </summary>
        [DefaultValue("")]
        [Category("Wizard")]
        [Localizable(true)]
        public virtual string Choice4 {
			get {
				return radioOption4.Text;
			}
			set {
				radioOption4.Text = value;
			}
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioOption1 = new System.Windows.Forms.RadioButton();
            this.radioOption2 = new System.Windows.Forms.RadioButton();
            this.radioOption3 = new System.Windows.Forms.RadioButton();
            this.radioOption4 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioOption1
            // 
            this.radioOption1.Checked = true;
            this.radioOption1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOption1.Location = new System.Drawing.Point(216, 160);
            this.radioOption1.Name = "radioOption1";
            this.radioOption1.Size = new System.Drawing.Size(208, 24);
            this.radioOption1.TabIndex = 1;
            this.radioOption1.TabStop = true;
            this.radioOption1.Text = "";
            // 
            // radioOption2
            // 
            this.radioOption2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOption2.Location = new System.Drawing.Point(216, 192);
            this.radioOption2.Name = "radioOption2";
            this.radioOption2.Size = new System.Drawing.Size(208, 24);
            this.radioOption2.TabIndex = 2;
            this.radioOption2.Text = "";
            // 
            // radioOption3
            // 
            this.radioOption3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOption3.Location = new System.Drawing.Point(216, 224);
            this.radioOption3.Name = "radioOption3";
            this.radioOption3.Size = new System.Drawing.Size(208, 24);
            this.radioOption3.TabIndex = 3;
            this.radioOption3.Text = "";
            // 
            // radioOption4
            // 
            this.radioOption4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOption4.Location = new System.Drawing.Point(216, 256);
            this.radioOption4.Name = "radioOption4";
            this.radioOption4.Size = new System.Drawing.Size(208, 24);
            this.radioOption4.TabIndex = 4;
            this.radioOption4.Text = "";
            // 
            // WizardWelcomeChoiceControl
            // 
            this.Controls.Add(this.radioOption4);
            this.Controls.Add(this.radioOption3);
            this.Controls.Add(this.radioOption2);
            this.Controls.Add(this.radioOption1);
            this.Name = "WizardWelcomeChoiceControl";
            this.Controls.SetChildIndex(this.radioOption1, 0);
            this.Controls.SetChildIndex(this.radioOption2, 0);
            this.Controls.SetChildIndex(this.radioOption3, 0);
            this.Controls.SetChildIndex(this.radioOption4, 0);
            this.ResumeLayout(false);
        }
		#endregion

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
			base.OnUpdateStateBag(e);
			// Stores 1 to 4 for the checked option, or 0 when none is checked.
			if (radioOption1.Checked)
				e.StateBag["WelcomeChoice"] = 1;
			else if (radioOption2.Checked)
					 e.StateBag["WelcomeChoice"] = 2;
			else if (radioOption3.Checked)
				e.StateBag["WelcomeChoice"] = 3;
			else if (radioOption4.Checked)
				e.StateBag["WelcomeChoice"] = 4;
			else
				e.StateBag["WelcomeChoice"] = 0;
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e) {
			base.OnUpdateControls(e);
			// Resets to the configured defaults only while no choice is stored yet. Once a choice
			// is stored, the radio buttons keep their current state.
			if (e.StateBag["WelcomeChoice"] == null)
				UpdateChoices();
		}

		void UpdateChoices() {
			radioOption1.Visible = (choiceCount >= 1);
			radioOption2.Visible = (choiceCount >= 2);
			radioOption3.Visible = (choiceCount >= 3);
			radioOption4.Visible = (choiceCount >= 4);

			// Each button is set explicitly, so exactly one is checked for a default of 1 to 4 and
			// none for 0.
			radioOption1.Checked = (defaultChoice == 1);
			radioOption2.Checked = (defaultChoice == 2);
			radioOption3.Checked = (defaultChoice == 3);
			radioOption4.Checked = (defaultChoice == 4);
		}
	}
}
