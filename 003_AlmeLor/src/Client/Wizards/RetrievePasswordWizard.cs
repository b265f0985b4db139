/*
 * Guides a user through requesting a lost password by email. Show creates the controller,
 * optionally for a given account, and the start handler copies the controller's email into the
 * state bag for the entry page. The wait step normalizes the entered address, sends the request
 * and records whether mail went out. Its end handler then picks an end page: sent, not sent
 * (unknown address or unsupported version, with texts set to match), or a logged error.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Wizards {
    public class RetrievePasswordWizard : System.ComponentModel.Component {
		/// <summary>
		/// Replaced on every Show call and read by the start and wait handlers, so Show must set it
		/// before the wizard starts.
		/// </summary>
		private AlmeLor.PhotoSharing.Data.Controllers.RetrievePasswordController retrievePasswordController;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteOK;
		private WizardBugReportControl wcCompleteError;
		private Gardatra.Windows.Forms.Wizards.Wizard wizardRetrievePassword;
		private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWaitRetrievePassword;
		private WizardPasswordRetrievalControl wcRetrievePassword;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRPEmail;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRPWaitRetrieve;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRPCompleteOK;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteNotOk;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRPCompleteNotOk;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRPCompleteError;

		public RetrievePasswordWizard() : this(null) {
		}
		public RetrievePasswordWizard(System.ComponentModel.IContainer container) {
			if (container != null) {
				container.Add(this);
			}
			//
			// Requis pour la prise en charge du Concepteur Windows.Forms
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shows the wizard without a preselected account.
		/// </summary>
		public DialogResult Show(IWin32Window parent) {
			return Show(parent, null);
		}
		
		/// <summary>
		/// A null account asks the context for a general controller; otherwise the context returns
		/// one bound to that account.
		/// </summary>
		public DialogResult Show(IWin32Window parent, AccountInfo accountInfo) {
			if (accountInfo == null) {
				retrievePasswordController = Context.Current.RetrievePassword();
			}
			else {
				retrievePasswordController = Context.Current.RetrievePassword(accountInfo);
			}
			wizardRetrievePassword.Title = Messages.Message[ResWizardMain.RetrievePasswordWizard];
			wcWaitRetrievePassword.Action = Messages.Message[ResWizardMain.RetrievePasswordAction];
			wcWaitRetrievePassword.Description = Messages.Message[ResWizardMain.PleaseWait];
			wcWaitRetrievePassword.Title = Messages.Message[ResWizardMain.RetrievePasswordTitle];
			wcCompleteOK.Title = Messages.Message[ResWizardMain.RetrievePasswordOkTitle];
			wcCompleteOK.Description = Messages.Message[ResWizardMain.RetrievePasswordOkDescription];
			wcCompleteError.Title = Messages.Message[ResWizardMain.RetrievePasswordErrorTitle];
			wcCompleteError.Description = Messages.Message[ResWizardMain.RetrievePasswordErrorDescription];
			return wizardRetrievePassword.Show(parent);
		}

		#region Utility methods
		/// <summary>
		/// Logs the application state and the bag's email, formatted invariantly so that a missing
		/// value prints as empty, then the exception. It stores the log in the bag under BugReport.
		/// Logging failures are swallowed, so the error page is still shown.
		/// </summary>
		private static void ReportRetrievePasswordError(WizardStateBag bag, Exception e) {
			try {
				AlmeLor.Diagnostics.Log log = new AlmeLor.Diagnostics.Log(Configuration.Constants.GetPath(Configuration.SpecialPath.LocalApplicationSettings), "AlmeLor", AlmeLor.Diagnostics.Log.LogType.Error, "RetrievePassword");
				AlmeLor.Diagnostics.LogUtility.WriteState(log);
				log.WriteMessage("RetrievePassword", string.Format(CultureInfo.InvariantCulture, "Email : {0}", new object[]{bag["Email"]}));
				string reportName = "An error occurred while retrieving a password";
				log.WriteError("RetrievePassword", reportName, e);
				bag["BugReport"] = log;
			} catch {
			}
		}
		#endregion

		#region Events
		private void wizardRetrievePassword_Begin(object sender, WizardEventArgs e) {
			e.StateBag["Email"] = retrievePasswordController.Email;
		}
		private void wcWaitRetrievePassword_BeginProcess(object sender, WizardStateBagEventArgs e) {
			// The typed value goes through GetEmailAddress before the controller uses it.
			retrievePasswordController.Email = Gardatra.UrlUtility.GetEmailAddress((string)e.StateBag["Email"]);
			e.StateBag["MailSent"] = retrievePasswordController.Send();
		}

		/// <summary>
		/// MailSent is unboxed only when there was no error, which means BeginProcess finished and
		/// stored it. A false result shows the not-found texts on the shared not-ok page.
		/// </summary>
		private void wcWaitRetrievePassword_EndProcess(object sender, WizardErrorEventArgs e) {
			if (e.Error == null) {
				if ((bool)e.StateBag["MailSent"]) {
					wizardRetrievePassword.CurrentStep = wsRPCompleteOK;
				}
				else {
					wizardRetrievePassword.CurrentStep = wsRPCompleteNotOk;
					wcCompleteNotOk.Title = Messages.Message[ResWizardMain.RetrievePasswordNotFoundTitle];
					wcCompleteNotOk.Description = Messages.Message[ResWizardMain.RetrievePasswordNotFoundDescription];
				}
				return;
			}
			// A cancelled send leaves the wizard where it is and writes no log.
			if (Gardatra.ExceptionUtility.IsCanceled(e.Error)) {
				return;
			}
			// An unsupported-version error anywhere in the inner chain reuses the not-ok page with
			// its own texts instead of going to the error page.
			if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.VersionNoLongerSupportedException))) {
					wizardRetrievePassword.CurrentStep = wsRPCompleteNotOk;
					wcCompleteNotOk.Title = Messages.Message[ResWizardMain.RetrievePasswordUnsupportedVersionTitle];
					wcCompleteNotOk.Description = Messages.Message[ResWizardMain.RetrievePasswordUnsupportedVersionDescription];
				return;
			}
			ReportRetrievePasswordError(e.StateBag, e.Error);
			wizardRetrievePassword.CurrentStep = wsRPCompleteError;
		}

		/// <summary>
		/// Errors raised by the wizard itself are logged and shown on the error page.
		/// </summary>
		private void wizardRetrievePassword_Error(object sender, WizardErrorEventArgs e) {
			ReportRetrievePasswordError(e.StateBag, e.Error);
			wizardRetrievePassword.CurrentStep = wsRPCompleteError;
		}
		#endregion

		#region Designer
		/// <summary>
		/// Steps are chained email, wait, success. The not-ok and error pages have no incoming
		/// links and are reached only through CurrentStep. The wait step offers only Cancel and
		/// asks the user to confirm it.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wcCompleteError = new WizardBugReportControl(this.components);
			this.wizardRetrievePassword = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsRPEmail = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcRetrievePassword = new WizardPasswordRetrievalControl(this.components);
			this.wsRPWaitRetrieve = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitRetrievePassword = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsRPCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsRPCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcCompleteNotOk = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsRPCompleteNotOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
			//
			// wcCompleteOK
			//
			this.wcCompleteOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteOK.Location = new System.Drawing.Point(17, 17);
			this.wcCompleteOK.Name = "wcCompleteOK";
			this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteOK.TabIndex = 0;
			//
			// wcCompleteError
			//
			this.wcCompleteError.BackColor = System.Drawing.Color.White;
			this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteError.Location = new System.Drawing.Point(473, 17);
			this.wcCompleteError.Name = "wcCompleteError";
			this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteError.TabIndex = 0;
			//
			// wizardRetrievePassword
			//
			this.wizardRetrievePassword.Steps.Add(this.wsRPEmail);
			this.wizardRetrievePassword.Steps.Add(this.wsRPWaitRetrieve);
			this.wizardRetrievePassword.Steps.Add(this.wsRPCompleteOK);
			this.wizardRetrievePassword.Steps.Add(this.wsRPCompleteError);
			this.wizardRetrievePassword.Steps.Add(this.wsRPCompleteNotOk);
			this.wizardRetrievePassword.Title = null;
			this.wizardRetrievePassword.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardRetrievePassword_Error);
			this.wizardRetrievePassword.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardRetrievePassword_Begin);
			//
			// wsRPEmail
			//
			this.wsRPEmail.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Previous | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsRPEmail.Content = this.wcRetrievePassword;
			this.wsRPEmail.Next = this.wsRPWaitRetrieve;
			//
			// wcRetrievePassword
			//
			this.wcRetrievePassword.BackColor = System.Drawing.SystemColors.Control;
			this.wcRetrievePassword.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcRetrievePassword.Location = new System.Drawing.Point(610, 17);
			this.wcRetrievePassword.Name = "wcRetrievePassword";
			this.wcRetrievePassword.Size = new System.Drawing.Size(495, 312);
			this.wcRetrievePassword.TabIndex = 0;
			this.wcRetrievePassword.Title = "Retrieve your password";
			//
			// wsRPWaitRetrieve
			//
			this.wsRPWaitRetrieve.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsRPWaitRetrieve.ConfirmCancel = true;
			this.wsRPWaitRetrieve.Content = this.wcWaitRetrievePassword;
			this.wsRPWaitRetrieve.Next = this.wsRPCompleteOK;
			//
			// wcWaitRetrievePassword
			//
			this.wcWaitRetrievePassword.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitRetrievePassword.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitRetrievePassword.Location = new System.Drawing.Point(297, 17);
			this.wcWaitRetrievePassword.Name = "wcWaitRetrievePassword";
			this.wcWaitRetrievePassword.Size = new System.Drawing.Size(495, 312);
			this.wcWaitRetrievePassword.TabIndex = 0;
			this.wcWaitRetrievePassword.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitRetrievePassword_BeginProcess);
			this.wcWaitRetrievePassword.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitRetrievePassword_EndProcess);
			//
			// wsRPCompleteOK
			//
			this.wsRPCompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsRPCompleteOK.Content = this.wcCompleteOK;
			//
			// wsRPCompleteError
			//
			this.wsRPCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsRPCompleteError.Content = this.wcCompleteError;
			//
			// wcCompleteNotOk
			//
			this.wcCompleteNotOk.BackColor = System.Drawing.Color.White;
			this.wcCompleteNotOk.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteNotOk.Location = new System.Drawing.Point(766, 21);
			this.wcCompleteNotOk.Name = "wcCompleteNotOk";
			this.wcCompleteNotOk.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteNotOk.TabIndex = 0;
			//
			// wsRPCompleteNotOk
			//
			this.wsRPCompleteNotOk.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsRPCompleteNotOk.Content = this.wcCompleteNotOk;
		}
		#endregion
    }
}
