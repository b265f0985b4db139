/*
 * A modal prompt for a user name and password. Callers set Caption, Message, an optional Banner
 * and the known users, show the form, and read Username and Password back. OK and Cancel are the
 * accept and cancel buttons and set the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Security;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// The managed credentials prompt that CredentialsDialog shows where the system prompt is not
	/// available: an optional banner, a message, a user name (with known users to pick from) and a
	/// password.
	/// </summary>
	internal class CredentialForm : Form
	{
		private PictureBox bannerBox;
		private Panel promptPanel;
		private Label messageLabel;
		private Label userLabel;
		private ComboBox userCombo;
		private Label passwordLabel;
		private TextBox passwordText;
		private Button okButton;
		private Button cancelButton;

		public CredentialForm()
		{
			InitializeComponent();
		}

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Message
		{
			get { return messageLabel.Text; }
			set { messageLabel.Text = value; }
		}

		public Image Banner
		{
			get { return bannerBox.Image; }
			set
			{
				// The form grows by the banner's height when one is shown, shrinks when it goes.
				if ((bannerBox.Image == null) != (value == null))
					ClientSize = new Size(ClientSize.Width, ClientSize.Height + (value != null ? bannerBox.Height : -bannerBox.Height));
				bannerBox.Image = value;
				bannerBox.Visible = value != null;
			}
		}

		public string Username
		{
			// Holds whatever was typed or picked, so it may match none of the added users.
			get { return userCombo.Text; }
		}

		public string Password
		{
			get { return passwordText.Text; }
		}

		/// <summary>
		/// Offers the given users ("domain\name") in the user name list; the first one is chosen.
		/// </summary>
		public void AddWindowUsers(WindowsUser[] users)
		{
			foreach (WindowsUser user in users)
			{
				userCombo.Items.Add(user.Domain != null && user.Domain.Length > 0 ? user.Domain + "\\" + user.Name : user.Name);
			}
			// A name already in the box is kept, and only an empty box gets the first listed user.
			if (userCombo.Items.Count > 0 && userCombo.Text.Length == 0)
				userCombo.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CredentialForm));
			this.bannerBox = new System.Windows.Forms.PictureBox();
			this.promptPanel = new System.Windows.Forms.Panel();
			this.messageLabel = new System.Windows.Forms.Label();
			this.userLabel = new System.Windows.Forms.Label();
			this.userCombo = new System.Windows.Forms.ComboBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordText = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.promptPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bannerBox
			// 
			this.bannerBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bannerBox.Dock")));
			this.bannerBox.Name = "bannerBox";
			this.bannerBox.Size = ((System.Drawing.Size)(resources.GetObject("bannerBox.Size")));
			this.bannerBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bannerBox.TabIndex = ((int)(resources.GetObject("bannerBox.TabIndex")));
			this.bannerBox.Visible = false;
			// 
			// promptPanel
			// 
			this.promptPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.messageLabel,
					this.userLabel,
					this.userCombo,
					this.passwordLabel,
					this.passwordText,
					this.okButton,
					this.cancelButton});
			this.promptPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("promptPanel.Dock")));
			this.promptPanel.Name = "promptPanel";
			this.promptPanel.Size = ((System.Drawing.Size)(resources.GetObject("promptPanel.Size")));
			this.promptPanel.TabIndex = ((int)(resources.GetObject("promptPanel.TabIndex")));
			// 
			// messageLabel
			// 
			this.messageLabel.Location = ((System.Drawing.Point)(resources.GetObject("messageLabel.Location")));
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = ((System.Drawing.Size)(resources.GetObject("messageLabel.Size")));
			this.messageLabel.TabIndex = ((int)(resources.GetObject("messageLabel.TabIndex")));
			// 
			// userLabel
			// 
			this.userLabel.Location = ((System.Drawing.Point)(resources.GetObject("userLabel.Location")));
			this.userLabel.Name = "userLabel";
			this.userLabel.Size = ((System.Drawing.Size)(resources.GetObject("userLabel.Size")));
			this.userLabel.TabIndex = ((int)(resources.GetObject("userLabel.TabIndex")));
			this.userLabel.Text = resources.GetString("userLabel.Text");
			// 
			// userCombo
			// 
			this.userCombo.Location = ((System.Drawing.Point)(resources.GetObject("userCombo.Location")));
			this.userCombo.Name = "userCombo";
			this.userCombo.Size = ((System.Drawing.Size)(resources.GetObject("userCombo.Size")));
			this.userCombo.TabIndex = ((int)(resources.GetObject("userCombo.TabIndex")));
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
			// CredentialForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.promptPanel,
					this.bannerBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CredentialForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.promptPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
