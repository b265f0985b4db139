using System;
using Gardatra.Windows.Forms.Wizards;
using System.ComponentModel;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Wizards {
	public class CreateAccountWizard : Component {

		#region Private Fields

		private bool isInFirstLoginWizard;
		private IAccountController accountController;

		private IContainer components;
		private WizardWelcomeControl wcCompleteOK;
		private WizardBugReportControl wcCompleteError;
		private Wizard wizardCreateAccount;
		private WizardWelcomeChoiceControl wcChoiceWelcome;
		private WizardEditAccountControl wcEditAccount;
		private WizardEditProfileControl wcEditProfile;
		private WizardStep wsACWelcome;
		private WizardStep wsACProfile;
		private WizardStep wsACAccount;
		private WizardStep wsACCompleteOK;
		private WizardStep wsACCompleteError;
		private WizardAsyncWaitControl wcWaitCreateAccount;
		private WizardStep wsACWait;
		private WizardWelcomeControl wcCompleteNotOK;
		private WizardStep wsACCompleteNotOK;
		private WizardStep wsACFirstWelcome;
		private WizardEditProfileOptionsControl wcProfileOptions;
		private WizardStep wsACProfileOptions;
		private WizardWelcomeControl wcWelcome;

		#endregion

		#region Constructor

		public CreateAccountWizard() : this(null) {}

		public CreateAccountWizard(IContainer container) {
			if (container != null) {
				container.Add(this);
			}

			this.InitializeComponent();
		}

		#endregion

		#region Protected Methods

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}

				if (accountController is IDisposable) {
					((IDisposable)accountController).Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Public Properties

		public AccountInfo AccountInfo {
			get {
				return this.accountController == null ? null : accountController.AccountInfo;
			}
		}

		public string Password {
			get {
				return this.accountController == null ? null : accountController.Password;
			}
		}

		public bool RemindPassword {
			get {
				return this.accountController == null ? false : accountController.RemindPassword;
			}
		}

		#endregion

		#region Public Methods

		public System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window parent) {
			return this.Show(parent, false);
		}

		public System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window parent, bool firstLogin) {
			this.isInFirstLoginWizard = firstLogin;

			this.wizardCreateAccount.Title = Messages.Message[ResWizardMain.CreateAccountWizard];

			this.wcWaitCreateAccount.Action = Messages.Message[ResWizardMain.CreateAccountAction];
			this.wcWaitCreateAccount.Description = Messages.Message[ResWizardMain.PleaseWait];
			this.wcWaitCreateAccount.Title = Messages.Message[ResWizardMain.CreateAccountTitle];

			this.wcWelcome.Title = Messages.Message[ResWizardMain.CreateAccountFirstWelcomeTitle];
			this.wcWelcome.Description = Messages.Message[ResWizardMain.CreateAccountFirstWelcomeDescription];

			this.wcChoiceWelcome.Title = Messages.Message[ResWizardMain.CreateAccountWelcomeTitle];
			this.wcChoiceWelcome.Description = Messages.Message[ResWizardMain.CreateAccountWelcomeDescription];
			this.wcChoiceWelcome.Choices = 2;
			this.wcChoiceWelcome.DefaultChoice = 1;
			this.wcChoiceWelcome.Choice1 = Messages.Message[ResWizardMain.CreateAccountWelcomeCreate];
			this.wcChoiceWelcome.Choice2 = Messages.Message[ResWizardMain.CreateAccountWelcomeExisting];

			this.wcCompleteOK.Title = Messages.Message[ResWizardMain.CreateAccountOkTitle];
			this.wcCompleteOK.Description = Messages.Message[ResWizardMain.CreateAccountOkDescription];

			this.wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountWarningTitle];
			this.wcCompleteNotOK.Description = Messages.Message[ResWizardMain.CreateAccountWarningDescription];

			this.wcCompleteError.Title = Messages.Message[ResWizardMain.CreateAccountErrorTitle];
			this.wcCompleteError.Description = Messages.Message[ResWizardMain.CreateAccountErrorDescription];

			if (!firstLogin) {
				this.wizardCreateAccount.CurrentStep = this.wsACWelcome;
			}

			return wizardCreateAccount.Show(parent);
		}

		#endregion

		#region Private Methods

		private void OpenSession() {
			if (Context.Current.SessionState != SessionState.None) {
				Context.Current.CloseSession();
			}

			if (accountController != null) {
				Context.Current.OpenSession(accountController.AccountInfo);
			}
		}

		#region Error Message

		private static void ReportCreateAccountError(Exception e, WizardStateBag bag) {
			try {
				Diagnostics.Log log = new Diagnostics.Log(Configuration.Constants.GetPath(Configuration.SpecialPath.LocalApplicationSettings), "AlmeLor", Diagnostics.Log.LogType.Error, "CreateAccount");
				Diagnostics.LogUtility.WriteState(log);

				if (bag["WelcomeChoice"] is int) {
					if ((int)bag["WelcomeChoice"] == 1) {
						log.WriteMessage("CreateAccount", "Creating new account");
						log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Email : {0}", bag["Email"]));
						log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "First name : {0}", bag["FirstName"]));
						log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Last name : {0}", bag["LastName"]));
						log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Nickname : {0}", bag["Nickname"]));
						if (bag["Password"] is string) {
							log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Password length : {0}", ((string)bag["Password"]).Length));
						}
						else {
							log.WriteMessage("CreateAccount", "Password : invalid");
						}
						if (bag["RemindPassword"] is bool) {
							log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Remind password : {0}", bag["RemindPassword"]));
						}
						else {
							log.WriteMessage("CreateAccount", "Remind password : invalid");
						}
						if (bag["Country"] is System.Globalization.RegionInfo) {
							log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Country : {0}", ((System.Globalization.RegionInfo)bag["Country"]).DisplayName));
						}
						else {
							log.WriteMessage("CreateAccount", "Country : invalid");
						}
					}
					else {
						log.WriteMessage("CreateAccount", "Retrieving existing account");
						log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Email : {0}", bag["Email"]));
						if (bag["Password"] is string) {
							log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Password length : {0}", ((string)bag["Password"]).Length));
						}
						else {
							log.WriteMessage("CreateAccount", "Password : invalid");
						}
						if (bag["RemindPassword"] is bool) {
							log.WriteMessage("CreateAccount", String.Format(System.Globalization.CultureInfo.InvariantCulture, "Remind password : {0}", bag["RemindPassword"]));
						}
						else {
							log.WriteMessage("CreateAccount", "Remind password : invalid");
						}
					}
				}
				else {
					log.WriteMessage("CreateAccount", "Invalid choice");
				}

				String message = "An error occurred while creating account";

				log.WriteError("CreateAccount", message, e);
				bag["BugReport"] = log;
			}
			catch {
			}
		}

		#endregion

		#endregion

		#region Event Handlers

		private void wizardCreateAccount_Next(object sender, WizardStepEventArgs e) {
			if (e.Cancel) {
				return;
			}

			if (e.Step == this.wsACWelcome) {
				if ((int)e.StateBag["WelcomeChoice"] == 1) {
					wcCompleteOK.Title = Messages.Message[ResWizardMain.CreateAccountOkTitle];
					wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountWarningTitle];
					wcCompleteError.Title = Messages.Message[ResWizardMain.CreateAccountErrorTitle];

					accountController = Context.Current.CreateAccount();

					e.NewStep = this.wsACProfile;
				}
				else {
					wcCompleteOK.Title = Messages.Message[ResWizardMain.CreateAccountOkTitleExisting];
					wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountWarningTitleExisting];
					wcCompleteError.Title = Messages.Message[ResWizardMain.CreateAccountErrorTitleExisting];

					accountController = Context.Current.RetrieveAccount();

					e.NewStep = this.wsACAccount;
				}

				e.StateBag["Controller"] = accountController;
			}
			else if (e.Step == this.wsACAccount && accountController is RetrieveAccountController) {
				e.NewStep = this.wsACWait;
			}
		}

		private void wcWaitCreateAccount_BeginProcess(object sender, WizardStateBagEventArgs e) {
			if (accountController is CreateAccountController) {
				wcWaitCreateAccount.Action = Messages.Message[ResWizardMain.CreateAccountCreating];
			}
			else {
				wcWaitCreateAccount.Action = Messages.Message[ResWizardMain.CreateAccountRetrieving];
			}

			accountController.Apply();
			
			Context.Current.Invoke(new AlmeLor.Data.VoidDelegate(OpenSession), new object[] {});
		}

		private void wcWaitCreateAccount_EndProcess(object sender, WizardErrorEventArgs e) {
			if (e.Error == null) {
				if (isInFirstLoginWizard) {
					wsACCompleteOK.Buttons = WizardButtons.Next;
				}
				else {
					wsACCompleteOK.Buttons = WizardButtons.Finish;
				}

				wizardCreateAccount.CurrentStep = wsACCompleteOK;
			}
			else if (!Gardatra.ExceptionUtility.IsCanceled(e.Error)) {
				if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.AccountAlreadyExistsException))) {
					wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountExistTitle];
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.CreateAccountExistDescription];

					wizardCreateAccount.CurrentStep = this.wsACCompleteNotOK;
				}
				else if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.BannedUserException))) {
					wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountBannedUserTitle];
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.CreateAccountBannedUserDescription];

					wizardCreateAccount.CurrentStep = this.wsACCompleteNotOK;
				}
				else if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.AccountNotFoundException))) {
					wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountNotExistTitle];
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.CreateAccountNotExistDescription];

					wizardCreateAccount.CurrentStep = this.wsACCompleteNotOK;
				}
				else if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.VersionNoLongerSupportedException))) {
					wcCompleteNotOK.Title = Messages.Message[ResWizardMain.CreateAccountUnsupportedVersionTitle];
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.CreateAccountUnsupportedVersionDescription];

					wizardCreateAccount.CurrentStep = this.wsACCompleteNotOK;
				}
				else {
					ReportCreateAccountError(e.Error, e.StateBag);

					wizardCreateAccount.CurrentStep = wsACCompleteError;
				}
			}
		}

		private void wizardCreateAccount_Error(object sender, WizardErrorEventArgs e) {
			ReportCreateAccountError(e.Error, e.StateBag);
			wizardCreateAccount.CurrentStep = wsACCompleteError;
		}

		private void wizardCreateAccount_Back(object sender, WizardStepEventArgs e) {
			if (e.Cancel) {
				return;
			}

			if (e.Step == this.wsACAccount) {
				if ((int)e.StateBag["WelcomeChoice"] == 1) {
					e.NewStep = this.wsACProfile;
				}
				else {
					e.NewStep = this.wsACWelcome;
				}
			}
		}

		#endregion

		#region InitializeComponent

		private void InitializeComponent() {
			this.components = new Container();
			this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wcCompleteError = new WizardBugReportControl(this.components);
			this.wizardCreateAccount = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsACFirstWelcome = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsACWelcome = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChoiceWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl(this.components);
			this.wsACProfile = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEditProfile = new WizardEditProfileControl(this.components);
			this.wsACAccount = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEditAccount = new WizardEditAccountControl(this.components);
			this.wsACProfileOptions = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcProfileOptions = new WizardEditProfileOptionsControl(this.components);
			this.wsACWait = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitCreateAccount = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsACCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsACCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsACCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcCompleteOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteOK.Location = new System.Drawing.Point(17, 54);
			this.wcCompleteOK.Name = "wcCompleteOK";
			this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteOK.TabIndex = 0;
			this.wcCompleteError.BackColor = System.Drawing.Color.White;
			this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteError.Location = new System.Drawing.Point(144, 54);
			this.wcCompleteError.Name = "wcCompleteError";
			this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteError.TabIndex = 0;
			this.wizardCreateAccount.Steps.Add(this.wsACFirstWelcome);
			this.wizardCreateAccount.Steps.Add(this.wsACWelcome);
			this.wizardCreateAccount.Steps.Add(this.wsACProfile);
			this.wizardCreateAccount.Steps.Add(this.wsACAccount);
			this.wizardCreateAccount.Steps.Add(this.wsACProfileOptions);
			this.wizardCreateAccount.Steps.Add(this.wsACWait);
			this.wizardCreateAccount.Steps.Add(this.wsACCompleteOK);
			this.wizardCreateAccount.Steps.Add(this.wsACCompleteNotOK);
			this.wizardCreateAccount.Steps.Add(this.wsACCompleteError);
			this.wizardCreateAccount.Title = null;
			this.wizardCreateAccount.Next += new WizardStepEventHandler(this.wizardCreateAccount_Next);
			this.wizardCreateAccount.Error += new WizardErrorEventHandler(this.wizardCreateAccount_Error);
			this.wizardCreateAccount.Back += new WizardStepEventHandler(this.wizardCreateAccount_Back);
			this.wsACFirstWelcome.Buttons = WizardButtons.Cancel | WizardButtons.Next;
			this.wsACFirstWelcome.Content = this.wcWelcome;
			this.wsACFirstWelcome.Next = this.wsACWelcome;
			this.wcWelcome.BackColor = System.Drawing.Color.White;
			this.wcWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcWelcome.Location = new System.Drawing.Point(457, 17);
			this.wcWelcome.Name = "wcWelcome";
			this.wcWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcWelcome.TabIndex = 0;
			this.wsACWelcome.Buttons = WizardButtons.Cancel | WizardButtons.Next;
			this.wsACWelcome.Content = this.wcChoiceWelcome;
			this.wsACWelcome.Next = this.wsACProfile;
			this.wcChoiceWelcome.BackColor = System.Drawing.Color.White;
			this.wcChoiceWelcome.Choices = 3;
			this.wcChoiceWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcChoiceWelcome.Location = new System.Drawing.Point(682, 17);
			this.wcChoiceWelcome.Name = "wcChoiceWelcome";
			this.wcChoiceWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcChoiceWelcome.TabIndex = 0;
			this.wsACProfile.Buttons = WizardButtons.Next | WizardButtons.Cancel | WizardButtons.Back;
			this.wsACProfile.Content = this.wcEditProfile;
			this.wsACProfile.Next = this.wsACAccount;
			this.wsACProfile.Previous = this.wsACWelcome;
			this.wcEditProfile.BackColor = global::System.Drawing.SystemColors.Control;
			this.wcEditProfile.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcEditProfile.Location = new System.Drawing.Point(567, 17);
			this.wcEditProfile.Name = "wcEditProfile";
			this.wcEditProfile.Size = new System.Drawing.Size(495, 312);
			this.wcEditProfile.TabIndex = 0;
			this.wsACAccount.Buttons = WizardButtons.Next | WizardButtons.Cancel | WizardButtons.Back;
			this.wsACAccount.Content = this.wcEditAccount;
			this.wsACAccount.Next = this.wsACProfileOptions;
			this.wsACAccount.Previous = this.wsACProfile;
			this.wcEditAccount.BackColor = global::System.Drawing.SystemColors.Control;
			this.wcEditAccount.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcEditAccount.Location = new System.Drawing.Point(173, 17);
			this.wcEditAccount.Name = "wcEditAccount";
			this.wcEditAccount.Size = new System.Drawing.Size(495, 312);
			this.wcEditAccount.TabIndex = 0;
			this.wsACProfileOptions.Buttons = WizardButtons.Next | WizardButtons.Cancel | WizardButtons.Back;
			this.wsACProfileOptions.Content = this.wcProfileOptions;
			this.wsACProfileOptions.Next = this.wsACWait;
			this.wsACProfileOptions.Previous = this.wsACAccount;
			this.wcProfileOptions.BackColor = global::System.Drawing.SystemColors.Control;
			this.wcProfileOptions.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcProfileOptions.Location = new System.Drawing.Point(281, 54);
			this.wcProfileOptions.Name = "wcProfileOptions";
			this.wcProfileOptions.Size = new System.Drawing.Size(495, 312);
			this.wcProfileOptions.TabIndex = 0;
			this.wsACWait.Buttons = WizardButtons.Cancel;
			this.wsACWait.ConfirmCancel = true;
			this.wsACWait.Content = this.wcWaitCreateAccount;
			this.wsACWait.Next = this.wsACCompleteOK;
			this.wcWaitCreateAccount.BackColor = global::System.Drawing.SystemColors.Control;
			this.wcWaitCreateAccount.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitCreateAccount.Location = new System.Drawing.Point(297, 17);
			this.wcWaitCreateAccount.Name = "wcWaitCreateAccount";
			this.wcWaitCreateAccount.Size = new System.Drawing.Size(495, 312);
			this.wcWaitCreateAccount.TabIndex = 0;
			this.wcWaitCreateAccount.BeginProcess += new WizardStateBagEventHandler(this.wcWaitCreateAccount_BeginProcess);
			this.wcWaitCreateAccount.EndProcess += new WizardErrorEventHandler(this.wcWaitCreateAccount_EndProcess);
			this.wsACCompleteOK.Buttons = WizardButtons.Finish;
			this.wsACCompleteOK.Content = this.wcCompleteOK;
			this.wsACCompleteNotOK.Buttons = WizardButtons.Finish;
			this.wsACCompleteNotOK.Content = this.wcCompleteNotOK;
			this.wcCompleteNotOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteNotOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteNotOK.Location = new System.Drawing.Point(825, 17);
			this.wcCompleteNotOK.Name = "wcCompleteNotOK";
			this.wcCompleteNotOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteNotOK.TabIndex = 0;
			this.wsACCompleteError.Buttons = WizardButtons.Finish;
			this.wsACCompleteError.Content = this.wcCompleteError;
		}

		#endregion
	}
}
