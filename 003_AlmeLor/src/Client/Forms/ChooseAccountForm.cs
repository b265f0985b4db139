/*
 * Asks which account to connect with and its password. The combo holds AccountItem wrappers;
 * selecting one raises SelectedIndexChanged, which fills the password box and the remind check
 * from the account's saved password. OK is refused while no account is selected.
 */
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
			// With Context.Current null, even allowChange falls back to listing only the given
			// account.
			if (allowChange && Context.Current != null)
			{
				foreach (AccountInfo a in Context.Current.Accounts)
				{
					int index = this.accountCombo.Items.Add(new AccountItem(a));
					// Matched by UserId, not reference; if several accounts share it, the last one
					// wins.
					if (account != null && a.UserId == account.UserId)
						this.accountCombo.SelectedIndex = index;
				}
			}
			else if (account != null)
			{
				// Setting the selection here also fills the password through SelectedIndexChanged.
				this.accountCombo.SelectedIndex = this.accountCombo.Items.Add(new AccountItem(account));
			}
			// Falls back to the first entry when account is null or not found; an empty list
			// leaves nothing selected, and OK then reports the error.
			if (this.accountCombo.SelectedIndex < 0 && this.accountCombo.Items.Count > 0)
				this.accountCombo.SelectedIndex = 0;
			// A disabled combo still shows its selected account.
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
			// Only a non-empty saved password checks the box; null and empty both leave the
			// password box empty and unchecked.
			this.remindCheck.Checked = password != null && password.Length > 0;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (this.SelectedAccount == null)
			{
				MessageBox.Show(this, Messages.Message[ResChooseAccount.AccountNotFound], Messages.Message[ResChooseAccount.AccountNotFoundTitle], MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Cancels the OK DialogResult the button would set, so the form stays open.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChooseAccountForm));
			this.accountLabel = new System.Windows.Forms.Label();
			this.accountCombo = new System.Windows.Forms.ComboBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordText = new System.Windows.Forms.TextBox();
			this.remindCheck = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// accountLabel
			// 
			this.accountLabel.Location = ((System.Drawing.Point)(resources.GetObject("accountLabel.Location")));
			this.accountLabel.Name = "accountLabel";
			this.accountLabel.Size = ((System.Drawing.Size)(resources.GetObject("accountLabel.Size")));
			this.accountLabel.TabIndex = ((int)(resources.GetObject("accountLabel.TabIndex")));
			this.accountLabel.Text = resources.GetString("accountLabel.Text");
			// 
			// accountCombo
			// 
			this.accountCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.accountCombo.Location = ((System.Drawing.Point)(resources.GetObject("accountCombo.Location")));
			this.accountCombo.Name = "accountCombo";
			this.accountCombo.Size = ((System.Drawing.Size)(resources.GetObject("accountCombo.Size")));
			this.accountCombo.TabIndex = ((int)(resources.GetObject("accountCombo.TabIndex")));
			this.accountCombo.SelectedIndexChanged += new System.EventHandler(this.accountCombo_SelectedIndexChanged);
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
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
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
			// ChooseAccountForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.accountLabel,
					this.accountCombo,
					this.passwordLabel,
					this.passwordText,
					this.remindCheck,
					this.okButton,
					this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseAccountForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
