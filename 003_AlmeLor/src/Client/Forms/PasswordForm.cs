using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Asks the password of a blog account. After a failed try (isUserSure) it says that the
	/// password given before was refused.
	/// </summary>
	public class PasswordForm : Form
	{
		private Label loginLabel;
		private Label errorLabel;
		private Label passwordLabel;
		private TextBox passwordText;
		private CheckBox remindCheck;
		private Button okButton;
		private Button cancelButton;

		public PasswordForm(string login, bool isUserSure)
		{
			this.loginLabel = new Label();
			this.errorLabel = new Label();
			this.passwordLabel = new Label();
			this.passwordText = new TextBox();
			this.remindCheck = new CheckBox();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.loginLabel.Location = new Point(16, 12);
			this.loginLabel.Size = new Size(272, 20);
			this.loginLabel.Text = "Account: " + login;
			this.errorLabel.Location = new Point(16, 34);
			this.errorLabel.Size = new Size(272, 20);
			this.errorLabel.ForeColor = Color.Red;
			this.errorLabel.Text = "The password was refused. Please type it again.";
			this.errorLabel.Visible = isUserSure;
			this.passwordLabel.Location = new Point(16, 60);
			this.passwordLabel.Size = new Size(80, 20);
			this.passwordLabel.Text = "&Password:";
			this.passwordText.Location = new Point(100, 58);
			this.passwordText.Size = new Size(188, 20);
			this.passwordText.PasswordChar = '*';
			this.remindCheck.Location = new Point(100, 84);
			this.remindCheck.Size = new Size(188, 20);
			this.remindCheck.Text = "&Remember the password";
			this.okButton.Location = new Point(132, 116);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.cancelButton.Location = new Point(213, 116);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(304, 152);
			this.Controls.AddRange(new Control[] { this.loginLabel, this.errorLabel, this.passwordLabel, this.passwordText, this.remindCheck, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Password";
		}

		public string Password
		{
			get { return this.passwordText.Text; }
		}

		public bool RemindPassword
		{
			get { return this.remindCheck.Checked; }
		}
	}
}
