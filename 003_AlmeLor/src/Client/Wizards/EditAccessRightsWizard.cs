using System;
using System.ComponentModel;
using Gardatra.Windows.Forms.Wizards;
using Messages = AlmeLor.Client.Messages;
using ResWizardMain = AlmeLor.Client.ResWizardMain;
using AlmeLor.PhotoSharing.Data.Controllers;
using System.Windows.Forms;

namespace AlmeLor.Client.Wizards
{
    public class EditAccessRightsWizard : System.ComponentModel.Component
    {
        private AlmeLor.PhotoSharing.Data.EditableSubmission submission;

        /// <summary>
        /// Component container
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteOK;
        private WizardBugReportControl wcCompleteError;
        private Gardatra.Windows.Forms.Wizards.Wizard wizardChangeAuthorizations;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCASecurity;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCACompleteOK;
        private Gardatra.Windows.Forms.Wizards.WizardStep wsCACompleteError;
        private WizardSubmissionSecurityControl wcSubmissionSecurity;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditAccessRightsWizard() : this(null)
        {
        }

        public EditAccessRightsWizard(System.ComponentModel.IContainer container)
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
        public DialogResult Show(IWin32Window parent, AlmeLor.PhotoSharing.Data.EditableSubmission editedSubmission)
        {
            // Strings
            wizardChangeAuthorizations.Title = Messages.Message[ResWizardMain.ChangeAuthorizationsWizard];
            wcSubmissionSecurity.Description = string.Format(System.Globalization.CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.ChangeAuthorizationsDescription], editedSubmission.Name);
            wcCompleteOK.Title = Messages.Message[ResWizardMain.ChangeAuthorizationsOkTitle];
            wcCompleteOK.Description = string.Format(System.Globalization.CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.ChangeAuthorizationsOkDescription], editedSubmission.Event.Name);
            wcCompleteError.Title = Messages.Message[ResWizardMain.ChangeAuthorizationsErrorTitle];
            wcCompleteError.Description = Messages.Message[ResWizardMain.ChangeAuthorizationsErrorDescription];

            // New submission
            this.submission = editedSubmission;

            // Show dialog
            return wizardChangeAuthorizations.Show(parent);
        }

        /// <summary>
        /// Log an error during changing authorizations
        /// </summary>
        /// <param name="e">Error to log</param>
        /// <param name="bag">State bag</param>
        private static void ReportChangeAuthorizationsError(Exception e, WizardStateBag bag)
        {
            try {
                Diagnostics.Log log = new AlmeLor.Diagnostics.Log(
                    AlmeLor.Configuration.Constants.GetPath(AlmeLor.Configuration.SpecialPath.LocalApplicationSettings),
                    "AlmeLor",
                    AlmeLor.Diagnostics.Log.LogType.Error,
                    "ChangeAuthorizations");
                AlmeLor.Diagnostics.LogUtility.WriteState(log);

                // Write error
                string message = "An error occurred while modifying authorizations";
                log.WriteError("ChangeAuthorizations", message, e);

                // Save log in the step bag
                bag["BugReport"] = log;
            }
            catch
            {
                // A failure here would be a disaster!
            }
        }

        private void wizardChangeAuthorizations_Next(object sender, WizardStepEventArgs e)
        {
            // Event canceled
            if (e.Cancel) {
                return;
            }

            try {
                AccessRightsController controller = (AccessRightsController)wizardChangeAuthorizations.StateBag["AccessRights"];
                controller.Apply();

                // Allways change !
                e.NewStep = this.wsCACompleteOK;
            }
            catch (Exception ex)    // An error occurred while applying
            {
                // Log
                ReportChangeAuthorizationsError(ex, e.StateBag);

                // Changes the next step
                e.NewStep = this.wsCACompleteError;
            }
            catch   // Exceptions arising from outside the runtime
            {
                // Log
                ReportChangeAuthorizationsError(null, e.StateBag);

                // Changes the next step
                e.NewStep = this.wsCACompleteError;
            }
        }

        private void wizardChangeAuthorizations_Cancel(object sender, WizardEventArgs e)
        {
            // Close the controller
            AccessRightsController editController = e.StateBag["AccessRights"] as AccessRightsController;
            if (editController != null) {
                editController.Close();
            }
        }

        private void wizardChangeAuthorizations_Begin(object sender, WizardEventArgs e)
        {
            // Initializes the controller
            e.StateBag["AccessRights"] = submission.ModifyAccessRights();
        }

        private void wizardChangeAuthorizations_Error(object sender, WizardErrorEventArgs e)
        {
            ReportChangeAuthorizationsError(e.Error, ((WizardStateBagEventArgs)e).StateBag);
            wizardChangeAuthorizations.CurrentStep = this.wsCACompleteError;
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not edit
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
            this.wcCompleteError = new WizardBugReportControl(this.components);
            this.wcSubmissionSecurity = new WizardSubmissionSecurityControl(this.components);
            this.wizardChangeAuthorizations = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsCASecurity = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsCACompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsCACompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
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
            this.wcCompleteError.Location = new System.Drawing.Point(336, 17);
            this.wcCompleteError.Name = "wcCompleteError";
            this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteError.TabIndex = 0;
            // 
            // wcSubmissionSecurity
            // 
            this.wcSubmissionSecurity.BackColor = System.Drawing.SystemColors.Control;
            this.wcSubmissionSecurity.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcSubmissionSecurity.Location = new System.Drawing.Point(473, 17);
            this.wcSubmissionSecurity.Name = "wcSubmissionSecurity";
            this.wcSubmissionSecurity.Size = new System.Drawing.Size(495, 312);
            this.wcSubmissionSecurity.TabIndex = 0;
            // 
            // wizardChangeAuthorizations
            // 
            this.wizardChangeAuthorizations.CurrentStep = null;
            this.wizardChangeAuthorizations.HelpUri = null;
            this.wizardChangeAuthorizations.Steps.Add(this.wsCASecurity);
            this.wizardChangeAuthorizations.Steps.Add(this.wsCACompleteOK);
            this.wizardChangeAuthorizations.Steps.Add(this.wsCACompleteError);
            this.wizardChangeAuthorizations.Title = null;
            this.wizardChangeAuthorizations.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardChangeAuthorizations_Next);
            this.wizardChangeAuthorizations.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardChangeAuthorizations_Error);
            this.wizardChangeAuthorizations.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardChangeAuthorizations_Begin);
            this.wizardChangeAuthorizations.Cancel += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardChangeAuthorizations_Cancel);
            // 
            // wsCASecurity
            // 
            this.wsCASecurity.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsCASecurity.Content = this.wcSubmissionSecurity;
            this.wsCASecurity.HelpUri = null;
            this.wsCASecurity.Next = this.wsCACompleteOK;
            // 
            // wsCACompleteOK
            // 
            this.wsCACompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.OK;
            this.wsCACompleteOK.Content = this.wcCompleteOK;
            this.wsCACompleteOK.HelpUri = null;
            // 
            // wsCACompleteError
            // 
            this.wsCACompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.OK;
            this.wsCACompleteError.Content = this.wcCompleteError;
            this.wsCACompleteError.HelpUri = null;
        }
        #endregion
    }
}
