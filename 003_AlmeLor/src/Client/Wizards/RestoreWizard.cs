/*
 * Runs a step-by-step restore of accounts from a backup file. The start handler seeds the chosen
 * file from saved settings. Leaving the file step builds a RestoreController for that file and
 * publishes its accounts as a checklist. The wait step narrows the controller's accounts to the
 * checked ones, runs the restore and shows per-table progress, and its end handler routes to the
 * success or error page. The controller is the state these handlers share, and after the dialog
 * closes a required restart is queued on the main form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Wizards {
    public class RestoreWizard : System.ComponentModel.Component {
		private WizardBugReportControl wcEndError;
		private Gardatra.Windows.Forms.Wizards.Wizard wizard;
		private Gardatra.Windows.Forms.Wizards.WizardChooseItemsControl wcChooseAccounts;
		private WizardChooseRestoreFileControl wcChooseBackupFile;
		private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWait;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcEndOk;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsChooseFile;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsChooseAccounts;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsWait;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsEndOk;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsEndError;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Built anew each time the file step is left, and null until then. The previous one is
		/// cancelled when it is replaced, and the current one when this component is disposed.
		/// </summary>
		private AlmeLor.Client.Helpers.RestoreController restoreController;

		public RestoreWizard() : this(null) {
		}
		/// <summary>
		/// Adding this component to a non-null container ties its disposal to that container's.
		/// </summary>
		public RestoreWizard(System.ComponentModel.IContainer container) {
			//
			// Requis pour la prise en charge du Concepteur Windows.Forms
			//
			if (container != null) {
				container.Add(this);
			}
			InitializeComponent();
		}
		
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (restoreController != null) {
					// Cancels a restore that may still be running before the child controls are
					// torn down.
					restoreController.Cancel();
				}
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Texts are loaded from the message table on each call, just before the wizard is shown
		/// modally.
		/// </summary>
		public DialogResult ShowRestore(IWin32Window owner) {
			// Titles/Texts
			wizard.Title = Messages.Message[ResWizardRestore.Title];
			wcChooseAccounts.Title = Messages.Message[ResWizardRestore.AccountsTitle];
			wcChooseAccounts.Description = Messages.Message[ResWizardRestore.AccountsDescription];
			wcChooseAccounts.ListDescription = Messages.Message[ResWizardRestore.AccountsList];
			wcWait.Action = Messages.Message[ResWizardRestore.WaitAction];
			wcWait.Description = Messages.Message[ResWizardMain.PleaseWait];
			wcWait.Title = Messages.Message[ResWizardRestore.WaitTitle];
			wcEndOk.Title = Messages.Message[ResWizardRestore.OkTitle];
			wcEndOk.Description = Messages.Message[ResWizardRestore.OkDescription];
			wcEndError.Title = Messages.Message[ResWizardRestore.ErrorTitle];
			wcEndError.Description = Messages.Message[ResWizardRestore.ErrorDescription];

			DialogResult result = wizard.Show(owner);
			// The restart check runs only after the wizard has closed. BeginInvoke queues Exit on
			// the main form's message loop instead of calling it from inside this call.
			if (restoreController != null && restoreController.RestartNeeded) {
				EntryPoint.MainForm.BeginInvoke(new AlmeLor.Data.VoidDelegate(Exit));
			}
			return result;
		}

		[System.Runtime.Remoting.Messaging.OneWay]
		private void Exit() {
			EntryPoint.MainForm.Exit(true, true);
		}

		#region Private methods
		/// <summary>
		/// Writes an error log with the application state, the chosen backup file and the
		/// exception, then stores the log in the bag under BugReport. The file reads "(null)" when
		/// the bag holds none or a non-string. Any failure while logging is swallowed, so callers
		/// still go on to the error step.
		/// </summary>
		private void ReportRestoreError(WizardStateBag stateBag, Exception error) {
			try {
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "Restore");
				LogUtility.WriteState(log);
				string file = stateBag["BackupFile"] as string;
				if (file == null) {
					log.WriteMessage("Restore", "File : (null)");
				}
				else {
					log.WriteMessage("Restore", "File : " + file);
				}
				string reportName = "An error occurred while creating backup";
				log.WriteError("Restore", reportName, error);
				stateBag["BugReport"] = log;
			} catch {
			}
		}
		#endregion

		#region Events
		private void wizard_Begin(object sender, WizardEventArgs e) {
			e.StateBag["BackupFile"] = Settings.Handler["LastBackupFile"];
		}

		/// <summary>
		/// Cancelled navigation is ignored, and only leaving the file step does anything. A
		/// previous controller is cancelled, a new one is built from the chosen file, and each of
		/// its accounts is wrapped for the checklist; for example, three accounts give a
		/// three-element ItemsList. Going back and forward again rebuilds all of this from scratch.
		/// </summary>
		private void wizard_Next(object sender, WizardStepEventArgs e) {
			if (e.Cancel) {
				return;
			}
			if (e.Step == wsChooseFile) {
				if (restoreController != null) {
					restoreController.Cancel();
				}
				string backupFile = e.StateBag["BackupFile"] as string;
				restoreController = new AlmeLor.Client.Helpers.RestoreController(backupFile);
				int index = 0;
				AccountDescription[] accounts = new AccountDescription[restoreController.SelectedAccounts.Count];
				foreach (AccountInfo info in restoreController.SelectedAccounts) {
					accounts[index++] = new AccountDescription(info);
				}
				e.StateBag["ItemsList"] = accounts;
				// Force the tooltips to be reevaluated
				e.StateBag["ItemsTooltips"] = null;
			}
		}
		private void wcWait_BeginProcess(object sender, WizardStateBagEventArgs e) {
			IdedList newList = new IdedList();
			// Looks up each checked entry by its Id, which is the account's user id, in the
			// controller's own list.
			foreach (AccountDescription description in e.StateBag[wcChooseAccounts.StateBagSelectedItemsTag] as IEnumerable) {
				newList.Add(restoreController.SelectedAccounts[description.Id]);
			}
			// Replacing the contents rather than the list keeps the controller's own collection.
			// It now holds only the checked accounts, in selection order.
			restoreController.SelectedAccounts.Clear();
			foreach (AccountInfo info in newList) {
				restoreController.SelectedAccounts.Add(info);
			}
			// The handler is attached only while Restore runs. The finally block detaches it even
			// when Restore throws, so repeated runs do not stack handlers.
			restoreController.ImportTableProgress += new ImportTableProgressEventHandler(restoreController_ImportTableProgress);
			try {
				restoreController.Restore();
			}
			finally {
				restoreController.ImportTableProgress -= new ImportTableProgressEventHandler(restoreController_ImportTableProgress);
			}
		}
		
		/// <summary>
		/// With no error the wizard goes to the success page. A cancellation leaves the step as it
		/// is, and any other error is logged and shown on the error page.
		/// </summary>
		private void wcWait_EndProcess(object sender, WizardErrorEventArgs e) {
			if (e.Error == null) {
				wizard.CurrentStep = wsEndOk;
				return;
			}
			if (ExceptionUtility.IsCanceled(e.Error)) {
				return;
			}
			ReportRestoreError(e.StateBag, e.Error);
			wizard.CurrentStep = wsEndError;
		}
		
		/// <summary>
		/// Errors raised by the wizard itself take the same log-and-show path.
		/// </summary>
		private void wizard_Error(object sender, WizardErrorEventArgs e) {
			ReportRestoreError(e.StateBag, e.Error);
			wizard.CurrentStep = wsEndError;
		}

		/// <summary>
		/// Builds the progress text from the account name, the table name and a percentage. For
		/// example, progress 0.421 gives ceil(42.1) = 43, which shows as "43%".
		/// </summary>
		private void restoreController_ImportTableProgress(object sender, ImportTableProgressEventArgs e) {
			wcWait.Action = string.Format(
				"Restoring {0}...\n{1} ({2})",
				AccountHelper.GetAccountDisplayName(e.Account),
				GetTableDisplayName(e.TableName),
				GetPercentDisplayValue(
					(int)Math.Ceiling(e.Progress.CurrentProgress * 100)
					)
				);
		}

		/// <summary>
		/// A negative value, such as progress -1 giving -100, reads "copying" instead of a
		/// percentage.
		/// </summary>
		private string GetPercentDisplayValue(int percent) {
			if (percent < 0) {
				return "copying";
			}
			return percent.ToString() + "%";
		}

		/// <summary>
		/// Keeps the part before the first dash, so "Photos-2" shows as "Photos". A name without a
		/// dash is returned whole.
		/// </summary>
		private string GetTableDisplayName(string tableName) {
			string[] names = tableName.Split('-');
			if (names.Length == 0) {
				return "(no name)";
			}
			return names[0];

		}
		#endregion

		#region Designer
		/// <summary>
		/// Steps are chained file, accounts, wait, success. The error step has no incoming link and
		/// is reached only by setting CurrentStep. The wait step shows no buttons.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.wcChooseAccounts = new Gardatra.Windows.Forms.Wizards.WizardChooseItemsControl(this.components);
			this.wcChooseBackupFile = new WizardChooseRestoreFileControl(this.components);
			this.wcEndError = new WizardBugReportControl(this.components);
			this.wizard = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsChooseFile = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsChooseAccounts = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsWait = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsEndOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEndOk = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsEndError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWait = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			//
			// wcChooseAccounts
			//
			this.wcChooseAccounts.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseAccounts.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseAccounts.Location = new System.Drawing.Point(17, 17);
			this.wcChooseAccounts.Name = "wcChooseAccounts";
			this.wcChooseAccounts.Size = new System.Drawing.Size(495, 312);
			this.wcChooseAccounts.TabIndex = 0;
			this.wcChooseAccounts.EnableEmptySelection = false;
			//
			// wcChooseBackupFile
			//
			this.wcChooseBackupFile.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseBackupFile.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseBackupFile.Location = new System.Drawing.Point(451, 17);
			this.wcChooseBackupFile.Name = "wcChooseBackupFile";
			this.wcChooseBackupFile.Size = new System.Drawing.Size(495, 312);
			this.wcChooseBackupFile.TabIndex = 0;
			//
			// wcEndError
			//
			this.wcEndError.BackColor = System.Drawing.Color.White;
			this.wcEndError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndError.Location = new System.Drawing.Point(163, 17);
			this.wcEndError.Name = "wcEndError";
			this.wcEndError.Size = new System.Drawing.Size(495, 312);
			this.wcEndError.TabIndex = 0;
			//
			// wizard
			//
			this.wizard.Steps.Add(this.wsChooseFile);
			this.wizard.Steps.Add(this.wsChooseAccounts);
			this.wizard.Steps.Add(this.wsWait);
			this.wizard.Steps.Add(this.wsEndOk);
			this.wizard.Steps.Add(this.wsEndError);
			this.wizard.Title = null;
			this.wizard.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizard_Next);
			this.wizard.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizard_Error);
			this.wizard.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizard_Begin);
			//
			// wsChooseFile
			//
			this.wsChooseFile.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsChooseFile.Content = this.wcChooseBackupFile;
			this.wsChooseFile.Next = this.wsChooseAccounts;
			//
			// wsChooseAccounts
			//
			this.wsChooseAccounts.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Previous | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsChooseAccounts.Content = this.wcChooseAccounts;
			this.wsChooseAccounts.Next = this.wsWait;
			this.wsChooseAccounts.Previous = this.wsChooseFile;
			//
			// wsWait
			//
			this.wsWait.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.None;
			this.wsWait.Content = this.wcWait;
			this.wsWait.Next = this.wsEndOk;
			//
			// wsEndOk
			//
			this.wsEndOk.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsEndOk.Content = this.wcEndOk;
			//
			// wcEndOk
			//
			this.wcEndOk.BackColor = System.Drawing.Color.White;
			this.wcEndOk.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndOk.Location = new System.Drawing.Point(271, 17);
			this.wcEndOk.Name = "wcEndOk";
			this.wcEndOk.Size = new System.Drawing.Size(495, 312);
			this.wcEndOk.TabIndex = 0;
			//
			// wsEndError
			//
			this.wsEndError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsEndError.Content = this.wcEndError;
			//
			// wcWait
			//
			this.wcWait.BackColor = System.Drawing.SystemColors.Control;
			this.wcWait.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWait.Location = new System.Drawing.Point(605, 17);
			this.wcWait.Name = "wcWait";
			this.wcWait.Size = new System.Drawing.Size(495, 312);
			this.wcWait.TabIndex = 0;
			this.wcWait.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWait_BeginProcess);
			this.wcWait.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWait_EndProcess);
		}
		#endregion

		#region AccountDescription class
		/// <summary>
		/// A checklist entry that wraps an account: ToString gives the account's display name and
		/// Id gives its user id. Equality and hashing follow the wrapped account, so two wrappers
		/// of the same account compare equal.
		/// </summary>
		private class AccountDescription : IIded {
			private AccountInfo account;

			public AccountDescription(AccountInfo account) {
				this.account = account;
			}

			public AccountInfo Account {
				get { return account; }
			}

			public Guid Id {
				get { return account.UserId; }
			}

			public override string ToString() {
				return AccountHelper.GetAccountDisplayName(account);
			}

			public override bool Equals(object obj) {
				AccountDescription description = obj as AccountDescription;
				if (description == null) {
					return false;
				}
				return account.Equals(description.Account);
			}
			public override int GetHashCode() {
				return account.GetHashCode();
			}
		}
		#endregion
	}
}
