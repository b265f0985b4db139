/*
 * A modal dialog that asks for the password of a named login. The constructor fills the login line
 * from a localized format message and shows the red refusal label only when isUserSure is true.
 * After ShowDialog the caller reads Password and RemindPassword. The OK and Cancel buttons close
 * the dialog with their DialogResult, and Enter and Escape trigger the same buttons.
 */
using System;
using System.Drawing;
using System.Globalization;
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
			InitializeComponent();

			// The format message receives the login as its only argument.
			this.loginLabel.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPhotoBlog.PasswordAccount], login);
			this.errorLabel.Visible = isUserSure;
		}

		public string Password
		{
			// Returns the typed text as entered; it may be empty.
			get { return this.passwordText.Text; }
		}

		public bool RemindPassword
		{
			get { return this.remindCheck.Checked; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PasswordForm));
			this.loginLabel = new System.Windows.Forms.Label();
			this.errorLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordText = new System.Windows.Forms.TextBox();
			this.remindCheck = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// loginLabel
			// 
			this.loginLabel.Location = ((System.Drawing.Point)(resources.GetObject("loginLabel.Location")));
			this.loginLabel.Name = "loginLabel";
			this.loginLabel.Size = ((System.Drawing.Size)(resources.GetObject("loginLabel.Size")));
			this.loginLabel.TabIndex = ((int)(resources.GetObject("loginLabel.TabIndex")));
			// 
			// errorLabel
			// 
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = ((System.Drawing.Point)(resources.GetObject("errorLabel.Location")));
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = ((System.Drawing.Size)(resources.GetObject("errorLabel.Size")));
			this.errorLabel.TabIndex = ((int)(resources.GetObject("errorLabel.TabIndex")));
			this.errorLabel.Text = resources.GetString("errorLabel.Text");
			// 
			// passwordLabel
			// 
			this.passwordLabel.Location = ((System.Drawing.Point)(resources.GetObject("passwordLabel.Location")));
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = ((System.Drawing.Size)(resources.GetObject("passwordLabel.Size")));
			this.passwordLabel.TabIndex = ((int)(resources.GetObject("passwordLabel.TabIndex")));
			this.passwordLabel.Text = resources.GetString("passwordLabel.Text");
			// 
			// passwordText
			// 
			this.passwordText.Location = ((System.Drawing.Point)(resources.GetObject("passwordText.Location")));
			this.passwordText.Name = "passwordText";
			this.passwordText.PasswordChar = '*';
			this.passwordText.Size = ((System.Drawing.Size)(resources.GetObject("passwordText.Size")));
			this.passwordText.TabIndex = ((int)(resources.GetObject("passwordText.TabIndex")));
			this.passwordText.Text = resources.GetString("passwordText.Text");
			// 
			// remindCheck
			// 
			this.remindCheck.Location = ((System.Drawing.Point)(resources.GetObject("remindCheck.Location")));
			this.remindCheck.Name = "remindCheck";
			this.remindCheck.Size = ((System.Drawing.Size)(resources.GetObject("remindCheck.Size")));
			this.remindCheck.TabIndex = ((int)(resources.GetObject("remindCheck.TabIndex")));
			this.remindCheck.Text = resources.GetString("remindCheck.Text");
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			// 
			// PasswordForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.loginLabel,
					this.errorLabel,
					this.passwordLabel,
					this.passwordText,
					this.remindCheck,
					this.okButton,
					this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
