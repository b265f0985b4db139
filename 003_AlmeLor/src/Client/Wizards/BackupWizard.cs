/*
 * Runs a five-step backup wizard: welcome, folder choice, an asynchronous wait that writes the
 * backup, and then either a success page or an error page. The Begin event stores a file path
 * built from the "BackupPath" setting under the bag key "BackupFile". The wait step backs up to
 * that path. On failure, the error log is placed in the bag as "BugReport" before the wizard
 * switches to wsEndError. ShowBackup assigns the localized text and then shows the wizard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Configuration;
using AlmeLor.Client.Helpers;
using AlmeLor.Diagnostics;


namespace AlmeLor.Client.Wizards
{
	public class BackupWizard : Component
	{
		#region Construction

		public BackupWizard()
			: this(null) { }


		/// <summary>
		/// Adding the component to a supplied container lets that container dispose it.
		/// InitializeComponent then wires the steps and handlers.
		/// </summary>
		public BackupWizard(IContainer container)
		{
			if (container != null) {
				container.Add(this);
			}

			this.InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Construction

		#region Public Instance Methods

		/// <summary>
		/// Sets the localized texts on every call. The wait description reuses a shared message
		/// from ResWizardMain.
		/// </summary>
		public DialogResult ShowBackup(IWin32Window owner)
		{
			// Titles/Texts
			this.wizard.Title = Messages.Message[ResWizardBackup.Title];
			this.wcWelcome.Title = Messages.Message[ResWizardBackup.WelcomeTitle];
			this.wcWelcome.Description = Messages.Message[ResWizardBackup.WelcomeDescription];
			this.wcWait.Action = Messages.Message[ResWizardBackup.WaitAction];
			this.wcWait.Description = Messages.Message[ResWizardMain.PleaseWait];
			this.wcWait.Title = Messages.Message[ResWizardBackup.WaitTitle];
			this.wcEndOk.Title = Messages.Message[ResWizardBackup.OkTitle];
			this.wcEndOk.Description = Messages.Message[ResWizardBackup.OkDescription];
			this.wcEndError.Title = Messages.Message[ResWizardBackup.ErrorTitle];
			this.wcEndError.Description = Messages.Message[ResWizardBackup.ErrorDescription];

			// Show
			return this.wizard.Show(owner);
		}

		#endregion Public Instance Methods

		/// <summary>
		/// Logs the backup file name, or "(null)" when the bag has none, along with the exception.
		/// The log is stored under "BugReport". Failures inside the logging are swallowed, so
		/// callers still switch to the error step.
		/// </summary>
		private void ReportBackupError(Exception error, WizardStateBag stateBag)
		{
			try {
				Log Log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "Restore");

				LogUtility.WriteState(Log);

				String FileName = stateBag["BackupFile"] as String;

				if(FileName == null) {
					Log.WriteMessage("Backup", "File : (null)");
				} else {
					Log.WriteMessage("Backup", "File : " + FileName);
				}

				String MessageError = "An error occurred while creating backup";
				Log.WriteError("Backup", MessageError, error);

				stateBag["BugReport"] = Log;
			}			catch { }
		}


		private void wizard_Begin(object sender, WizardEventArgs e)
		{
			// Runs before any step, so the wait step and the folder step start from this default
			// path.
			e.StateBag["BackupFile"] = BackupHelper.GetBackupFilePath( Settings.Handler["BackupPath"] );
		}

		/// <summary>
		/// Records LastBackupFile only after Backup returns. If Backup throws, the previous value
		/// is kept.
		/// </summary>
		private void wcWait_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			// Get parameters
			String FileName = e.StateBag["BackupFile"] as String;

			// Create backup
			BackupHelper.Backup(FileName);
			
			// Save in parameters
			Settings.Handler["LastBackupFile"] = FileName;
		}

		/// <summary>
		/// Success goes to wsEndOk. A cancellation leaves the step unchanged. Any other error is
		/// logged and the wizard shows wsEndError.
		/// </summary>
		private void wcWait_EndProcess(object sender, WizardErrorEventArgs e)
		{
			if(e.Error == null) {
				this.wizard.CurrentStep = this.wsEndOk;
			}		
			else {
				if(!Gardatra.ExceptionUtility.IsCanceled(e.Error)) {
					ReportBackupError(e.Error, e.StateBag);
					this.wizard.CurrentStep = this.wsEndError;
				}
			}
		}

		/// <summary>
		/// Handles errors raised by the wizard itself. Unlike EndProcess, it reports every error
		/// without checking for cancellation.
		/// </summary>
		private void wizard_Error(object sender, WizardErrorEventArgs e)
		{
			ReportBackupError(e.Error, e.StateBag);
			this.wizard.CurrentStep = this.wsEndError;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcWelcome;

		private Gardatra.Windows.Forms.Wizards.Wizard wizard;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcEndOk;
		private AlmeLor.Client.Wizards.WizardChooseBackupFileControl wcChooseBackupFolder;
		private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWait;
		private AlmeLor.Client.Wizards.WizardBugReportControl wcEndError; 

		private Gardatra.Windows.Forms.Wizards.WizardStep wsWelcome;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsChooseBackupFolder;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsWait;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsEndOk;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsEndError;


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wizard = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsWelcome = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsChooseBackupFolder = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseBackupFolder = new AlmeLor.Client.Wizards.WizardChooseBackupFileControl(this.components);
			this.wsWait = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWait = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsEndOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEndOk = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsEndError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEndError = new AlmeLor.Client.Wizards.WizardBugReportControl(this.components);

			this.wizard.Title = null;
			// 
			// wizard
			// 
			this.wizard.Steps.Add(this.wsWelcome);
			this.wizard.Steps.Add(this.wsChooseBackupFolder);
			this.wizard.Steps.Add(this.wsWait);
			this.wizard.Steps.Add(this.wsEndOk);
			this.wizard.Steps.Add(this.wsEndError);
			this.wizard.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizard_Error);
			this.wizard.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizard_Begin);
			// 
			// wsWelcome
			// 
			this.wsWelcome.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(9));
			this.wsWelcome.Content = this.wcWelcome;
			this.wsWelcome.Next = this.wsChooseBackupFolder;
			// 
			// wcWelcome
			// 
			this.wcWelcome.BackColor = System.Drawing.Color.White;
			this.wcWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcWelcome.Location = new System.Drawing.Point(17, 54);
			this.wcWelcome.Name = "wcWelcome";
			this.wcWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcWelcome.TabIndex = 0;
			// 
			// wsChooseBackupFolder
			// 
			this.wsChooseBackupFolder.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(13));
			this.wsChooseBackupFolder.Content = this.wcChooseBackupFolder;
			this.wsChooseBackupFolder.Next = this.wsWait;
			this.wsChooseBackupFolder.Previous = this.wsWelcome;
			// 
			// wcChooseBackupFolder
			// 
			this.wcChooseBackupFolder.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseBackupFolder.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseBackupFolder.Location = new System.Drawing.Point(17, 91);
			this.wcChooseBackupFolder.Name = "wcChooseBackupFolder";
			this.wcChooseBackupFolder.Size = new System.Drawing.Size(495, 312);
			this.wcChooseBackupFolder.TabIndex = 0;
			// 
			// wsWait
			// 
			this.wsWait.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(8));
			this.wsWait.ConfirmCancel = true;
			this.wsWait.Content = this.wcWait;
			this.wsWait.Next = this.wsEndOk;
			// 
			// wcWait
			// 
			this.wcWait.BackColor = System.Drawing.SystemColors.Control;
			this.wcWait.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWait.Location = new System.Drawing.Point(17, 17);
			this.wcWait.Name = "wcWait";
			this.wcWait.Size = new System.Drawing.Size(495, 312);
			this.wcWait.TabIndex = 0;
			this.wcWait.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWait_BeginProcess);
			this.wcWait.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWait_EndProcess);
			// 
			// wsEndOk
			// 
			this.wsEndOk.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(2));
			this.wsEndOk.Content = this.wcEndOk;
			// 
			// wcEndOk
			// 
			this.wcEndOk.BackColor = System.Drawing.Color.White;
			this.wcEndOk.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndOk.Location = new System.Drawing.Point(405, 54);
			this.wcEndOk.Name = "wcEndOk";
			this.wcEndOk.Size = new System.Drawing.Size(495, 312);
			this.wcEndOk.TabIndex = 0;
			// 
			// wsEndError
			// 
			this.wsEndError.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(2));
			this.wsEndError.Content = this.wcEndError;
			// 
			// wcEndError
			// 
			this.wcEndError.BackColor = System.Drawing.Color.White;
			this.wcEndError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndError.Location = new System.Drawing.Point(185, 91);
			this.wcEndError.Name = "wcEndError";
			this.wcEndError.Size = new System.Drawing.Size(495, 312);
			this.wcEndError.TabIndex = 0;
		}

		#endregion
	}
}
