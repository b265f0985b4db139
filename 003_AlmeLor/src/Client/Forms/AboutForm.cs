using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// About box: the product name and the version of the running client.
	/// </summary>
	public class AboutForm : Form
	{
		private Label productLabel;
		private Label versionLabel;
		private Button okButton;

		public AboutForm()
		{
			this.productLabel = new Label();
			this.versionLabel = new Label();
			this.okButton = new Button();

			this.productLabel.Location = new Point(16, 16);
			this.productLabel.Size = new Size(264, 24);
			this.productLabel.Font = new Font(this.Font, FontStyle.Bold);
			this.productLabel.Text = "AlmeLor";
			this.versionLabel.Location = new Point(16, 44);
			this.versionLabel.Size = new Size(264, 20);
			this.versionLabel.Text = Messages.Message[ResAbout.Version] + " " + typeof(AboutForm).Assembly.GetName().Version.ToString();
			this.okButton.Location = new Point(205, 76);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new Size(296, 112);
			this.Controls.AddRange(new Control[] { this.productLabel, this.versionLabel, this.okButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About AlmeLor";
		}
	}
}
