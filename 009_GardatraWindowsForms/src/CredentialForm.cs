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
				bannerBox.Image = value;
				bannerBox.Visible = value != null;
			}
		}

		public string Username
		{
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
			if (userCombo.Items.Count > 0 && userCombo.Text.Length == 0)
				userCombo.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			bannerBox = new PictureBox();
			messageLabel = new Label();
			userLabel = new Label();
			userCombo = new ComboBox();
			passwordLabel = new Label();
			passwordText = new TextBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();

			bannerBox.Dock = DockStyle.Top;
			bannerBox.Height = 60;
			bannerBox.SizeMode = PictureBoxSizeMode.StretchImage;
			bannerBox.Visible = false;

			messageLabel.Location = new Point(12, 72);
			messageLabel.Size = new Size(300, 32);

			userLabel.Text = "&User name:";
			userLabel.Location = new Point(12, 112);
			userLabel.Size = new Size(80, 20);

			userCombo.Location = new Point(96, 110);
			userCombo.Size = new Size(216, 21);

			passwordLabel.Text = "&Password:";
			passwordLabel.Location = new Point(12, 140);
			passwordLabel.Size = new Size(80, 20);

			passwordText.Location = new Point(96, 138);
			passwordText.Size = new Size(216, 20);
			passwordText.PasswordChar = '*';

			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(156, 176);
			okButton.Size = new Size(75, 23);

			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(237, 176);
			cancelButton.Size = new Size(75, 23);

			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(324, 211);
			Controls.Add(bannerBox);
			Controls.Add(messageLabel);
			Controls.Add(userLabel);
			Controls.Add(userCombo);
			Controls.Add(passwordLabel);
			Controls.Add(passwordText);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
