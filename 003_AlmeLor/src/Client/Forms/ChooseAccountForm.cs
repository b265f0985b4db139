using System;
using System.Drawing;
using System.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Asks the password of an account before connecting. With allowChange the user may pick
	/// another account of this computer; without it only the given account is offered.
	/// </summary>
	public class ChooseAccountForm : Form
	{
		private Label accountLabel;
		private ComboBox accountCombo;
		private Label passwordLabel;
		private TextBox passwordText;
		private CheckBox remindCheck;
		private Button okButton;
		private Button cancelButton;

		public ChooseAccountForm(AccountInfo account, bool allowChange)
		{
			InitializeComponent();

			this.Text = Messages.Message[ResChooseAccount.TypePasswordTitle];
			if (allowChange && Context.Current != null)
			{
				foreach (AccountInfo a in Context.Current.Accounts)
				{
					int index = this.accountCombo.Items.Add(new AccountItem(a));
					if (account != null && a.UserId == account.UserId)
						this.accountCombo.SelectedIndex = index;
				}
			}
			else if (account != null)
			{
				this.accountCombo.SelectedIndex = this.accountCombo.Items.Add(new AccountItem(account));
			}
			if (this.accountCombo.SelectedIndex < 0 && this.accountCombo.Items.Count > 0)
				this.accountCombo.SelectedIndex = 0;
			this.accountCombo.Enabled = allowChange;
		}

		/// <summary>Gets the chosen account, or null when there is none.</summary>
		public AccountInfo SelectedAccount
		{
			get
			{
				AccountItem item = (AccountItem)this.accountCombo.SelectedItem;
				return item != null ? item.Account : null;
			}
		}

		public string Password
		{
			get { return this.passwordText.Text; }
		}

		public bool RemindPassword
		{
			get { return this.remindCheck.Checked; }
		}

		private void accountCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A password saved with the account fills the box, and is kept saved.
			AccountInfo account = this.SelectedAccount;
			string password = account != null ? account.Password : null;
			this.passwordText.Text = password != null ? password : string.Empty;
			this.remindCheck.Checked = password != null && password.Length > 0;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (this.SelectedAccount == null)
			{
				MessageBox.Show(this, Messages.Message[ResChooseAccount.AccountNotFound], Messages.Message[ResChooseAccount.AccountNotFoundTitle], MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.None;
			}
		}

		private class AccountItem
		{
			public readonly AccountInfo Account;

			public AccountItem(AccountInfo account)
			{
				this.Account = account;
			}

			public override string ToString()
			{
				return AccountHelper.GetAccountDescription(this.Account);
			}
		}

		private void InitializeComponent()
		{
			this.accountLabel = new Label();
			this.accountCombo = new ComboBox();
			this.passwordLabel = new Label();
			this.passwordText = new TextBox();
			this.remindCheck = new CheckBox();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.accountLabel.Location = new Point(16, 16);
			this.accountLabel.Size = new Size(80, 20);
			this.accountLabel.Text = "&Account:";
			this.accountCombo.Location = new Point(100, 14);
			this.accountCombo.Size = new Size(236, 21);
			this.accountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.accountCombo.SelectedIndexChanged += new EventHandler(this.accountCombo_SelectedIndexChanged);
			this.passwordLabel.Location = new Point(16, 48);
			this.passwordLabel.Size = new Size(80, 20);
			this.passwordLabel.Text = "&Password:";
			this.passwordText.Location = new Point(100, 46);
			this.passwordText.Size = new Size(236, 20);
			this.passwordText.PasswordChar = '*';
			this.remindCheck.Location = new Point(100, 74);
			this.remindCheck.Size = new Size(236, 20);
			this.remindCheck.Text = "&Remember the password";
			this.okButton.Location = new Point(180, 108);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.Location = new Point(261, 108);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(352, 144);
			this.Controls.AddRange(new Control[] { this.accountLabel, this.accountCombo, this.passwordLabel, this.passwordText, this.remindCheck, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
