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
			this.questionLabel = new Label();
			this.yesButton = new Button();
			this.noButton = new Button();

			this.questionLabel.Location = new Point(8, 8);
			this.questionLabel.Size = new Size(264, 32);
			this.questionLabel.Text = "Use the contacts of your address book to suggest e-mail addresses?";
			this.yesButton.Location = new Point(116, 44);
			this.yesButton.Text = "&Yes";
			this.yesButton.Click += new EventHandler(this.yesButton_Click);
			this.noButton.Location = new Point(197, 44);
			this.noButton.Text = "&No";
			this.noButton.Click += new EventHandler(this.noButton_Click);

			this.ClientSize = new Size(280, 76);
			this.Controls.AddRange(new Control[] { this.questionLabel, this.yesButton, this.noButton });
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Address book";
		}

		/// <summary>Gets the answer: Yes, No, or Cancel when the window was closed otherwise.</summary>
		public DialogResult Result
		{
			get { return this.result; }
		}

		/// <summary>Shows the window under the given control, owned by the control's form.</summary>
		public void Show(Control control)
		{
			this.Location = control.PointToScreen(new Point(0, control.Height));
			Form owner = control.FindForm();
			if (owner != null) this.Owner = owner;
			this.Show();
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
	}
}
