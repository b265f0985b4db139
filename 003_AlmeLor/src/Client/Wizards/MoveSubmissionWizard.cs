/*
 * Runs a dialog that changes the date, the name, or both, of an existing submission. Show checks
 * its arguments, sets the localized texts and stores the submission and the option flags. The
 * Begin handler then asks the submission for a rename controller, keeps it in the wizard state bag
 * under "Controller", and picks the first page from the flags. The wait page calls the
 * controller's Apply while showing its progress. The result leads to the success page or to the
 * error page, and on error a log is stored in the bag as "BugReport".
 */
namespace AlmeLor.Client.Wizards
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Gardatra;
    using Gardatra.Windows.Forms.Wizards;
    using AlmeLor.Configuration;
    using AlmeLor.Data;
    using AlmeLor.Diagnostics;
    using AlmeLor.PhotoSharing.Data;
    using AlmeLor.PhotoSharing.Data.Controllers;

    public class MoveSubmissionWizard : Component
    {
        /// <summary>
        /// Set by Show before the wizard opens, because the Begin and Next handlers read it;
        /// calling Show first is therefore required.
        /// </summary>
        EditableSubmission submission;
        /// <summary>
        /// Tested with bitwise AND, so a value holding both ChangeDate and Rename walks through
        /// both the date page and the name page.
        /// </summary>
        MoveSubmissionOptions options;

        IContainer components;
        WizardWelcomeControl wcCompleteOK;
        WizardBugReportControl wcCompleteError;
        WizardEventDatesControl wcEventDates;
        WizardEventNameControl wcEventName;
        WizardAsyncProgressControl wcWaitModifySubmission;
        Wizard wizardModifySubmission;
        WizardStep wsMSSelectDate;
        WizardStep wsMSSelectName;
        WizardStep wsMSWaitModifySubmission;
        WizardStep wsMSCompleteOK;
        WizardStep wsMSCompleteError;

        public MoveSubmissionWizard()
            : this(null) { }

        /// <summary>
        /// Joining the given container makes that container dispose this component along with its
        /// other members. The designer-built controls live in the private components container,
        /// which Dispose releases.
        /// </summary>
        public MoveSubmissionWizard(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the wizard's own dialog result. A null submission throws ArgumentNullException
        /// and None throws ArgumentException, both before any field or text changes.
        /// </summary>
        public DialogResult Show(IWin32Window parent, EditableSubmission editedSubmission, MoveSubmissionOptions moveOptions)
        {
            if (editedSubmission == null)
            {
                throw new ArgumentNullException("editedSubmission");
            }

            // Update wizard title
            switch (moveOptions)
            {
                case MoveSubmissionOptions.None:
                    throw new System.ArgumentException();
                case MoveSubmissionOptions.ChangeDate:
                    wizardModifySubmission.Title = Messages.Message[ResWizardMain.ModifyEventWizardDate];
                    break;
                case MoveSubmissionOptions.Rename:
                    wizardModifySubmission.Title = Messages.Message[ResWizardMain.ModifyEventWizardName];
                    break;
                // Any other value, such as ChangeDate combined with Rename, gets the general
                // title.
                default:
                    wizardModifySubmission.Title = Messages.Message[ResWizardMain.ModifyEventWizard];
                    break;
            }

            // Update wizard content
            this.wcEventDates.Description = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.ModifyEventDateDescription], editedSubmission.Name);
            // Like the date page above, the name page description puts the submission's current
            // name into a format placeholder, using the UI culture.
            this.wcEventName.Description = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.ModifyEventNameDescription], editedSubmission.Name);
            this.wcWaitModifySubmission.Title = Messages.Message[ResWizardMain.ModifyEventTitle];
            this.wcWaitModifySubmission.Description = Messages.Message[ResWizardMain.PleaseWait];
            this.wcCompleteOK.Title = Messages.Message[ResWizardMain.ModifyEventOkTitle];
            this.wcCompleteOK.Description = Messages.Message[ResWizardMain.ModifyEventOkDescription];
            this.wcCompleteError.Title = Messages.Message[ResWizardMain.ModifyEventErrorTitle];
            this.wcCompleteError.Description = Messages.Message[ResWizardMain.ModifyEventErrorDescription];

            // Update internal state
            submission = editedSubmission;
            // Stored just before the wizard is shown, since only its handlers read these fields.
            options = moveOptions;

            // Show wizard
            return wizardModifySubmission.Show(parent);
        }

        /// <summary>
        /// Builds an error log with the application state and the controller's target, then puts it
        /// in the bag under "BugReport". The catch-all keeps a failure while logging from leaving
        /// this method, so the caller still switches to the error page.
        /// </summary>
        static void ReportModifySubmissionError(WizardStateBag bag, Exception e)
        {
            try
            {
                Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AddSubmission");
                LogUtility.WriteState(log);
                RenameSubmissionController controller = bag["Controller"] as RenameSubmissionController;
                if (controller == null)
                {
                    log.WriteMessage("ModifySubmission", "Controller is invalid");
                }
                else
                {
                    // Records whether the controller targets an existing event. If it does, the
                    // event's name and id follow; otherwise the new name and time range are
                    // logged.
                    log.WriteMessage("ModifySubmission", string.Format(CultureInfo.InvariantCulture, "Join existing event : {0}", (controller.DestinationEvent != null)));
                    if (controller.DestinationEvent != null)
                    {
                        log.WriteMessage("ModifySubmission", string.Format(CultureInfo.InvariantCulture, "Event : {0}, Id : {1}", controller.DestinationEvent.Name, controller.DestinationEvent.EventId));
                    }
                    else
                    {
                        log.WriteMessage("ModifySubmission", string.Format(CultureInfo.InvariantCulture, "Event : {0}, Begin : {1}, End : {2}", controller.DestinationName, controller.DestinationDate.Begin, controller.DestinationDate.End));
                    }
                }

                string message = "An error occurred while modifying a submission";
                log.WriteError("ModifySubmission", message, e);
                bag["BugReport"] = log;
            }
            catch { }
        }

        /// <summary>
        /// Each time Begin fires, a fresh controller is created from the submission. The date page
        /// opens first only when the ChangeDate flag is set. For example, Rename alone opens on the
        /// name page, while ChangeDate|Rename opens on the date page.
        /// </summary>
        void wizardModifySubmission_Begin(object sender, WizardEventArgs e)
        {
            e.StateBag["Controller"] = submission.Rename();

            if ((options & MoveSubmissionOptions.ChangeDate) != MoveSubmissionOptions.None)
            {
                e.Wizard.CurrentStep = this.wsMSSelectDate;
            }
            else
            {
                e.Wizard.CurrentStep = this.wsMSSelectName;
            }
        }

        /// <summary>
        /// Only a move onto the name page is intercepted. Without the Rename flag, the name page is
        /// skipped and the wizard goes straight to the wait page. In that case, if the chosen range
        /// differs from the controller's default, the submission's current name is copied as the
        /// destination name.
        /// </summary>
        void wizardModifySubmission_Next(object sender, WizardStepEventArgs e)
        {
            if (e.NewStep == this.wsMSSelectName)
            {
                if ((options & MoveSubmissionOptions.Rename) == MoveSubmissionOptions.None)
                {
                    RenameSubmissionController controller = (RenameSubmissionController)e.StateBag["Controller"];
                    if (controller.DestinationDate != controller.DefaultTimeRange)
                    {
                        controller.DestinationName = submission.Name;
                    }

                    e.NewStep = this.wsMSWaitModifySubmission;
                }
            }
        }

        /// <summary>
        /// The finally block detaches the progress handler whether Apply returns or throws, so the
        /// handler never stays attached to the controller afterwards.
        /// </summary>
        void wcWaitModifySubmission_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            wcWaitModifySubmission.Action = Messages.Message[ResWizardMain.ModifyEventApply];

            WizardStateBag bag = e.StateBag;
            RenameSubmissionController controller = (RenameSubmissionController)bag["Controller"];
            controller.Progress += new PhotoPositionEventHandler(renameController_Progress);

            try
            {
                controller.Apply();
            }
            finally
            {
                controller.Progress -= new PhotoPositionEventHandler(renameController_Progress);
            }
        }

        void renameController_Progress(object sender, PhotoPositionEventArgs e)
        {
            // Counts the current item as done, reaching 100 at the last position. For example,
            // position 4 of 10 gives (4+1)*100/10 = 50, and position 9 gives 100.
            this.wcWaitModifySubmission.Position = (e.Position + 1) * 100 / e.TotalCount;
        }

        void wcWaitModifySubmission_EndProcess(object sender, WizardErrorEventArgs e)
        {
            // Success goes to the OK page. A cancellation, as judged by ExceptionUtility, leaves
            // the step unchanged. Any other error is logged into the state bag and the error page
            // is shown.
            if (e.Error == null)
            {
                wizardModifySubmission.CurrentStep = wsMSCompleteOK;
            }
            else if (!ExceptionUtility.IsCanceled(e.Error))
            {
                ReportModifySubmissionError(e.StateBag, e.Error);
                wizardModifySubmission.CurrentStep = wsMSCompleteError;
            }
        }

        /// <summary>
        /// Errors from the wizard's Error event take the same path as a failed Apply, but without
        /// the cancellation check.
        /// </summary>
        void wizardModifySubmission_Error(object sender, WizardErrorEventArgs e)
        {
            ReportModifySubmissionError(e.StateBag, e.Error);
            wizardModifySubmission.CurrentStep = wsMSCompleteError;
        }

        /// <summary>
        /// Wires the pages in order: date, then name, then wait, then OK. The error page has no
        /// predecessor and is reached only when a handler makes it the current step. All controls
        /// are created inside the components container, so Dispose frees them.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
            this.wcCompleteError = new WizardBugReportControl(this.components);
            this.wcEventDates = new WizardEventDatesControl(this.components);
            this.wcEventName = new WizardEventNameControl(this.components);
            this.wizardModifySubmission = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsMSSelectDate = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsMSSelectName = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsMSWaitModifySubmission = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcWaitModifySubmission = new Gardatra.Windows.Forms.Wizards.WizardAsyncProgressControl(this.components);
            this.wsMSCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wsMSCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            // 
            // wcCompleteOK
            // 
            this.wcCompleteOK.BackColor = System.Drawing.Color.White;
            this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteOK.Location = new System.Drawing.Point(524, 509);
            this.wcCompleteOK.Name = "wcCompleteOK";
            this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteOK.TabIndex = 0;
            // 
            // wcCompleteError
            // 
            this.wcCompleteError.BackColor = System.Drawing.Color.White;
            this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcCompleteError.Location = new System.Drawing.Point(433, 17);
            this.wcCompleteError.Name = "wcCompleteError";
            this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
            this.wcCompleteError.TabIndex = 0;
            // 
            // wcEventDates
            // 
            this.wcEventDates.BackColor = System.Drawing.SystemColors.Control;
            this.wcEventDates.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcEventDates.Location = new System.Drawing.Point(17, 17);
            this.wcEventDates.Name = "wcEventDates";
            this.wcEventDates.Size = new System.Drawing.Size(495, 312);
            this.wcEventDates.TabIndex = 0;
            // 
            // wcEventName
            // 
            this.wcEventName.BackColor = System.Drawing.SystemColors.Control;
            this.wcEventName.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcEventName.Location = new System.Drawing.Point(311, 17);
            this.wcEventName.Name = "wcEventName";
            this.wcEventName.Size = new System.Drawing.Size(495, 312);
            this.wcEventName.TabIndex = 0;
            // 
            // wizardModifySubmission
            // 
            this.wizardModifySubmission.CurrentStep = null;
            this.wizardModifySubmission.HelpUri = null;
            this.wizardModifySubmission.Steps.Add(this.wsMSSelectDate);
            this.wizardModifySubmission.Steps.Add(this.wsMSSelectName);
            this.wizardModifySubmission.Steps.Add(this.wsMSWaitModifySubmission);
            this.wizardModifySubmission.Steps.Add(this.wsMSCompleteOK);
            this.wizardModifySubmission.Steps.Add(this.wsMSCompleteError);
            this.wizardModifySubmission.Title = null;
            this.wizardModifySubmission.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardModifySubmission_Next);
            this.wizardModifySubmission.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardModifySubmission_Error);
            this.wizardModifySubmission.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardModifySubmission_Begin);
            // 
            // wsMSSelectDate
            // 
            this.wsMSSelectDate.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next
                        | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsMSSelectDate.Content = this.wcEventDates;
            this.wsMSSelectDate.HelpUri = null;
            this.wsMSSelectDate.Next = this.wsMSSelectName;
            // 
            // wsMSSelectName
            // 
            this.wsMSSelectName.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back
                        | Gardatra.Windows.Forms.Wizards.WizardButtons.Next
                        | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsMSSelectName.Content = this.wcEventName;
            this.wsMSSelectName.HelpUri = null;
            this.wsMSSelectName.Next = this.wsMSWaitModifySubmission;
            this.wsMSSelectName.Previous = this.wsMSSelectDate;
            // 
            // wsMSWaitModifySubmission
            // 
            this.wsMSWaitModifySubmission.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsMSWaitModifySubmission.ConfirmCancel = true;
            this.wsMSWaitModifySubmission.Content = this.wcWaitModifySubmission;
            this.wsMSWaitModifySubmission.HelpUri = null;
            this.wsMSWaitModifySubmission.Next = this.wsMSCompleteOK;
            // 
            // wcWaitModifySubmission
            // 
            this.wcWaitModifySubmission.BackColor = System.Drawing.SystemColors.Control;
            this.wcWaitModifySubmission.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcWaitModifySubmission.Location = new System.Drawing.Point(570, 17);
            this.wcWaitModifySubmission.Name = "wcWaitModifySubmission";
            this.wcWaitModifySubmission.Size = new System.Drawing.Size(495, 312);
            this.wcWaitModifySubmission.TabIndex = 0;
            this.wcWaitModifySubmission.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitModifySubmission_BeginProcess);
            this.wcWaitModifySubmission.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitModifySubmission_EndProcess);
            // 
            // wsMSCompleteOK
            // 
            this.wsMSCompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsMSCompleteOK.Content = this.wcCompleteOK;
            this.wsMSCompleteOK.HelpUri = null;
            // 
            // wsMSCompleteError
            // 
            this.wsMSCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsMSCompleteError.Content = this.wcCompleteError;
            this.wsMSCompleteError.HelpUri = null;
        }
    }
}
