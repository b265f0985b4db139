using System;
using System.ComponentModel;
using Gardatra.Windows.Forms.Wizards;
using Messages = AlmeLor.Client.Messages;
using ResWizardMain = AlmeLor.Client.ResWizardMain;
using AlmeLor.PhotoSharing.Data.Controllers;
using Gardatra;

namespace AlmeLor.Client.Wizards
{
    /// <summary>
    /// Wizard changing email address. Requires a logged user
    /// </summary>
    public class EditEmailWizard : Component
    {
        /// <summary>
        /// Component container
        /// </summary>
        private IContainer components;

        private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteOK;
        private WizardBugReportControl wcCompleteError;
        private Gardatra.Windows.Forms.Wizards.Wizard wizardChangeEmail;
        private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWaitChangeEmail;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCEChangeEmail;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCEWaitChangeEmail;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCECompleteOK;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCECompleteError;
        private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteNotOK;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCECompleteNotOK;
        private WizardChangeEmailControl wcChangeEmail;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditEmailWizard() : this(null)
        {
        }

        public EditEmailWizard(IContainer container)
        {
            if (container != null) {
                container.Add(this);
            }

            InitializeComponent();
        }

        /// <summary>
        /// Dispose used resources
        /// </summary>
        /// <param name="disposing">True if dispose is called manually. False if the framework calls it</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the modal dialog for the wizard
        /// </summary>
        /// <param name="parent">Parent dialog</param>
        /// <returns>The succed/cancel state of the dialog</returns>
        public System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window parent)
        {
            // Set wording
            wizardChangeEmail.Title = Messages.Message[ResWizardMain.ChangeEmailWizard];
            wcWaitChangeEmail.Action = Messages.Message[ResWizardMain.ChangeEmailAction];
            wcWaitChangeEmail.Description = Messages.Message[ResWizardMain.PleaseWait];
            wcWaitChangeEmail.Title = Messages.Message[ResWizardMain.ChangeEmailTitle];
            wcCompleteOK.Title = Messages.Message[ResWizardMain.ChangeEmailOkTitle];
            wcCompleteOK.Description = Messages.Message[ResWizardMain.ChangeEmailOkDescription];
            wcCompleteNotOK.Title = Messages.Message[ResWizardMain.ChangeEmailNotOkTitle];
            wcCompleteError.Title = Messages.Message[ResWizardMain.ChangeEmailErrorTitle];
            wcCompleteError.Description = Messages.Message[ResWizardMain.ChangeEmailErrorDescription];

            // Show dialog
            return this.wizardChangeEmail.Show(parent);
        }

