using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Gardatra.Windows.Forms.Wizards;

namespace Gardatra.Windows.Forms.Wizards
{	
	/// <summary>
	/// A wizard step with a check box whose value is kept in the wizard state bag.
	/// </summary>
	public class WizardCheckControl : WizardStandardControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private Label labelDetails;
		private CheckBox checkBox;
		private GroupBox groupBox;
		
		/// <summary>
		/// This is the state bag key under which the check box value is stored, and it is shared
		/// with any step that uses the same key.
		/// </summary>
		private string stateBagTag = "StandardCheck";

		public WizardCheckControl(IContainer container) : base(container)
		{
			InitializeComponent();
		}

		public WizardCheckControl() : this(null)
		{
		}		

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// Gets or sets the wizard step title
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Title
		{
			set
			{
				base.Title = value;
			}
			get
			{
				return base.Title;
			}
		}
		
		/// <summary>
		/// Gets or sets literal information about the wizard step's check box usage
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public virtual string Details
		{
			set
			{
				labelDetails.Text = value;
			}
			get
			{
				return labelDetails.Text;
			}
		}

		/// <summary>
		/// Gets or sets the check box's text
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public virtual string ValidationText
		{
			set
			{
				checkBox.Text = value;
			}
			get
			{
				return checkBox.Text;
			}
		}
		
		[Category("Wizard")]
		[DefaultValue("StandardCheck")]
		public string StateBagCheckTag
		{
			set
			{
				stateBagTag = value;
			}
			get
			{
				return stateBagTag;
			}
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDetails = new System.Windows.Forms.Label();
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDetails
			// 
			this.labelDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDetails.Location = new System.Drawing.Point(8, 16);
			this.labelDetails.Name = "labelDetails";
			this.labelDetails.Size = new System.Drawing.Size(416, 64);
			this.labelDetails.TabIndex = 2;
			// 
			// checkBox
			// 
			this.checkBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox.Location = new System.Drawing.Point(16, 88);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(400, 16);
			this.checkBox.TabIndex = 1;
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.checkBox);
			this.groupBox.Controls.Add(this.labelDetails);
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Location = new System.Drawing.Point(42, 88);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(430, 112);
			this.groupBox.TabIndex = 3;
			this.groupBox.TabStop = false;
			// 
			// WizardCheckControl
			// 
			this.Controls.Add(this.groupBox);
			this.Name = "WizardCheckControl";
			this.Controls.SetChildIndex(this.groupBox, 0);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Called after StateBag to controls change
		/// </summary>
		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls (e);

			// A missing key leaves the check box as it is. A value that is present must be a bool,
			// or the cast throws InvalidCastException.
			if (e.StateBag[this.stateBagTag] != null)
			{
				this.checkBox.Checked = (bool) e.StateBag[this.stateBagTag];
			}
		}

		/// <summary>
		/// Called after controls to StateBag change
		/// </summary>
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag (e);
			
			// The current check box state is always written back, so the key exists from the first
			// step change onward.
			e.StateBag [this.stateBagTag] = this.checkBox.Checked;
		}
	}
}
