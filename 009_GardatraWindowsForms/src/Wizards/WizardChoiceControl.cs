/*
 * A wizard page that offers up to four radio-button options in a group box, under a details label.
 * Choices sets how many buttons show and DefaultChoice which one starts checked; both setters call
 * UpdateChoices to re-apply visibility, checked state and group height. On save, OnUpdateStateBag
 * stores the picked button's number, or 0, under "StandardChoice". On load, OnUpdateControls
 * resets the buttons to the default only when that entry is absent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// Summary description for WizardChoiceControl.
	/// </summary>
	public class WizardChoiceControl : WizardStandardControl {
		internal System.Windows.Forms.Label labelDetails;
		private System.Windows.Forms.RadioButton radioOption4;
		private System.Windows.Forms.RadioButton radioOption3;
		private System.Windows.Forms.RadioButton radioOption2;
		private System.Windows.Forms.RadioButton radioOption1;
		private System.Windows.Forms.GroupBox groupBox;

		/// <summary>
		/// choiceCount stays in 0..4 and defaultChoice in 0..choiceCount; a defaultChoice of 0
		/// leaves every button unchecked.
		/// </summary>
		private int choiceCount = 4;
		private int defaultChoice = 1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before any Wizard property is set, because the setters and
		/// UpdateChoices touch the radio buttons and group box it creates.
		/// </summary>
		public WizardChoiceControl(System.ComponentModel.IContainer container) : base(container) {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}
		
		public WizardChoiceControl() : this(null) {
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Title and Description only forward to the base class, and are redeclared here to carry
		/// designer attributes.
		/// </summary>
		[DefaultValue("")]
		[Localizable(true)]
		[Category("Wizard")]
		public string Title {
			get {
				return base.Title;
			}
			set {
				base.Title = value;
			}
		}

		[Localizable(true)]
		[Category("Wizard")]
		[DefaultValue("")]
		public string Description {
			get {
				return base.Description;
			}
			set {
				base.Description = value;
			}
		}

		[Category("Wizard")]
		[DefaultValue(4)]
		[Localizable(true)]
		public virtual int Choices {
			get {
				return choiceCount;
			}
			set {
				// choiceCount is assigned first because the DefaultChoice setter validates against
				// it. For example, with 4 choices and default 3, setting Choices to 2 stores 2,
				// then lowers DefaultChoice to 2, which passes the check.
				if(value < 0 || value > 4) {
					throw new System.ArgumentOutOfRangeException();
				}
				choiceCount = value;
				if(defaultChoice > value) {
					DefaultChoice = value;
				}
				UpdateChoices();
			}
		}

		[Category("Wizard")]
		[DefaultValue(1)]
		[Localizable(true)]
		public virtual int DefaultChoice {
			get {
				return defaultChoice;
			}
			set {
				// Zero is accepted, so the page can start with nothing selected.
				if(value < 0 || value > choiceCount) {
					throw new System.ArgumentOutOfRangeException();
				}
				defaultChoice = value;
				UpdateChoices();
			}
		}

		[Localizable(true)]
		[Category("Wizard")]
		[DefaultValue("")]
		public virtual string Choice1 {
			get {
				return radioOption1.Text;
			}
			set {
				radioOption1.Text = value;
			}
		}

		[DefaultValue("")]
		[Localizable(true)]
		[Category("Wizard")]
		public virtual string Choice2 {
			get {
				return radioOption2.Text;
			}
			set {
				radioOption2.Text = value;
			}
		}

		[Localizable(true)]
		[Category("Wizard")]
		[DefaultValue("")]
		public virtual string Choice3 {
			get {
				return radioOption3.Text;
			}
			set {
				radioOption3.Text = value;
			}
		}

		[Localizable(true)]
		[DefaultValue("")]
		[Category("Wizard")]
		public virtual string Choice4 {
			get {
				return radioOption4.Text;
			}
			set {
				radioOption4.Text = value;
			}
		}

		[Localizable(true)]
		[DefaultValue("")]
		[Category("Wizard")]
		public virtual string Details {
			get {
				return labelDetails.Text;
			}
			set {
				labelDetails.Text = value;
			}
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e) {
			base.OnUpdateControls(e);
			// if we don't have a value, reset the options to the default choice
			if(e.StateBag["StandardChoice"] == null) {
				UpdateChoices();
			}
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
			base.OnUpdateStateBag(e);
			// Buttons are tested in order and the first checked one wins; 0 is stored when none is
			// checked, which DefaultChoice 0 can produce.
			if(radioOption1.Checked) {
				e.StateBag["StandardChoice"] = 1;
			} else if(radioOption2.Checked) {
				e.StateBag["StandardChoice"] = 2;
			} else if(radioOption3.Checked) {
				e.StateBag["StandardChoice"] = 3;
			} else if(radioOption4.Checked) {
				e.StateBag["StandardChoice"] = 4;
			} else {
				e.StateBag["StandardChoice"] = 0;
			}
		}

		/// <summary>
		/// Also sets the group height to 72 plus 32 per choice: 3 choices give 168, and 4 give 200,
		/// the designer's size.
		/// </summary>
		private void UpdateChoices() {
			// make all the radio option controls visible/invisible based on choice count
			radioOption1.Visible = choiceCount >= 1;
			radioOption2.Visible = choiceCount >= 2;
			radioOption3.Visible = choiceCount >= 3;
			radioOption4.Visible = choiceCount >= 4;

			// set the value on the appropriate control
			radioOption1.Checked = (defaultChoice == 1);
			radioOption2.Checked = (defaultChoice == 2);
			radioOption3.Checked = (defaultChoice == 3);
			radioOption4.Checked = (defaultChoice == 4);

			// size the groupbox container based on the choice count
			groupBox.Height = 72 + (32 * choiceCount);
		}

		#region Designer Controls
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.labelDetails = new System.Windows.Forms.Label();
			this.radioOption4 = new System.Windows.Forms.RadioButton();
			this.radioOption3 = new System.Windows.Forms.RadioButton();
			this.radioOption2 = new System.Windows.Forms.RadioButton();
			this.radioOption1 = new System.Windows.Forms.RadioButton();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDetails
			// 
			this.labelDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDetails.Location = new System.Drawing.Point(16, 16);
			this.labelDetails.Name = "labelDetails";
			this.labelDetails.Size = new System.Drawing.Size(408, 56);
			this.labelDetails.TabIndex = 5;
			// 
			// radioOption4
			// 
			this.radioOption4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioOption4.Location = new System.Drawing.Point(32, 168);
			this.radioOption4.Name = "radioOption4";
			this.radioOption4.Size = new System.Drawing.Size(280, 24);
			this.radioOption4.TabIndex = 4;
			// 
			// radioOption3
			// 
			this.radioOption3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioOption3.Location = new System.Drawing.Point(32, 136);
			this.radioOption3.Name = "radioOption3";
			this.radioOption3.Size = new System.Drawing.Size(280, 24);
			this.radioOption3.TabIndex = 3;
			// 
			// radioOption2
			// 
			this.radioOption2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioOption2.Location = new System.Drawing.Point(32, 104);
			this.radioOption2.Name = "radioOption2";
			this.radioOption2.Size = new System.Drawing.Size(280, 24);
			this.radioOption2.TabIndex = 2;
			// 
			// radioOption1
			// 
			this.radioOption1.Checked = true;
			this.radioOption1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioOption1.Location = new System.Drawing.Point(32, 72);
			this.radioOption1.Name = "radioOption1";
			this.radioOption1.Size = new System.Drawing.Size(280, 24);
			this.radioOption1.TabIndex = 1;
			this.radioOption1.TabStop = true;
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.radioOption1);
			this.groupBox.Controls.Add(this.radioOption4);
			this.groupBox.Controls.Add(this.radioOption3);
			this.groupBox.Controls.Add(this.radioOption2);
			this.groupBox.Controls.Add(this.labelDetails);
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Location = new System.Drawing.Point(42, 88);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(430, 200);
			this.groupBox.TabIndex = 6;
			this.groupBox.TabStop = false;
			// 
			// WizardChoiceControl
			// 
			this.Controls.Add(groupBox);
			this.Name = "WizardChoiceControl";
			this.Controls.SetChildIndex(groupBox, 0);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