        /// <summary>
        /// Log an error during changing email
        /// </summary>
        /// <param name="e">Error to log</param>
        /// <param name="bag">State bag</param>
        private void ReportChangeEmailError(Exception e, WizardStateBag bag)
        {
            try {
                AlmeLor.Diagnostics.Log log = new AlmeLor.Diagnostics.Log(
                    AlmeLor.Configuration.Constants.GetPath(AlmeLor.Configuration.SpecialPath.LocalApplicationSettings),
                    "AlmeLor",
                    AlmeLor.Diagnostics.Log.LogType.Error,
                    "ChangeEmail");
                AlmeLor.Diagnostics.LogUtility.WriteState(log);

                // Write controller
                if (this.emailController == null) {
                    log.WriteMessage("ChangeEmail", "Controller : invalid");
                }
                else {
                    if (this.emailController.Password == null) {
                        log.WriteMessage("ChangeEmail", "Password : invalid");
                    }
                    else {
                        log.WriteMessage("ChangeEmail", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Password length : {0}", this.emailController.Password.Length));
                    }

                    if (this.emailController.Email == null) {
                        log.WriteMessage("ChangeEmail", "Email : invalid");
                    }
                    else {
                        log.WriteMessage("ChangeEmail", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Email : {0}", this.emailController.Email));
                    }
                }

                // Write Error
                string message = "An error occurred while modifying email";
                log.WriteError("ChangeEmail", message, e);

                // Save log in the step bag
                bag["BugReport"] = log;
            }
            catch
            {
                // A failure here would be a disaster !
            }
        }

        #region Wizard events

        EditEmailController emailController = null;

        private void wizardChangeEmail_Begin(object sender, WizardEventArgs e)
        {
            emailController = AlmeLor.PhotoSharing.Data.Context.Current.Session.User.EditEmail();
            e.StateBag["Controller"] = emailController;
        }

        private void wcWaitChangePassword_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            emailController.Apply();
        }

        private void wcWaitChangePassword_EndProcess(object sender, WizardErrorEventArgs e)
        {
            // No errors (e.Error == null)
            if (e.Error == null) {
                wizardChangeEmail.CurrentStep = this.wsCECompleteOK;
                return;
            }

            // Error, unless canceled
            if (!ExceptionUtility.IsCanceled(e.Error)) {
                // The email address was rejected
                if (ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.InvalidEmailException))) {
                    this.wcCompleteNotOK.Description = Messages.Message[ResWizardMain.ChangeEmailNotOkDescriptionInvalidEmail];
                    wizardChangeEmail.CurrentStep = this.wsCECompleteNotOK;
                }
                // The password was wrong, or another account has the address
                else if (ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.AccountNotFoundException))) {
                    this.wcCompleteNotOK.Description = Messages.Message[ResWizardMain.ChangeEmailNotOkDescriptionInvalidPassword];
                    wizardChangeEmail.CurrentStep = this.wsCECompleteNotOK;
                }
                else if (ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.AccountAlreadyExistsException))) {
                    this.wcCompleteNotOK.Description = Messages.Message[ResWizardMain.ChangeEmailNotOkDescriptionAlreadyExists];
                    wizardChangeEmail.CurrentStep = this.wsCECompleteNotOK;
                }
                else {
                    ReportChangeEmailError(e.Error, ((WizardStateBagEventArgs)e).StateBag);
                    wizardChangeEmail.CurrentStep = this.wsCECompleteError;
                }
            }
        }

        private void wizardChangeEmail_Error(object sender, WizardErrorEventArgs e)
        {
            ReportChangeEmailError(e.Error, ((WizardStateBagEventArgs)e).StateBag);
            wizardChangeEmail.CurrentStep = this.wsCECompleteError;
        }

        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not edit
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardChangeEmail = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsCEChangeEmail = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcChangeEmail = new WizardChangeEmailControl(this.components);
            this.wsCEWaitChangeEmail = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcWaitChangeEmail = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
            this.wsCECompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
            this.wsCECompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcCompleteError = new WizardBugReportControl(this.components);
            this.wsCECompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
            // 
            // wizardChangeEmail
            // 
            this.wizardChangeEmail.Steps.Add(this.wsCEChangeEmail);
            this.wizardChangeEmail.Steps.Add(this.wsCEWaitChangeEmail);
            this.wizardChangeEmail.Steps.Add(this.wsCECompleteOK);
            this.wizardChangeEmail.Steps.Add(this.wsCECompleteError);
            this.wizardChangeEmail.Steps.Add(this.wsCECompleteNotOK);
            this.wizardChangeEmail.Title = null;
            this.wizardChangeEmail.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardChangeEmail_Error);
            this.wizardChangeEmail.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardChangeEmail_Begin);
            // 
            // wsCEChangeEmail
            // 
            this.wsCEChangeEmail.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsCEChangeEmail.Content = this.wcChangeEmail;
            this.wsCEChangeEmail.Next = this.wsCEWaitChangeEmail;
            // 
            // wcChangeEmail
            // 
            this.wcChangeEmail.BackColor = System.Drawing.SystemColors.Control;
            this.wcChangeEmail.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcChangeEmail.Location = new System.Drawing.Point(581, 17);
            this.wcChangeEmail.Name = "wcChangeEmail";
            this.wcChangeEmail.Size = new System.Drawing.Size(495, 312);
            this.wcChangeEmail.TabIndex = 0;
            // 
            // wsCEWaitChangeEmail
            // 
            this.wsCEWaitChangeEmail.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsCEWaitChangeEmail.ConfirmCancel = true;
            this.wsCEWaitChangeEmail.Content = this.wcWaitChangeEmail;
            this.wsCEWaitChangeEmail.Next = this.wsCECompleteOK;
            // 
            // wcWaitChangeEmail
            // 
            this.wcWaitChangeEmail.BackColor = System.Drawing.SystemColors.Control;
            this.wcWaitChangeEmail.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcWaitChangeEmail.Location = new System.Drawing.Point(17, 17);
            this.wcWaitChangeEmail.Name = "wcWaitChangeEmail";
            this.wcWaitChangeEmail.Size = new System.Drawing.Size(495, 312);
            this.wcWaitChangeEmail.TabIndex = 0;
            this.wcWaitChangeEmail.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitChangePassword_BeginProcess);
            this.wcWaitChangeEmail.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitChangePassword_EndProcess);
            // 
            // wsCECompleteOK
            // 
            this.wsCECompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.OK;
            this.wsCECompleteOK.Content = this.wcCompleteOK;
            // 
            // wcCompleteOK
            // 
            this.wcCompleteOK.BackColor = System.Drawing.Color.White;
            this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteOK.Location = new System.Drawing.Point(454, 17);
            this.wcCompleteOK.Name = "wcCompleteOK";
            this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteOK.TabIndex = 0;
            // 
            // wsCECompleteError
            // 
            this.wsCECompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.OK;
            this.wsCECompleteError.Content = this.wcCompleteError;
            // 
            // wcCompleteError
            // 
            this.wcCompleteError.BackColor = System.Drawing.Color.White;
            this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteError.Location = new System.Drawing.Point(169, 17);
            this.wcCompleteError.Name = "wcCompleteError";
            this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteError.TabIndex = 0;
            // 
            // wsCECompleteNotOK
            // 
            this.wsCECompleteNotOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.OK;
            this.wsCECompleteNotOK.Content = this.wcCompleteNotOK;
            // 
            // wcCompleteNotOK
            // 
            this.wcCompleteNotOK.BackColor = System.Drawing.Color.White;
            this.wcCompleteNotOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteNotOK.Location = new System.Drawing.Point(710, 17);
            this.wcCompleteNotOK.Name = "wcCompleteNotOK";
            this.wcCompleteNotOK.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteNotOK.TabIndex = 0;
        }
        #endregion
    }
}
