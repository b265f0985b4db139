/*
 * Settings page that lists every stored account and deletes the chosen one after a Yes/No prompt.
 * LoadSettings refills the list from Context.Current.Accounts. After each selection change or
 * removal, UpdateButtons decides whether Remove is available. Removal reloads the list, so a
 * deleted account never stays shown. The page is placed under AccountSectionSheet in the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Lists the accounts stored on this computer and removes the selected one; the account of the
	/// open session cannot be removed.
	/// </summary>
	public sealed class AccountsConfigurationSheet : ConfigurationSheetBase
	{
		private ListBox accountsList;
		private Button removeButton;

		public AccountsConfigurationSheet()
		{
			// Sized before the anchored controls are added, so they keep their place when the
			// dialog resizes the sheet.
			this.Size = new Size( 336, 192 );
			this.accountsList = new ListBox();
			this.accountsList.Location = new Point( 8, 32 );
			this.accountsList.Size = new Size( 320, 120 );
			this.accountsList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.accountsList.SelectedIndexChanged += new EventHandler( this.accountsList_SelectedIndexChanged );
			this.removeButton = new Button();
			this.removeButton.Location = new Point( 253, 160 );
			this.removeButton.Size = new Size( 75, 23 );
			this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.removeButton.Text = Messages.Message[ "AccountsConfigurationSheet.Remove" ];
			this.removeButton.Click += new EventHandler( this.removeButton_Click );
			this.Controls.Add( this.accountsList );
			this.Controls.Add( this.removeButton );

			this.Category = Messages.Message[ "AccountsConfigurationSheet.Category" ];
			this.Title = Messages.Message[ "AccountsConfigurationSheet.Title" ];
			this.Priority = 2;
			this.ParentCategory = typeof( AccountSectionSheet );
		}

		/// <summary>
		/// The account of the selected entry, or null when nothing is selected.
		/// </summary>
		private AccountInfo SelectedAccount
		{
			get
			{
				AccountItem item = this.accountsList.SelectedItem as AccountItem;
				return item == null ? null : item.Account;
			}
		}

		public override void LoadSettings()
		{
			this.accountsList.Items.Clear();
			foreach( AccountInfo account in Context.Current.Accounts )
			{
				this.accountsList.Items.Add( new AccountItem( account ) );
			}
			UpdateButtons();
			base.LoadSettings();
		}

		private void UpdateButtons()
		{
			AccountInfo account = this.SelectedAccount;
			Session session = Context.Current.Session;
			// Remove is enabled only for a selected account that is not the open session's
			// account. With no session, any selected account can be removed.
			this.removeButton.Enabled = account != null &&
				( session == null || session.AccountInfo != account );
		}

		private void accountsList_SelectedIndexChanged( object sender, EventArgs e )
		{
			UpdateButtons();
		}

		private void removeButton_Click( object sender, EventArgs e )
		{
			// The default button is No (Button2), so pressing Enter at the prompt keeps the
			// account.
			if( MessageBox.Show(
				this,
				Messages.Message[ ResPreferences.RemoveAccountMessage ],
				Constants.ApplicationDisplayName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				Context.Current.RemoveAccount( this.SelectedAccount );
				// Reloading rebuilds the list with nothing selected, so Remove is disabled again
				// until a new account is picked.
				LoadSettings();
			}
		}

		/// <summary>
		/// A list entry that shows the account as the rest of the client describes it.
		/// </summary>
		private class AccountItem
		{
			public readonly AccountInfo Account;

			public AccountItem( AccountInfo account )
			{
				this.Account = account;
			}

			/// <summary>
			/// The ListBox shows each entry through ToString, so the visible text comes from
			/// AccountHelper.GetAccountDescription, while Account keeps the object that is handed
			/// to RemoveAccount.
			/// </summary>
			public override string ToString()
			{
				return AccountHelper.GetAccountDescription( this.Account );
			}
		}
	}
}
