/*
 * A settings sheet that shows the current account and offers links to create an account, edit its
 * profile, password or email, or retrieve a password. LoadSettings takes the account from the
 * active session or, when there is none, from the stored CurrentAccountId setting, then fills the
 * read-only name box and the remember-password checkbox. SaveSettings forgets the stored password
 * when the user clears that checkbox. The link handlers run a wizard, then reload the accounts
 * sheet and this sheet so both show the changed account.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms;
using Gardatra.Drawing;

using AlmeLor.Client.Wizards;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class ProfileConfigurationSheet : ConfigurationSheetBase
	{
		private System.Windows.Forms.GroupBox groupCurrentAccount;
		private System.Windows.Forms.LinkLabel linkChangePassword;
		private System.Windows.Forms.LinkLabel linkProfile;
		private System.Windows.Forms.LinkLabel linkCreate;
		private System.Windows.Forms.LinkLabel linkSendPassword;
		private System.Windows.Forms.Label accountLabel;
		private System.Windows.Forms.CheckBox remindPasswordCheck;
		private System.Windows.Forms.TextBox accountNameText;
		private System.Windows.Forms.LinkLabel linkChangeEmail;
		private Gardatra.Windows.Forms.BalloonTip balloonTip;
		/// <summary>
		/// Set only by LoadSettings and read by SaveSettings and the send-password handler; null
		/// when there is no session and no stored account id.
		/// </summary>
		private AccountInfo currentAccount;

		private System.ComponentModel.IContainer components = null;

		#region Constructors

		public ProfileConfigurationSheet()
		{
			InitializeComponent();

			ParentCategory = typeof(AlmeLor.Client.Controls.ConfigurationSheets.AccountSectionSheet);
			AlmeLor.Client.Helpers.UIHelper.SetLinkArea(linkCreate);
			AlmeLor.Client.Helpers.UIHelper.SetLinkArea(linkProfile);
			AlmeLor.Client.Helpers.UIHelper.SetLinkArea(linkChangeEmail);
			AlmeLor.Client.Helpers.UIHelper.SetLinkArea(linkSendPassword);
			AlmeLor.Client.Helpers.UIHelper.SetLinkArea(linkChangePassword);
		}

		#endregion Constructors

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override void LoadSettings()
		{
			// Any exception during the lookup is swallowed, so currentAccount keeps whatever value
			// it had from the previous load.
			try
			{
				if(Context.Current.Session != null)
				{
					currentAccount = Context.Current.Session.AccountInfo;
				}
				else
				{
					// Without a session the account comes from the stored id; Guid.Empty means
					// none is stored, which clears currentAccount.
					Guid accId = Settings.GetGuidValue("CurrentAccountId", false);
					if(accId != Guid.Empty)
					{
						currentAccount = Context.Current.Accounts[accId];
					}
					else
					{
						currentAccount = null;
					}
				}
			}
			catch
			{
			}

			// With no account the name box keeps its earlier text, and the checkbox ends up
			// unchecked and disabled; an empty password string also counts as no password.
			bool hasPassword = false;
			if(currentAccount != null)
			{
				accountNameText.Text = AccountHelper.GetAccountDescription(currentAccount);
				hasPassword = (currentAccount.Password != null && currentAccount.Password.Length > 0);
			}
			
			remindPasswordCheck.Checked = hasPassword;
			remindPasswordCheck.Enabled = hasPassword;

			base.LoadSettings();
		}

		public override void SaveSettings()
		{
			// The box is enabled only when the last load found a non-empty password, so
			// currentAccount is non-null here; unchecking it means the saved password should be
			// dropped.
			if(remindPasswordCheck.Enabled && !remindPasswordCheck.Checked)
			{
				Context.Current.ForgetPassword(currentAccount);
			}
			base.SaveSettings();
		}

		#endregion Overrides

		#region Private methods

		/// <summary>
		/// Fetches the sibling accounts sheet so handlers can refresh its list after a wizard
		/// changes account data.
		/// </summary>
		private AccountsConfigurationSheet Accounts
		{
			get
			{
				return (AccountsConfigurationSheet)GetSheet(typeof(AccountsConfigurationSheet));
			}
		}

		#endregion Private methods

		#region Event Handlers

		private void linkCreate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Both sheets are reloaded whatever the wizard did, so a newly created account shows
			// up at once.
			AccountHelper.CreateAccount(this.ParentForm);
			Accounts.LoadSettings();
			LoadSettings();
			linkCreate.LinkVisited = true;
		}

		private void linkProfile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// In the AppStarted state a warning balloon replaces the wizard; otherwise the wizard
			// runs only if EnsureIsOnline returns true.
			if(Context.Current.SessionState == SessionState.AppStarted)
			{
				balloonTip.Show(linkProfile, Messages.Message[ResPreferences.NoAccount], Messages.Message[ResPreferences.NoOperation], SystemIcons.Warning, ContentAlignment.TopLeft);
			}
			else if(SessionHelper.EnsureIsOnline())
			{
				using(CursorHandler cr = new CursorHandler(this, Cursors.AppStarting))
				using(EditProfileWizard wizard = new EditProfileWizard(components))
				{
					// The busy cursor covers only building the wizard and is reset before the
					// wizard is shown.
					cr.Reset();
					wizard.Show(this);
					Accounts.LoadSettings();
					LoadSettings();
				}
			}
			// The link is marked visited even when the balloon was shown or the online check
			// failed.
			linkProfile.LinkVisited = true;
		}

		private void linkChangePassword_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(Context.Current.SessionState == SessionState.AppStarted)
			{
				balloonTip.Show(linkProfile, Messages.Message[ResPreferences.NoAccount], Messages.Message[ResPreferences.NoOperation], SystemIcons.Warning, ContentAlignment.TopLeft);
			}
			else if(SessionHelper.EnsureIsOnline())
			{
				using(CursorHandler cr = new CursorHandler(this, Cursors.AppStarting))
				using(EditPasswordWizard wizard = new EditPasswordWizard(components))
				{
					cr.Reset();
					wizard.Show(this);
					Accounts.LoadSettings();
					LoadSettings();
				}
			}
			linkChangePassword.LinkVisited = true;
		}

		private void linkChangeEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(Context.Current.SessionState == SessionState.AppStarted)
			{
				balloonTip.Show(linkProfile, Messages.Message[ResPreferences.NoAccount], Messages.Message[ResPreferences.NoOperation], SystemIcons.Warning, ContentAlignment.TopLeft);
			}
			else if(SessionHelper.EnsureIsOnline())
			{
				using(CursorHandler cr = new CursorHandler(this, Cursors.AppStarting))
				using(EditEmailWizard wizard = new EditEmailWizard(components))
				{
					cr.Reset();
					wizard.Show(this);
					Accounts.LoadSettings();
					LoadSettings();
				}
			}
			linkChangeEmail.LinkVisited = true;
		}

		private void linkSendPassword_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Unlike the other handlers this one has no session-state or online check and reloads
			// neither sheet afterwards.
			using(CursorHandler cr = new CursorHandler(this, Cursors.AppStarting))
			using(RetrievePasswordWizard wizard = new RetrievePasswordWizard(components))
			{
				cr.Reset();
				// currentAccount is passed as loaded and may be null.
				wizard.Show(this, currentAccount);							
			}
			linkSendPassword.LinkVisited = true;
		}

		#endregion Event Handlers

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProfileConfigurationSheet));
			this.groupCurrentAccount = new System.Windows.Forms.GroupBox();
			this.linkChangeEmail = new System.Windows.Forms.LinkLabel();
			this.accountLabel = new System.Windows.Forms.Label();
			this.accountNameText = new System.Windows.Forms.TextBox();
			this.remindPasswordCheck = new System.Windows.Forms.CheckBox();
			this.linkChangePassword = new System.Windows.Forms.LinkLabel();
			this.linkProfile = new System.Windows.Forms.LinkLabel();
			this.linkSendPassword = new System.Windows.Forms.LinkLabel();
			this.linkCreate = new System.Windows.Forms.LinkLabel();
			this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
			this.groupCurrentAccount.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupCurrentAccount
			// 
			this.groupCurrentAccount.AccessibleDescription = resources.GetString("groupCurrentAccount.AccessibleDescription");
			this.groupCurrentAccount.AccessibleName = resources.GetString("groupCurrentAccount.AccessibleName");
			this.groupCurrentAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupCurrentAccount.Anchor")));
			this.groupCurrentAccount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupCurrentAccount.BackgroundImage")));
			this.groupCurrentAccount.Controls.Add(this.linkChangeEmail);
			this.groupCurrentAccount.Controls.Add(this.accountLabel);
			this.groupCurrentAccount.Controls.Add(this.accountNameText);
			this.groupCurrentAccount.Controls.Add(this.remindPasswordCheck);
			this.groupCurrentAccount.Controls.Add(this.linkChangePassword);
			this.groupCurrentAccount.Controls.Add(this.linkProfile);
			this.groupCurrentAccount.Controls.Add(this.linkSendPassword);
			this.groupCurrentAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupCurrentAccount.Dock")));
			this.groupCurrentAccount.Enabled = ((bool)(resources.GetObject("groupCurrentAccount.Enabled")));
			this.groupCurrentAccount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupCurrentAccount.Font = ((System.Drawing.Font)(resources.GetObject("groupCurrentAccount.Font")));
			this.groupCurrentAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupCurrentAccount.ImeMode")));
			this.groupCurrentAccount.Location = ((System.Drawing.Point)(resources.GetObject("groupCurrentAccount.Location")));
			this.groupCurrentAccount.Name = "groupCurrentAccount";
			this.groupCurrentAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupCurrentAccount.RightToLeft")));
			this.groupCurrentAccount.Size = ((System.Drawing.Size)(resources.GetObject("groupCurrentAccount.Size")));
			this.groupCurrentAccount.TabIndex = ((int)(resources.GetObject("groupCurrentAccount.TabIndex")));
			this.groupCurrentAccount.TabStop = false;
			this.groupCurrentAccount.Text = resources.GetString("groupCurrentAccount.Text");
			this.groupCurrentAccount.Visible = ((bool)(resources.GetObject("groupCurrentAccount.Visible")));
			// 
			// linkChangeEmail
			// 
			this.linkChangeEmail.AccessibleDescription = resources.GetString("linkChangeEmail.AccessibleDescription");
			this.linkChangeEmail.AccessibleName = resources.GetString("linkChangeEmail.AccessibleName");
			this.linkChangeEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkChangeEmail.Anchor")));
			this.linkChangeEmail.AutoSize = ((bool)(resources.GetObject("linkChangeEmail.AutoSize")));
			this.linkChangeEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkChangeEmail.Dock")));
			this.linkChangeEmail.Enabled = ((bool)(resources.GetObject("linkChangeEmail.Enabled")));
			this.linkChangeEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkChangeEmail.Font = ((System.Drawing.Font)(resources.GetObject("linkChangeEmail.Font")));
			this.linkChangeEmail.Image = ((System.Drawing.Image)(resources.GetObject("linkChangeEmail.Image")));
			this.linkChangeEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkChangeEmail.ImageAlign")));
			this.linkChangeEmail.ImageIndex = ((int)(resources.GetObject("linkChangeEmail.ImageIndex")));
			this.linkChangeEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkChangeEmail.ImeMode")));
			this.linkChangeEmail.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkChangeEmail.LinkArea")));
			this.linkChangeEmail.Location = ((System.Drawing.Point)(resources.GetObject("linkChangeEmail.Location")));
			this.linkChangeEmail.Name = "linkChangeEmail";
			this.linkChangeEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkChangeEmail.RightToLeft")));
			this.linkChangeEmail.Size = ((System.Drawing.Size)(resources.GetObject("linkChangeEmail.Size")));
			this.linkChangeEmail.TabIndex = ((int)(resources.GetObject("linkChangeEmail.TabIndex")));
			this.linkChangeEmail.TabStop = true;
			this.linkChangeEmail.Text = resources.GetString("linkChangeEmail.Text");
			this.linkChangeEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkChangeEmail.TextAlign")));
			this.linkChangeEmail.UseMnemonic = false;
			this.linkChangeEmail.Visible = ((bool)(resources.GetObject("linkChangeEmail.Visible")));
			this.linkChangeEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChangeEmail_LinkClicked);
			// 
			// accountLabel
			// 
			this.accountLabel.AccessibleDescription = resources.GetString("accountLabel.AccessibleDescription");
			this.accountLabel.AccessibleName = resources.GetString("accountLabel.AccessibleName");
			this.accountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountLabel.Anchor")));
			this.accountLabel.AutoSize = ((bool)(resources.GetObject("accountLabel.AutoSize")));
			this.accountLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountLabel.Dock")));
			this.accountLabel.Enabled = ((bool)(resources.GetObject("accountLabel.Enabled")));
			this.accountLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.accountLabel.Font = ((System.Drawing.Font)(resources.GetObject("accountLabel.Font")));
			this.accountLabel.Image = ((System.Drawing.Image)(resources.GetObject("accountLabel.Image")));
			this.accountLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accountLabel.ImageAlign")));
			this.accountLabel.ImageIndex = ((int)(resources.GetObject("accountLabel.ImageIndex")));
			this.accountLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountLabel.ImeMode")));
			this.accountLabel.Location = ((System.Drawing.Point)(resources.GetObject("accountLabel.Location")));
			this.accountLabel.Name = "accountLabel";
			this.accountLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountLabel.RightToLeft")));
			this.accountLabel.Size = ((System.Drawing.Size)(resources.GetObject("accountLabel.Size")));
			this.accountLabel.TabIndex = ((int)(resources.GetObject("accountLabel.TabIndex")));
			this.accountLabel.Text = resources.GetString("accountLabel.Text");
			this.accountLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accountLabel.TextAlign")));
			this.accountLabel.UseMnemonic = false;
			this.accountLabel.Visible = ((bool)(resources.GetObject("accountLabel.Visible")));
			// 
			// accountNameText
			// 
			this.accountNameText.AccessibleDescription = resources.GetString("accountNameText.AccessibleDescription");
			this.accountNameText.AccessibleName = resources.GetString("accountNameText.AccessibleName");
			this.accountNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountNameText.Anchor")));
			this.accountNameText.AutoSize = ((bool)(resources.GetObject("accountNameText.AutoSize")));
			this.accountNameText.BackColor = System.Drawing.SystemColors.ControlLight;
			this.accountNameText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accountNameText.BackgroundImage")));
			this.accountNameText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountNameText.Dock")));
			this.accountNameText.Enabled = ((bool)(resources.GetObject("accountNameText.Enabled")));
			this.accountNameText.Font = ((System.Drawing.Font)(resources.GetObject("accountNameText.Font")));
			this.accountNameText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountNameText.ImeMode")));
			this.accountNameText.Location = ((System.Drawing.Point)(resources.GetObject("accountNameText.Location")));
			this.accountNameText.MaxLength = ((int)(resources.GetObject("accountNameText.MaxLength")));
			this.accountNameText.Multiline = ((bool)(resources.GetObject("accountNameText.Multiline")));
			this.accountNameText.Name = "accountNameText";
			this.accountNameText.PasswordChar = ((char)(resources.GetObject("accountNameText.PasswordChar")));
			this.accountNameText.ReadOnly = true;
			this.accountNameText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountNameText.RightToLeft")));
			this.accountNameText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("accountNameText.ScrollBars")));
			this.accountNameText.Size = ((System.Drawing.Size)(resources.GetObject("accountNameText.Size")));
			this.accountNameText.TabIndex = ((int)(resources.GetObject("accountNameText.TabIndex")));
			this.accountNameText.Text = resources.GetString("accountNameText.Text");
			this.accountNameText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("accountNameText.TextAlign")));
			this.accountNameText.Visible = ((bool)(resources.GetObject("accountNameText.Visible")));
			this.accountNameText.WordWrap = ((bool)(resources.GetObject("accountNameText.WordWrap")));
			// 
			// remindPasswordCheck
			// 
			this.remindPasswordCheck.AccessibleDescription = resources.GetString("remindPasswordCheck.AccessibleDescription");
			this.remindPasswordCheck.AccessibleName = resources.GetString("remindPasswordCheck.AccessibleName");
			this.remindPasswordCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("remindPasswordCheck.Anchor")));
			this.remindPasswordCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("remindPasswordCheck.Appearance")));
			this.remindPasswordCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("remindPasswordCheck.BackgroundImage")));
			this.remindPasswordCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.CheckAlign")));
			this.remindPasswordCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("remindPasswordCheck.Dock")));
			this.remindPasswordCheck.Enabled = ((bool)(resources.GetObject("remindPasswordCheck.Enabled")));
			this.remindPasswordCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("remindPasswordCheck.FlatStyle")));
			this.remindPasswordCheck.Font = ((System.Drawing.Font)(resources.GetObject("remindPasswordCheck.Font")));
			this.remindPasswordCheck.Image = ((System.Drawing.Image)(resources.GetObject("remindPasswordCheck.Image")));
			this.remindPasswordCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.ImageAlign")));
			this.remindPasswordCheck.ImageIndex = ((int)(resources.GetObject("remindPasswordCheck.ImageIndex")));
			this.remindPasswordCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("remindPasswordCheck.ImeMode")));
			this.remindPasswordCheck.Location = ((System.Drawing.Point)(resources.GetObject("remindPasswordCheck.Location")));
			this.remindPasswordCheck.Name = "remindPasswordCheck";
			this.remindPasswordCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("remindPasswordCheck.RightToLeft")));
			this.remindPasswordCheck.Size = ((System.Drawing.Size)(resources.GetObject("remindPasswordCheck.Size")));
			this.remindPasswordCheck.TabIndex = ((int)(resources.GetObject("remindPasswordCheck.TabIndex")));
			this.remindPasswordCheck.Text = resources.GetString("remindPasswordCheck.Text");
			this.remindPasswordCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("remindPasswordCheck.TextAlign")));
			this.remindPasswordCheck.Visible = ((bool)(resources.GetObject("remindPasswordCheck.Visible")));
			// 
			// linkChangePassword
			// 
			this.linkChangePassword.AccessibleDescription = resources.GetString("linkChangePassword.AccessibleDescription");
			this.linkChangePassword.AccessibleName = resources.GetString("linkChangePassword.AccessibleName");
			this.linkChangePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkChangePassword.Anchor")));
			this.linkChangePassword.AutoSize = ((bool)(resources.GetObject("linkChangePassword.AutoSize")));
			this.linkChangePassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkChangePassword.Dock")));
			this.linkChangePassword.Enabled = ((bool)(resources.GetObject("linkChangePassword.Enabled")));
			this.linkChangePassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkChangePassword.Font = ((System.Drawing.Font)(resources.GetObject("linkChangePassword.Font")));
			this.linkChangePassword.Image = ((System.Drawing.Image)(resources.GetObject("linkChangePassword.Image")));
			this.linkChangePassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkChangePassword.ImageAlign")));
			this.linkChangePassword.ImageIndex = ((int)(resources.GetObject("linkChangePassword.ImageIndex")));
			this.linkChangePassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkChangePassword.ImeMode")));
			this.linkChangePassword.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkChangePassword.LinkArea")));
			this.linkChangePassword.Location = ((System.Drawing.Point)(resources.GetObject("linkChangePassword.Location")));
			this.linkChangePassword.Name = "linkChangePassword";
			this.linkChangePassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkChangePassword.RightToLeft")));
			this.linkChangePassword.Size = ((System.Drawing.Size)(resources.GetObject("linkChangePassword.Size")));
			this.linkChangePassword.TabIndex = ((int)(resources.GetObject("linkChangePassword.TabIndex")));
			this.linkChangePassword.TabStop = true;
			this.linkChangePassword.Text = resources.GetString("linkChangePassword.Text");
			this.linkChangePassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkChangePassword.TextAlign")));
			this.linkChangePassword.UseMnemonic = false;
			this.linkChangePassword.Visible = ((bool)(resources.GetObject("linkChangePassword.Visible")));
			this.linkChangePassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChangePassword_LinkClicked);
			// 
			// linkProfile
			// 
			this.linkProfile.AccessibleDescription = resources.GetString("linkProfile.AccessibleDescription");
			this.linkProfile.AccessibleName = resources.GetString("linkProfile.AccessibleName");
			this.linkProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkProfile.Anchor")));
			this.linkProfile.AutoSize = ((bool)(resources.GetObject("linkProfile.AutoSize")));
			this.linkProfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkProfile.Dock")));
			this.linkProfile.Enabled = ((bool)(resources.GetObject("linkProfile.Enabled")));
			this.linkProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkProfile.Font = ((System.Drawing.Font)(resources.GetObject("linkProfile.Font")));
			this.linkProfile.Image = ((System.Drawing.Image)(resources.GetObject("linkProfile.Image")));
			this.linkProfile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkProfile.ImageAlign")));
			this.linkProfile.ImageIndex = ((int)(resources.GetObject("linkProfile.ImageIndex")));
			this.linkProfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkProfile.ImeMode")));
			this.linkProfile.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkProfile.LinkArea")));
			this.linkProfile.Location = ((System.Drawing.Point)(resources.GetObject("linkProfile.Location")));
			this.linkProfile.Name = "linkProfile";
			this.linkProfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkProfile.RightToLeft")));
			this.linkProfile.Size = ((System.Drawing.Size)(resources.GetObject("linkProfile.Size")));
			this.linkProfile.TabIndex = ((int)(resources.GetObject("linkProfile.TabIndex")));
			this.linkProfile.TabStop = true;
			this.linkProfile.Text = resources.GetString("linkProfile.Text");
			this.linkProfile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkProfile.TextAlign")));
			this.linkProfile.UseMnemonic = false;
			this.linkProfile.Visible = ((bool)(resources.GetObject("linkProfile.Visible")));
			this.linkProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkProfile_LinkClicked);
			// 
			// linkSendPassword
			// 
			this.linkSendPassword.AccessibleDescription = resources.GetString("linkSendPassword.AccessibleDescription");
			this.linkSendPassword.AccessibleName = resources.GetString("linkSendPassword.AccessibleName");
			this.linkSendPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkSendPassword.Anchor")));
			this.linkSendPassword.AutoSize = ((bool)(resources.GetObject("linkSendPassword.AutoSize")));
			this.linkSendPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkSendPassword.Dock")));
			this.linkSendPassword.Enabled = ((bool)(resources.GetObject("linkSendPassword.Enabled")));
			this.linkSendPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkSendPassword.Font = ((System.Drawing.Font)(resources.GetObject("linkSendPassword.Font")));
			this.linkSendPassword.Image = ((System.Drawing.Image)(resources.GetObject("linkSendPassword.Image")));
			this.linkSendPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkSendPassword.ImageAlign")));
			this.linkSendPassword.ImageIndex = ((int)(resources.GetObject("linkSendPassword.ImageIndex")));
			this.linkSendPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkSendPassword.ImeMode")));
			this.linkSendPassword.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkSendPassword.LinkArea")));
			this.linkSendPassword.Location = ((System.Drawing.Point)(resources.GetObject("linkSendPassword.Location")));
			this.linkSendPassword.Name = "linkSendPassword";
			this.linkSendPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkSendPassword.RightToLeft")));
			this.linkSendPassword.Size = ((System.Drawing.Size)(resources.GetObject("linkSendPassword.Size")));
			this.linkSendPassword.TabIndex = ((int)(resources.GetObject("linkSendPassword.TabIndex")));
			this.linkSendPassword.TabStop = true;
			this.linkSendPassword.Text = resources.GetString("linkSendPassword.Text");
			this.linkSendPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkSendPassword.TextAlign")));
			this.linkSendPassword.UseMnemonic = false;
			this.linkSendPassword.Visible = ((bool)(resources.GetObject("linkSendPassword.Visible")));
			this.linkSendPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSendPassword_LinkClicked);
			// 
			// linkCreate
			// 
			this.linkCreate.AccessibleDescription = resources.GetString("linkCreate.AccessibleDescription");
			this.linkCreate.AccessibleName = resources.GetString("linkCreate.AccessibleName");
			this.linkCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkCreate.Anchor")));
			this.linkCreate.AutoSize = ((bool)(resources.GetObject("linkCreate.AutoSize")));
			this.linkCreate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkCreate.Dock")));
			this.linkCreate.Enabled = ((bool)(resources.GetObject("linkCreate.Enabled")));
			this.linkCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkCreate.Font = ((System.Drawing.Font)(resources.GetObject("linkCreate.Font")));
			this.linkCreate.Image = ((System.Drawing.Image)(resources.GetObject("linkCreate.Image")));
			this.linkCreate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkCreate.ImageAlign")));
			this.linkCreate.ImageIndex = ((int)(resources.GetObject("linkCreate.ImageIndex")));
			this.linkCreate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkCreate.ImeMode")));
			this.linkCreate.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkCreate.LinkArea")));
			this.linkCreate.Location = ((System.Drawing.Point)(resources.GetObject("linkCreate.Location")));
			this.linkCreate.Name = "linkCreate";
			this.linkCreate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkCreate.RightToLeft")));
			this.linkCreate.Size = ((System.Drawing.Size)(resources.GetObject("linkCreate.Size")));
			this.linkCreate.TabIndex = ((int)(resources.GetObject("linkCreate.TabIndex")));
			this.linkCreate.TabStop = true;
			this.linkCreate.Text = resources.GetString("linkCreate.Text");
			this.linkCreate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkCreate.TextAlign")));
			this.linkCreate.UseMnemonic = false;
			this.linkCreate.Visible = ((bool)(resources.GetObject("linkCreate.Visible")));
			this.linkCreate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreate_LinkClicked);
			// 
			// ProfileConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupCurrentAccount);
			this.Controls.Add(this.linkCreate);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ProfileConfigurationSheet";
			this.Priority = 1;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkCreate, 0);
			this.Controls.SetChildIndex(this.groupCurrentAccount, 0);
			this.groupCurrentAccount.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Windows Forms Designer generated code
	}
}
