/*
 * Shows a bug report to the user, takes their comments and saves how future reports should be
 * handled. It then finalizes the log, either from an existing error log or from a new manual
 * report. The static ReportError is the entry point: it reads the send mode from the flags and
 * either opens the dialog, marshalling to the main form's thread when needed, or finalizes the
 * report at once. In the dialog, Send first runs CaptureInput on the UI thread. It then runs
 * FinalizeReport on a worker thread, and the completion callback marshals FinishReporting back to
 * the UI thread. Cancel runs FinalizeReport synchronously with userWantSend false. FinalizeReport
 * reads only the captured fields, never the controls, so CaptureInput must run before it.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Xml;

using Gardatra.Threading;
using Gardatra.Windows.Forms;

using AlmeLor.Client.Controls;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.Diagnostics;

#endregion

namespace AlmeLor.Client.Forms {

    /// <summary>
    /// Dialog that lets the user review, comment on and send a bug report.
    /// </summary>
    public class BugReportForm: Form {

        /// <summary>
        /// Matches ShowDialog's parameter order so ReportError can pass it to Control.Invoke with
        /// an object array built in that same order.
        /// </summary>
        private delegate DialogResult ShowDialogDelegate(
            Log bugReport, DateTime endDate, LogReportFlags flags
        );

        #region Control Declarations

        private global::AlmeLor.Client.Controls.SmallHeaderControl smallHeader;
        private global::System.Windows.Forms.Button cancelButton;

        private global::System.Windows.Forms.RadioButton sendRadio;
        private global::System.Windows.Forms.RadioButton neverRadio;
        private global::System.Windows.Forms.RadioButton askRadio;

        private global::System.Windows.Forms.GroupBox detailsGroup;
        private global::System.Windows.Forms.TextBox detailsText;
        private global::System.Windows.Forms.GroupBox manualProblemGroup;
        private global::System.Windows.Forms.GroupBox autoProblemGroup;
        private global::System.Windows.Forms.Label problemLabel;
        private global::System.Windows.Forms.Label detailsLabel;
        private global::System.Windows.Forms.Label manualProblemLabel;
        private global::System.Windows.Forms.Label autoProblemLabel;
        private global::System.Windows.Forms.TextBox manualText;
        private global::System.Windows.Forms.Button closeButton;
        private global::System.Windows.Forms.Button sendButton;
        private global::System.ComponentModel.IContainer components;
        private global::AlmeLor.Client.Controls.WaitingControl waitingPanel;
        private global::System.Windows.Forms.Panel finishedPanel;
        private global::System.Windows.Forms.Label finishedLabel;
        private global::System.Windows.Forms.Panel modifyPanel;
        #endregion

        #region Fields

        /// <summary>
        /// Null means a manual report; FinalizeReport then replaces it with a newly created Log.
        /// </summary>
        private Log bugReport;
        private LogReportFlags flags;
        /// <summary>
        /// DateTime.MinValue stands for no end date given; FinalizeReport substitutes DateTime.Now
        /// when it finalizes.
        /// </summary>
        private DateTime endDate;
        /// <summary>
        /// Kept in a field so FinalizeCallback can call EndInvoke on the same delegate instance
        /// that BeginInvoke was called on.
        /// </summary>
        private BoolDelegate sendDelegate;
        /// <summary>
        /// These four snapshots are written by CaptureInput on the UI thread and read by
        /// FinalizeReport, which may run on a worker thread.
        /// </summary>
        private string manualTextValue;
        private string detailsTextValue;
        private bool neverChecked;
        private bool sendChecked;
        #endregion

        #region Constructors/Finalizer

        /// <summary>
        /// A null report selects manual mode, and MinValue leaves the end date to be set when the
        /// report is finalized.
        /// </summary>
        public BugReportForm(): this(null, LogUtility.DefaultOptions, DateTime.MinValue) {
        }

        /// <summary>
        /// The fields must be set before Initialize, which reads bugReport and flags.
        /// InitializeComponent must come first because Initialize sets properties on the controls
        /// it creates.
        /// </summary>
        public BugReportForm(Log bugReport, LogReportFlags flags, DateTime endDate) {
            this.bugReport = bugReport;
            this.flags = flags;
            this.endDate = endDate;

            this.InitializeComponent();
            this.Initialize();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The components container also owns waitingPanel, which was constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Shows the manual text box or the automatic problem label depending on whether a log was
        /// supplied, then preselects the radio button that matches the current send mode.
        /// </summary>
        private void Initialize() {
            // Decide which panel to view
            this.manualProblemGroup.Visible = (this.bugReport == null);
            this.autoProblemGroup.Visible = (this.bugReport != null);

            // Get the last error message from the log for autobugreports
            if(this.bugReport != null) {
                // The log text is wrapped in a report root so it can parse even with several
                // top-level elements. Any parse or XPath failure is swallowed, and problemLabel
                // then keeps its resource text.
                string log = this.bugReport.ToString();
                if(log != null) {
                    try {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml("<report>" + log + "</report>");
                        // Picks the message attribute of the last exception inside the last error
                        // element.
                        System.Xml.XmlAttribute attribute = doc.SelectSingleNode("/report/error[last()]/exception[last()]/@message") as System.Xml.XmlAttribute;
                        if(attribute != null) {
                            // attribute.Value has already been unescaped by the parser, so this
                            // removes one further level of entity escaping: a stored "&amp;lt;"
                            // arrives as "&lt;" and is shown as "<".
                            this.problemLabel.Text = FromXmlAttribute(attribute.Value);
                        }
                    } catch {
                    }
                }
            }

            // Display menu based on cached state of reporting
            switch(this.flags & LogReportFlags.SendMask) {
                case LogReportFlags.None:
                    this.neverRadio.Checked = true;
                    break;
                case LogReportFlags.AlwaysSend:
                    this.sendRadio.Checked = true;
                    break;
                default:
                    this.askRadio.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Only the three entities below are decoded; for example "a &amp;lt;b&amp;gt;" becomes "a
        /// &lt;b&gt;", while numeric character references pass through unchanged.
        /// </summary>
        private static string FromXmlText(string text) {
            string result = text;

            // "&amp;" is replaced first, so "&amp;lt;" becomes "&lt;" and then "<".
            result = result.Replace("&amp;", "&");
            result = result.Replace("&lt;", "<");
            result = result.Replace("&gt;", ">");

            return result;
        }

        /// <summary>
        /// Quote entities are decoded before the text entities, so "&amp;quot;x&amp;quot;" becomes
        /// "\"x\"".
        /// </summary>
        private static string FromXmlAttribute(string text) {
            string result = text.Replace("&quot;", "\"");
            result = result.Replace("&apos;", "'");

            return FromXmlText(result);
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Returns the dialog's result when the dialog is shown. It returns DialogResult.None when
        /// the report is null or is finalized directly without a dialog.
        /// </summary>
        public static DialogResult ReportError(Log bugReport, LogReportFlags flags, DateTime endDate) {
            if(bugReport == null) return DialogResult.None;

            // Determine if the user wants to send a report
            bool userWantSend = false;
            // AskBeforeSending without the ShowDialog flag, or a dialog that throws, falls through
            // to sending without asking. None finalizes the report without sending it, and any
            // other masked value also leaves userWantSend false.
            switch(flags & LogReportFlags.SendMask) {
                case LogReportFlags.None:
                    userWantSend = false;
                    break;
                case LogReportFlags.AskBeforeSending:
                    if((flags & LogReportFlags.ShowDialog) == LogReportFlags.ShowDialog) {
                        try {
                            // Try to open the bug report dialog
                            MainForm mainForm = EntryPoint.MainForm;

                            // With no main form, or when already on its thread, the dialog is
                            // shown directly; otherwise the call is marshalled with Invoke.
                            if(mainForm == null || !mainForm.InvokeRequired) {
                                return ShowDialog(bugReport, endDate, flags);
                            }

                            // Blocks this calling thread, checking once a second, until
                            // IsQueueLocked is false. ShowDialog holds mainForm.QueueLock while
                            // its dialog is open.
                            while(mainForm.IsQueueLocked) {

                                // Sleep for a second and check again if we are unlocked
                                System.Threading.Thread.Sleep(1000);
                            }
                            return (DialogResult)mainForm.Invoke(
                                new ShowDialogDelegate(ShowDialog),
                                new object[] { bugReport, endDate, flags }
                            );
                        } catch {
                            // Any failure to show the dialog falls back to sending the report
                            // without asking.
                            userWantSend = true;
                        }
                    } else {
                        userWantSend = true;
                    }
                    break;
                case LogReportFlags.AlwaysSend:
                    userWantSend = true;
                    break;
            }

            // Finalize the bug report
            if(endDate != DateTime.MinValue) {
                bugReport.FinalizeReport(userWantSend, Constants.BugReportUrl, LogUtility.BugReportHeaders, endDate, false);
            } else {
                bugReport.FinalizeReport(userWantSend, Constants.BugReportUrl, LogUtility.BugReportHeaders);
            }
            return DialogResult.None;
        }

        /// <summary>
        /// With a main form, holds its wait cursor and queue lock for as long as the dialog is
        /// modal. The cursor is reset once the form is built, and the form is always disposed in
        /// the finally block.
        /// </summary>
        private static DialogResult ShowDialog(Log bugReport, DateTime endDate, LogReportFlags flags) {
            MainForm mainForm = EntryPoint.MainForm;

            if(mainForm != null) {
                using(CursorHandler cursor = mainForm.WaitCursor) {
                    using(DelegateQueueLock queueLock = mainForm.QueueLock) {
                        BugReportForm reportForm = null;

                        try {
                            reportForm = new BugReportForm(bugReport, flags, endDate);

                            cursor.Reset();
                            return reportForm.ShowDialog(mainForm);
                        } finally {
                            if(reportForm != null)
                                ((IDisposable)reportForm).Dispose();
                        }
                    }
                }
            }

            // Without a main form, the dialog is parented to EntryPoint.BestParentWindow instead.
            BugReportForm foundReportForm = null;

            try {
                foundReportForm = new BugReportForm(bugReport, flags, endDate);
                return foundReportForm.ShowDialog(EntryPoint.BestParentWindow);
            } finally {
                if(foundReportForm != null)
                    ((IDisposable)foundReportForm).Dispose();
            }
        }
        #endregion

        #region initialization

        /// <summary>
        /// Most layout values come from the form's resources. cancelButton doubles as the form's
        /// CancelButton, and closeButton closes the dialog with DialogResult.OK. sendButton is the
        /// accept button until FinishReporting swaps in closeButton.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BugReportForm));
            this.smallHeader = new global::AlmeLor.Client.Controls.SmallHeaderControl();
            this.detailsGroup = new global::System.Windows.Forms.GroupBox();
            this.detailsText = new global::System.Windows.Forms.TextBox();
            this.detailsLabel = new global::System.Windows.Forms.Label();
            this.sendRadio = new global::System.Windows.Forms.RadioButton();
            this.neverRadio = new global::System.Windows.Forms.RadioButton();
            this.askRadio = new global::System.Windows.Forms.RadioButton();
            this.cancelButton = new global::System.Windows.Forms.Button();
            this.closeButton = new global::System.Windows.Forms.Button();
            this.manualProblemGroup = new global::System.Windows.Forms.GroupBox();
            this.manualProblemLabel = new global::System.Windows.Forms.Label();
            this.manualText = new global::System.Windows.Forms.TextBox();
            this.autoProblemGroup = new global::System.Windows.Forms.GroupBox();
            this.problemLabel = new global::System.Windows.Forms.Label();
            this.autoProblemLabel = new global::System.Windows.Forms.Label();
            this.waitingPanel = new global::AlmeLor.Client.Controls.WaitingControl(this.components);
            this.modifyPanel = new global::System.Windows.Forms.Panel();
            this.sendButton = new global::System.Windows.Forms.Button();
            this.finishedPanel = new global::System.Windows.Forms.Panel();
            this.finishedLabel = new global::System.Windows.Forms.Label();
            this.detailsGroup.SuspendLayout();
            this.manualProblemGroup.SuspendLayout();
            this.autoProblemGroup.SuspendLayout();
            this.modifyPanel.SuspendLayout();
            this.finishedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // smallHeader
            // 
            this.smallHeader.AccessibleDescription = resources.GetString("smallHeader.AccessibleDescription");
            this.smallHeader.AccessibleName = resources.GetString("smallHeader.AccessibleName");
            this.smallHeader.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("smallHeader.Anchor")));
            this.smallHeader.AutoScroll = ((bool)(resources.GetObject("smallHeader.AutoScroll")));
            this.smallHeader.AutoScrollMargin = ((global::System.Drawing.Size)(resources.GetObject("smallHeader.AutoScrollMargin")));
            this.smallHeader.AutoScrollMinSize = ((global::System.Drawing.Size)(resources.GetObject("smallHeader.AutoScrollMinSize")));
            this.smallHeader.BackColor = global::System.Drawing.SystemColors.Control;
            this.smallHeader.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("smallHeader.BackgroundImage")));
            this.smallHeader.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("smallHeader.Dock")));
            this.smallHeader.Enabled = ((bool)(resources.GetObject("smallHeader.Enabled")));
            this.smallHeader.Font = ((global::System.Drawing.Font)(resources.GetObject("smallHeader.Font")));
            this.smallHeader.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("smallHeader.ImeMode")));
            this.smallHeader.Location = ((global::System.Drawing.Point)(resources.GetObject("smallHeader.Location")));
            this.smallHeader.Name = "smallHeader";
            this.smallHeader.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("smallHeader.RightToLeft")));
            this.smallHeader.Size = ((global::System.Drawing.Size)(resources.GetObject("smallHeader.Size")));
            this.smallHeader.TabIndex = ((int)(resources.GetObject("smallHeader.TabIndex")));
            this.smallHeader.Title = resources.GetString("smallHeader.Title");
            this.smallHeader.Visible = ((bool)(resources.GetObject("smallHeader.Visible")));
            // 
            // detailsGroup
            // 
            this.detailsGroup.AccessibleDescription = resources.GetString("detailsGroup.AccessibleDescription");
            this.detailsGroup.AccessibleName = resources.GetString("detailsGroup.AccessibleName");
            this.detailsGroup.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("detailsGroup.Anchor")));
            this.detailsGroup.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("detailsGroup.BackgroundImage")));
            this.detailsGroup.Controls.Add(this.detailsText);
            this.detailsGroup.Controls.Add(this.detailsLabel);
            this.detailsGroup.Controls.Add(this.sendRadio);
            this.detailsGroup.Controls.Add(this.neverRadio);
            this.detailsGroup.Controls.Add(this.askRadio);
            this.detailsGroup.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("detailsGroup.Dock")));
            this.detailsGroup.Enabled = ((bool)(resources.GetObject("detailsGroup.Enabled")));
            this.detailsGroup.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.detailsGroup.Font = ((global::System.Drawing.Font)(resources.GetObject("detailsGroup.Font")));
            this.detailsGroup.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("detailsGroup.ImeMode")));
            this.detailsGroup.Location = ((global::System.Drawing.Point)(resources.GetObject("detailsGroup.Location")));
            this.detailsGroup.Name = "detailsGroup";
            this.detailsGroup.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("detailsGroup.RightToLeft")));
            this.detailsGroup.Size = ((global::System.Drawing.Size)(resources.GetObject("detailsGroup.Size")));
            this.detailsGroup.TabIndex = ((int)(resources.GetObject("detailsGroup.TabIndex")));
            this.detailsGroup.TabStop = false;
            this.detailsGroup.Text = resources.GetString("detailsGroup.Text");
            this.detailsGroup.Visible = ((bool)(resources.GetObject("detailsGroup.Visible")));
            // 
            // detailsText
            // 
            this.detailsText.AcceptsReturn = true;
            this.detailsText.AccessibleDescription = resources.GetString("detailsText.AccessibleDescription");
            this.detailsText.AccessibleName = resources.GetString("detailsText.AccessibleName");
            this.detailsText.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("detailsText.Anchor")));
            this.detailsText.AutoSize = ((bool)(resources.GetObject("detailsText.AutoSize")));
            this.detailsText.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("detailsText.BackgroundImage")));
            this.detailsText.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("detailsText.Dock")));
            this.detailsText.Enabled = ((bool)(resources.GetObject("detailsText.Enabled")));
            this.detailsText.Font = ((global::System.Drawing.Font)(resources.GetObject("detailsText.Font")));
            this.detailsText.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("detailsText.ImeMode")));
            this.detailsText.Location = ((global::System.Drawing.Point)(resources.GetObject("detailsText.Location")));
            this.detailsText.MaxLength = ((int)(resources.GetObject("detailsText.MaxLength")));
            this.detailsText.Multiline = ((bool)(resources.GetObject("detailsText.Multiline")));
            this.detailsText.Name = "detailsText";
            this.detailsText.PasswordChar = ((char)(resources.GetObject("detailsText.PasswordChar")));
            this.detailsText.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("detailsText.RightToLeft")));
            this.detailsText.ScrollBars = ((global::System.Windows.Forms.ScrollBars)(resources.GetObject("detailsText.ScrollBars")));
            this.detailsText.Size = ((global::System.Drawing.Size)(resources.GetObject("detailsText.Size")));
            this.detailsText.TabIndex = ((int)(resources.GetObject("detailsText.TabIndex")));
            this.detailsText.Text = resources.GetString("detailsText.Text");
            this.detailsText.TextAlign = ((global::System.Windows.Forms.HorizontalAlignment)(resources.GetObject("detailsText.TextAlign")));
            this.detailsText.Visible = ((bool)(resources.GetObject("detailsText.Visible")));
            this.detailsText.WordWrap = ((bool)(resources.GetObject("detailsText.WordWrap")));
            // 
            // detailsLabel
            // 
            this.detailsLabel.AccessibleDescription = resources.GetString("detailsLabel.AccessibleDescription");
            this.detailsLabel.AccessibleName = resources.GetString("detailsLabel.AccessibleName");
            this.detailsLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("detailsLabel.Anchor")));
            this.detailsLabel.AutoSize = ((bool)(resources.GetObject("detailsLabel.AutoSize")));
            this.detailsLabel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("detailsLabel.Dock")));
            this.detailsLabel.Enabled = ((bool)(resources.GetObject("detailsLabel.Enabled")));
            this.detailsLabel.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.detailsLabel.Font = ((global::System.Drawing.Font)(resources.GetObject("detailsLabel.Font")));
            this.detailsLabel.Image = ((global::System.Drawing.Image)(resources.GetObject("detailsLabel.Image")));
            this.detailsLabel.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("detailsLabel.ImageAlign")));
            this.detailsLabel.ImageIndex = ((int)(resources.GetObject("detailsLabel.ImageIndex")));
            this.detailsLabel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("detailsLabel.ImeMode")));
            this.detailsLabel.Location = ((global::System.Drawing.Point)(resources.GetObject("detailsLabel.Location")));
            this.detailsLabel.Name = "detailsLabel";
            this.detailsLabel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("detailsLabel.RightToLeft")));
            this.detailsLabel.Size = ((global::System.Drawing.Size)(resources.GetObject("detailsLabel.Size")));
            this.detailsLabel.TabIndex = ((int)(resources.GetObject("detailsLabel.TabIndex")));
            this.detailsLabel.Text = resources.GetString("detailsLabel.Text");
            this.detailsLabel.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("detailsLabel.TextAlign")));
            this.detailsLabel.UseMnemonic = false;
            this.detailsLabel.Visible = ((bool)(resources.GetObject("detailsLabel.Visible")));
            // 
            // sendRadio
            // 
            this.sendRadio.AccessibleDescription = resources.GetString("sendRadio.AccessibleDescription");
            this.sendRadio.AccessibleName = resources.GetString("sendRadio.AccessibleName");
            this.sendRadio.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("sendRadio.Anchor")));
            this.sendRadio.Appearance = ((global::System.Windows.Forms.Appearance)(resources.GetObject("sendRadio.Appearance")));
            this.sendRadio.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("sendRadio.BackgroundImage")));
            this.sendRadio.CheckAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("sendRadio.CheckAlign")));
            this.sendRadio.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("sendRadio.Dock")));
            this.sendRadio.Enabled = ((bool)(resources.GetObject("sendRadio.Enabled")));
            this.sendRadio.FlatStyle = ((global::System.Windows.Forms.FlatStyle)(resources.GetObject("sendRadio.FlatStyle")));
            this.sendRadio.Font = ((global::System.Drawing.Font)(resources.GetObject("sendRadio.Font")));
            this.sendRadio.Image = ((global::System.Drawing.Image)(resources.GetObject("sendRadio.Image")));
            this.sendRadio.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("sendRadio.ImageAlign")));
            this.sendRadio.ImageIndex = ((int)(resources.GetObject("sendRadio.ImageIndex")));
            this.sendRadio.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("sendRadio.ImeMode")));
            this.sendRadio.Location = ((global::System.Drawing.Point)(resources.GetObject("sendRadio.Location")));
            this.sendRadio.Name = "sendRadio";
            this.sendRadio.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("sendRadio.RightToLeft")));
            this.sendRadio.Size = ((global::System.Drawing.Size)(resources.GetObject("sendRadio.Size")));
            this.sendRadio.TabIndex = ((int)(resources.GetObject("sendRadio.TabIndex")));
            this.sendRadio.Text = resources.GetString("sendRadio.Text");
            this.sendRadio.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("sendRadio.TextAlign")));
            this.sendRadio.Visible = ((bool)(resources.GetObject("sendRadio.Visible")));
            // 
            // neverRadio
            // 
            this.neverRadio.AccessibleDescription = resources.GetString("neverRadio.AccessibleDescription");
            this.neverRadio.AccessibleName = resources.GetString("neverRadio.AccessibleName");
            this.neverRadio.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("neverRadio.Anchor")));
            this.neverRadio.Appearance = ((global::System.Windows.Forms.Appearance)(resources.GetObject("neverRadio.Appearance")));
            this.neverRadio.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("neverRadio.BackgroundImage")));
            this.neverRadio.CheckAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("neverRadio.CheckAlign")));
            this.neverRadio.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("neverRadio.Dock")));
            this.neverRadio.Enabled = ((bool)(resources.GetObject("neverRadio.Enabled")));
            this.neverRadio.FlatStyle = ((global::System.Windows.Forms.FlatStyle)(resources.GetObject("neverRadio.FlatStyle")));
            this.neverRadio.Font = ((global::System.Drawing.Font)(resources.GetObject("neverRadio.Font")));
            this.neverRadio.Image = ((global::System.Drawing.Image)(resources.GetObject("neverRadio.Image")));
            this.neverRadio.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("neverRadio.ImageAlign")));
            this.neverRadio.ImageIndex = ((int)(resources.GetObject("neverRadio.ImageIndex")));
            this.neverRadio.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("neverRadio.ImeMode")));
            this.neverRadio.Location = ((global::System.Drawing.Point)(resources.GetObject("neverRadio.Location")));
            this.neverRadio.Name = "neverRadio";
            this.neverRadio.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("neverRadio.RightToLeft")));
            this.neverRadio.Size = ((global::System.Drawing.Size)(resources.GetObject("neverRadio.Size")));
            this.neverRadio.TabIndex = ((int)(resources.GetObject("neverRadio.TabIndex")));
            this.neverRadio.Text = resources.GetString("neverRadio.Text");
            this.neverRadio.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("neverRadio.TextAlign")));
            this.neverRadio.Visible = ((bool)(resources.GetObject("neverRadio.Visible")));
            // 
            // askRadio
            // 
            this.askRadio.AccessibleDescription = resources.GetString("askRadio.AccessibleDescription");
            this.askRadio.AccessibleName = resources.GetString("askRadio.AccessibleName");
            this.askRadio.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("askRadio.Anchor")));
            this.askRadio.Appearance = ((global::System.Windows.Forms.Appearance)(resources.GetObject("askRadio.Appearance")));
            this.askRadio.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("askRadio.BackgroundImage")));
            this.askRadio.CheckAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("askRadio.CheckAlign")));
            this.askRadio.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("askRadio.Dock")));
            this.askRadio.Enabled = ((bool)(resources.GetObject("askRadio.Enabled")));
            this.askRadio.FlatStyle = ((global::System.Windows.Forms.FlatStyle)(resources.GetObject("askRadio.FlatStyle")));
            this.askRadio.Font = ((global::System.Drawing.Font)(resources.GetObject("askRadio.Font")));
            this.askRadio.Image = ((global::System.Drawing.Image)(resources.GetObject("askRadio.Image")));
            this.askRadio.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("askRadio.ImageAlign")));
            this.askRadio.ImageIndex = ((int)(resources.GetObject("askRadio.ImageIndex")));
            this.askRadio.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("askRadio.ImeMode")));
            this.askRadio.Location = ((global::System.Drawing.Point)(resources.GetObject("askRadio.Location")));
            this.askRadio.Name = "askRadio";
            this.askRadio.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("askRadio.RightToLeft")));
            this.askRadio.Size = ((global::System.Drawing.Size)(resources.GetObject("askRadio.Size")));
            this.askRadio.TabIndex = ((int)(resources.GetObject("askRadio.TabIndex")));
            this.askRadio.Text = resources.GetString("askRadio.Text");
            this.askRadio.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("askRadio.TextAlign")));
            this.askRadio.Visible = ((bool)(resources.GetObject("askRadio.Visible")));
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
            this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
            this.cancelButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
            this.cancelButton.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
            this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
            this.cancelButton.FlatStyle = ((global::System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
            this.cancelButton.Font = ((global::System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
            this.cancelButton.Image = ((global::System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
            this.cancelButton.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
            this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
            this.cancelButton.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
            this.cancelButton.Location = ((global::System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
            this.cancelButton.Size = ((global::System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
            this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
            this.cancelButton.Text = resources.GetString("cancelButton.Text");
            this.cancelButton.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
            this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
            this.cancelButton.Click += new global::System.EventHandler(this.cancelButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.AccessibleDescription = resources.GetString("closeButton.AccessibleDescription");
            this.closeButton.AccessibleName = resources.GetString("closeButton.AccessibleName");
            this.closeButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("closeButton.Anchor")));
            this.closeButton.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("closeButton.BackgroundImage")));
            this.closeButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.closeButton.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("closeButton.Dock")));
            this.closeButton.Enabled = ((bool)(resources.GetObject("closeButton.Enabled")));
            this.closeButton.FlatStyle = ((global::System.Windows.Forms.FlatStyle)(resources.GetObject("closeButton.FlatStyle")));
            this.closeButton.Font = ((global::System.Drawing.Font)(resources.GetObject("closeButton.Font")));
            this.closeButton.Image = ((global::System.Drawing.Image)(resources.GetObject("closeButton.Image")));
            this.closeButton.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("closeButton.ImageAlign")));
            this.closeButton.ImageIndex = ((int)(resources.GetObject("closeButton.ImageIndex")));
            this.closeButton.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("closeButton.ImeMode")));
            this.closeButton.Location = ((global::System.Drawing.Point)(resources.GetObject("closeButton.Location")));
            this.closeButton.Name = "closeButton";
            this.closeButton.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("closeButton.RightToLeft")));
            this.closeButton.Size = ((global::System.Drawing.Size)(resources.GetObject("closeButton.Size")));
            this.closeButton.TabIndex = ((int)(resources.GetObject("closeButton.TabIndex")));
            this.closeButton.Text = resources.GetString("closeButton.Text");
            this.closeButton.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("closeButton.TextAlign")));
            this.closeButton.Visible = ((bool)(resources.GetObject("closeButton.Visible")));
            // 
            // manualProblemGroup
            // 
            this.manualProblemGroup.AccessibleDescription = resources.GetString("manualProblemGroup.AccessibleDescription");
            this.manualProblemGroup.AccessibleName = resources.GetString("manualProblemGroup.AccessibleName");
            this.manualProblemGroup.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("manualProblemGroup.Anchor")));
            this.manualProblemGroup.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("manualProblemGroup.BackgroundImage")));
            this.manualProblemGroup.Controls.Add(this.manualProblemLabel);
            this.manualProblemGroup.Controls.Add(this.manualText);
            this.manualProblemGroup.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("manualProblemGroup.Dock")));
            this.manualProblemGroup.Enabled = ((bool)(resources.GetObject("manualProblemGroup.Enabled")));
            this.manualProblemGroup.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.manualProblemGroup.Font = ((global::System.Drawing.Font)(resources.GetObject("manualProblemGroup.Font")));
            this.manualProblemGroup.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("manualProblemGroup.ImeMode")));
            this.manualProblemGroup.Location = ((global::System.Drawing.Point)(resources.GetObject("manualProblemGroup.Location")));
            this.manualProblemGroup.Name = "manualProblemGroup";
            this.manualProblemGroup.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("manualProblemGroup.RightToLeft")));
            this.manualProblemGroup.Size = ((global::System.Drawing.Size)(resources.GetObject("manualProblemGroup.Size")));
            this.manualProblemGroup.TabIndex = ((int)(resources.GetObject("manualProblemGroup.TabIndex")));
            this.manualProblemGroup.TabStop = false;
            this.manualProblemGroup.Text = resources.GetString("manualProblemGroup.Text");
            this.manualProblemGroup.Visible = ((bool)(resources.GetObject("manualProblemGroup.Visible")));
            // 
            // manualProblemLabel
            // 
            this.manualProblemLabel.AccessibleDescription = resources.GetString("manualProblemLabel.AccessibleDescription");
            this.manualProblemLabel.AccessibleName = resources.GetString("manualProblemLabel.AccessibleName");
            this.manualProblemLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("manualProblemLabel.Anchor")));
            this.manualProblemLabel.AutoSize = ((bool)(resources.GetObject("manualProblemLabel.AutoSize")));
            this.manualProblemLabel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("manualProblemLabel.Dock")));
            this.manualProblemLabel.Enabled = ((bool)(resources.GetObject("manualProblemLabel.Enabled")));
            this.manualProblemLabel.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.manualProblemLabel.Font = ((global::System.Drawing.Font)(resources.GetObject("manualProblemLabel.Font")));
            this.manualProblemLabel.Image = ((global::System.Drawing.Image)(resources.GetObject("manualProblemLabel.Image")));
            this.manualProblemLabel.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("manualProblemLabel.ImageAlign")));
            this.manualProblemLabel.ImageIndex = ((int)(resources.GetObject("manualProblemLabel.ImageIndex")));
            this.manualProblemLabel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("manualProblemLabel.ImeMode")));
            this.manualProblemLabel.Location = ((global::System.Drawing.Point)(resources.GetObject("manualProblemLabel.Location")));
            this.manualProblemLabel.Name = "manualProblemLabel";
            this.manualProblemLabel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("manualProblemLabel.RightToLeft")));
            this.manualProblemLabel.Size = ((global::System.Drawing.Size)(resources.GetObject("manualProblemLabel.Size")));
            this.manualProblemLabel.TabIndex = ((int)(resources.GetObject("manualProblemLabel.TabIndex")));
            this.manualProblemLabel.Text = resources.GetString("manualProblemLabel.Text");
            this.manualProblemLabel.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("manualProblemLabel.TextAlign")));
            this.manualProblemLabel.UseMnemonic = false;
            this.manualProblemLabel.Visible = ((bool)(resources.GetObject("manualProblemLabel.Visible")));
            // 
            // manualText
            // 
            this.manualText.AcceptsReturn = true;
            this.manualText.AccessibleDescription = resources.GetString("manualText.AccessibleDescription");
            this.manualText.AccessibleName = resources.GetString("manualText.AccessibleName");
            this.manualText.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("manualText.Anchor")));
            this.manualText.AutoSize = ((bool)(resources.GetObject("manualText.AutoSize")));
            this.manualText.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("manualText.BackgroundImage")));
            this.manualText.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("manualText.Dock")));
            this.manualText.Enabled = ((bool)(resources.GetObject("manualText.Enabled")));
            this.manualText.Font = ((global::System.Drawing.Font)(resources.GetObject("manualText.Font")));
            this.manualText.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("manualText.ImeMode")));
            this.manualText.Location = ((global::System.Drawing.Point)(resources.GetObject("manualText.Location")));
            this.manualText.MaxLength = ((int)(resources.GetObject("manualText.MaxLength")));
            this.manualText.Multiline = ((bool)(resources.GetObject("manualText.Multiline")));
            this.manualText.Name = "manualText";
            this.manualText.PasswordChar = ((char)(resources.GetObject("manualText.PasswordChar")));
            this.manualText.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("manualText.RightToLeft")));
            this.manualText.ScrollBars = ((global::System.Windows.Forms.ScrollBars)(resources.GetObject("manualText.ScrollBars")));
            this.manualText.Size = ((global::System.Drawing.Size)(resources.GetObject("manualText.Size")));
            this.manualText.TabIndex = ((int)(resources.GetObject("manualText.TabIndex")));
            this.manualText.Text = resources.GetString("manualText.Text");
            this.manualText.TextAlign = ((global::System.Windows.Forms.HorizontalAlignment)(resources.GetObject("manualText.TextAlign")));
            this.manualText.Visible = ((bool)(resources.GetObject("manualText.Visible")));
            this.manualText.WordWrap = ((bool)(resources.GetObject("manualText.WordWrap")));
            // 
            // autoProblemGroup
            // 
            this.autoProblemGroup.AccessibleDescription = resources.GetString("autoProblemGroup.AccessibleDescription");
            this.autoProblemGroup.AccessibleName = resources.GetString("autoProblemGroup.AccessibleName");
            this.autoProblemGroup.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("autoProblemGroup.Anchor")));
            this.autoProblemGroup.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("autoProblemGroup.BackgroundImage")));
            this.autoProblemGroup.Controls.Add(this.problemLabel);
            this.autoProblemGroup.Controls.Add(this.autoProblemLabel);
            this.autoProblemGroup.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("autoProblemGroup.Dock")));
            this.autoProblemGroup.Enabled = ((bool)(resources.GetObject("autoProblemGroup.Enabled")));
            this.autoProblemGroup.Font = ((global::System.Drawing.Font)(resources.GetObject("autoProblemGroup.Font")));
            this.autoProblemGroup.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("autoProblemGroup.ImeMode")));
            this.autoProblemGroup.Location = ((global::System.Drawing.Point)(resources.GetObject("autoProblemGroup.Location")));
            this.autoProblemGroup.Name = "autoProblemGroup";
            this.autoProblemGroup.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("autoProblemGroup.RightToLeft")));
            this.autoProblemGroup.Size = ((global::System.Drawing.Size)(resources.GetObject("autoProblemGroup.Size")));
            this.autoProblemGroup.TabIndex = ((int)(resources.GetObject("autoProblemGroup.TabIndex")));
            this.autoProblemGroup.TabStop = false;
            this.autoProblemGroup.Text = resources.GetString("autoProblemGroup.Text");
            this.autoProblemGroup.Visible = ((bool)(resources.GetObject("autoProblemGroup.Visible")));
            // 
            // problemLabel
            // 
            this.problemLabel.AccessibleDescription = resources.GetString("problemLabel.AccessibleDescription");
            this.problemLabel.AccessibleName = resources.GetString("problemLabel.AccessibleName");
            this.problemLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("problemLabel.Anchor")));
            this.problemLabel.AutoSize = ((bool)(resources.GetObject("problemLabel.AutoSize")));
            this.problemLabel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("problemLabel.Dock")));
            this.problemLabel.Enabled = ((bool)(resources.GetObject("problemLabel.Enabled")));
            this.problemLabel.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.problemLabel.Font = ((global::System.Drawing.Font)(resources.GetObject("problemLabel.Font")));
            this.problemLabel.Image = ((global::System.Drawing.Image)(resources.GetObject("problemLabel.Image")));
            this.problemLabel.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("problemLabel.ImageAlign")));
            this.problemLabel.ImageIndex = ((int)(resources.GetObject("problemLabel.ImageIndex")));
            this.problemLabel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("problemLabel.ImeMode")));
            this.problemLabel.Location = ((global::System.Drawing.Point)(resources.GetObject("problemLabel.Location")));
            this.problemLabel.Name = "problemLabel";
            this.problemLabel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("problemLabel.RightToLeft")));
            this.problemLabel.Size = ((global::System.Drawing.Size)(resources.GetObject("problemLabel.Size")));
            this.problemLabel.TabIndex = ((int)(resources.GetObject("problemLabel.TabIndex")));
            this.problemLabel.Text = resources.GetString("problemLabel.Text");
            this.problemLabel.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("problemLabel.TextAlign")));
            this.problemLabel.UseMnemonic = false;
            this.problemLabel.Visible = ((bool)(resources.GetObject("problemLabel.Visible")));
            // 
            // autoProblemLabel
            // 
            this.autoProblemLabel.AccessibleDescription = resources.GetString("autoProblemLabel.AccessibleDescription");
            this.autoProblemLabel.AccessibleName = resources.GetString("autoProblemLabel.AccessibleName");
            this.autoProblemLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("autoProblemLabel.Anchor")));
            this.autoProblemLabel.AutoSize = ((bool)(resources.GetObject("autoProblemLabel.AutoSize")));
            this.autoProblemLabel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("autoProblemLabel.Dock")));
            this.autoProblemLabel.Enabled = ((bool)(resources.GetObject("autoProblemLabel.Enabled")));
            this.autoProblemLabel.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.autoProblemLabel.Font = ((global::System.Drawing.Font)(resources.GetObject("autoProblemLabel.Font")));
            this.autoProblemLabel.Image = ((global::System.Drawing.Image)(resources.GetObject("autoProblemLabel.Image")));
            this.autoProblemLabel.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("autoProblemLabel.ImageAlign")));
            this.autoProblemLabel.ImageIndex = ((int)(resources.GetObject("autoProblemLabel.ImageIndex")));
            this.autoProblemLabel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("autoProblemLabel.ImeMode")));
            this.autoProblemLabel.Location = ((global::System.Drawing.Point)(resources.GetObject("autoProblemLabel.Location")));
            this.autoProblemLabel.Name = "autoProblemLabel";
            this.autoProblemLabel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("autoProblemLabel.RightToLeft")));
            this.autoProblemLabel.Size = ((global::System.Drawing.Size)(resources.GetObject("autoProblemLabel.Size")));
            this.autoProblemLabel.TabIndex = ((int)(resources.GetObject("autoProblemLabel.TabIndex")));
            this.autoProblemLabel.Text = resources.GetString("autoProblemLabel.Text");
            this.autoProblemLabel.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("autoProblemLabel.TextAlign")));
            this.autoProblemLabel.UseMnemonic = false;
            this.autoProblemLabel.Visible = ((bool)(resources.GetObject("autoProblemLabel.Visible")));
            // 
            // waitingPanel
            // 
            this.waitingPanel.AccessibleDescription = resources.GetString("waitingPanel.AccessibleDescription");
            this.waitingPanel.AccessibleName = resources.GetString("waitingPanel.AccessibleName");
            this.waitingPanel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("waitingPanel.Anchor")));
            this.waitingPanel.BackColor = global::System.Drawing.SystemColors.Control;
            this.waitingPanel.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("waitingPanel.BackgroundImage")));
            this.waitingPanel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("waitingPanel.Dock")));
            this.waitingPanel.Enabled = ((bool)(resources.GetObject("waitingPanel.Enabled")));
            this.waitingPanel.Font = ((global::System.Drawing.Font)(resources.GetObject("waitingPanel.Font")));
            this.waitingPanel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("waitingPanel.ImeMode")));
            this.waitingPanel.Location = ((global::System.Drawing.Point)(resources.GetObject("waitingPanel.Location")));
            this.waitingPanel.Name = "waitingPanel";
            this.waitingPanel.ProgressBarPosition = 0F;
            this.waitingPanel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("waitingPanel.RightToLeft")));
            this.waitingPanel.Size = ((global::System.Drawing.Size)(resources.GetObject("waitingPanel.Size")));
            this.waitingPanel.TabIndex = ((int)(resources.GetObject("waitingPanel.TabIndex")));
            this.waitingPanel.Text = resources.GetString("waitingPanel.Text");
            this.waitingPanel.Visible = ((bool)(resources.GetObject("waitingPanel.Visible")));
            // 
            // modifyPanel
            // 
            this.modifyPanel.AccessibleDescription = resources.GetString("modifyPanel.AccessibleDescription");
            this.modifyPanel.AccessibleName = resources.GetString("modifyPanel.AccessibleName");
            this.modifyPanel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("modifyPanel.Anchor")));
            this.modifyPanel.AutoScroll = ((bool)(resources.GetObject("modifyPanel.AutoScroll")));
            this.modifyPanel.AutoScrollMargin = ((global::System.Drawing.Size)(resources.GetObject("modifyPanel.AutoScrollMargin")));
            this.modifyPanel.AutoScrollMinSize = ((global::System.Drawing.Size)(resources.GetObject("modifyPanel.AutoScrollMinSize")));
            this.modifyPanel.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("modifyPanel.BackgroundImage")));
            this.modifyPanel.Controls.Add(this.detailsGroup);
            this.modifyPanel.Controls.Add(this.manualProblemGroup);
            this.modifyPanel.Controls.Add(this.autoProblemGroup);
            this.modifyPanel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("modifyPanel.Dock")));
            this.modifyPanel.Enabled = ((bool)(resources.GetObject("modifyPanel.Enabled")));
            this.modifyPanel.Font = ((global::System.Drawing.Font)(resources.GetObject("modifyPanel.Font")));
            this.modifyPanel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("modifyPanel.ImeMode")));
            this.modifyPanel.Location = ((global::System.Drawing.Point)(resources.GetObject("modifyPanel.Location")));
            this.modifyPanel.Name = "modifyPanel";
            this.modifyPanel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("modifyPanel.RightToLeft")));
            this.modifyPanel.Size = ((global::System.Drawing.Size)(resources.GetObject("modifyPanel.Size")));
            this.modifyPanel.TabIndex = ((int)(resources.GetObject("modifyPanel.TabIndex")));
            this.modifyPanel.Text = resources.GetString("modifyPanel.Text");
            this.modifyPanel.Visible = ((bool)(resources.GetObject("modifyPanel.Visible")));
            // 
            // sendButton
            // 
            this.sendButton.AccessibleDescription = resources.GetString("sendButton.AccessibleDescription");
            this.sendButton.AccessibleName = resources.GetString("sendButton.AccessibleName");
            this.sendButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("sendButton.Anchor")));
            this.sendButton.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("sendButton.BackgroundImage")));
            this.sendButton.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("sendButton.Dock")));
            this.sendButton.Enabled = ((bool)(resources.GetObject("sendButton.Enabled")));
            this.sendButton.FlatStyle = ((global::System.Windows.Forms.FlatStyle)(resources.GetObject("sendButton.FlatStyle")));
            this.sendButton.Font = ((global::System.Drawing.Font)(resources.GetObject("sendButton.Font")));
            this.sendButton.Image = ((global::System.Drawing.Image)(resources.GetObject("sendButton.Image")));
            this.sendButton.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("sendButton.ImageAlign")));
            this.sendButton.ImageIndex = ((int)(resources.GetObject("sendButton.ImageIndex")));
            this.sendButton.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("sendButton.ImeMode")));
            this.sendButton.Location = ((global::System.Drawing.Point)(resources.GetObject("sendButton.Location")));
            this.sendButton.Name = "sendButton";
            this.sendButton.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("sendButton.RightToLeft")));
            this.sendButton.Size = ((global::System.Drawing.Size)(resources.GetObject("sendButton.Size")));
            this.sendButton.TabIndex = ((int)(resources.GetObject("sendButton.TabIndex")));
            this.sendButton.Text = resources.GetString("sendButton.Text");
            this.sendButton.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("sendButton.TextAlign")));
            this.sendButton.Visible = ((bool)(resources.GetObject("sendButton.Visible")));
            this.sendButton.Click += new global::System.EventHandler(this.sendButton_Click);
            // 
            // finishedPanel
            // 
            this.finishedPanel.AccessibleDescription = resources.GetString("finishedPanel.AccessibleDescription");
            this.finishedPanel.AccessibleName = resources.GetString("finishedPanel.AccessibleName");
            this.finishedPanel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("finishedPanel.Anchor")));
            this.finishedPanel.AutoScroll = ((bool)(resources.GetObject("finishedPanel.AutoScroll")));
            this.finishedPanel.AutoScrollMargin = ((global::System.Drawing.Size)(resources.GetObject("finishedPanel.AutoScrollMargin")));
            this.finishedPanel.AutoScrollMinSize = ((global::System.Drawing.Size)(resources.GetObject("finishedPanel.AutoScrollMinSize")));
            this.finishedPanel.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("finishedPanel.BackgroundImage")));
            this.finishedPanel.Controls.Add(this.finishedLabel);
            this.finishedPanel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("finishedPanel.Dock")));
            this.finishedPanel.Enabled = ((bool)(resources.GetObject("finishedPanel.Enabled")));
            this.finishedPanel.Font = ((global::System.Drawing.Font)(resources.GetObject("finishedPanel.Font")));
            this.finishedPanel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("finishedPanel.ImeMode")));
            this.finishedPanel.Location = ((global::System.Drawing.Point)(resources.GetObject("finishedPanel.Location")));
            this.finishedPanel.Name = "finishedPanel";
            this.finishedPanel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("finishedPanel.RightToLeft")));
            this.finishedPanel.Size = ((global::System.Drawing.Size)(resources.GetObject("finishedPanel.Size")));
            this.finishedPanel.TabIndex = ((int)(resources.GetObject("finishedPanel.TabIndex")));
            this.finishedPanel.Text = resources.GetString("finishedPanel.Text");
            this.finishedPanel.Visible = ((bool)(resources.GetObject("finishedPanel.Visible")));
            // 
            // finishedLabel
            // 
            this.finishedLabel.AccessibleDescription = resources.GetString("finishedLabel.AccessibleDescription");
            this.finishedLabel.AccessibleName = resources.GetString("finishedLabel.AccessibleName");
            this.finishedLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("finishedLabel.Anchor")));
            this.finishedLabel.AutoSize = ((bool)(resources.GetObject("finishedLabel.AutoSize")));
            this.finishedLabel.Dock = ((global::System.Windows.Forms.DockStyle)(resources.GetObject("finishedLabel.Dock")));
            this.finishedLabel.Enabled = ((bool)(resources.GetObject("finishedLabel.Enabled")));
            this.finishedLabel.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.finishedLabel.Font = ((global::System.Drawing.Font)(resources.GetObject("finishedLabel.Font")));
            this.finishedLabel.Image = ((global::System.Drawing.Image)(resources.GetObject("finishedLabel.Image")));
            this.finishedLabel.ImageAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("finishedLabel.ImageAlign")));
            this.finishedLabel.ImageIndex = ((int)(resources.GetObject("finishedLabel.ImageIndex")));
            this.finishedLabel.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("finishedLabel.ImeMode")));
            this.finishedLabel.Location = ((global::System.Drawing.Point)(resources.GetObject("finishedLabel.Location")));
            this.finishedLabel.Name = "finishedLabel";
            this.finishedLabel.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("finishedLabel.RightToLeft")));
            this.finishedLabel.Size = ((global::System.Drawing.Size)(resources.GetObject("finishedLabel.Size")));
            this.finishedLabel.TabIndex = ((int)(resources.GetObject("finishedLabel.TabIndex")));
            this.finishedLabel.Text = resources.GetString("finishedLabel.Text");
            this.finishedLabel.TextAlign = ((global::System.Drawing.ContentAlignment)(resources.GetObject("finishedLabel.TextAlign")));
            this.finishedLabel.Visible = ((bool)(resources.GetObject("finishedLabel.Visible")));
            // 
            // BugReportForm
            // 
            this.AcceptButton = this.sendButton;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((global::System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((global::System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((global::System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.cancelButton;
            this.ClientSize = ((global::System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.smallHeader);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.modifyPanel);
            this.Controls.Add(this.waitingPanel);
            this.Controls.Add(this.finishedPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((global::System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((global::System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((global::System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((global::System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "BugReportForm";
            this.RightToLeft = ((global::System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((global::System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.detailsGroup.ResumeLayout(false);
            this.manualProblemGroup.ResumeLayout(false);
            this.autoProblemGroup.ResumeLayout(false);
            this.modifyPanel.ResumeLayout(false);
            this.finishedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers

        private void sendButton_Click(object sender, EventArgs e) {
            // Send and Cancel are disabled so neither can start a second finalization while the
            // worker is running.
            this.sendButton.Enabled = false;
            this.cancelButton.Enabled = false;

            this.modifyPanel.Visible = false;

            this.waitingPanel.Visible = true;

            // Snapshots the control values here on the UI thread, because the worker reads the
            // fields and not the controls.
            this.CaptureInput();
            this.sendDelegate = new BoolDelegate(this.FinalizeReport);
            // Delegate BeginInvoke runs FinalizeReport(true) on a thread-pool thread and calls
            // FinalizeCallback when it completes.
            this.sendDelegate.BeginInvoke(true, new AsyncCallback(this.FinalizeCallback), null);
        }

        /// <summary>
        /// Finalizes synchronously on the UI thread with userWantSend false, then closes the
        /// dialog.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            this.CaptureInput();
            this.FinalizeReport(false);
            this.Close();
        }

        private void CaptureInput() {
            this.manualTextValue = this.manualText.Text;
            this.detailsTextValue = this.detailsText.Text;
            this.neverChecked = this.neverRadio.Checked;
            this.sendChecked = this.sendRadio.Checked;
        }

        private void FinalizeCallback(IAsyncResult ar) {
            // EndInvoke is called on the worker thread and rethrows any exception from
            // FinalizeReport there; it is caught so FinishReporting still runs.
            try {
                this.sendDelegate.EndInvoke(ar);
            } catch {
            }

            // The callback runs on the worker thread, so the switch to the finished panel is
            // posted to the form's thread.
            this.BeginInvoke(new VoidDelegate(this.FinishReporting));
        }

        /// <summary>
        /// Replaces the waiting panel with the finished panel and Send with Close, which becomes
        /// the Enter key's button.
        /// </summary>
        private void FinishReporting() {
            // Switch to close mode
            this.AcceptButton = this.closeButton;
            this.waitingPanel.Visible = false;
            this.finishedPanel.Visible = true;
            this.closeButton.Visible = true;
            this.sendButton.Visible = false;
        }

        /// <summary>
        /// Decides whether the report is completed, creates one for a manual report, and saves the
        /// chosen reporting mode. Runs on a worker thread from the send button and on the UI thread
        /// from cancel, and reads the control values captured on the UI thread.
        /// </summary>
        private void FinalizeReport(bool userWantSend) {
            // Determine if we should send the bug report
            bool shouldFinalizeReport;
            // True when no log was supplied, which means the user is reporting a problem by hand.
            bool byUser = (this.bugReport == null);
            // On Cancel, DoNotFinalizeOnCancel skips finalizing altogether. Without that flag, an
            // automatic report is still finalized with userWantSend false, and a manual report is
            // not finalized.
            if(!userWantSend) {
                if((this.flags & LogReportFlags.DoNotFinalizeOnCancel) == LogReportFlags.DoNotFinalizeOnCancel) {
                    shouldFinalizeReport = false;
                } else {
                    shouldFinalizeReport = !byUser;
                }
            } else {
                shouldFinalizeReport = true;
            }

            // We create the log report if it doesn't exist
            if(byUser) {
                // Created whenever byUser is true, including on Cancel, where the report is then
                // not finalized.
                this.bugReport = new Log(
                    Constants.GetPath(SpecialPath.LocalApplicationSettings),
                    "AlmeLor",
                    Log.LogType.Error,
                    "ManualReport"
                );

                // The application state is written before the user's problem text, which is stored
                // as a UserError message.
                LogUtility.WriteState(this.bugReport);
                this.bugReport.WriteMessage("UserError", this.manualTextValue);
            }
            
            // Complete the report only when it should be finalized
            if(shouldFinalizeReport) {

                // Add the user comments
                if(this.detailsTextValue.Length != 0) {
                    // Empty comments are skipped.
                    this.bugReport.WriteMessage("UserComment", this.detailsTextValue);
                }

                LogReportFlags actualFlags;
                bool finalUserWantSend;
                // Never gives None and no send, and Send gives AlwaysSend and a send even when
                // reached from Cancel. Ask gives AskBeforeSending and sends only when the user
                // pressed Send.
                if(this.neverChecked) {
                    actualFlags = LogReportFlags.None;
                    finalUserWantSend = false;
                } else {
                    if(this.sendChecked) {
                        actualFlags = LogReportFlags.AlwaysSend;
                        finalUserWantSend = true;
                    } else {
                        actualFlags = LogReportFlags.AskBeforeSending;
                        finalUserWantSend = userWantSend;
                    }
                }

                // Save settings
                Settings.Handler.SetInt32Value(
                    "BugReport",
                    (int)actualFlags
                );

                // End the report
                if(this.endDate == DateTime.MinValue) {
                    // Uses the current time when no end date was supplied.
                    this.endDate = DateTime.Now;
                }

                // byUser is passed as the last argument, so a manual report is finalized
                // differently from an automatic one.
                this.bugReport.FinalizeReport(
                    finalUserWantSend,
                    Constants.BugReportUrl,
                    LogUtility.BugReportHeaders,
                    this.endDate,
                    byUser
                );
            }
        }
        #endregion
    }
}
