/*
 * Supplies the remove-all page: a details label and a checkbox. OnUpdateStateBag stores the
 * checkbox in the wizard's state bag, and OnUpdateControls puts it back, so UninstallWizard reads
 * the choice from the bag when Next is pressed.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Gardatra.Windows.Forms.Wizards;

namespace AlmeLor.Uninstaller
{
	/// <summary>
	/// Summary description for WizardRemoveAllControl.
	/// </summary>
	public class WizardRemoveAllControl : Gardatra.Windows.Forms.Wizards.WizardStandardControl
	{
		/// <summary>
		/// This key is also written as a literal in UninstallWizard, so both must change together.
		/// </summary>
		private const string stateBagTag = "RemoveAllCheck";
		private System.Windows.Forms.CheckBox choiceCheck;
		private System.Windows.Forms.Label detailsLabel;
		private System.ComponentModel.Container components = null;

		public WizardRemoveAllControl()
		{
			InitializeComponent();
		}

		public WizardRemoveAllControl(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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

		#region Designer
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.detailsLabel = new System.Windows.Forms.Label();
			this.choiceCheck = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();

			// 
			// detailsLabel
			// 
			this.detailsLabel.Location = new System.Drawing.Point(32, 72);
			this.detailsLabel.Name = "detailsLabel";
			this.detailsLabel.Size = new System.Drawing.Size(432, 96);
			this.detailsLabel.TabIndex = 1;
			this.detailsLabel.UseMnemonic = false;

			// 
			// choiceCheck
			// 
			this.choiceCheck.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.choiceCheck.Location = new System.Drawing.Point(72, 184);
			this.choiceCheck.Name = "choiceCheck";
			this.choiceCheck.Size = new System.Drawing.Size(392, 56);
			this.choiceCheck.TabIndex = 2;
			this.choiceCheck.TextAlign = System.Drawing.ContentAlignment.TopLeft;

			// 
			// WizardRemoveAllControl
			// 
			this.Controls.Add(this.choiceCheck);
			this.Controls.Add(this.detailsLabel);
			this.Name = "WizardRemoveAllControl";
			this.Controls.SetChildIndex(this.detailsLabel, 0);
			this.Controls.SetChildIndex(this.choiceCheck, 0);
			this.ResumeLayout(false);
		}
		#endregion

		// User methods/properties
		public string Details
		{
			get
			{
				return detailsLabel.Text;
			}
			set
			{
				detailsLabel.Text = value;
			}
		}

		public string ValidationText
		{
			get
			{
				return choiceCheck.Text;
			}
			set
			{
				choiceCheck.Text = value;
			}
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);

			// Until the bag holds an entry, the checkbox keeps its unchecked default.
			if (e.StateBag[stateBagTag] != null)
			{
				choiceCheck.Checked = (bool)e.StateBag[stateBagTag];
			}
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);
			// Stores a bool each time it runs, which is what the wizard's cast expects.
			e.StateBag[stateBagTag] = choiceCheck.Checked;
		}
	}
}
