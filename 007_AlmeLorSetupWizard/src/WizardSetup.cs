/*
 * Runs the application's setup as one of two Windows Forms wizards: a full setup wizard with
 * licence, setup type, folder, firewall and autostart steps, and a shorter update wizard. Show
 * builds a Tasks object from "install.xml", checks the version, subscribes to file-copy progress
 * and opens the wizard chosen by the update flag. The initializing step checks permissions and
 * running instances while impersonating, and the install step turns state-bag values into Tasks
 * settings and runs the install actions. The end-of-process, finish and cancel handlers pick the
 * closing step and call FinalizeSetup. The tasks, update and impersonated fields are shared by
 * every handler and are set in Show before either wizard opens.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Net;
using Gardatra.Net.Configuration;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

namespace AlmeLor.SetupWizard
{
    /// <summary>
    /// Provides the visual component for the AlmeLor application setup.
    /// </summary>
    public class WizardSetup : Component
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Designer code
        /// <summary>
        /// Chains to the container constructor with null, so the component is not added to any
        /// designer container.
        /// </summary>
        public WizardSetup(): this(null)
        {
        }

        /// <summary>
        /// The wizard controls are built first and the localized texts are applied after them, so
        /// the texts replace the literal titles set in InitializeComponent.
        /// </summary>
        public WizardSetup(System.ComponentModel.IContainer container)
        {
            if (container != null)
            {
                ///
                /// Required for Windows.Forms Class Composition Designer support
                ///
                container.Add(this);
            }

            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            //
            // Initialize
            //
            this.Initialize();
        }

        /// <summary>
        /// Applies the localized texts to the wizard controls.
        /// </summary>
        private void Initialize()
        {
            // Each text comes from the Messages table. Because this runs after
            // InitializeComponent, literals such as "AlmeLor Setup" are replaced here.
            this.wizard.Title = Messages.Message[ResInstaller.Name];
            this.wcAcceptLicence.Title = Messages.Message[ResWizardAcceptLicence.Title];
            this.wcInitializing.Title = Messages.Message[ResWizardSteps.InitializingTitle];
            this.wcInitializing.Description = Messages.Message[ResWizardSteps.InitializingDescription];
            this.wcInitializing.Action = Messages.Message[ResWizardSteps.InitializingAction];
            this.wcChooseType.Title = Messages.Message[ResWizardSteps.ChooseTypeTitle];
            this.wcChooseType.Details = Messages.Message[ResWizardSteps.ChooseTypeDetails];
            this.wcChooseType.Choice1 = Messages.Message[ResWizardSteps.ChooseTypeStandard];
            this.wcChooseType.Choice2 = Messages.Message[ResWizardSteps.ChooseTypeAdvanced];
            this.wcChooseType.Description = Messages.Message[ResWizardSteps.ChooseTypeDescription];
            this.wcAutostartAtLogon.Title = Messages.Message[ResWizardSteps.AutostartAtLogonTitle];
            this.wcAutostartAtLogon.Details = Messages.Message[ResWizardSteps.AutostartAtLogonDetails];
            this.wcAutostartAtLogon.ValidationText = Messages.Message[ResWizardSteps.AutostartAtLogonText];
            this.wcCheckFirewall.Title = Messages.Message[ResWizardSteps.CheckFirewallTitle];
            this.wcCheckFirewall.Details = Messages.Message[ResWizardSteps.CheckFirewallDetails];
            this.wcCheckFirewall.ValidationText = Messages.Message[ResWizardSteps.CheckFirewallText];
            this.wcInstall.Title = Messages.Message[ResWizardSteps.InstallTitle];
            this.wcInstall.Action = Messages.Message[ResWizardSteps.InstallAction];
            this.wcInstall.Description = Messages.Message[ResWizardSteps.InitializingDescription];
            this.wcEndOk.Title = Messages.Message[ResWizardSteps.EndOkTitle];
            this.wcEndOk.Description = Messages.Message[ResWizardSteps.EndOkDescription];
            this.wcEndOk.Option = Messages.Message[ResWizardSteps.EndOkStart];
            this.wcEndNotOk.Title = Messages.Message[ResWizardSteps.EndNotOkTitle];
            this.wcEndNotOk.Description = Messages.Message[ResWizardSteps.EndNotOkDescription];
            this.wcEndNotOk.Option = Messages.Message[ResWizardSteps.EndNotOkInformation];
            this.wcEndError.Title = Messages.Message[ResWizardSteps.EndErrorTitle];
            this.wcEndError.Description = Messages.Message[ResWizardSteps.EndErrorDescription];
            this.wcEndError.Option = Messages.Message[ResWizardSteps.EndErrorReport];
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed members are released only on an explicit Dispose; the base class is called
            // in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                // tasks is set to null after disposal, so a second Dispose call skips it.
                if (tasks != null)
                {
                    tasks.Dispose();
                    tasks = null;
                }
            }
            base.Dispose( disposing );
        }
        
        #endregion
        #region Design controls

        /// <summary>
		/// Shows the setup wizard, or the update wizard when updating an existing installation.
		/// </summary>
		/// <param name="parent">
		/// A <see cref="Form"/> that represents the form to use as the top level window.
		/// </param>
		/// <param name="updateInstall">
		/// Whether the update wizard is shown instead of the full setup wizard.
		/// </param>
		/// <param name="isImpersonated">
		/// Whether the setup runs impersonated.
		/// </param>
		/// <returns>
		/// A <see cref="DialogResult"/> that indicates how the wizard was closed.
		/// </returns>
        public DialogResult Show(Form parent, bool updateInstall, bool isImpersonated)
        {
            // Stays Cancel when the version check fails or a SecurityException escapes the wizard.
            DialogResult result = DialogResult.Cancel;
            this.impersonated = isImpersonated;

            try
            {
                if (updateInstall)
                {
                    // For an update, the isImpersonated argument is replaced by whether the
                    // desktop process runs in the current session. If it does not, impersonated
                    // becomes true.
                    impersonated = !Gardatra.Processes.Process.Desktop.InCurrentSession;
                }
            }
            catch
            {
                // Any failure of that check counts as impersonated, which hides the launch option
                // and stops the application from being launched at the end.
                impersonated = true;
            }

            try
            {
                // The Tasks instance lives only for the duration of this call; every wizard
                // handler reads it through this field.
                this.tasks = new Tasks("install.xml");

                // Stops before any wizard is shown and names the application in the message.
                if (!this.tasks.CheckVersion())
                {
                    MessageBox.Show(parent, String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMessage.MoreRecentVersionError], tasks.ApplicationName), Messages.Message[ResInstaller.Name]);
                    return DialogResult.Cancel;
                }

                // Subscribed before the wizard opens so copy progress reaches the install step's
                // progress control.
                this.tasks.FileCopy += new TaskFileCopyEventHandler(this.tasks_FileCopy);

                // Read by the end-of-process handlers to decide whether to move the full wizard or
                // the update wizard.
                this.update = updateInstall;

                if (updateInstall)
                {
                    result = this.updateWizard.Show(parent);
                }
                else
                {
                    result = this.wizard.Show(parent);
                }

                // Removes the progress handler once the modal wizard has closed.
                this.tasks.FileCopy -= new TaskFileCopyEventHandler(this.tasks_FileCopy);
            }
            catch (SecurityException)
            {
            }

            // Cleared on every path that reaches here, including after a caught SecurityException.
            this.tasks = null;
            return result;
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizard = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsInitializing = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcInitializing = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
            this.wsAcceptLicence = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcAcceptLicence = new WizardAcceptLicenseControl(this.components);
            this.wsChooseType = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcChooseType = new Gardatra.Windows.Forms.Wizards.WizardChoiceControl(this.components);
            this.wsInstall = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcInstall = new Gardatra.Windows.Forms.Wizards.WizardAsyncProgressControl(this.components);
            this.wsEndOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcEndOk = new Gardatra.Windows.Forms.Wizards.WizardWelcomeCheckControl(this.components);
            this.wsChooseFolder = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcChooseFolder = new WizardChooseFolderControl(this.components);
            this.wsConfigureFirewall = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcConfigureFirewall = new WizardConfigureFirewallControl(this.components);
            this.wsAutostartAtLogon = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcAutostartAtLogon = new Gardatra.Windows.Forms.Wizards.WizardCheckControl(this.components);
            this.wsCheckFirewall = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcCheckFirewall = new Gardatra.Windows.Forms.Wizards.WizardCheckControl(this.components);
            this.wsEndNotOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcEndNotOk = new Gardatra.Windows.Forms.Wizards.WizardWelcomeCheckControl(this.components);
            this.wsEndError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcEndError = new Gardatra.Windows.Forms.Wizards.WizardWelcomeCheckControl(this.components);
            this.updateWizard = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsUpdateInitializing = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsUpdateInstall = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsUpdateEndError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsUpdateEndOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
            // 
            // wizard
            // 
            this.wizard.ShowInTaskbar = true;
            this.wizard.Steps.Add(this.wsInitializing);
            this.wizard.Steps.Add(this.wsAcceptLicence);
            this.wizard.Steps.Add(this.wsChooseType);
            this.wizard.Steps.Add(this.wsChooseFolder);
            this.wizard.Steps.Add(this.wsConfigureFirewall);
            this.wizard.Steps.Add(this.wsAutostartAtLogon);
            this.wizard.Steps.Add(this.wsCheckFirewall);
            this.wizard.Steps.Add(this.wsInstall);
            this.wizard.Steps.Add(this.wsEndOk);
            this.wizard.Steps.Add(this.wsEndNotOk);
            this.wizard.Steps.Add(this.wsEndError);
            this.wizard.Title = "AlmeLor Setup";
            this.wizard.Cancel += new WizardEventHandler(this.wizard_Cancel);
            this.wizard.Finish += new WizardEventHandler(this.wizard_Finish);
            this.wizard.Next += new WizardStepEventHandler(this.wizard_Next);
            this.wizard.Error += new WizardErrorEventHandler(this.wizard_Error);
            this.wizard.Begin += new WizardEventHandler(this.wizard_Begin);
            // 
            // wsInitializing
            // 
            this.wsInitializing.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsInitializing.Content = this.wcInitializing;
            this.wsInitializing.Next = this.wsAcceptLicence;
            // 
            // wcInitializing
            // 
            this.wcInitializing.BackColor = System.Drawing.SystemColors.Control;
            this.wcInitializing.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcInitializing.Location = new System.Drawing.Point(100, 17);
            this.wcInitializing.Name = "wcInitializing";
            this.wcInitializing.Size = new System.Drawing.Size(495, 312);
            this.wcInitializing.TabIndex = 0;
            this.wcInitializing.BeginProcess += new WizardStateBagEventHandler(this.wcInitializing_BeginProcess);
            this.wcInitializing.EndProcess += new WizardErrorEventHandler(this.wcInitializing_EndProcess);
            // 
            // wsAcceptLicence
            // 
            this.wsAcceptLicence.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsAcceptLicence.Content = this.wcAcceptLicence;
            this.wsAcceptLicence.Next = this.wsChooseType;
            // 
            // wcAcceptLicence
            // 
            this.wcAcceptLicence.BackColor = System.Drawing.SystemColors.Control;
            this.wcAcceptLicence.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcAcceptLicence.Location = new System.Drawing.Point(1127, 54);
            this.wcAcceptLicence.Name = "wcAcceptLicence";
            this.wcAcceptLicence.Size = new System.Drawing.Size(495, 312);
            this.wcAcceptLicence.TabIndex = 0;
            this.wcAcceptLicence.Title = "AlmeLor End-User License Agreement";
            // 
            // wsChooseType
            // 
            this.wsChooseType.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsChooseType.Content = this.wcChooseType;
            this.wsChooseType.Next = this.wsInstall;
            this.wsChooseType.Previous = this.wsAcceptLicence;
            // 
            // wcChooseType
            // 
            this.wcChooseType.BackColor = System.Drawing.SystemColors.Control;
            this.wcChooseType.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcChooseType.Choices = 2;
            this.wcChooseType.Location = new System.Drawing.Point(1001, 54);
            this.wcChooseType.Name = "wcChooseType";
            this.wcChooseType.Size = new System.Drawing.Size(495, 312);
            this.wcChooseType.TabIndex = 0;
            // 
            // wsInstall
            // 
            this.wsInstall.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsInstall.Content = this.wcInstall;
            this.wsInstall.Next = this.wsEndOk;
            // 
            // wcInstall
            // 
            this.wcInstall.BackColor = System.Drawing.SystemColors.Control;
            this.wcInstall.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcInstall.Location = new System.Drawing.Point(216, 17);
            this.wcInstall.Name = "wcInstall";
            this.wcInstall.Position = 0;
            this.wcInstall.Size = new System.Drawing.Size(495, 312);
            this.wcInstall.TabIndex = 0;
            this.wcInstall.BeginProcess += new WizardStateBagEventHandler(this.wcInstall_BeginProcess);
            this.wcInstall.EndProcess += new WizardErrorEventHandler(this.wcInstall_EndProcess);
            // 
            // wsEndOk
            // 
            this.wsEndOk.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsEndOk.Content = this.wcEndOk;
            // 
            // wcEndOk
            // 
            this.wcEndOk.BackColor = System.Drawing.Color.White;
            this.wcEndOk.ImageResource = "AlmeLor.SetupWizard.Resources.WizardLeft.png, SetupWizard";
            this.wcEndOk.Location = new System.Drawing.Point(17, 91);
            this.wcEndOk.Name = "wcEndOk";
            this.wcEndOk.OptionChecked = true;
            this.wcEndOk.Size = new System.Drawing.Size(495, 312);
            this.wcEndOk.TabIndex = 0;
            this.wcEndOk.UpdateControls += new WizardStateBagEventHandler(this.wcEndOk_UpdateControls);
            // 
            // wsChooseFolder
            // 
            this.wsChooseFolder.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsChooseFolder.Content = this.wcChooseFolder;
            this.wsChooseFolder.Next = this.wsConfigureFirewall;
            this.wsChooseFolder.Previous = this.wsChooseType;
            // 
            // wcChooseFolder
            // 
            this.wcChooseFolder.BackColor = System.Drawing.SystemColors.Control;
            this.wcChooseFolder.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcChooseFolder.Description = "Choose folders for the AlmeLor application and for the photo storage";
            this.wcChooseFolder.Location = new System.Drawing.Point(854, 17);
            this.wcChooseFolder.Name = "wcChooseFolder";
            this.wcChooseFolder.Size = new System.Drawing.Size(495, 312);
            this.wcChooseFolder.TabIndex = 0;
            this.wcChooseFolder.Title = "Select folders";
            // 
            // wsConfigureFirewall
            // 
            this.wsConfigureFirewall.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsConfigureFirewall.Content = this.wcConfigureFirewall;
            this.wsConfigureFirewall.Next = this.wsAutostartAtLogon;
            this.wsConfigureFirewall.Previous = this.wsChooseFolder;
            // 
            // wcConfigureFirewall
            // 
            this.wcConfigureFirewall.BackColor = System.Drawing.SystemColors.Control;
            this.wcConfigureFirewall.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcConfigureFirewall.Description = "Configure your P2P connection settings below";
            this.wcConfigureFirewall.Location = new System.Drawing.Point(114, 91);
            this.wcConfigureFirewall.Name = "wcConfigureFirewall";
            this.wcConfigureFirewall.Size = new System.Drawing.Size(495, 312);
            this.wcConfigureFirewall.TabIndex = 0;
            this.wcConfigureFirewall.Title = "Configure your connection";
            // 
            // wsAutostartAtLogon
            // 
            this.wsAutostartAtLogon.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsAutostartAtLogon.Content = this.wcAutostartAtLogon;
            this.wsAutostartAtLogon.Next = this.wsInstall;
            this.wsAutostartAtLogon.Previous = this.wsConfigureFirewall;
            // 
            // wcAutostartAtLogon
            // 
            this.wcAutostartAtLogon.BackColor = System.Drawing.SystemColors.Control;
            this.wcAutostartAtLogon.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcAutostartAtLogon.Location = new System.Drawing.Point(311, 17);
            this.wcAutostartAtLogon.Name = "wcAutostartAtLogon";
            this.wcAutostartAtLogon.Size = new System.Drawing.Size(495, 312);
            this.wcAutostartAtLogon.StateBagCheckTag = "AutostartAtLogon";
            this.wcAutostartAtLogon.TabIndex = 0;
            // 
            // wsCheckFirewall
            // 
            this.wsCheckFirewall.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsCheckFirewall.Content = this.wcCheckFirewall;
            this.wsCheckFirewall.Next = this.wsInstall;
            this.wsCheckFirewall.Previous = this.wsChooseType;
            // 
            // wcCheckFirewall
            // 
            this.wcCheckFirewall.BackColor = System.Drawing.SystemColors.Control;
            this.wcCheckFirewall.BannerResource = "AlmeLor.SetupWizard.Resources.WizardTop.png, SetupWizard";
            this.wcCheckFirewall.Location = new System.Drawing.Point(868, 54);
            this.wcCheckFirewall.Name = "wcCheckFirewall";
            this.wcCheckFirewall.Size = new System.Drawing.Size(495, 312);
            this.wcCheckFirewall.StateBagCheckTag = "ConfigureFirewall";
            this.wcCheckFirewall.TabIndex = 0;
            // 
            // wsEndNotOk
            // 
            this.wsEndNotOk.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsEndNotOk.Content = this.wcEndNotOk;
            // 
            // wcEndNotOk
            // 
            this.wcEndNotOk.BackColor = System.Drawing.Color.White;
            this.wcEndNotOk.ImageResource = "AlmeLor.SetupWizard.Resources.WizardLeft.png, SetupWizard";
            this.wcEndNotOk.Location = new System.Drawing.Point(265, 91);
            this.wcEndNotOk.Name = "wcEndNotOk";
            this.wcEndNotOk.OptionChecked = true;
            this.wcEndNotOk.Size = new System.Drawing.Size(495, 312);
            this.wcEndNotOk.TabIndex = 0;
            // 
            // wsEndError
            // 
            this.wsEndError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsEndError.Content = this.wcEndError;
            // 
            // wcEndError
            // 
            this.wcEndError.BackColor = System.Drawing.Color.White;
            this.wcEndError.ImageResource = "AlmeLor.SetupWizard.Resources.WizardLeft.png, SetupWizard";
            this.wcEndError.Location = new System.Drawing.Point(760, 54);
            this.wcEndError.Name = "wcEndError";
            this.wcEndError.OptionChecked = true;
            this.wcEndError.Size = new System.Drawing.Size(495, 312);
            this.wcEndError.TabIndex = 0;
            // 
            // updateWizard
            // 
            this.updateWizard.Steps.Add(this.wsUpdateInitializing);
            this.updateWizard.Steps.Add(this.wsUpdateInstall);
            this.updateWizard.Steps.Add(this.wsUpdateEndError);
            this.updateWizard.Steps.Add(this.wsUpdateEndOk);
            this.updateWizard.Title = null;
            this.updateWizard.Cancel += new WizardEventHandler(this.updateWizard_Cancel);
            this.updateWizard.Finish += new WizardEventHandler(this.updateWizard_Finish);
            this.updateWizard.Error += new WizardErrorEventHandler(this.updateWizard_Error);
            this.updateWizard.Begin += new WizardEventHandler(this.updateWizard_Begin);
            // 
            // wsUpdateInitializing
            // 
            this.wsUpdateInitializing.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsUpdateInitializing.ConfirmCancel = true;
            this.wsUpdateInitializing.Content = this.wcInitializing;
            this.wsUpdateInitializing.Next = this.wsUpdateInstall;
            // 
            // wsUpdateInstall
            // 
            this.wsUpdateInstall.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsUpdateInstall.ConfirmCancel = true;
            this.wsUpdateInstall.Content = this.wcInstall;
            this.wsUpdateInstall.Previous = this.wsUpdateInitializing;
            // 
            // wsUpdateEndError
            // 
            this.wsUpdateEndError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsUpdateEndError.Content = this.wcEndError;
            // 
            // wsUpdateEndOk
            // 
            this.wsUpdateEndOk.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsUpdateEndOk.Content = this.wcEndOk;
        }
		#endregion
		#region Wizard events

        /// <summary>
        /// Runs the initializing step, which both wizards share through wcInitializing. The step
        /// signals failure by throwing.
        /// </summary>
        private void wcInitializing_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            try
            {
                // Failures here are ignored, so the checks below still run without a parent
                // window.
                this.tasks.SetParentWindow(e.Wizard.CurrentStep.Content.ParentForm);
            }
            catch
            {
            }

            // The checks run under the Tasks identity. Undo in the finally block restores the
            // caller's identity even when a check throws.
            WindowsImpersonationContext context = this.tasks.Identity.Impersonate();

            try
            {
                // A permission failure is reported as a SecurityException with a localized
                // message.
                if (!tasks.CheckPermissions())
                    throw new SecurityException(Messages.Message[ResException.InsufficientPermissions]);

                // A running instance is reported as an InvalidOperationException.
                if (!tasks.CheckInstance())
                    throw new InvalidOperationException(Messages.Message[ResException.InstancesRunning]);
            }
            finally
            {
                context.Undo();
            }
        }

        /// <summary>
        /// On success, moves the full wizard to the licence step or the update wizard to its
        /// install step. Errors that are neither a cancel nor a CryptographicException are reported
        /// and lead to the error end step. Any other error is reported as a cancel and leaves the
        /// current step unchanged.
        /// </summary>
        private void wcInitializing_EndProcess(object sender, WizardErrorEventArgs e)
        {
            if (e.Error == null)
            {
                if (!this.update)
                {
                    wizard.CurrentStep = wsAcceptLicence;
                }
                else
                {
                    updateWizard.CurrentStep = wsUpdateInstall;
                }
            }
            else if (!ExceptionUtility.IsCanceled(e.Error) && (!(e.Error is CryptographicException)))
            {
                // A CryptographicException takes the cancel branch below instead of this one.
                tasks.ReportError(e.Error);
                if (this.update)
                {
                    this.updateWizard.CurrentStep = wsUpdateEndError;
                }
                else
                {
                    wizard.CurrentStep = wsEndError;
                }
            }
            else
            {
                tasks.ReportCancel();
            }
        }

        /// <summary>
        /// Performs the install from the values in the state bag. It runs under the Tasks identity
        /// and restores the caller's identity in the finally block.
        /// </summary>
        private void wcInstall_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            WindowsImpersonationContext context = this.tasks.Identity.Impersonate();

            try
            {
                Wizard.CoInitialize();

                WizardStateBag stateBag = e.StateBag;

                // A missing StandardChoice is treated as 2, the same value that sends wizard_Next
                // to folder selection. Missing keep or auto flags count as true.
                int standardChoice = stateBag["StandardChoice"] != null ? (int)stateBag["StandardChoice"] : 2;
                bool keepConfiguration = stateBag["KeepConfiguration"] == null || (bool)stateBag["KeepConfiguration"];
                bool autoConfiguration = stateBag["AutoConfiguration"] == null || (bool)stateBag["AutoConfiguration"];
                bool configureFirewall;
                // With choice 2 the firewall flag comes from EnableFirewall, otherwise from
                // ConfigureFirewall. Both Begin handlers seed these keys as true.
                if (standardChoice == 2)
                {
                    configureFirewall = stateBag["EnableFirewall"] == null || (bool)stateBag["EnableFirewall"];
                }
                else
                {
                    configureFirewall = stateBag["ConfigureFirewall"] == null || (bool)stateBag["ConfigureFirewall"];
                }

                // These three keys are unboxed without null checks, so they depend on a Begin
                // handler having stored them. A missing AutostartAtLogon would throw.
                tasks.ProgramFolder = (string)stateBag["SelectedProgramFolder"];
                tasks.PhotosFolder = (string)stateBag["SelectedPhotosFolder"];
                tasks.AutostartAtLogon = (bool)stateBag["AutostartAtLogon"];
                // A port is overwritten only when the key is present; otherwise the Tasks value
                // stays.
                if (stateBag["InternalPort"] != null)
                    tasks.InternalPort = (int)stateBag["InternalPort"];
                if (stateBag["ExternalPort"] != null)
                    tasks.ExternalPort = (int)stateBag["ExternalPort"];

                // Records the UI choices and configuration before any file is changed.
                tasks.ReportUIChoices(standardChoice, configureFirewall, keepConfiguration, autoConfiguration);
                tasks.ReportConfiguration();

                // Existing files are removed before new ones are created, so files from a previous
                // install are not left mixed with the new set.
                tasks.RemoveFiles();
                tasks.CreateFiles();

                // Shortcuts are deleted and then recreated, so running the install again does not
                // leave duplicate shortcuts.
                tasks.SetUninstaller();
                tasks.DeleteShortcuts();
                tasks.CreateShortcuts();

                tasks.SetAutostartAtLogon();

                tasks.SetFileAssociations();

                // The firewall is only touched when the firewall's activity is Permissions.
                if (tasks.FirewallConfiguration.Activity == FirewallActivity.Permissions)
                {
                    if (standardChoice == 2)
                    {
                        // With choice 2, keepConfiguration leaves the existing firewall settings
                        // as they are.
                        if (!keepConfiguration)
                        {
                            tasks.SetFirewallConfiguration(configureFirewall);
                        }
                    }
                    else
                    {
                        // The other choice compares the wanted state with the existing rules.
                        // Example: two permissions, one enabled, gives permissionsEnabled = true.
                        // If configureFirewall is true nothing changes; if false, the
                        // configuration is set to false. With no permissions, firstPermission
                        // forces a set.
                        FirewallPermissionCollection permissions = tasks.FirewallConfiguration.Permissions[tasks.ApplicationName];
                        bool firstPermission = permissions.Count == 0;
                        bool permissionsEnabled = false;
                        foreach (FirewallPermission permission in permissions)
                        {
                            permissionsEnabled |= permission.Enabled;
                        }
                        if (firstPermission || configureFirewall != permissionsEnabled)
                        {
                            tasks.SetFirewallConfiguration(configureFirewall);
                        }
                    }
                }

                tasks.UpdateApplicationSettings();

                // A failed encryption check throws, and wcInstall_EndProcess looks for a
                // CryptographicException with HasInnerType.
                if (!tasks.CheckEncryption())
                {
                    throw new CryptographicException();
                }

                // Stops progress updates once the install actions have finished.
                tasks.FileCopy -= new TaskFileCopyEventHandler(this.tasks_FileCopy);
            }
            finally
            {
                context.Undo();
            }
        }

        /// <summary>
        /// Shows the current file name and position on the install control. Example: e.File
        /// "C:\a\b.dll" shows "b.dll" in the Copying text.
        /// </summary>
        private void tasks_FileCopy(object sender, TaskFileCopyEventArgs e)
        {
            this.wcInstall.Action = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardSteps.Copying], Path.GetFileName(e.File));
            this.wcInstall.Position = e.Position;
        }

        /// <summary>
        /// On success, the full wizard goes to wsEndOk. An impersonated update goes to
        /// wsUpdateEndOk, and any other update sets CurrentStep to null. On an error other than a
        /// cancel, the error is reported first. An update then changes step only when no
        /// CryptographicException is found. The full wizard shows wsEndNotOk for that exception and
        /// wsEndError for any other error.
        /// </summary>
        private void wcInstall_EndProcess(object sender, WizardErrorEventArgs e)
        {
            if (e.Error == null)
            {
                tasks.ReportSuccess();
                if (!this.update)
                {
                    wizard.CurrentStep = wsEndOk;
                }
                else if (this.impersonated)
                {
                    updateWizard.CurrentStep = wsUpdateEndOk;
                }
                else
                {
                    updateWizard.CurrentStep = null;
                }
            }
            else if (!ExceptionUtility.IsCanceled(e.Error))
            {
                tasks.ReportError(e.Error);
                if (update)
                {
                    if (!ExceptionUtility.HasInnerType(e.Error, typeof(CryptographicException)))
                    {
                        updateWizard.CurrentStep = wsUpdateEndError;
                    }
                }
                else
                {
                    if (ExceptionUtility.HasInnerType(e.Error, typeof(CryptographicException)))
                    {
                        wizard.CurrentStep = wsEndNotOk;
                    }
                    else
                    {
                        wizard.CurrentStep = wsEndError;
                    }
                }
            }
            else
            {
                // A cancel is reported and no end step is chosen.
                tasks.ReportCancel();
            }
        }

        /// <summary>
        /// Any error raised by the full wizard is reported and sends it to the error end step.
        /// </summary>
        private void wizard_Error(object sender, WizardErrorEventArgs e)
        {
            tasks.ReportError(e.Error);
            wizard.CurrentStep = wsEndError;
        }

        /// <summary>
        /// Same as wizard_Error, but for the update wizard.
        /// </summary>
        private void updateWizard_Error(object sender, WizardErrorEventArgs e)
        {
            tasks.ReportError(e.Error);
            updateWizard.CurrentStep = wsUpdateEndError;
        }

        /// <summary>
        /// Cancelling always finalizes with false, so the directory is never deleted on cancel.
        /// </summary>
        private void wizard_Cancel(object sender, WizardEventArgs e)
        {
            tasks.FinalizeSetup(false);
        }

        private void updateWizard_Cancel(object sender, WizardEventArgs e)
        {
            tasks.FinalizeSetup(false);
        }

        /// <summary>
        /// The WelcomeCheck checkbox means something different on each end step: on wsEndOk it
        /// launches the application, on wsEndNotOk it opens the information page, and on wsEndError
        /// it asks for directory deletion.
        /// </summary>
        private void wizard_Finish(object sender, WizardEventArgs e)
        {
            bool deleteDirectory = false;

            if (e.Step == wsEndOk)
            {
                // The application is launched only when the checkbox was ticked and the setup is
                // not impersonated.
                if ((e.StateBag["WelcomeCheck"] != null) && (bool)e.StateBag["WelcomeCheck"] && (!impersonated))
                {
                    tasks.LaunchApplication();
                }
            }
            else if (e.Step == wsEndNotOk)
            {
                bool visitInformationPage = e.StateBag["WelcomeCheck"] != null && (bool)e.StateBag["WelcomeCheck"];
                if (visitInformationPage)
                {
                    Gardatra.Net.WebBrowser.Launch(Constants.HighEncryptionInformationUrl);
                }
            }
            else if (e.Step == wsEndError)
            {
                // Only this end step can pass true to FinalizeSetup.
                deleteDirectory = e.StateBag["WelcomeCheck"] != null && (bool)e.StateBag["WelcomeCheck"];
            }

            tasks.FinalizeSetup(deleteDirectory);
        }

        /// <summary>
        /// Any finish step other than wsUpdateEndError launches the application when not
        /// impersonated. No checkbox is consulted on that path.
        /// </summary>
        private void updateWizard_Finish(object sender, WizardEventArgs e)
        {
            bool deleteDirectory = false;

            if (e.Step == wsUpdateEndError)
            {
                deleteDirectory = e.StateBag["WelcomeCheck"] != null && (bool)e.StateBag["WelcomeCheck"];
            }
            else
            {
                if (!impersonated)
                {
                    tasks.LaunchApplication();
                }
            }

            tasks.FinalizeSetup(deleteDirectory);
        }

        /// <summary>
        /// After the setup-type step, choice 2 goes to folder selection, then firewall setup,
        /// autostart and install. Another choice goes to the firewall check when the activity is
        /// Permissions, and otherwise follows the default link to install.
        /// </summary>
        private void wizard_Next(object sender, WizardStepEventArgs e)
        {
            if (e.Step == wsChooseType)
            {
                // Unboxed without a null check, so StandardChoice must be present when Next is
                // pressed on this step.
                if ((int)e.StateBag["StandardChoice"] == 2)
                {
                    e.NewStep = wsChooseFolder;
                }
                else
                {
                    if (tasks.FirewallConfiguration.Activity == FirewallActivity.Permissions)
                    {
                        e.NewStep = wsCheckFirewall;
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the state bag that the step controls and wcInstall_BeginProcess read. The firewall
        /// flags start as true.
        /// </summary>
        private void wizard_Begin(object sender, WizardEventArgs e)
        {
            e.StateBag["ApplicationName"] = tasks.ApplicationName;
            // True only when the application is not already installed.
            e.StateBag["ApplicationFirstInstall"] = !tasks.IsAlreadyInstalled;
            e.StateBag["ConfigureFirewall"] = true;
            e.StateBag["EnableFirewall"] = true;
            e.StateBag["InternalPort"] = tasks.InternalPort;
            e.StateBag["ExternalPort"] = tasks.ExternalPort;
            e.StateBag["DefaultSubFolder"] = tasks.ApplicationName;
            e.StateBag["SelectedProgramFolder"] = tasks.ProgramFolder;
            e.StateBag["SelectedPhotosFolder"] = tasks.PhotosFolder;
            e.StateBag["AutostartAtLogon"] = tasks.AutostartAtLogon;

            e.StateBag["FirewallConfiguration"] = tasks.FirewallConfiguration;
        }

        /// <summary>
        /// Same seeding as wizard_Begin, except ApplicationFirstInstall is always false.
        /// </summary>
        private void updateWizard_Begin(object sender, WizardEventArgs e)
        {
            e.StateBag["ApplicationName"] = tasks.ApplicationName;
            e.StateBag["ApplicationFirstInstall"] = false;
            e.StateBag["ConfigureFirewall"] = true;
            e.StateBag["EnableFirewall"] = true;
            e.StateBag["InternalPort"] = tasks.InternalPort;
            e.StateBag["ExternalPort"] = tasks.ExternalPort;
            e.StateBag["DefaultSubFolder"] = tasks.ApplicationName;
            e.StateBag["SelectedProgramFolder"] = tasks.ProgramFolder;
            e.StateBag["SelectedPhotosFolder"] = tasks.PhotosFolder;
            e.StateBag["AutostartAtLogon"] = tasks.AutostartAtLogon;

            e.StateBag["FirewallConfiguration"] = tasks.FirewallConfiguration;
        }
        
        /// <summary>
        /// Hides the launch checkbox when impersonated, matching the finish handlers, which do not
        /// launch in that case.
        /// </summary>
        private void wcEndOk_UpdateControls(object sender, WizardStateBagEventArgs e)
        {
            wcEndOk.OptionVisible = !this.impersonated;
        }

		#endregion

		#region Variables

        /// <summary>
        /// The full setup wizard, opened by Show when updateInstall is false.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.Wizard wizard;

        /// <summary>
        /// The step controls. wcInitializing, wcInstall, wcEndOk and wcEndError are also the
        /// content of the update wizard's steps, so their handlers serve both wizards.
        /// </summary>
        private WizardWelcomeCheckControl wcEndOk;
        private WizardWelcomeCheckControl wcEndNotOk;
        private WizardAsyncProgressControl wcInstall;
        private WizardWelcomeCheckControl wcEndError;
        private WizardChooseFolderControl wcChooseFolder;
        private WizardChoiceControl wcChooseType;
        private WizardCheckControl wcCheckFirewall;
        private WizardConfigureFirewallControl wcConfigureFirewall;
        private WizardCheckControl wcAutostartAtLogon;
        private WizardAcceptLicenseControl wcAcceptLicence;
        private WizardAsyncWaitControl wcInitializing;

        private WizardStep wsChooseType;
        private WizardStep wsInstall;
        private WizardStep wsEndOk;
        private WizardStep wsEndNotOk;
        private WizardStep wsEndError;
        private WizardStep wsChooseFolder;
        private WizardStep wsCheckFirewall;
        private WizardStep wsConfigureFirewall;
        private WizardStep wsAutostartAtLogon;
        private WizardStep wsAcceptLicence;
        private WizardStep wsInitializing;

        /// <summary>
        /// The update wizard and its four steps, which reuse the full wizard's controls.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.Wizard updateWizard;
        private WizardStep wsUpdateInitializing;
        private WizardStep wsUpdateInstall;
        private WizardStep wsUpdateEndError;
        private WizardStep wsUpdateEndOk;

        /// <summary>
        /// Set only while Show is running; the handlers assume it is not null.
        /// </summary>
        private Tasks tasks;

        /// <summary>
        /// Selects which wizard the end-of-process handlers move.
        /// </summary>
        private bool update;
        /// <summary>
        /// When true, the application is not launched at the end and the launch option is hidden.
        /// </summary>
        private bool impersonated;

		#endregion
    }
}
