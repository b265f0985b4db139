/*
 * Runs a program update through a four-step wizard: an update-or-remind choice, a download
 * progress step, a short install wait, and an error step that shows a bug report. Show attaches
 * handlers to the given updater while the wizard runs and detaches them afterwards. The download
 * step's background process starts the download and then blocks on an auto-reset event. That event
 * is released by the completion, download-error or install-error handler, or by a progress
 * callback after cancel. Errors captured by those handlers are read in the EndProcess handlers,
 * which pick the next step and log a report into the state bag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using Gardatra;
using Gardatra.Windows.Forms.Wizards;
using Gardatra.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Program update wizard
	/// </summary>
	public class UpdateWizard : Component
	{
		#region Variables

		/// <summary>
		/// Auto-reset, so each Set releases the single wait in wcDownloadProgress_BeginProcess.
		/// </summary>
		private AutoResetEvent downloadCompleted = new AutoResetEvent(false);
		/// <summary>
		/// Held from Paused until Resumed, so progress updates and cancel checks in the updater
		/// callbacks block while the progress control is paused.
		/// </summary>
		private object progressLock = new object();
		/// <summary>
		/// Set only by the wizard's Cancel event and read in updater callbacks, so a cancel takes
		/// effect at the next progress or install event.
		/// </summary>
		private bool cancel = false;
		/// <summary>
		/// Filled by updater error events and read when a step ends, to choose the error step and
		/// to log the exception.
		/// </summary>
		private Exception downloadError = null;
		private Exception installError = null;

		private Wizard wizard;
		private WizardWelcomeChoiceControl wcUpdateNow;
		private WizardAsyncProgressControl wcDownloadProgress;
		private WizardAsyncWaitControl wcWaitInstall;
		private WizardBugReportControl wcEndError;
		private IContainer components;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsUpdateNow;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsDownloadProgress;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsWaitInstall;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsEndError;
		/// <summary>
		/// Assigned on each Show call; the download step starts its download on this instance.
		/// </summary>
		private Gardatra.Configuration.Updater updater;

		#endregion

		#region Construction and Disposal

		/// <summary>
		/// Construction
		/// </summary>
		public UpdateWizard() : this(null)
		{
		}

		/// <summary>
		/// Construction
		/// </summary>
		public UpdateWizard(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
			// Must follow InitializeComponent, because it sets text on the controls created there.
			Initialize();
		}

		/// <summary>
		/// Dispose object
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Functions

		/// <summary>
		/// Show update wizard
		/// </summary>
		public DialogResult Show(IWin32Window parent, Updater targetUpdater)
		{
			this.updater = targetUpdater;
			this.wcUpdateNow.Description = String.Format(
				CultureInfo.InvariantCulture,
				Messages.Message[ResUpdateWizard.UpdateNowDescription],
				targetUpdater.Version);

			// Handlers are attached before the wizard opens so no updater event is missed, and the
			// finally block removes them even if Show throws.
			targetUpdater.DownloadProgress += new ProgressEventHandler(updater_DownloadProgress);
			targetUpdater.DownloadCompleted += new EventHandler(updater_DownloadCompleted);
			targetUpdater.DownloadError += new InstallErrorEventHandler(updater_DownloadError);
			targetUpdater.InstallError += new InstallErrorEventHandler(updater_InstallError);
			targetUpdater.Install += new InstallEventHandler(this.Updater_OnInstall);
			try 
			{
				return this.wizard.Show(parent);
			}
			finally
			{
				targetUpdater.DownloadProgress -= new ProgressEventHandler(updater_DownloadProgress);
				targetUpdater.DownloadCompleted -= new EventHandler(updater_DownloadCompleted);
				targetUpdater.DownloadError -= new InstallErrorEventHandler(updater_DownloadError);
				targetUpdater.InstallError -= new InstallErrorEventHandler(updater_InstallError);
				targetUpdater.Install -= new InstallEventHandler(this.Updater_OnInstall);
			}
		}

		/// <summary>
		/// Initialize wizard wontrols
		/// </summary>
		private void Initialize()
		{
			this.wizard.Title = Messages.Message[ResUpdateWizard.Title];

			this.wcUpdateNow.Title = Messages.Message[ResUpdateWizard.UpdateNowTitle];

			this.wcUpdateNow.Choice1 = Messages.Message[ResUpdateWizard.UpdateNowUpdate];
			this.wcUpdateNow.Choice2 = Messages.Message[ResUpdateWizard.UpdateNowRemindMeLater];

			this.wcDownloadProgress.Title = Messages.Message[ResUpdateWizard.DownloadTitle];
			this.wcDownloadProgress.Description = Messages.Message[ResUpdateWizard.DownloadDescription];
			this.wcDownloadProgress.Action = Messages.Message[ResUpdateWizard.DownloadAction];

			this.wcWaitInstall.Title = Messages.Message[ResUpdateWizard.InstallTitle];
			this.wcWaitInstall.Description = Messages.Message[ResUpdateWizard.InstallDescription];
			this.wcWaitInstall.Action = Messages.Message[ResUpdateWizard.InstallAction];

			this.wcEndError.Title = Messages.Message[ResUpdateWizard.EndErrorTitle];
			this.wcEndError.Description = Messages.Message[ResUpdateWizard.EndErrorDescription];
		}

		/// <summary>
		/// Report update errors
		/// </summary>
		private void ReportUpdateError(Exception e, WizardStateBag bag)
		{
			// Any failure while building the log is swallowed, in which case no BugReport entry is
			// placed in the bag.
			try
			{
				// create log
				Log log = new Log(
					Constants.GetPath(SpecialPath.LocalApplicationSettings),
					"AlmeLor",
					Log.LogType.Error,
					"AlmeLorUpdate");
				LogUtility.WriteState(log);

				// Each non-null error gets its own entry; for example, a download error with no
				// step error writes only the download message.
				if (e != null) 
				{
					string msg = "An error occurred during update.";
					log.WriteError("AlmeLorUpdate", msg, e);
				}

				if (this.downloadError != null) 
				{
					string msg = "An error occurred while downloading update.";
					log.WriteError("AlmeLorUpdate", msg, this.downloadError);
				}

				if (this.installError != null) 
				{
					string msg = "An error occurred while launching update.";
					log.WriteError("AlmeLorUpdate", msg, this.installError);
				}

				// log file to report
				bag["BugReport"] = log;
			}
			catch
			{
			}
		}

		#endregion

		#region Event Handling

		private void wcDownloadProgress_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			updater.DownloadUpdate("AlmeLor");

			// Blocks the wizard's process until a handler sets the event.
			this.downloadCompleted.WaitOne();
		}

		private void updater_DownloadProgress(object sender, ProgressEventArgs e)
		{
			lock (this.progressLock) 
			{
				// The fraction is scaled to a percentage: a CurrentProgress of 0.42 gives a
				// position of 42.
				this.wcDownloadProgress.Position = (int)(e.Progress.CurrentProgress * 100);

				if (this.cancel) 
				{
					// Signalling here lets BeginProcess return without waiting for the updater to
					// complete.
					e.Cancel = true;
					this.downloadCompleted.Set();
				}
			}
		}

		private void updater_DownloadCompleted(object sender, EventArgs e)
		{
			this.downloadCompleted.Set();
		}

		private void wizard_Next(object sender, WizardStepEventArgs e)
		{
			// Only the first step is rerouted: choice 1 goes to the download, and any other choice
			// sets no next step.
			if (e.Step == this.wsUpdateNow) 
			{
				int choice = (int)e.StateBag["WelcomeChoice"];
				if (choice == 1) 
				{
					e.NewStep = this.wsDownloadProgress;
				}
				else
				{
					e.NewStep = null;
				}
			}
		}

		private void wcDownloadProgress_EndProcess(object sender, WizardErrorEventArgs e)
		{
			// A step error or a captured download error leads to the error step, unless IsCanceled
			// reports the step error as a cancellation, in which case no step is chosen here.
			if (e.Error != null || this.downloadError != null) 
			{
				if (!ExceptionUtility.IsCanceled(e.Error)) 
				{
					ReportUpdateError(e.Error, e.StateBag);
					e.Wizard.CurrentStep = this.wsEndError;
				}
			}
			else if (this.cancel) 
			{
				// A cancel without an error ends the wizard.
				e.Wizard.CurrentStep = null;
			}
			else 
			{
				// The key is spelled "Dowloaded"; any reader of this flag must use the same
				// spelling.
				e.StateBag["Dowloaded"] = true;
				e.Wizard.CurrentStep = this.wsWaitInstall;
			}
		}

		/// <summary>
		/// Does no work beyond a one-second pause; its EndProcess then checks the install error
		/// captured by the updater handler.
		/// </summary>
		private void wcWaitInstall_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			// wait 1 sec
			Thread.Sleep(1000);
		}

		private void wcWaitInstall_EndProcess(object sender, WizardErrorEventArgs e)
		{
			// Same routing as the download step but with no cancel branch; success ends the
			// wizard.
			if (e.Error != null || this.installError != null) 
			{
				if (!ExceptionUtility.IsCanceled(e.Error)) 
				{
					ReportUpdateError(e.Error, e.StateBag);
					e.Wizard.CurrentStep = this.wsEndError;
				}
			}
			else 
			{
				e.Wizard.CurrentStep = null;
			}
		}

		private void updater_DownloadError(object sender, InstallErrorEventArgs e)
		{
			this.downloadError = e.Exception;
			this.downloadCompleted.Set();
		}

		private void updater_InstallError(object sender, InstallErrorEventArgs e)
		{
			this.installError = e.Exception;
			// An install error also releases the download wait, so an install failure during
			// DownloadUpdate ends the blocked download process.
			this.downloadCompleted.Set();
		}

		private void wizard_Cancel(object sender, WizardEventArgs e)
		{
			this.cancel = true;
		}

		private void Updater_OnInstall(object sender, InstallEventArgs e)
		{
			lock (this.progressLock) 
			{
				if (this.cancel) 
				{
					// Checked under the lock, so while progress is paused this handler waits until
					// Resumed before allowing or cancelling the install.
					e.Cancel = true;
				}
			}
		}

		private void wcDownloadProgress_Paused(object sender, EventArgs e)
		{
			// stop showing progress
			Monitor.Enter(this.progressLock);
		}

		private void wcDownloadProgress_Resumed(object sender, EventArgs e)
		{
			// show progress again
			Monitor.Exit(this.progressLock);
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// Initialize components
			//
			this.components = new Container();
			this.wizard = new Wizard(components);
			this.wsUpdateNow = new WizardStep();
			this.wcUpdateNow = new WizardWelcomeChoiceControl(components);
			this.wsDownloadProgress = new WizardStep();
			this.wcDownloadProgress = new WizardAsyncProgressControl(components);
			this.wsWaitInstall = new WizardStep();
			this.wcWaitInstall = new WizardAsyncWaitControl(components);
			this.wsEndError = new WizardStep();
			this.wcEndError = new WizardBugReportControl(components);

			//
			// wizard
			//
			this.wizard.CurrentStep = null;
			this.wizard.HelpUri = null;
			this.wizard.Steps.Add(this.wsUpdateNow);
			this.wizard.Steps.Add(this.wsDownloadProgress);
			this.wizard.Steps.Add(this.wsWaitInstall);
			this.wizard.Steps.Add(this.wsEndError);
			this.wizard.Cancel += new WizardEventHandler(this.wizard_Cancel);
			this.wizard.Next += new WizardStepEventHandler(this.wizard_Next);

			//
			// wsUpdateNow
			//
			this.wsUpdateNow.Buttons = WizardButtons.Next|WizardButtons.Cancel;
			this.wsUpdateNow.Content = wcUpdateNow;
			this.wsUpdateNow.HelpUri = null;
			this.wsUpdateNow.Next = wsDownloadProgress;

			//
			// wcUpdateNow
			//
			this.wcUpdateNow.BackColor = System.Drawing.Color.White;
			this.wcUpdateNow.Choices = 2;
			this.wcUpdateNow.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcUpdateNow.Location = new System.Drawing.Point(606, 17);
			this.wcUpdateNow.Name = "wcUpdateNow";
			this.wcUpdateNow.Size = new System.Drawing.Size(495, 312);
			this.wcUpdateNow.TabIndex = 0;
			
			//
			// wsDownloadProgress
			//
			this.wsDownloadProgress.Buttons = WizardButtons.Cancel;
			this.wsDownloadProgress.ConfirmCancel = true;
			this.wsDownloadProgress.Content = wcDownloadProgress;
			this.wsDownloadProgress.HelpUri = null;
			this.wsDownloadProgress.Next = wsWaitInstall;

			//
			// wcDownloadProgress
			//
			this.wcDownloadProgress.BackColor = System.Drawing.SystemColors.Control;
			this.wcDownloadProgress.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcDownloadProgress.Location = new System.Drawing.Point(258, 17);
			this.wcDownloadProgress.Name = "wcDownloadProgress";
			this.wcDownloadProgress.Position = 0;
			this.wcDownloadProgress.Size = new System.Drawing.Size(495, 312);
			this.wcDownloadProgress.TabIndex = 0;
			this.wcDownloadProgress.BeginProcess += new WizardStateBagEventHandler(this.wcDownloadProgress_BeginProcess);
			this.wcDownloadProgress.EndProcess += new WizardErrorEventHandler(this.wcDownloadProgress_EndProcess);
			this.wcDownloadProgress.Paused += new EventHandler(this.wcDownloadProgress_Paused);
			this.wcDownloadProgress.Resumed += new EventHandler(this.wcDownloadProgress_Resumed);

			//
			// wsWaitInstall
			//
			this.wsWaitInstall.Buttons = WizardButtons.None;
			this.wsWaitInstall.Content = wcWaitInstall;
			this.wsWaitInstall.HelpUri = null;

			//
			// wcWaitInstall
			//
			this.wcWaitInstall.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitInstall.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitInstall.Location = new System.Drawing.Point(17, 17);
			this.wcWaitInstall.Name = "wcWaitInstall";
			this.wcWaitInstall.Size = new System.Drawing.Size(495, 312);
			this.wcWaitInstall.TabIndex = 0;
			this.wcWaitInstall.BeginProcess += new WizardStateBagEventHandler(this.wcWaitInstall_BeginProcess);
			this.wcWaitInstall.EndProcess += new WizardErrorEventHandler(this.wcWaitInstall_EndProcess);
			
			//
			// wsEndError
			//
			this.wsEndError.Buttons = WizardButtons.Finish;
			this.wsEndError.Content = wcEndError;
			this.wsEndError.HelpUri = null;

			//
			// wcEndError
			//
			this.wcEndError.BackColor = System.Drawing.Color.White;
			this.wcEndError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndError.Location = new System.Drawing.Point(498, 17);
			this.wcEndError.Name = "wcEndError";
			this.wcEndError.Size = new System.Drawing.Size(495, 312);
			this.wcEndError.TabIndex = 0;
		}
		#endregion
	}
}
