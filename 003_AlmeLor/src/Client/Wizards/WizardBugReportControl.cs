/*
 * Finalizes a bug-report log taken from the wizard state bag, either sending it or not, and stores
 * the user's send preference in settings. When the page is shown, OnUpdateControls reads the send
 * bits of LogUtility.DefaultOptions. A remembered always or never choice finalizes the report at
 * once; otherwise the user picks a radio button and presses Next. Next, Cancel and the details
 * link all set the processed flag. UpdateVisibility then swaps the question panel for the result
 * panel and turns Next into Finish.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Configuration;
using AlmeLor.Client.Helpers;
using AlmeLor.Diagnostics;
using AlmeLor.Data;

namespace AlmeLor.Client.Wizards
{
    /// <summary>
    /// Wizard page that asks whether a bug report is to be sent.
    /// </summary>
    public class WizardBugReportControl : WizardWelcomeControl
    {
        private System.Windows.Forms.Label reportLabel;
        private System.Windows.Forms.RadioButton sendRadio;
        private System.Windows.Forms.RadioButton noSendRadio;
        private System.Windows.Forms.Label helpLabel;
        private System.Windows.Forms.LinkLabel reportDetailsLink;
        private System.Windows.Forms.CheckBox dontAskCheck;
        private System.Windows.Forms.Panel reportProcessedPanel;
        private System.Windows.Forms.Label reportSentLabel;
        private System.Windows.Forms.Label apologizeLabel;
        private System.Windows.Forms.Label reportNotSentLabel;
        private System.Windows.Forms.Panel bugReportPanel;
        private System.Windows.Forms.CheckBox askCheck;
        /// <summary>
        /// Taken from the state bag key "BugReport" with an as-cast, so it is null when the bag
        /// holds no Log under that key.
        /// </summary>
        private Log bugReport;
        /// <summary>
        /// Set once the report is finalized. It stops SendReport from running twice, picks which
        /// panel is visible and allows OnUpdateStateBag to write settings.
        /// </summary>
        private bool processed;

        /// <summary>
        /// Chains to the container constructor with no container.
        /// </summary>
        public WizardBugReportControl() : this(null)
        {
        }

        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of <see cref="WizardBugReportControl"/>.
        /// </summary>
        /// <param name="container">The container</param>
        public WizardBugReportControl(IContainer container) : base(container)
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free Components Managed by Component Container used in Designer
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Title, override because of browsable attribute
        /// </summary>
        [Browsable(false)]
        public override string Title
        {
            get { return base.Title; }
            set { base.Title = value; }
        }

        /// <summary>
        /// Description, override because of browsable attribute
        /// </summary>
        [Browsable(false)]
        public override string Description
        {
            get { return base.Description; }
            set { base.Description = value; }
        }

        /// <summary>
        /// Updates the controls
        /// </summary>
        /// <param name="e"><see cref="WizardStateBagEventArgs"/></param>
        protected override void OnUpdateControls(WizardStateBagEventArgs e)
        {
            base.OnUpdateControls (e);
            bugReport = e.StateBag["BugReport"] as Log;
            // Only the send-related bits decide the page's behaviour.
            LogReportFlags flags = LogUtility.DefaultOptions & LogReportFlags.SendMask;
            // Every masked value except AskBeforeSending counts as a remembered decision.
            // dontAskCheck starts checked in that case, and SendReport reads it to choose what to
            // store.
            bool send = (flags != LogReportFlags.AskBeforeSending);
            this.askCheck.Checked = !send;
            this.dontAskCheck.Checked = send;

            bool isSent = false;
            switch (flags)
            {
                // Example: with the stored value None, dontAskCheck is checked, so
                // SendReport(false) finalizes with None and saves None again.
                case LogReportFlags.None:
                    SendReport(false);
                    break;
                case LogReportFlags.AlwaysSend:
                    SendReport(true);
                    isSent = true;
                    break;
                // Unknown masked values share the ask branch: the page is reset to undecided with
                // sending preselected.
                default:
                case LogReportFlags.AskBeforeSending:
                    this.processed = false;
                    this.sendRadio.Checked = true;
                    break;
            }

            // BeginInvoke needs a window handle. UpdateVisibility then runs from the message queue
            // after this method returns, not inline.
            if (!this.IsHandleCreated)
                this.CreateHandle();
            this.BeginInvoke(new BoolDelegate(UpdateVisibility), new object[] { isSent });
        }

        /// <summary>
        /// Updates the state bag.
        /// </summary>
        /// <param name="e"><see cref="WizardStateBagEventArgs"/></param>
        protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
        {
            // Settings are written only after the report was handled. A checked askCheck stores
            // AskBeforeSending; otherwise the full DefaultOptions is stored, not just its send
            // bits.
            if (processed)
            {
                LogReportFlags param;
                if (this.askCheck.Checked)
                    param = LogReportFlags.AskBeforeSending;
                else
                    param = LogUtility.DefaultOptions;
                Settings.Handler.SetInt32Value("BugReport", (int) param);
            }
            base.OnUpdateStateBag (e);
        }

        protected override void OnCanceled(EventArgs e)
        {
            // Leaving the wizard still finalizes an undecided report using the current radio
            // choice. SendReport ignores the call if the report is already processed.
            this.SendReport(sendRadio.Checked);
            base.OnCanceled(e);
        }

        #region overrides
        /// <summary>
        /// Called when the wizard is stepping to the next control.  This
        /// allows the control to prevent the wizard to move to a different
        /// control with the <see cref="WizardCancelStateBagEventArgs.Cancel"/> property.
        /// </summary>
        /// <param name="e"><see cref="WizardCancelStateBagEventArgs"/></param>
        protected override void OnNext(WizardCancelStateBagEventArgs e)
        {
            base.OnNext (e);
            // The first Next does not leave the page. It cancels the step, finalizes the report
            // and shows the result panel, where UpdateVisibility offers Finish instead of Next.
            if (!this.processed)
            {
                e.Cancel = true;
                SendReport(this.sendRadio.Checked);
                this.UpdateVisibility(this.sendRadio.Checked);
            }
        }
        #endregion
        #region members

        /// <summary>
        /// Sends the report.
        /// </summary>
        /// <param name="send">Whether the log is to send or not.</param>
        private void SendReport(bool send)
        {
            // Guards against finalizing the same report twice.
            if (this.processed)
                return;
            // The report is finalized first. The preference below is only what gets remembered for
            // later runs.
            LogUtility.FinalizeReport(this.bugReport, send ? LogReportFlags.AlwaysSend : LogReportFlags.None);
            this.processed = true;
            LogReportFlags flags;
            // Example: with dontAskCheck checked and send false, None is stored. With it
            // unchecked, AskBeforeSending is stored whatever the choice, and askCheck becomes
            // checked.
            if (this.dontAskCheck.Checked)
                flags = send ? LogReportFlags.AlwaysSend : LogReportFlags.None;
            else
                flags = LogReportFlags.AskBeforeSending;
            this.askCheck.Checked = ((flags & LogReportFlags.SendMask) == LogReportFlags.AskBeforeSending);
            Settings.Handler.SetInt32Value("BugReport", ((int) flags));
        }

        /// <summary>
        /// Update the visibility of the objects
        /// </summary>
        /// <param name="sent">Whether the report was sent</param>
        private void UpdateVisibility(bool sent)
        {
            // The two panels are mutually exclusive and follow processed, not the sent argument.
            this.bugReportPanel.Visible = !this.processed;
            this.reportProcessedPanel.Visible = this.processed;

            if (!processed)
                this.Wizard.Buttons = WizardButtons.Cancel | WizardButtons.Next;
            else
                this.Wizard.Buttons = WizardButtons.Cancel | WizardButtons.Finish;

            // sent only chooses which result label shows inside the processed panel.
            this.reportSentLabel.Visible = sent;
            this.reportNotSentLabel.Visible = !sent;
        }

        /// <summary>
        /// Initialize the object
        /// </summary>
        private void Initialize()
        {
            UIHelper.SetLinkArea(reportDetailsLink);
        }

        /// <summary>
        /// Called when the LinkLabel was clicked.
        /// </summary>
        /// <param name="sender">The LinkLabel.</param>
        /// <param name="e"><see cref="LinkLabelLinkClickedEventArgs"/></param>
        private void reportDetailsLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // This call passes ShowDialog and DoNotFinalizeOnCancel. Any result other than Cancel
            // marks the report processed and shows the sent label. No preference is saved here;
            // that is left to OnUpdateStateBag.
            if (LogUtility.FinalizeReport(this.bugReport, LogReportFlags.AskBeforeSending |
                LogReportFlags.ShowDialog | LogReportFlags.DoNotFinalizeOnCancel) != DialogResult.Cancel)
            {
                this.processed = true;
                UpdateVisibility(true);
            }
        }
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardBugReportControl));
            this.bugReportPanel = new System.Windows.Forms.Panel();
            this.dontAskCheck = new System.Windows.Forms.CheckBox();
            this.reportDetailsLink = new System.Windows.Forms.LinkLabel();
            this.sendRadio = new System.Windows.Forms.RadioButton();
            this.reportLabel = new System.Windows.Forms.Label();
            this.noSendRadio = new System.Windows.Forms.RadioButton();
            this.helpLabel = new System.Windows.Forms.Label();
            this.reportProcessedPanel = new System.Windows.Forms.Panel();
            this.askCheck = new System.Windows.Forms.CheckBox();
            this.apologizeLabel = new System.Windows.Forms.Label();
            this.reportSentLabel = new System.Windows.Forms.Label();
            this.reportNotSentLabel = new System.Windows.Forms.Label();
            this.bugReportPanel.SuspendLayout();
            this.reportProcessedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bugReportPanel
            // 
            this.bugReportPanel.AccessibleDescription = resources.GetString("bugReportPanel.AccessibleDescription");
            this.bugReportPanel.AccessibleName = resources.GetString("bugReportPanel.AccessibleName");
            this.bugReportPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bugReportPanel.Anchor")));
            this.bugReportPanel.AutoScroll = ((bool)(resources.GetObject("bugReportPanel.AutoScroll")));
            this.bugReportPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("bugReportPanel.AutoScrollMargin")));
            this.bugReportPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("bugReportPanel.AutoScrollMinSize")));
            this.bugReportPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bugReportPanel.BackgroundImage")));
            this.bugReportPanel.Controls.Add(this.dontAskCheck);
            this.bugReportPanel.Controls.Add(this.reportDetailsLink);
            this.bugReportPanel.Controls.Add(this.sendRadio);
            this.bugReportPanel.Controls.Add(this.reportLabel);
            this.bugReportPanel.Controls.Add(this.noSendRadio);
            this.bugReportPanel.Controls.Add(this.helpLabel);
            this.bugReportPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bugReportPanel.Dock")));
            this.bugReportPanel.Enabled = ((bool)(resources.GetObject("bugReportPanel.Enabled")));
            this.bugReportPanel.Font = ((System.Drawing.Font)(resources.GetObject("bugReportPanel.Font")));
            this.bugReportPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bugReportPanel.ImeMode")));
            this.bugReportPanel.Location = ((System.Drawing.Point)(resources.GetObject("bugReportPanel.Location")));
            this.bugReportPanel.Name = "bugReportPanel";
            this.bugReportPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bugReportPanel.RightToLeft")));
            this.bugReportPanel.Size = ((System.Drawing.Size)(resources.GetObject("bugReportPanel.Size")));
            this.bugReportPanel.TabIndex = ((int)(resources.GetObject("bugReportPanel.TabIndex")));
            this.bugReportPanel.Text = resources.GetString("bugReportPanel.Text");
            this.bugReportPanel.Visible = ((bool)(resources.GetObject("bugReportPanel.Visible")));
            // 
            // dontAskCheck
            // 
            this.dontAskCheck.AccessibleDescription = resources.GetString("dontAskCheck.AccessibleDescription");
            this.dontAskCheck.AccessibleName = resources.GetString("dontAskCheck.AccessibleName");
            this.dontAskCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dontAskCheck.Anchor")));
            this.dontAskCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("dontAskCheck.Appearance")));
            this.dontAskCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dontAskCheck.BackgroundImage")));
            this.dontAskCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontAskCheck.CheckAlign")));
            this.dontAskCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dontAskCheck.Dock")));
            this.dontAskCheck.Enabled = ((bool)(resources.GetObject("dontAskCheck.Enabled")));
            this.dontAskCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("dontAskCheck.FlatStyle")));
            this.dontAskCheck.Font = ((System.Drawing.Font)(resources.GetObject("dontAskCheck.Font")));
            this.dontAskCheck.Image = ((System.Drawing.Image)(resources.GetObject("dontAskCheck.Image")));
            this.dontAskCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontAskCheck.ImageAlign")));
            this.dontAskCheck.ImageIndex = ((int)(resources.GetObject("dontAskCheck.ImageIndex")));
            this.dontAskCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dontAskCheck.ImeMode")));
            this.dontAskCheck.Location = ((System.Drawing.Point)(resources.GetObject("dontAskCheck.Location")));
            this.dontAskCheck.Name = "dontAskCheck";
            this.dontAskCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dontAskCheck.RightToLeft")));
            this.dontAskCheck.Size = ((System.Drawing.Size)(resources.GetObject("dontAskCheck.Size")));
            this.dontAskCheck.TabIndex = ((int)(resources.GetObject("dontAskCheck.TabIndex")));
            this.dontAskCheck.Text = resources.GetString("dontAskCheck.Text");
            this.dontAskCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontAskCheck.TextAlign")));
            this.dontAskCheck.Visible = ((bool)(resources.GetObject("dontAskCheck.Visible")));
            // 
            // reportDetailsLink
            // 
            this.reportDetailsLink.AccessibleDescription = resources.GetString("reportDetailsLink.AccessibleDescription");
            this.reportDetailsLink.AccessibleName = resources.GetString("reportDetailsLink.AccessibleName");
            this.reportDetailsLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportDetailsLink.Anchor")));
            this.reportDetailsLink.AutoSize = ((bool)(resources.GetObject("reportDetailsLink.AutoSize")));
            this.reportDetailsLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportDetailsLink.Dock")));
            this.reportDetailsLink.Enabled = ((bool)(resources.GetObject("reportDetailsLink.Enabled")));
            this.reportDetailsLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.reportDetailsLink.Font = ((System.Drawing.Font)(resources.GetObject("reportDetailsLink.Font")));
            this.reportDetailsLink.Image = ((System.Drawing.Image)(resources.GetObject("reportDetailsLink.Image")));
            this.reportDetailsLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportDetailsLink.ImageAlign")));
            this.reportDetailsLink.ImageIndex = ((int)(resources.GetObject("reportDetailsLink.ImageIndex")));
            this.reportDetailsLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportDetailsLink.ImeMode")));
            this.reportDetailsLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("reportDetailsLink.LinkArea")));
            this.reportDetailsLink.Location = ((System.Drawing.Point)(resources.GetObject("reportDetailsLink.Location")));
            this.reportDetailsLink.Name = "reportDetailsLink";
            this.reportDetailsLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportDetailsLink.RightToLeft")));
            this.reportDetailsLink.Size = ((System.Drawing.Size)(resources.GetObject("reportDetailsLink.Size")));
            this.reportDetailsLink.TabIndex = ((int)(resources.GetObject("reportDetailsLink.TabIndex")));
            this.reportDetailsLink.TabStop = true;
            this.reportDetailsLink.Text = resources.GetString("reportDetailsLink.Text");
            this.reportDetailsLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportDetailsLink.TextAlign")));
            this.reportDetailsLink.Visible = ((bool)(resources.GetObject("reportDetailsLink.Visible")));
            this.reportDetailsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.reportDetailsLink_LinkClicked);
            // 
            // sendRadio
            // 
            this.sendRadio.AccessibleDescription = resources.GetString("sendRadio.AccessibleDescription");
            this.sendRadio.AccessibleName = resources.GetString("sendRadio.AccessibleName");
            this.sendRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sendRadio.Anchor")));
            this.sendRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("sendRadio.Appearance")));
            this.sendRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sendRadio.BackgroundImage")));
            this.sendRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sendRadio.CheckAlign")));
            this.sendRadio.Checked = true;
            this.sendRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sendRadio.Dock")));
            this.sendRadio.Enabled = ((bool)(resources.GetObject("sendRadio.Enabled")));
            this.sendRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("sendRadio.FlatStyle")));
            this.sendRadio.Font = ((System.Drawing.Font)(resources.GetObject("sendRadio.Font")));
            this.sendRadio.Image = ((System.Drawing.Image)(resources.GetObject("sendRadio.Image")));
            this.sendRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sendRadio.ImageAlign")));
            this.sendRadio.ImageIndex = ((int)(resources.GetObject("sendRadio.ImageIndex")));
            this.sendRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sendRadio.ImeMode")));
            this.sendRadio.Location = ((System.Drawing.Point)(resources.GetObject("sendRadio.Location")));
            this.sendRadio.Name = "sendRadio";
            this.sendRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sendRadio.RightToLeft")));
            this.sendRadio.Size = ((System.Drawing.Size)(resources.GetObject("sendRadio.Size")));
            this.sendRadio.TabIndex = ((int)(resources.GetObject("sendRadio.TabIndex")));
            this.sendRadio.TabStop = true;
            this.sendRadio.Text = resources.GetString("sendRadio.Text");
            this.sendRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sendRadio.TextAlign")));
            this.sendRadio.Visible = ((bool)(resources.GetObject("sendRadio.Visible")));
            // 
            // reportLabel
            // 
            this.reportLabel.AccessibleDescription = resources.GetString("reportLabel.AccessibleDescription");
            this.reportLabel.AccessibleName = resources.GetString("reportLabel.AccessibleName");
            this.reportLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportLabel.Anchor")));
            this.reportLabel.AutoSize = ((bool)(resources.GetObject("reportLabel.AutoSize")));
            this.reportLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportLabel.Dock")));
            this.reportLabel.Enabled = ((bool)(resources.GetObject("reportLabel.Enabled")));
            this.reportLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.reportLabel.Font = ((System.Drawing.Font)(resources.GetObject("reportLabel.Font")));
            this.reportLabel.Image = ((System.Drawing.Image)(resources.GetObject("reportLabel.Image")));
            this.reportLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportLabel.ImageAlign")));
            this.reportLabel.ImageIndex = ((int)(resources.GetObject("reportLabel.ImageIndex")));
            this.reportLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportLabel.ImeMode")));
            this.reportLabel.Location = ((System.Drawing.Point)(resources.GetObject("reportLabel.Location")));
            this.reportLabel.Name = "reportLabel";
            this.reportLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportLabel.RightToLeft")));
            this.reportLabel.Size = ((System.Drawing.Size)(resources.GetObject("reportLabel.Size")));
            this.reportLabel.TabIndex = ((int)(resources.GetObject("reportLabel.TabIndex")));
            this.reportLabel.Text = resources.GetString("reportLabel.Text");
            this.reportLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportLabel.TextAlign")));
            this.reportLabel.Visible = ((bool)(resources.GetObject("reportLabel.Visible")));
            // 
            // noSendRadio
            // 
            this.noSendRadio.AccessibleDescription = resources.GetString("noSendRadio.AccessibleDescription");
            this.noSendRadio.AccessibleName = resources.GetString("noSendRadio.AccessibleName");
            this.noSendRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noSendRadio.Anchor")));
            this.noSendRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noSendRadio.Appearance")));
            this.noSendRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noSendRadio.BackgroundImage")));
            this.noSendRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noSendRadio.CheckAlign")));
            this.noSendRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noSendRadio.Dock")));
            this.noSendRadio.Enabled = ((bool)(resources.GetObject("noSendRadio.Enabled")));
            this.noSendRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noSendRadio.FlatStyle")));
            this.noSendRadio.Font = ((System.Drawing.Font)(resources.GetObject("noSendRadio.Font")));
            this.noSendRadio.Image = ((System.Drawing.Image)(resources.GetObject("noSendRadio.Image")));
            this.noSendRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noSendRadio.ImageAlign")));
            this.noSendRadio.ImageIndex = ((int)(resources.GetObject("noSendRadio.ImageIndex")));
            this.noSendRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noSendRadio.ImeMode")));
            this.noSendRadio.Location = ((System.Drawing.Point)(resources.GetObject("noSendRadio.Location")));
            this.noSendRadio.Name = "noSendRadio";
            this.noSendRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noSendRadio.RightToLeft")));
            this.noSendRadio.Size = ((System.Drawing.Size)(resources.GetObject("noSendRadio.Size")));
            this.noSendRadio.TabIndex = ((int)(resources.GetObject("noSendRadio.TabIndex")));
            this.noSendRadio.Text = resources.GetString("noSendRadio.Text");
            this.noSendRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noSendRadio.TextAlign")));
            this.noSendRadio.Visible = ((bool)(resources.GetObject("noSendRadio.Visible")));
            // 
            // helpLabel
            // 
            this.helpLabel.AccessibleDescription = resources.GetString("helpLabel.AccessibleDescription");
            this.helpLabel.AccessibleName = resources.GetString("helpLabel.AccessibleName");
            this.helpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("helpLabel.Anchor")));
            this.helpLabel.AutoSize = ((bool)(resources.GetObject("helpLabel.AutoSize")));
            this.helpLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("helpLabel.Dock")));
            this.helpLabel.Enabled = ((bool)(resources.GetObject("helpLabel.Enabled")));
            this.helpLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpLabel.Font = ((System.Drawing.Font)(resources.GetObject("helpLabel.Font")));
            this.helpLabel.ForeColor = System.Drawing.Color.Teal;
            this.helpLabel.Image = ((System.Drawing.Image)(resources.GetObject("helpLabel.Image")));
            this.helpLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpLabel.ImageAlign")));
            this.helpLabel.ImageIndex = ((int)(resources.GetObject("helpLabel.ImageIndex")));
            this.helpLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("helpLabel.ImeMode")));
            this.helpLabel.Location = ((System.Drawing.Point)(resources.GetObject("helpLabel.Location")));
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("helpLabel.RightToLeft")));
            this.helpLabel.Size = ((System.Drawing.Size)(resources.GetObject("helpLabel.Size")));
            this.helpLabel.TabIndex = ((int)(resources.GetObject("helpLabel.TabIndex")));
            this.helpLabel.Text = resources.GetString("helpLabel.Text");
            this.helpLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpLabel.TextAlign")));
            this.helpLabel.Visible = ((bool)(resources.GetObject("helpLabel.Visible")));
            // 
            // reportProcessedPanel
            // 
            this.reportProcessedPanel.AccessibleDescription = resources.GetString("reportProcessedPanel.AccessibleDescription");
            this.reportProcessedPanel.AccessibleName = resources.GetString("reportProcessedPanel.AccessibleName");
            this.reportProcessedPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportProcessedPanel.Anchor")));
            this.reportProcessedPanel.AutoScroll = ((bool)(resources.GetObject("reportProcessedPanel.AutoScroll")));
            this.reportProcessedPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("reportProcessedPanel.AutoScrollMargin")));
            this.reportProcessedPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("reportProcessedPanel.AutoScrollMinSize")));
            this.reportProcessedPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("reportProcessedPanel.BackgroundImage")));
            this.reportProcessedPanel.Controls.Add(this.askCheck);
            this.reportProcessedPanel.Controls.Add(this.apologizeLabel);
            this.reportProcessedPanel.Controls.Add(this.reportSentLabel);
            this.reportProcessedPanel.Controls.Add(this.reportNotSentLabel);
            this.reportProcessedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportProcessedPanel.Dock")));
            this.reportProcessedPanel.Enabled = ((bool)(resources.GetObject("reportProcessedPanel.Enabled")));
            this.reportProcessedPanel.Font = ((System.Drawing.Font)(resources.GetObject("reportProcessedPanel.Font")));
            this.reportProcessedPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportProcessedPanel.ImeMode")));
            this.reportProcessedPanel.Location = ((System.Drawing.Point)(resources.GetObject("reportProcessedPanel.Location")));
            this.reportProcessedPanel.Name = "reportProcessedPanel";
            this.reportProcessedPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportProcessedPanel.RightToLeft")));
            this.reportProcessedPanel.Size = ((System.Drawing.Size)(resources.GetObject("reportProcessedPanel.Size")));
            this.reportProcessedPanel.TabIndex = ((int)(resources.GetObject("reportProcessedPanel.TabIndex")));
            this.reportProcessedPanel.Text = resources.GetString("reportProcessedPanel.Text");
            this.reportProcessedPanel.Visible = ((bool)(resources.GetObject("reportProcessedPanel.Visible")));
            // 
            // askCheck
            // 
            this.askCheck.AccessibleDescription = resources.GetString("askCheck.AccessibleDescription");
            this.askCheck.AccessibleName = resources.GetString("askCheck.AccessibleName");
            this.askCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("askCheck.Anchor")));
            this.askCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("askCheck.Appearance")));
            this.askCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("askCheck.BackgroundImage")));
            this.askCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("askCheck.CheckAlign")));
            this.askCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("askCheck.Dock")));
            this.askCheck.Enabled = ((bool)(resources.GetObject("askCheck.Enabled")));
            this.askCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("askCheck.FlatStyle")));
            this.askCheck.Font = ((System.Drawing.Font)(resources.GetObject("askCheck.Font")));
            this.askCheck.Image = ((System.Drawing.Image)(resources.GetObject("askCheck.Image")));
            this.askCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("askCheck.ImageAlign")));
            this.askCheck.ImageIndex = ((int)(resources.GetObject("askCheck.ImageIndex")));
            this.askCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("askCheck.ImeMode")));
            this.askCheck.Location = ((System.Drawing.Point)(resources.GetObject("askCheck.Location")));
            this.askCheck.Name = "askCheck";
            this.askCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("askCheck.RightToLeft")));
            this.askCheck.Size = ((System.Drawing.Size)(resources.GetObject("askCheck.Size")));
            this.askCheck.TabIndex = ((int)(resources.GetObject("askCheck.TabIndex")));
            this.askCheck.Text = resources.GetString("askCheck.Text");
            this.askCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("askCheck.TextAlign")));
            this.askCheck.Visible = ((bool)(resources.GetObject("askCheck.Visible")));
            // 
            // apologizeLabel
            // 
            this.apologizeLabel.AccessibleDescription = resources.GetString("apologizeLabel.AccessibleDescription");
            this.apologizeLabel.AccessibleName = resources.GetString("apologizeLabel.AccessibleName");
            this.apologizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("apologizeLabel.Anchor")));
            this.apologizeLabel.AutoSize = ((bool)(resources.GetObject("apologizeLabel.AutoSize")));
            this.apologizeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("apologizeLabel.Dock")));
            this.apologizeLabel.Enabled = ((bool)(resources.GetObject("apologizeLabel.Enabled")));
            this.apologizeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.apologizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("apologizeLabel.Font")));
            this.apologizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("apologizeLabel.Image")));
            this.apologizeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apologizeLabel.ImageAlign")));
            this.apologizeLabel.ImageIndex = ((int)(resources.GetObject("apologizeLabel.ImageIndex")));
            this.apologizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("apologizeLabel.ImeMode")));
            this.apologizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("apologizeLabel.Location")));
            this.apologizeLabel.Name = "apologizeLabel";
            this.apologizeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("apologizeLabel.RightToLeft")));
            this.apologizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("apologizeLabel.Size")));
            this.apologizeLabel.TabIndex = ((int)(resources.GetObject("apologizeLabel.TabIndex")));
            this.apologizeLabel.Text = resources.GetString("apologizeLabel.Text");
            this.apologizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apologizeLabel.TextAlign")));
            this.apologizeLabel.Visible = ((bool)(resources.GetObject("apologizeLabel.Visible")));
            // 
            // reportSentLabel
            // 
            this.reportSentLabel.AccessibleDescription = resources.GetString("reportSentLabel.AccessibleDescription");
            this.reportSentLabel.AccessibleName = resources.GetString("reportSentLabel.AccessibleName");
            this.reportSentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportSentLabel.Anchor")));
            this.reportSentLabel.AutoSize = ((bool)(resources.GetObject("reportSentLabel.AutoSize")));
            this.reportSentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportSentLabel.Dock")));
            this.reportSentLabel.Enabled = ((bool)(resources.GetObject("reportSentLabel.Enabled")));
            this.reportSentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.reportSentLabel.Font = ((System.Drawing.Font)(resources.GetObject("reportSentLabel.Font")));
            this.reportSentLabel.Image = ((System.Drawing.Image)(resources.GetObject("reportSentLabel.Image")));
            this.reportSentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportSentLabel.ImageAlign")));
            this.reportSentLabel.ImageIndex = ((int)(resources.GetObject("reportSentLabel.ImageIndex")));
            this.reportSentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportSentLabel.ImeMode")));
            this.reportSentLabel.Location = ((System.Drawing.Point)(resources.GetObject("reportSentLabel.Location")));
            this.reportSentLabel.Name = "reportSentLabel";
            this.reportSentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportSentLabel.RightToLeft")));
            this.reportSentLabel.Size = ((System.Drawing.Size)(resources.GetObject("reportSentLabel.Size")));
            this.reportSentLabel.TabIndex = ((int)(resources.GetObject("reportSentLabel.TabIndex")));
            this.reportSentLabel.Text = resources.GetString("reportSentLabel.Text");
            this.reportSentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportSentLabel.TextAlign")));
            this.reportSentLabel.Visible = ((bool)(resources.GetObject("reportSentLabel.Visible")));
            // 
            // reportNotSentLabel
            // 
            this.reportNotSentLabel.AccessibleDescription = resources.GetString("reportNotSentLabel.AccessibleDescription");
            this.reportNotSentLabel.AccessibleName = resources.GetString("reportNotSentLabel.AccessibleName");
            this.reportNotSentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportNotSentLabel.Anchor")));
            this.reportNotSentLabel.AutoSize = ((bool)(resources.GetObject("reportNotSentLabel.AutoSize")));
            this.reportNotSentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportNotSentLabel.Dock")));
            this.reportNotSentLabel.Enabled = ((bool)(resources.GetObject("reportNotSentLabel.Enabled")));
            this.reportNotSentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.reportNotSentLabel.Font = ((System.Drawing.Font)(resources.GetObject("reportNotSentLabel.Font")));
            this.reportNotSentLabel.Image = ((System.Drawing.Image)(resources.GetObject("reportNotSentLabel.Image")));
            this.reportNotSentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportNotSentLabel.ImageAlign")));
            this.reportNotSentLabel.ImageIndex = ((int)(resources.GetObject("reportNotSentLabel.ImageIndex")));
            this.reportNotSentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportNotSentLabel.ImeMode")));
            this.reportNotSentLabel.Location = ((System.Drawing.Point)(resources.GetObject("reportNotSentLabel.Location")));
            this.reportNotSentLabel.Name = "reportNotSentLabel";
            this.reportNotSentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportNotSentLabel.RightToLeft")));
            this.reportNotSentLabel.Size = ((System.Drawing.Size)(resources.GetObject("reportNotSentLabel.Size")));
            this.reportNotSentLabel.TabIndex = ((int)(resources.GetObject("reportNotSentLabel.TabIndex")));
            this.reportNotSentLabel.Text = resources.GetString("reportNotSentLabel.Text");
            this.reportNotSentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportNotSentLabel.TextAlign")));
            this.reportNotSentLabel.Visible = ((bool)(resources.GetObject("reportNotSentLabel.Visible")));
            // 
            // WizardBugReportControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.reportProcessedPanel);
            this.Controls.Add(this.bugReportPanel);
            this.Description = resources.GetString("$this.Description");
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImageResource = resources.GetString("$this.ImageResource");
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardBugReportControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.bugReportPanel, 0);
            this.Controls.SetChildIndex(this.reportProcessedPanel, 0);
            this.bugReportPanel.ResumeLayout(false);
            this.reportProcessedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
