using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Small window shown under an e-mail box, asking whether the contacts of the address book
	/// may be used to suggest addresses. Result is Yes, No, or Cancel when closed otherwise.
	/// </summary>
	public class ImportAuthorizeForm : Form
	{
		private DialogResult result = DialogResult.Cancel;
		private Label questionLabel;
		private Button yesButton;
		private Button noButton;

		public ImportAuthorizeForm()
		{
			InitializeComponent();
		}

		/// <summary>Gets the answer: Yes, No, or Cancel when the window was closed otherwise.</summary>
		public DialogResult Result
		{
			get { return this.result; }
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>Shows the window under the given control, owned by the control's form.</summary>
		public void Show(Control control)
		{
			this.Location = control.PointToScreen(new Point(0, control.Height));
			Form owner = control.FindForm();
			if (owner != null) this.Owner = owner;
			this.Show();
			// Mono's Show focuses the question's Yes button whatever ShowWithoutActivation says: the
			// focus goes back to the box, which keeps the keys typed after the first.
			control.Focus();
		}

		private void yesButton_Click(object sender, EventArgs e)
		{
			this.result = DialogResult.Yes;
			this.Close();
		}

		private void noButton_Click(object sender, EventArgs e)
		{
			this.result = DialogResult.No;
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportAuthorizeForm));
			this.questionLabel = new System.Windows.Forms.Label();
			this.yesButton = new System.Windows.Forms.Button();
			this.noButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// questionLabel
			// 
			this.questionLabel.Location = ((System.Drawing.Point)(resources.GetObject("questionLabel.Location")));
			this.questionLabel.Name = "questionLabel";
			this.questionLabel.Size = ((System.Drawing.Size)(resources.GetObject("questionLabel.Size")));
			this.questionLabel.TabIndex = ((int)(resources.GetObject("questionLabel.TabIndex")));
			this.questionLabel.Text = resources.GetString("questionLabel.Text");
			// 
			// yesButton
			// 
			this.yesButton.Location = ((System.Drawing.Point)(resources.GetObject("yesButton.Location")));
			this.yesButton.Name = "yesButton";
			this.yesButton.Size = ((System.Drawing.Size)(resources.GetObject("yesButton.Size")));
			this.yesButton.TabIndex = ((int)(resources.GetObject("yesButton.TabIndex")));
			this.yesButton.Text = resources.GetString("yesButton.Text");
			this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
			// 
			// noButton
			// 
			this.noButton.Location = ((System.Drawing.Point)(resources.GetObject("noButton.Location")));
			this.noButton.Name = "noButton";
			this.noButton.Size = ((System.Drawing.Size)(resources.GetObject("noButton.Size")));
			this.noButton.TabIndex = ((int)(resources.GetObject("noButton.TabIndex")));
			this.noButton.Text = resources.GetString("noButton.Text");
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			// 
			// ImportAuthorizeForm
			// 
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.questionLabel,
					this.yesButton,
					this.noButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ImportAuthorizeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
