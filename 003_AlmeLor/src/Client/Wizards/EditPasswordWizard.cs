/*
 * Runs a password change wizard with four steps: password entry, a wait step, and success and
 * error end steps, chained by the Next links set in InitializeComponent. Show fills the texts from
 * the message table and then opens the wizard. When the wait step starts, its BeginProcess handler
 * reads the current and new passwords from the wizard state bag and applies them through a
 * controller from the session user. EndProcess then moves to the success step, or logs the failure
 * and moves to the error step. Errors raised by the wizard itself go through the same logging and
 * the same error step.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Diagnostics;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;

#endregion

namespace AlmeLor.Client.Wizards
{
    /// <summary>

    /// Classe pour le changement de mot de passe

    /// </summary>

    public class EditPasswordWizard : System.ComponentModel.Component
    {
        #region Variables

        /// <summary>

        /// Liste de composants

        /// </summary>

        private IContainer components;

        /// <summary>

        /// Controle de l'etape de succes

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteOK;

        /// <summary>

        /// Controle de l'etape d'erreur

        /// </summary>

        private WizardBugReportControl wcCompleteError;

        /// <summary>

        /// Assistant

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.Wizard wizardChangePassword = null;

        /// <summary>

        /// Controle de specification d'un nouveau mot de passe

        /// </summary>

        private WizardChangePasswordControl wcChangePassword;

        /// <summary>

        /// Controle pour la modification du mot de passe

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWaitChangePassword;
        /// <summary>
        /// Wait step: it offers only Cancel, asks for confirmation before canceling, and hosts the
        /// control whose BeginProcess performs the change.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCPWaitChangePassword;
        /// <summary>
        /// First step, with Cancel and Next, showing the password entry control.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCPChangePassword;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCPCompleteOK;
        /// <summary>
        /// Error end step, offering only Finish; no Next link leads here, only the handlers that
        /// set CurrentStep.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCPCompleteError;

        #endregion

        #region Constructeurs

        /// <summary>

        /// Contructeur par defaut

        /// </summary>

        public EditPasswordWizard()
            : this(null)
        {

        }

        /// <summary>

        /// Constructeur

        /// </summary>

        /// <param name="container"></param>

        public EditPasswordWizard(IContainer container)
        {
            // The default constructor passes null, and then no container registration happens.
            if (container != null)
            {
                container.Add(this);
            }

            // Show dereferences the wizard and the controls created here, so this call must come
            // first.
            InitializeComponent();
        }

        /// <summary>

        /// Nettoyer les ressources utilisees

        /// </summary>

        /// <param name="disposing"></param>

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; the wizard and the content
            // controls were constructed with it, while the WizardStep objects were not.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methodes

        /// <summary>

        /// Affichage de l'assistant

        /// </summary>

        /// <param name="parent">Fenetre parente</param>

        /// <returns>Resultat de la boite de dialogue</returns>

        public DialogResult Show(IWin32Window parent)
        {
            // Texts are set on each Show rather than in InitializeComponent, so every opening
            // reads the message table as it is at that moment.
            wizardChangePassword.Title = Messages.Message[ResWizardMain.ChangePasswordWizard];
            wcWaitChangePassword.Action = Messages.Message[ResWizardMain.ChangePasswordAction];
            wcWaitChangePassword.Description = Messages.Message[ResWizardMain.PleaseWait];
            wcWaitChangePassword.Title = Messages.Message[ResWizardMain.ChangePasswordTitle];
            wcCompleteOK.Title = Messages.Message[ResWizardMain.ChangePasswordOkTitle];
            wcCompleteOK.Description = Messages.Message[ResWizardMain.ChangePasswordOkDescription];
            wcCompleteError.Title = Messages.Message[ResWizardMain.ChangePasswordErrorTitle];
            wcCompleteError.Description = Messages.Message[ResWizardMain.ChangePasswordErrorDescription];

            return wizardChangePassword.Show(parent);
        }

        /// <summary>

        /// Gerer l'erreur de changement de mot de passe

        /// </summary>

        /// <param name="e">Exception</param>

        /// <param name="bag">Parametres</param>

        private static void ReportChangePasswordError(Exception e, WizardStateBag bag)
        {
            // The empty catch discards any exception, so logging never throws out of the handlers;
            // if logging fails before the last line, the bag gets no BugReport entry.
            try
            {
                Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "ChangePassword");
                LogUtility.WriteState(log);
                // Only the password lengths are logged, never the text: a current password of
                // "abc" writes "Current password length : 3". A null or non-string entry writes
                // the invalid line instead.
                if (bag["CurrentPassword"] is string)
                {
                    log.WriteMessage("ChangePassword", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Current password length : {0}", ((string)bag["CurrentPassword"]).Length));
                }
                else
                {
                    log.WriteMessage("ChangePassword", "Current password : invalid");
                }

                if (bag["NewPassword"] is string)
                {
                    log.WriteMessage("ChangePassword", string.Format(System.Globalization.CultureInfo.InvariantCulture, "New password length : {0}", ((string)bag["NewPassword"]).Length));
                }
                else
                {
                    log.WriteMessage("ChangePassword", "New password : invalid");
                }

                string title = "An error occurred while modifying password";

                log.WriteError("ChangePassword", title, e);
                // The finished log, error included, is left in the shared state bag under
                // BugReport.
                bag["BugReport"] = log;
            }
            catch
            {

            }
        }

        #endregion

        /// <summary>

        /// Debut du changement de mot de passe

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wcWaitChangePassword_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            // A controller is requested from the current session user on each run of the wait step
            // and is not kept in a field.
            AlmeLor.PhotoSharing.Data.Controllers.EditPasswordController controller = Context.Current.Session.User.EditPassword();
            // Both keys must hold strings when the wait step begins; a value of another type makes
            // the cast throw before Apply, while null is passed on to the controller.
            controller.OldPassword = (string)e.StateBag["CurrentPassword"];
            controller.NewPassword = (string)e.StateBag["NewPassword"];

            // Exceptions from Apply are not caught here; EndProcess picks the next step from
            // e.Error.
            controller.Apply();
        }

        /// <summary>

        /// Fin du changement de mot de passe

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wcWaitChangePassword_EndProcess(object sender, WizardErrorEventArgs e)
        {
            // A null error leads to the success step. An error that ExceptionUtility.IsCanceled
            // accepts changes no step and is not logged. Any other error is logged and leads to
            // the error step.
            if (e.Error == null)
            {
                this.wizardChangePassword.CurrentStep = this.wsCPCompleteOK;
            }
            else
            {
                if (!ExceptionUtility.IsCanceled(e.Error))
                {
                    ReportChangePasswordError(e.Error, e.StateBag);
                    this.wizardChangePassword.CurrentStep = this.wsCPCompleteError;
                }
            }
        }

        /// <summary>

        /// Gestion d'une erreur

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wizardChangePassword_Error(object sender, WizardErrorEventArgs e)
        {
            // There is no cancellation test here: every error the wizard raises is logged and
            // leads to the error step.
            ReportChangePasswordError(e.Error, e.StateBag);
            this.wizardChangePassword.CurrentStep = this.wsCPCompleteError;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The Next links run from entry to wait to success. The controls are built with
        /// this.components, and the step objects are built without it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardChangePassword = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsCPChangePassword = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcChangePassword = new AlmeLor.Client.Wizards.WizardChangePasswordControl(this.components);
            this.wsCPWaitChangePassword = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcWaitChangePassword = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
            this.wsCPCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
            this.wsCPCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcCompleteError = new AlmeLor.Client.Wizards.WizardBugReportControl(this.components);
            this.wizardChangePassword.CurrentStep = null;
            this.wizardChangePassword.HelpUri = null;
            this.wizardChangePassword.Steps.Add(this.wsCPChangePassword);
            this.wizardChangePassword.Steps.Add(this.wsCPWaitChangePassword);
            this.wizardChangePassword.Steps.Add(this.wsCPCompleteOK);
            this.wizardChangePassword.Steps.Add(this.wsCPCompleteError);
            this.wizardChangePassword.Title = null;
            this.wizardChangePassword.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardChangePassword_Error);
            // 
            // wsCPChangePassword
            // 
            this.wsCPChangePassword.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel | Gardatra.Windows.Forms.Wizards.WizardButtons.Next;
            this.wsCPChangePassword.Content = this.wcChangePassword;
            this.wsCPChangePassword.HelpUri = null;
            this.wsCPChangePassword.Next = this.wsCPWaitChangePassword;
            // 
            // wcChangePassword
            // 
            this.wcChangePassword.BackColor = System.Drawing.SystemColors.Control;
            this.wcChangePassword.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcChangePassword.Location = new System.Drawing.Point(17, 17);
            this.wcChangePassword.Name = "wcChangePassword";
            this.wcChangePassword.Size = new System.Drawing.Size(495, 312);
            this.wcChangePassword.TabIndex = 0;
            // 
            // wsCPWaitChangePassword
            // 
            this.wsCPWaitChangePassword.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsCPWaitChangePassword.ConfirmCancel = true;
            this.wsCPWaitChangePassword.Content = this.wcWaitChangePassword;
            this.wsCPWaitChangePassword.HelpUri = null;
            this.wsCPWaitChangePassword.Next = this.wsCPCompleteOK;
            // 
            // wcWaitChangePassword
            // 
            this.wcWaitChangePassword.BackColor = System.Drawing.SystemColors.Control;
            this.wcWaitChangePassword.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcWaitChangePassword.Location = new System.Drawing.Point(167, 17);
            this.wcWaitChangePassword.Name = "wcWaitChangePassword";
            this.wcWaitChangePassword.Size = new System.Drawing.Size(495, 312);
            this.wcWaitChangePassword.TabIndex = 0;
            this.wcWaitChangePassword.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitChangePassword_BeginProcess);
            this.wcWaitChangePassword.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitChangePassword_EndProcess);
            // 
            // wsCPCompleteOK
            // 
            this.wsCPCompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsCPCompleteOK.Content = this.wcCompleteOK;
            this.wsCPCompleteOK.HelpUri = null;
            // 
            // wcCompleteOK
            // 
            this.wcCompleteOK.BackColor = System.Drawing.Color.White;
            this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteOK.Location = new System.Drawing.Point(476, 17);
            this.wcCompleteOK.Name = "wcCompleteOK";
            this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteOK.TabIndex = 0;
            // 
            // wsCPCompleteError
            // 
            this.wsCPCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsCPCompleteError.Content = this.wcCompleteError;
            this.wsCPCompleteError.HelpUri = null;
            // 
            // wcCompleteError
            // 
            this.wcCompleteError.BackColor = System.Drawing.Color.White;
            this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteError.Location = new System.Drawing.Point(339, 17);
            this.wcCompleteError.Name = "wcCompleteError";
            this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteError.TabIndex = 0;

        }
        #endregion

    }
}
