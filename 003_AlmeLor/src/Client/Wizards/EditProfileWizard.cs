/*
 * Runs a profile editing wizard with five steps: profile entry, options, a wait step, and success
 * and error end steps, linked by the Next and Previous settings in InitializeComponent. Show sets
 * the texts, gets a profile controller from the session user and keeps it in a field, then opens
 * the wizard. The Begin handler puts that same controller into the state bag under Controller, and
 * the wait step's BeginProcess applies it. EndProcess or the wizard's Error event then picks the
 * end step and logs the controller's values on failure. The controller is disposed with the
 * component.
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

    /// Assistant de modification de profil

    /// </summary>

    public class EditProfileWizard : System.ComponentModel.Component
    {
        #region Variables

        /// <summary>

        /// Controleur modification du profil

        /// </summary>

        AlmeLor.PhotoSharing.Data.Controllers.EditProfileController editProfileController;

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

        private Gardatra.Windows.Forms.Wizards.Wizard wizardModifyProfile = null;

        /// <summary>

        /// Etape de modification du profil

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.WizardStep wsMPModifyProfile;

        /// <summary>

        /// Controle de specification du profil

        /// </summary>

        private WizardEditProfileControl wcModifyProfile;

        /// <summary>

        /// Etape de succes

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.WizardStep wsMPCompleteOK;

        /// <summary>

        /// Etape d'erreur

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.WizardStep wsMPCompleteError;

        /// <summary>

        /// Controle d'attente de modification du profil

        /// </summary>

        private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWaitModifyProfile;
        /// <summary>
        /// Control shown by the options step, which sits between profile entry and the wait step.
        /// </summary>
        private WizardEditProfileOptionsControl wcProfileOptions;
        /// <summary>
        /// Options step: Cancel, Previous back to profile entry, and Next on to the wait step.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.WizardStep wsMPProfileOptions;
        /// <summary>
        /// Wait step: Cancel only, with confirmation; its control's BeginProcess applies the
        /// controller.
        /// </summary>
        private Gardatra.Windows.Forms.Wizards.WizardStep wsMPWaitModifyProfile;

        #endregion

        #region Constructeurs

        /// <summary>

        /// Contructeur par defaut

        /// </summary>

        public EditProfileWizard()
            : this(null)
        {

        }

        /// <summary>

        /// Constructeur

        /// </summary>

        /// <param name="container"></param>

        public EditProfileWizard(IContainer container)
        {
            // With the default constructor the container is null and no registration happens.
            if (container != null)
            {
                container.Add(this);
            }

            // Show uses the fields created here, so this must run before it.
            InitializeComponent();
        }

        /// <summary>

        /// Nettoyer les ressources utilisees

        /// </summary>

        /// <param name="disposing"></param>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The controller stays null until Show has run, so a wizard that was never shown
                // has nothing to release here.
                if (editProfileController != null)
                {
                    editProfileController.Dispose();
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
            // Texts come from the message table on each Show.
            wizardModifyProfile.Title = Messages.Message[ResWizardMain.ModifyProfileWizard];
            wcWaitModifyProfile.Action = Messages.Message[ResWizardMain.ModifyProfileAction];
            wcWaitModifyProfile.Description = Messages.Message[ResWizardMain.PleaseWait];
            wcWaitModifyProfile.Title = Messages.Message[ResWizardMain.ModifyProfileTitle];
            wcCompleteOK.Title = Messages.Message[ResWizardMain.ModifyProfileOkTitle];
            wcCompleteOK.Description = Messages.Message[ResWizardMain.ModifyProfileOkDescription];
            wcCompleteError.Title = Messages.Message[ResWizardMain.ModifyProfileErrorTitle];
            wcCompleteError.Description = Messages.Message[ResWizardMain.ModifyProfileErrorDescription];

            // This is assigned before the wizard opens, so the Begin handler, which copies this
            // field into the state bag, and BeginProcess, which calls Apply on it, find it set. A
            // second Show overwrites it with the result of another EditProfile call.
            editProfileController = Context.Current.Session.User.EditProfile();

            return wizardModifyProfile.Show(parent);
        }

        /// <summary>

        /// Gerer l'erreur d'edition du profil

        /// </summary>

        /// <param name="e">Exception</param>

        /// <param name="bag">Parametres</param>

        private static void ReportModifyProfileError(Exception e, WizardStateBag bag)
        {
            // The empty catch discards any exception, so reporting cannot break the handler. An
            // exception before the last line, for example a null Country when DisplayName is read,
            // leaves BugReport unset.
            try
            {
                Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "ModifyProfile");
                LogUtility.WriteState(log);

                // The as cast gives null for a missing entry or a value of another type, and then
                // Controller : Invalid is logged instead of the fields.
                AlmeLor.PhotoSharing.Data.Controllers.EditProfileController controller = bag["Controller"] as AlmeLor.PhotoSharing.Data.Controllers.EditProfileController;
                if (controller == null)
                {
                    log.WriteMessage("ModifyProfile", "Controller : Invalid");
                }
                else
                {
                    log.WriteMessage("ModifyProfile", string.Format(System.Globalization.CultureInfo.InvariantCulture, "First name : {0}", controller.FirstName));
                    log.WriteMessage("ModifyProfile", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Last name : {0}", controller.LastName));
                    log.WriteMessage("ModifyProfile", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Nickname : {0}", controller.Nickname));
                    log.WriteMessage("ModifyProfile", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Country : {0}", controller.Country.DisplayName));
                    log.WriteMessage("ModifyProfile", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Flags : {0}", controller.Flags));
                    // Only whether an icon is set is logged, as True or False, not the icon
                    // itself.
                    log.WriteMessage("ModifyProfile", string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserIcon : {0}", controller.UserIcon != null));
                }

                string title = "An error occurred while modifying profile";

                log.WriteError("ModifyProfile", title, e);
                // The log is left in the shared state bag under BugReport.
                bag["BugReport"] = log;
            }
            catch
            {

            }
        }

        #endregion
        /// <summary>

        /// Debut de l'assistant

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wizardModifyProfile_Begin(object sender, WizardEventArgs e)
        {
            // This stores the same instance that BeginProcess applies, so an error report logs the
            // values that were being applied.
            e.StateBag["Controller"] = editProfileController;
        }

        /// <summary>

        /// Debut de modification du profil

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wcWaitModifyProfile_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            // This applies the field rather than reading the state bag; exceptions from Apply are
            // not caught here.
            editProfileController.Apply();
        }

        /// <summary>

        /// Fin de modification du profil

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wcWaitModifyProfile_EndProcess(object sender, WizardErrorEventArgs e)
        {
            // A null error leads to success. A canceled error changes no step and is not logged.
            // Any other error is logged and leads to the error step.
            if (e.Error == null)
            {
                this.wizardModifyProfile.CurrentStep = this.wsMPCompleteOK;
            }
            else
            {
                if (!ExceptionUtility.IsCanceled(e.Error))
                {
                    ReportModifyProfileError(e.Error, e.StateBag);
                    this.wizardModifyProfile.CurrentStep = this.wsMPCompleteError;
                }
            }
        }

        /// <summary>

        /// Erreur dans l'assistant

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void wizardModifyProfile_Error(object sender, WizardErrorEventArgs e)
        {
            // There is no cancellation test here: every wizard error is logged and shown on the
            // error step.
            ReportModifyProfileError(e.Error, e.StateBag);
            this.wizardModifyProfile.CurrentStep = this.wsMPCompleteError;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Steps are added in the order entry, options, wait, success, error. Next links run from
        /// entry to options to wait to success, and only the options step has a Previous link, back
        /// to entry. The error step has no incoming link and is reached only when a handler sets
        /// CurrentStep.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
            this.wcCompleteError = new AlmeLor.Client.Wizards.WizardBugReportControl(this.components);
            this.wizardModifyProfile = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsMPModifyProfile = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcModifyProfile = new AlmeLor.Client.Wizards.WizardEditProfileControl(this.components);
            this.wsMPWaitModifyProfile = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcWaitModifyProfile = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
            this.wsMPCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsMPCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcProfileOptions = new AlmeLor.Client.Wizards.WizardEditProfileOptionsControl(this.components);
            this.wsMPProfileOptions = new Gardatra.Windows.Forms.Wizards.WizardStep();
            // 
            // wcCompleteOK
            // 
            this.wcCompleteOK.BackColor = System.Drawing.Color.White;
            this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteOK.Location = new System.Drawing.Point(710, 17);
            this.wcCompleteOK.Name = "wcCompleteOK";
            this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteOK.TabIndex = 0;
            // 
            // wcCompleteError
            // 
            this.wcCompleteError.BackColor = System.Drawing.Color.White;
            this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteError.Location = new System.Drawing.Point(421, 17);
            this.wcCompleteError.Name = "wcCompleteError";
            this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteError.TabIndex = 0;
            // 
            // wizardModifyProfile
            // 
            this.wizardModifyProfile.Steps.Add(this.wsMPModifyProfile);
            this.wizardModifyProfile.Steps.Add(this.wsMPProfileOptions);
            this.wizardModifyProfile.Steps.Add(this.wsMPWaitModifyProfile);
            this.wizardModifyProfile.Steps.Add(this.wsMPCompleteOK);
            this.wizardModifyProfile.Steps.Add(this.wsMPCompleteError);
            this.wizardModifyProfile.Title = null;
            this.wizardModifyProfile.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardModifyProfile_Error);
            this.wizardModifyProfile.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardModifyProfile_Begin);
            // 
            // wsMPModifyProfile
            // 
            this.wsMPModifyProfile.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel | Gardatra.Windows.Forms.Wizards.WizardButtons.Next;
            this.wsMPModifyProfile.Content = this.wcModifyProfile;
            this.wsMPModifyProfile.Next = this.wsMPProfileOptions;
            // 
            // wcModifyProfile
            // 
            this.wcModifyProfile.BackColor = System.Drawing.SystemColors.Control;
            this.wcModifyProfile.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcModifyProfile.Location = new System.Drawing.Point(292, 17);
            this.wcModifyProfile.Name = "wcModifyProfile";
            this.wcModifyProfile.Size = new System.Drawing.Size(495, 312);
            this.wcModifyProfile.TabIndex = 0;
            // 
            // wsMPWaitModifyProfile
            // 
            this.wsMPWaitModifyProfile.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsMPWaitModifyProfile.ConfirmCancel = true;
            this.wsMPWaitModifyProfile.Content = this.wcWaitModifyProfile;
            this.wsMPWaitModifyProfile.Next = this.wsMPCompleteOK;
            // 
            // wcWaitModifyProfile
            // 
            this.wcWaitModifyProfile.BackColor = System.Drawing.SystemColors.Control;
            this.wcWaitModifyProfile.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcWaitModifyProfile.Location = new System.Drawing.Point(558, 17);
            this.wcWaitModifyProfile.Name = "wcWaitModifyProfile";
            this.wcWaitModifyProfile.Size = new System.Drawing.Size(495, 312);
            this.wcWaitModifyProfile.TabIndex = 0;
            this.wcWaitModifyProfile.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitModifyProfile_BeginProcess);
            this.wcWaitModifyProfile.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitModifyProfile_EndProcess);
            // 
            // wsMPCompleteOK
            // 
            this.wsMPCompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsMPCompleteOK.Content = this.wcCompleteOK;
            // 
            // wsMPCompleteError
            // 
            this.wsMPCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsMPCompleteError.Content = this.wcCompleteError;
            // 
            // wcProfileOptions
            // 
            this.wcProfileOptions.BackColor = System.Drawing.SystemColors.Control;
            this.wcProfileOptions.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcProfileOptions.Location = new System.Drawing.Point(17, 54);
            this.wcProfileOptions.Name = "wcProfileOptions";
            this.wcProfileOptions.Size = new System.Drawing.Size(495, 312);
            this.wcProfileOptions.TabIndex = 0;
            // 
            // wsMPProfileOptions
            // 
            this.wsMPProfileOptions.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel | Gardatra.Windows.Forms.Wizards.WizardButtons.Previous | Gardatra.Windows.Forms.Wizards.WizardButtons.Next;
            this.wsMPProfileOptions.Content = this.wcProfileOptions;
            this.wsMPProfileOptions.Next = this.wsMPWaitModifyProfile;
            this.wsMPProfileOptions.Previous = this.wsMPModifyProfile;

        }
#endregion
    }
}
