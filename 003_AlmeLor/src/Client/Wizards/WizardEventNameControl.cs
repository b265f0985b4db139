/*
 * Drives a wizard page where the user either joins an existing event or names a new one for the
 * photos in a submission. OnUpdateControls reads a BaseSubmissionController from the state bag
 * under "Controller". It then fills the summary label, folder text, radio choice and event list
 * from that controller. OnUpdateStateBag writes back either the chosen Event as DestinationEvent
 * or the trimmed text as DestinationName. OnNext runs the form validator, whose two custom
 * validators each pass unless their own radio button is checked. The controller field is shared by
 * every handler and is assigned in OnUpdateControls.
 */
namespace AlmeLor.Client.Wizards
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	using Gardatra;
	using Gardatra.Windows.Forms;
	using Gardatra.Windows.Forms.Wizards;
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.Client.Helpers;
	using AlmeLor.PhotoSharing.Data.Controllers;
	using System.Globalization;

	public class WizardEventNameControl : WizardStandardControl
	{
		private System.Windows.Forms.RadioButton radioJoinEvent;
		private System.Windows.Forms.RadioButton radioCreateEvent;
		private System.Windows.Forms.Label labelCreateDetails;
		private System.Windows.Forms.Label labelCreateDesc;
		private System.Windows.Forms.TextBox textCreateEvent;
		private System.Windows.Forms.Label labelCreateEvent;
		private System.Windows.Forms.Label labelJoinEvent;
		private System.Windows.Forms.ComboBox comboJoinEvent;
		private System.Windows.Forms.Label labelJoinDesc;
		private System.Windows.Forms.TextBox textCreateFile;
		private System.Windows.Forms.Label labelDescFile;
		private System.Windows.Forms.CheckBox checkAllEvents;
		private System.Windows.Forms.Label labelJoinDetailsDate;
		private System.Windows.Forms.Label labelJoinDetailsAuthors;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator joinValidator;
		private Gardatra.Windows.Forms.CustomValidator textValidator;
		private System.Windows.Forms.GroupBox joinEventGroup;
		private System.Windows.Forms.GroupBox createEventGroup;
		private Gardatra.Windows.Forms.BalloonTip balloonTip;
		/// <summary>
		/// Assigned in OnUpdateControls; the other methods that read it rely on that assignment
		/// having already happened.
		/// </summary>
		private BaseSubmissionController editSubmissionController;

		public WizardEventNameControl() : this(null)
		{
		}

		private System.ComponentModel.IContainer components = null;

		public WizardEventNameControl(System.ComponentModel.IContainer container) : base(container)
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			// Must follow InitializeComponent, because Initialize touches controls that the
			// designer code creates.
			Initialize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[Browsable(false)]
		public override string Title {
			get { return base.Title; }
			set { base.Title = value; }
		}

		[Browsable(false)]
		public override string Description {
			get { return base.Description; }
			set { base.Description = value; }
		}

		[Browsable(false)]
		public override Color TitleColor {
			get { return base.TitleColor; }
			set { base.TitleColor = value; }
		}

		[Browsable(false)]
		public override Color DescriptionColor {
			get { return base.DescriptionColor; }
			set { base.DescriptionColor = value; }
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);

			// The previous page must have stored a BaseSubmissionController under "Controller";
			// any other type makes this cast throw.
			this.editSubmissionController = (BaseSubmissionController) e.StateBag["Controller"];

			int imageCount = this.editSubmissionController.SelectedPhotoCount;
			TimeRange range = this.editSubmissionController.DestinationDate;
			// A range of one day or less, with the boundary included, uses the short message, and
			// anything longer uses the long one; both receive Begin, End and the photo count as
			// arguments 0, 1 and 2.
			if (range.Length <= TimeUtility.OneDay)
				this.labelCreateDetails.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.ShortSubmission], range.Begin, range.End, imageCount);
			else
				this.labelCreateDetails.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.LongSubmission], range.Begin, range.End, imageCount);

			// Init ControlFile
			int folderCount = this.editSubmissionController.Folders.Count;
			// With no folders the box is empty, and with one folder it shows the stored path
			// unchanged. With several folders it shows only each last path segment, title-cased
			// and joined with ", ", so "C:\Photos\beach" contributes the title-cased "beach".
			if (folderCount == 0)
				this.textCreateFile.Text = string.Empty;
			else if (folderCount == 1)
				this.textCreateFile.Text = this.editSubmissionController.Folders[0];
			else {
				string[] folders = new string[folderCount];
				for (int i = 0; i < folderCount; i++)
					folders[i] = StringUtility.ToFirstLetterTitleCase( Path.GetFileName(this.editSubmissionController.Folders[i]) );
				this.textCreateFile.Text = string.Join(", ", folders);
			}

			// Checked allEvents or only contemporaryEvents
			int contemporaryCount = this.editSubmissionController.GetContemporaryEvents().Count;
			// With no contemporary events the box is forced on and locked, so the list falls back
			// to every session event. A change of Checked here also raises CheckedChanged, which
			// refills the list.
			this.checkAllEvents.Checked = contemporaryCount == 0;
			this.checkAllEvents.Enabled = contemporaryCount != 0 ;

			// Init event name and list according to the situation
			bool hasEvents = Context.Current.Session.Events.Count != 0;
			// With no events in the session, the join choice cannot be picked at all.
			this.radioJoinEvent.Enabled = hasEvents;
			this.joinEventGroup.Enabled = hasEvents;

			// The user may join an event only if we are in a edit mode or if the current date time lapse
			// is contained within an existing event
			if (contemporaryCount > 0 && this.editSubmissionController is EditSubmissionController) {
				// Join is preselected only for an edit controller with contemporary events, and
				// only when the name is not custom or an event is already the destination.
				if (!this.editSubmissionController.HasCustomName || this.editSubmissionController.DestinationEvent != null) {
					this.radioJoinEvent.Checked = true;
					this.textCreateEvent.Text = String.Empty;
				}
				else
					this.radioCreateEvent.Checked = true;
			}
			else {
				this.radioCreateEvent.Checked = true;
			}

			// Called explicitly because CheckedChanged does not fire when the radio state is
			// unchanged. UpdateEvent also overrides the group enabling done above, so the join
			// group stays enabled only when join is selected.
			UpdateEvent();
			UpdateEventList();

			// Init TextNewEvent
			Event currentEvent = this.editSubmissionController.DestinationEvent;
			if (currentEvent != null) {
				this.textCreateEvent.Text = currentEvent.Name;
				this.comboJoinEvent.SelectedItem = currentEvent;
			}
			else {
				this.textCreateEvent.Text = this.editSubmissionController.DestinationName;
				if (this.comboJoinEvent.Items.Count > 0)
					this.comboJoinEvent.SelectedIndex = 0;
			}
			// Refreshes the detail labels even when the selection index did not change, which
			// would not raise SelectedIndexChanged.
			UpdateSelectedEvent();
		}

		/// <summary>
		/// Updates the state bag for the previous and next pages, if required.
		/// </summary>
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag (e);
			// Only one of the two controller properties is written on each pass, depending on the
			// radio button.
			if (this.radioJoinEvent.Checked) {
				this.editSubmissionController.DestinationEvent = (Event) this.comboJoinEvent.SelectedItem;
			}
			else {
				this.editSubmissionController.DestinationName = this.textCreateEvent.Text.Trim();
			}
		}

		/// <summary>
		/// Wires to the next button's click event.
		/// </summary>
		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext(e);

			// The |= keeps any cancel already set by the base class and adds a cancel when
			// validation fails.
			e.Cancel |= ! this.validator.Validate();
		}

		private void Initialize()
		{
			this.DefaultTitle = Messages.Message[ResWizardEventName.Title];

			// Runs after InitializeComponent, so this 50-character limit replaces the MaxLength
			// loaded from resources.
			this.textCreateEvent.MaxLength = 50;

			UIHelper.SetRadioWidth(this.radioJoinEvent);
			UIHelper.SetRadioWidth(this.radioCreateEvent);
		}

		private void UpdateSelectedEvent()
		{
			Event eventName = this.comboJoinEvent.SelectedItem as Event;

			if (eventName != null) {
				this.labelJoinDetailsDate.Text = EventHelper.GetDescription(eventName);

				// One entry per submission, so an author with two submissions in the event is
				// listed twice.
				string[] authorNames = new string[eventName.Submissions.Count];
				int i = 0;
				foreach (Submission submission in eventName.Submissions) {
					authorNames[i++] = submission.Author.DisplayName;
				}
				this.labelJoinDetailsAuthors.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventName.Authors],
					string.Join(Messages.Message[ResList.Separator], authorNames));
			}
			else {
				this.labelJoinDetailsDate.Text = Messages.Message[ResWizardEventName.NoEventSelected];
				this.labelJoinDetailsAuthors.Text = string.Empty;
			}
		}

		private void UpdateEvent()
		{
			bool joinEvent = this.radioJoinEvent.Checked;
			// The two groups are kept mutually exclusive, so only the chosen option's inputs are
			// editable.
			this.createEventGroup.Enabled = ! joinEvent;
			this.joinEventGroup.Enabled = joinEvent;
		}

		private void UpdateEventList()
		{
			// Suppresses redraws while the list is cleared and refilled; the finally block ends
			// the update even if filling throws.
			this.comboJoinEvent.BeginUpdate();
			try {
				// Get previous selected item or the one from the controller
				Event prevSelected = this.comboJoinEvent.SelectedItem as Event;
				// A selection made in the combo is preferred over the controller's destination
				// event, so toggling the checkbox keeps the user's choice when it is still in the
				// list.
				if (prevSelected == null)
					prevSelected = this.editSubmissionController.DestinationEvent;

				// Empty the list
				this.comboJoinEvent.Items.Clear();

				// Get the event list according to the situation
				EventCollection eventList;
				if (this.checkAllEvents.Checked)
					eventList = Context.Current.Session.Events;
				else
					eventList = this.editSubmissionController.GetContemporaryEvents();

				// Fill the list
				foreach (Event eventName in eventList)
					this.comboJoinEvent.Items.Add(eventName);

				// Set selected item
				if (prevSelected != null)
					this.comboJoinEvent.SelectedItem = prevSelected;
				// Items.Clear leaves no selection, so an earlier event missing from the refilled
				// list ends here. In that case the first item is picked, which is the first in
				// sort order because the combo is sorted.
				if (this.comboJoinEvent.SelectedItem == null && this.comboJoinEvent.Items.Count != 0)
					this.comboJoinEvent.SelectedIndex = 0;
			}
			finally {
				this.comboJoinEvent.EndUpdate();
			}
		}

		/// <summary>
		/// Both radio handlers call UpdateEvent, and one toggle raises both events; the repeat call
		/// is harmless because UpdateEvent only copies the current state.
		/// </summary>
		private void radioJoinEvent_CheckedChanged(object sender, EventArgs e)
		{
			UpdateEvent();
		}

		private void radioCreateEvent_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateEvent();
		}

		/// <summary>
		/// Shared by the three detail labels. Each label is cleared and then drawn on one unwrapped
		/// line with word-level ellipsis trimming. The text is drawn greyed when the label is
		/// disabled, for example when its group is disabled.
		/// </summary>
		private void labelJoinDetails_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Label label = (Label) sender;
			e.Graphics.Clear(label.BackColor);
			using (SolidBrush brushText = new SolidBrush(label.ForeColor)) {
				using (StringFormat stringFormat = new StringFormat()) {
					stringFormat.Trimming = StringTrimming.EllipsisWord;
					stringFormat.FormatFlags = StringFormatFlags.NoWrap;
					if (label.Enabled)
						e.Graphics.DrawString(label.Text, label.Font, brushText, label.ClientRectangle, stringFormat);
					else
						ControlPaint.DrawStringDisabled(e.Graphics, label.Text, label.Font, SystemColors.GrayText, label.ClientRectangle, stringFormat);
				}
			}
		}

		private void textValidator_Validating(object sender, ValidationEventArgs e)
		{
			// Passes whenever create is not selected; otherwise text of only spaces, such as "
			// ", fails after trimming.
			e.IsValid = ! this.radioCreateEvent.Checked || (this.textCreateEvent.Text.Trim().Length != 0);
		}

		private void joinValidator_Validating(object sender, ValidationEventArgs e)
		{
			// Passes unless join is selected with no event chosen in the combo.
			e.IsValid = ! this.radioJoinEvent.Checked || (this.comboJoinEvent.SelectedIndex != -1);
		}

		private void comboJoinEvent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateSelectedEvent();
		}

		/// <summary>
		/// Event handler. Called by checkAllEvents for the CheckedChanged event.
		/// </summary>
		private void checkAllEvents_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateEventList();
		}

		private void textCreateFile_MouseHover(object sender, System.EventArgs e)
		{
			// The balloon appears only for several folders, because a single folder already shows
			// its full path in the box. Each full path goes on its own line behind five
			// non-breaking spaces. Its spaces become non-breaking spaces so that a name is not
			// wrapped partway through.
			if (this.editSubmissionController.Folders.Count > 1) {
				// Format the list of folders
				string hoverDescription = string.Empty;
				foreach (string folderName in this.editSubmissionController.Folders)
					hoverDescription += "\n" + new string('\xA0', 5) + StringUtility.ToFirstLetterTitleCase(folderName).Replace(' ', '\xA0');

				// Format the hover description
				string hoverDispaly = string.Format(Messages.Message[ResWizardEventFolder.MultipleFoldersDescription], hoverDescription);

				// Display the balloon tip
				this.balloonTip.Show(this.textCreateFile, hoverDispaly,
					Messages.Message[ResWizardEventFolder.MultipleFoldersTitle], SystemIcons.Information, ContentAlignment.TopLeft);
			}
		}

		private void textCreateFile_MouseLeave(object sender, System.EventArgs e)
		{
			// Only hide the balloon tip if it is the control associated with this event handler
			// to avoid hiding a balloon tip associated with another control.
			if (this.balloonTip.CurrentControl == this.textCreateFile)
				this.balloonTip.Hide();
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardEventNameControl));
			this.radioJoinEvent = new System.Windows.Forms.RadioButton();
			this.radioCreateEvent = new System.Windows.Forms.RadioButton();
			this.labelDescFile = new System.Windows.Forms.Label();
			this.textCreateFile = new System.Windows.Forms.TextBox();
			this.labelCreateDetails = new System.Windows.Forms.Label();
			this.labelCreateDesc = new System.Windows.Forms.Label();
			this.textCreateEvent = new System.Windows.Forms.TextBox();
			this.labelCreateEvent = new System.Windows.Forms.Label();
			this.labelJoinDetailsAuthors = new System.Windows.Forms.Label();
			this.checkAllEvents = new System.Windows.Forms.CheckBox();
			this.labelJoinDetailsDate = new System.Windows.Forms.Label();
			this.labelJoinDesc = new System.Windows.Forms.Label();
			this.labelJoinEvent = new System.Windows.Forms.Label();
			this.comboJoinEvent = new System.Windows.Forms.ComboBox();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.joinValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.textValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.joinEventGroup = new System.Windows.Forms.GroupBox();
			this.createEventGroup = new System.Windows.Forms.GroupBox();
			this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.joinValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textValidator)).BeginInit();
			this.joinEventGroup.SuspendLayout();
			this.createEventGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioJoinEvent
			// 
			this.radioJoinEvent.AccessibleDescription = resources.GetString("radioJoinEvent.AccessibleDescription");
			this.radioJoinEvent.AccessibleName = resources.GetString("radioJoinEvent.AccessibleName");
			this.radioJoinEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioJoinEvent.Anchor")));
			this.radioJoinEvent.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioJoinEvent.Appearance")));
			this.radioJoinEvent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioJoinEvent.BackgroundImage")));
			this.radioJoinEvent.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioJoinEvent.CheckAlign")));
			this.radioJoinEvent.Checked = true;
			this.radioJoinEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioJoinEvent.Dock")));
			this.radioJoinEvent.Enabled = ((bool)(resources.GetObject("radioJoinEvent.Enabled")));
			this.radioJoinEvent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioJoinEvent.FlatStyle")));
			this.radioJoinEvent.Font = ((System.Drawing.Font)(resources.GetObject("radioJoinEvent.Font")));
			this.radioJoinEvent.Image = ((System.Drawing.Image)(resources.GetObject("radioJoinEvent.Image")));
			this.radioJoinEvent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioJoinEvent.ImageAlign")));
			this.radioJoinEvent.ImageIndex = ((int)(resources.GetObject("radioJoinEvent.ImageIndex")));
			this.radioJoinEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioJoinEvent.ImeMode")));
			this.radioJoinEvent.Location = ((System.Drawing.Point)(resources.GetObject("radioJoinEvent.Location")));
			this.radioJoinEvent.Name = "radioJoinEvent";
			this.radioJoinEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioJoinEvent.RightToLeft")));
			this.radioJoinEvent.Size = ((System.Drawing.Size)(resources.GetObject("radioJoinEvent.Size")));
			this.radioJoinEvent.TabIndex = ((int)(resources.GetObject("radioJoinEvent.TabIndex")));
			this.radioJoinEvent.TabStop = true;
			this.radioJoinEvent.Text = resources.GetString("radioJoinEvent.Text");
			this.radioJoinEvent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioJoinEvent.TextAlign")));
			this.radioJoinEvent.Visible = ((bool)(resources.GetObject("radioJoinEvent.Visible")));
			this.radioJoinEvent.CheckedChanged += new System.EventHandler(this.radioJoinEvent_CheckedChanged);
			// 
			// radioCreateEvent
			// 
			this.radioCreateEvent.AccessibleDescription = resources.GetString("radioCreateEvent.AccessibleDescription");
			this.radioCreateEvent.AccessibleName = resources.GetString("radioCreateEvent.AccessibleName");
			this.radioCreateEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioCreateEvent.Anchor")));
			this.radioCreateEvent.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioCreateEvent.Appearance")));
			this.radioCreateEvent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioCreateEvent.BackgroundImage")));
			this.radioCreateEvent.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCreateEvent.CheckAlign")));
			this.radioCreateEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioCreateEvent.Dock")));
			this.radioCreateEvent.Enabled = ((bool)(resources.GetObject("radioCreateEvent.Enabled")));
			this.radioCreateEvent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioCreateEvent.FlatStyle")));
			this.radioCreateEvent.Font = ((System.Drawing.Font)(resources.GetObject("radioCreateEvent.Font")));
			this.radioCreateEvent.Image = ((System.Drawing.Image)(resources.GetObject("radioCreateEvent.Image")));
			this.radioCreateEvent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCreateEvent.ImageAlign")));
			this.radioCreateEvent.ImageIndex = ((int)(resources.GetObject("radioCreateEvent.ImageIndex")));
			this.radioCreateEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioCreateEvent.ImeMode")));
			this.radioCreateEvent.Location = ((System.Drawing.Point)(resources.GetObject("radioCreateEvent.Location")));
			this.radioCreateEvent.Name = "radioCreateEvent";
			this.radioCreateEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioCreateEvent.RightToLeft")));
			this.radioCreateEvent.Size = ((System.Drawing.Size)(resources.GetObject("radioCreateEvent.Size")));
			this.radioCreateEvent.TabIndex = ((int)(resources.GetObject("radioCreateEvent.TabIndex")));
			this.radioCreateEvent.Text = resources.GetString("radioCreateEvent.Text");
			this.radioCreateEvent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCreateEvent.TextAlign")));
			this.radioCreateEvent.Visible = ((bool)(resources.GetObject("radioCreateEvent.Visible")));
			this.radioCreateEvent.CheckedChanged += new System.EventHandler(this.radioCreateEvent_CheckedChanged);
			// 
			// labelDescFile
			// 
			this.labelDescFile.AccessibleDescription = resources.GetString("labelDescFile.AccessibleDescription");
			this.labelDescFile.AccessibleName = resources.GetString("labelDescFile.AccessibleName");
			this.labelDescFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescFile.Anchor")));
			this.labelDescFile.AutoSize = ((bool)(resources.GetObject("labelDescFile.AutoSize")));
			this.labelDescFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescFile.Dock")));
			this.labelDescFile.Enabled = ((bool)(resources.GetObject("labelDescFile.Enabled")));
			this.labelDescFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDescFile.Font = ((System.Drawing.Font)(resources.GetObject("labelDescFile.Font")));
			this.labelDescFile.Image = ((System.Drawing.Image)(resources.GetObject("labelDescFile.Image")));
			this.labelDescFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescFile.ImageAlign")));
			this.labelDescFile.ImageIndex = ((int)(resources.GetObject("labelDescFile.ImageIndex")));
			this.labelDescFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescFile.ImeMode")));
			this.labelDescFile.Location = ((System.Drawing.Point)(resources.GetObject("labelDescFile.Location")));
			this.labelDescFile.Name = "labelDescFile";
			this.labelDescFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescFile.RightToLeft")));
			this.labelDescFile.Size = ((System.Drawing.Size)(resources.GetObject("labelDescFile.Size")));
			this.labelDescFile.TabIndex = ((int)(resources.GetObject("labelDescFile.TabIndex")));
			this.labelDescFile.Text = resources.GetString("labelDescFile.Text");
			this.labelDescFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescFile.TextAlign")));
			this.labelDescFile.UseMnemonic = false;
			this.labelDescFile.Visible = ((bool)(resources.GetObject("labelDescFile.Visible")));
			// 
			// textCreateFile
			// 
			this.textCreateFile.AccessibleDescription = resources.GetString("textCreateFile.AccessibleDescription");
			this.textCreateFile.AccessibleName = resources.GetString("textCreateFile.AccessibleName");
			this.textCreateFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textCreateFile.Anchor")));
			this.textCreateFile.AutoSize = ((bool)(resources.GetObject("textCreateFile.AutoSize")));
			this.textCreateFile.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textCreateFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textCreateFile.BackgroundImage")));
			this.textCreateFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textCreateFile.Dock")));
			this.textCreateFile.Enabled = ((bool)(resources.GetObject("textCreateFile.Enabled")));
			this.textCreateFile.Font = ((System.Drawing.Font)(resources.GetObject("textCreateFile.Font")));
			this.textCreateFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCreateFile.ImeMode")));
			this.textCreateFile.Location = ((System.Drawing.Point)(resources.GetObject("textCreateFile.Location")));
			this.textCreateFile.MaxLength = ((int)(resources.GetObject("textCreateFile.MaxLength")));
			this.textCreateFile.Multiline = ((bool)(resources.GetObject("textCreateFile.Multiline")));
			this.textCreateFile.Name = "textCreateFile";
			this.textCreateFile.PasswordChar = ((char)(resources.GetObject("textCreateFile.PasswordChar")));
			this.textCreateFile.ReadOnly = true;
			this.textCreateFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCreateFile.RightToLeft")));
			this.textCreateFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textCreateFile.ScrollBars")));
			this.textCreateFile.Size = ((System.Drawing.Size)(resources.GetObject("textCreateFile.Size")));
			this.textCreateFile.TabIndex = ((int)(resources.GetObject("textCreateFile.TabIndex")));
			this.textCreateFile.Text = resources.GetString("textCreateFile.Text");
			this.textCreateFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textCreateFile.TextAlign")));
			this.textCreateFile.Visible = ((bool)(resources.GetObject("textCreateFile.Visible")));
			this.textCreateFile.WordWrap = ((bool)(resources.GetObject("textCreateFile.WordWrap")));
			this.textCreateFile.MouseHover += new System.EventHandler(this.textCreateFile_MouseHover);
			this.textCreateFile.MouseLeave += new System.EventHandler(this.textCreateFile_MouseLeave);
			// 
			// labelCreateDetails
			// 
			this.labelCreateDetails.AccessibleDescription = resources.GetString("labelCreateDetails.AccessibleDescription");
			this.labelCreateDetails.AccessibleName = resources.GetString("labelCreateDetails.AccessibleName");
			this.labelCreateDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCreateDetails.Anchor")));
			this.labelCreateDetails.AutoSize = ((bool)(resources.GetObject("labelCreateDetails.AutoSize")));
			this.labelCreateDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCreateDetails.Dock")));
			this.labelCreateDetails.Enabled = ((bool)(resources.GetObject("labelCreateDetails.Enabled")));
			this.labelCreateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCreateDetails.Font = ((System.Drawing.Font)(resources.GetObject("labelCreateDetails.Font")));
			this.labelCreateDetails.Image = ((System.Drawing.Image)(resources.GetObject("labelCreateDetails.Image")));
			this.labelCreateDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCreateDetails.ImageAlign")));
			this.labelCreateDetails.ImageIndex = ((int)(resources.GetObject("labelCreateDetails.ImageIndex")));
			this.labelCreateDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCreateDetails.ImeMode")));
			this.labelCreateDetails.Location = ((System.Drawing.Point)(resources.GetObject("labelCreateDetails.Location")));
			this.labelCreateDetails.Name = "labelCreateDetails";
			this.labelCreateDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCreateDetails.RightToLeft")));
			this.labelCreateDetails.Size = ((System.Drawing.Size)(resources.GetObject("labelCreateDetails.Size")));
			this.labelCreateDetails.TabIndex = ((int)(resources.GetObject("labelCreateDetails.TabIndex")));
			this.labelCreateDetails.Text = resources.GetString("labelCreateDetails.Text");
			this.labelCreateDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCreateDetails.TextAlign")));
			this.labelCreateDetails.UseMnemonic = false;
			this.labelCreateDetails.Visible = ((bool)(resources.GetObject("labelCreateDetails.Visible")));
			this.labelCreateDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.labelJoinDetails_Paint);
			// 
			// labelCreateDesc
			// 
			this.labelCreateDesc.AccessibleDescription = resources.GetString("labelCreateDesc.AccessibleDescription");
			this.labelCreateDesc.AccessibleName = resources.GetString("labelCreateDesc.AccessibleName");
			this.labelCreateDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCreateDesc.Anchor")));
			this.labelCreateDesc.AutoSize = ((bool)(resources.GetObject("labelCreateDesc.AutoSize")));
			this.labelCreateDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCreateDesc.Dock")));
			this.labelCreateDesc.Enabled = ((bool)(resources.GetObject("labelCreateDesc.Enabled")));
			this.labelCreateDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCreateDesc.Font = ((System.Drawing.Font)(resources.GetObject("labelCreateDesc.Font")));
			this.labelCreateDesc.Image = ((System.Drawing.Image)(resources.GetObject("labelCreateDesc.Image")));
			this.labelCreateDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCreateDesc.ImageAlign")));
			this.labelCreateDesc.ImageIndex = ((int)(resources.GetObject("labelCreateDesc.ImageIndex")));
			this.labelCreateDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCreateDesc.ImeMode")));
			this.labelCreateDesc.Location = ((System.Drawing.Point)(resources.GetObject("labelCreateDesc.Location")));
			this.labelCreateDesc.Name = "labelCreateDesc";
			this.labelCreateDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCreateDesc.RightToLeft")));
			this.labelCreateDesc.Size = ((System.Drawing.Size)(resources.GetObject("labelCreateDesc.Size")));
			this.labelCreateDesc.TabIndex = ((int)(resources.GetObject("labelCreateDesc.TabIndex")));
			this.labelCreateDesc.Text = resources.GetString("labelCreateDesc.Text");
			this.labelCreateDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCreateDesc.TextAlign")));
			this.labelCreateDesc.UseMnemonic = false;
			this.labelCreateDesc.Visible = ((bool)(resources.GetObject("labelCreateDesc.Visible")));
			// 
			// textCreateEvent
			// 
			this.textCreateEvent.AccessibleDescription = resources.GetString("textCreateEvent.AccessibleDescription");
			this.textCreateEvent.AccessibleName = resources.GetString("textCreateEvent.AccessibleName");
			this.textCreateEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textCreateEvent.Anchor")));
			this.textCreateEvent.AutoSize = ((bool)(resources.GetObject("textCreateEvent.AutoSize")));
			this.textCreateEvent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textCreateEvent.BackgroundImage")));
			this.textCreateEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textCreateEvent.Dock")));
			this.textCreateEvent.Enabled = ((bool)(resources.GetObject("textCreateEvent.Enabled")));
			this.textCreateEvent.Font = ((System.Drawing.Font)(resources.GetObject("textCreateEvent.Font")));
			this.textCreateEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCreateEvent.ImeMode")));
			this.textCreateEvent.Location = ((System.Drawing.Point)(resources.GetObject("textCreateEvent.Location")));
			this.textCreateEvent.MaxLength = ((int)(resources.GetObject("textCreateEvent.MaxLength")));
			this.textCreateEvent.Multiline = ((bool)(resources.GetObject("textCreateEvent.Multiline")));
			this.textCreateEvent.Name = "textCreateEvent";
			this.textCreateEvent.PasswordChar = ((char)(resources.GetObject("textCreateEvent.PasswordChar")));
			this.textCreateEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCreateEvent.RightToLeft")));
			this.textCreateEvent.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textCreateEvent.ScrollBars")));
			this.textCreateEvent.Size = ((System.Drawing.Size)(resources.GetObject("textCreateEvent.Size")));
			this.textCreateEvent.TabIndex = ((int)(resources.GetObject("textCreateEvent.TabIndex")));
			this.textCreateEvent.Text = resources.GetString("textCreateEvent.Text");
			this.textCreateEvent.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textCreateEvent.TextAlign")));
			this.textCreateEvent.Visible = ((bool)(resources.GetObject("textCreateEvent.Visible")));
			this.textCreateEvent.WordWrap = ((bool)(resources.GetObject("textCreateEvent.WordWrap")));
			// 
			// labelCreateEvent
			// 
			this.labelCreateEvent.AccessibleDescription = resources.GetString("labelCreateEvent.AccessibleDescription");
			this.labelCreateEvent.AccessibleName = resources.GetString("labelCreateEvent.AccessibleName");
			this.labelCreateEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCreateEvent.Anchor")));
			this.labelCreateEvent.AutoSize = ((bool)(resources.GetObject("labelCreateEvent.AutoSize")));
			this.labelCreateEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCreateEvent.Dock")));
			this.labelCreateEvent.Enabled = ((bool)(resources.GetObject("labelCreateEvent.Enabled")));
			this.labelCreateEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCreateEvent.Font = ((System.Drawing.Font)(resources.GetObject("labelCreateEvent.Font")));
			this.labelCreateEvent.Image = ((System.Drawing.Image)(resources.GetObject("labelCreateEvent.Image")));
			this.labelCreateEvent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCreateEvent.ImageAlign")));
			this.labelCreateEvent.ImageIndex = ((int)(resources.GetObject("labelCreateEvent.ImageIndex")));
			this.labelCreateEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCreateEvent.ImeMode")));
			this.labelCreateEvent.Location = ((System.Drawing.Point)(resources.GetObject("labelCreateEvent.Location")));
			this.labelCreateEvent.Name = "labelCreateEvent";
			this.labelCreateEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCreateEvent.RightToLeft")));
			this.labelCreateEvent.Size = ((System.Drawing.Size)(resources.GetObject("labelCreateEvent.Size")));
			this.labelCreateEvent.TabIndex = ((int)(resources.GetObject("labelCreateEvent.TabIndex")));
			this.labelCreateEvent.Text = resources.GetString("labelCreateEvent.Text");
			this.labelCreateEvent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCreateEvent.TextAlign")));
			this.labelCreateEvent.UseMnemonic = false;
			this.labelCreateEvent.Visible = ((bool)(resources.GetObject("labelCreateEvent.Visible")));
			// 
			// labelJoinDetailsAuthors
			// 
			this.labelJoinDetailsAuthors.AccessibleDescription = resources.GetString("labelJoinDetailsAuthors.AccessibleDescription");
			this.labelJoinDetailsAuthors.AccessibleName = resources.GetString("labelJoinDetailsAuthors.AccessibleName");
			this.labelJoinDetailsAuthors.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelJoinDetailsAuthors.Anchor")));
			this.labelJoinDetailsAuthors.AutoSize = ((bool)(resources.GetObject("labelJoinDetailsAuthors.AutoSize")));
			this.labelJoinDetailsAuthors.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelJoinDetailsAuthors.Dock")));
			this.labelJoinDetailsAuthors.Enabled = ((bool)(resources.GetObject("labelJoinDetailsAuthors.Enabled")));
			this.labelJoinDetailsAuthors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelJoinDetailsAuthors.Font = ((System.Drawing.Font)(resources.GetObject("labelJoinDetailsAuthors.Font")));
			this.labelJoinDetailsAuthors.Image = ((System.Drawing.Image)(resources.GetObject("labelJoinDetailsAuthors.Image")));
			this.labelJoinDetailsAuthors.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinDetailsAuthors.ImageAlign")));
			this.labelJoinDetailsAuthors.ImageIndex = ((int)(resources.GetObject("labelJoinDetailsAuthors.ImageIndex")));
			this.labelJoinDetailsAuthors.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelJoinDetailsAuthors.ImeMode")));
			this.labelJoinDetailsAuthors.Location = ((System.Drawing.Point)(resources.GetObject("labelJoinDetailsAuthors.Location")));
			this.labelJoinDetailsAuthors.Name = "labelJoinDetailsAuthors";
			this.labelJoinDetailsAuthors.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelJoinDetailsAuthors.RightToLeft")));
			this.labelJoinDetailsAuthors.Size = ((System.Drawing.Size)(resources.GetObject("labelJoinDetailsAuthors.Size")));
			this.labelJoinDetailsAuthors.TabIndex = ((int)(resources.GetObject("labelJoinDetailsAuthors.TabIndex")));
			this.labelJoinDetailsAuthors.Text = resources.GetString("labelJoinDetailsAuthors.Text");
			this.labelJoinDetailsAuthors.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinDetailsAuthors.TextAlign")));
			this.labelJoinDetailsAuthors.UseMnemonic = false;
			this.labelJoinDetailsAuthors.Visible = ((bool)(resources.GetObject("labelJoinDetailsAuthors.Visible")));
			this.labelJoinDetailsAuthors.Paint += new System.Windows.Forms.PaintEventHandler(this.labelJoinDetails_Paint);
			// 
			// checkAllEvents
			// 
			this.checkAllEvents.AccessibleDescription = resources.GetString("checkAllEvents.AccessibleDescription");
			this.checkAllEvents.AccessibleName = resources.GetString("checkAllEvents.AccessibleName");
			this.checkAllEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkAllEvents.Anchor")));
			this.checkAllEvents.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkAllEvents.Appearance")));
			this.checkAllEvents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkAllEvents.BackgroundImage")));
			this.checkAllEvents.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAllEvents.CheckAlign")));
			this.checkAllEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkAllEvents.Dock")));
			this.checkAllEvents.Enabled = ((bool)(resources.GetObject("checkAllEvents.Enabled")));
			this.checkAllEvents.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkAllEvents.FlatStyle")));
			this.checkAllEvents.Font = ((System.Drawing.Font)(resources.GetObject("checkAllEvents.Font")));
			this.checkAllEvents.Image = ((System.Drawing.Image)(resources.GetObject("checkAllEvents.Image")));
			this.checkAllEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAllEvents.ImageAlign")));
			this.checkAllEvents.ImageIndex = ((int)(resources.GetObject("checkAllEvents.ImageIndex")));
			this.checkAllEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkAllEvents.ImeMode")));
			this.checkAllEvents.Location = ((System.Drawing.Point)(resources.GetObject("checkAllEvents.Location")));
			this.checkAllEvents.Name = "checkAllEvents";
			this.checkAllEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkAllEvents.RightToLeft")));
			this.checkAllEvents.Size = ((System.Drawing.Size)(resources.GetObject("checkAllEvents.Size")));
			this.checkAllEvents.TabIndex = ((int)(resources.GetObject("checkAllEvents.TabIndex")));
			this.checkAllEvents.Text = resources.GetString("checkAllEvents.Text");
			this.checkAllEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAllEvents.TextAlign")));
			this.checkAllEvents.Visible = ((bool)(resources.GetObject("checkAllEvents.Visible")));
			this.checkAllEvents.CheckedChanged += new System.EventHandler(this.checkAllEvents_CheckedChanged);
			// 
			// labelJoinDetailsDate
			// 
			this.labelJoinDetailsDate.AccessibleDescription = resources.GetString("labelJoinDetailsDate.AccessibleDescription");
			this.labelJoinDetailsDate.AccessibleName = resources.GetString("labelJoinDetailsDate.AccessibleName");
			this.labelJoinDetailsDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelJoinDetailsDate.Anchor")));
			this.labelJoinDetailsDate.AutoSize = ((bool)(resources.GetObject("labelJoinDetailsDate.AutoSize")));
			this.labelJoinDetailsDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelJoinDetailsDate.Dock")));
			this.labelJoinDetailsDate.Enabled = ((bool)(resources.GetObject("labelJoinDetailsDate.Enabled")));
			this.labelJoinDetailsDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelJoinDetailsDate.Font = ((System.Drawing.Font)(resources.GetObject("labelJoinDetailsDate.Font")));
			this.labelJoinDetailsDate.Image = ((System.Drawing.Image)(resources.GetObject("labelJoinDetailsDate.Image")));
			this.labelJoinDetailsDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinDetailsDate.ImageAlign")));
			this.labelJoinDetailsDate.ImageIndex = ((int)(resources.GetObject("labelJoinDetailsDate.ImageIndex")));
			this.labelJoinDetailsDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelJoinDetailsDate.ImeMode")));
			this.labelJoinDetailsDate.Location = ((System.Drawing.Point)(resources.GetObject("labelJoinDetailsDate.Location")));
			this.labelJoinDetailsDate.Name = "labelJoinDetailsDate";
			this.labelJoinDetailsDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelJoinDetailsDate.RightToLeft")));
			this.labelJoinDetailsDate.Size = ((System.Drawing.Size)(resources.GetObject("labelJoinDetailsDate.Size")));
			this.labelJoinDetailsDate.TabIndex = ((int)(resources.GetObject("labelJoinDetailsDate.TabIndex")));
			this.labelJoinDetailsDate.Text = resources.GetString("labelJoinDetailsDate.Text");
			this.labelJoinDetailsDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinDetailsDate.TextAlign")));
			this.labelJoinDetailsDate.UseMnemonic = false;
			this.labelJoinDetailsDate.Visible = ((bool)(resources.GetObject("labelJoinDetailsDate.Visible")));
			this.labelJoinDetailsDate.Paint += new System.Windows.Forms.PaintEventHandler(this.labelJoinDetails_Paint);
			// 
			// labelJoinDesc
			// 
			this.labelJoinDesc.AccessibleDescription = resources.GetString("labelJoinDesc.AccessibleDescription");
			this.labelJoinDesc.AccessibleName = resources.GetString("labelJoinDesc.AccessibleName");
			this.labelJoinDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelJoinDesc.Anchor")));
			this.labelJoinDesc.AutoSize = ((bool)(resources.GetObject("labelJoinDesc.AutoSize")));
			this.labelJoinDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelJoinDesc.Dock")));
			this.labelJoinDesc.Enabled = ((bool)(resources.GetObject("labelJoinDesc.Enabled")));
			this.labelJoinDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelJoinDesc.Font = ((System.Drawing.Font)(resources.GetObject("labelJoinDesc.Font")));
			this.labelJoinDesc.Image = ((System.Drawing.Image)(resources.GetObject("labelJoinDesc.Image")));
			this.labelJoinDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinDesc.ImageAlign")));
			this.labelJoinDesc.ImageIndex = ((int)(resources.GetObject("labelJoinDesc.ImageIndex")));
			this.labelJoinDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelJoinDesc.ImeMode")));
			this.labelJoinDesc.Location = ((System.Drawing.Point)(resources.GetObject("labelJoinDesc.Location")));
			this.labelJoinDesc.Name = "labelJoinDesc";
			this.labelJoinDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelJoinDesc.RightToLeft")));
			this.labelJoinDesc.Size = ((System.Drawing.Size)(resources.GetObject("labelJoinDesc.Size")));
			this.labelJoinDesc.TabIndex = ((int)(resources.GetObject("labelJoinDesc.TabIndex")));
			this.labelJoinDesc.Text = resources.GetString("labelJoinDesc.Text");
			this.labelJoinDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinDesc.TextAlign")));
			this.labelJoinDesc.UseMnemonic = false;
			this.labelJoinDesc.Visible = ((bool)(resources.GetObject("labelJoinDesc.Visible")));
			// 
			// labelJoinEvent
			// 
			this.labelJoinEvent.AccessibleDescription = resources.GetString("labelJoinEvent.AccessibleDescription");
			this.labelJoinEvent.AccessibleName = resources.GetString("labelJoinEvent.AccessibleName");
			this.labelJoinEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelJoinEvent.Anchor")));
			this.labelJoinEvent.AutoSize = ((bool)(resources.GetObject("labelJoinEvent.AutoSize")));
			this.labelJoinEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelJoinEvent.Dock")));
			this.labelJoinEvent.Enabled = ((bool)(resources.GetObject("labelJoinEvent.Enabled")));
			this.labelJoinEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelJoinEvent.Font = ((System.Drawing.Font)(resources.GetObject("labelJoinEvent.Font")));
			this.labelJoinEvent.Image = ((System.Drawing.Image)(resources.GetObject("labelJoinEvent.Image")));
			this.labelJoinEvent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinEvent.ImageAlign")));
			this.labelJoinEvent.ImageIndex = ((int)(resources.GetObject("labelJoinEvent.ImageIndex")));
			this.labelJoinEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelJoinEvent.ImeMode")));
			this.labelJoinEvent.Location = ((System.Drawing.Point)(resources.GetObject("labelJoinEvent.Location")));
			this.labelJoinEvent.Name = "labelJoinEvent";
			this.labelJoinEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelJoinEvent.RightToLeft")));
			this.labelJoinEvent.Size = ((System.Drawing.Size)(resources.GetObject("labelJoinEvent.Size")));
			this.labelJoinEvent.TabIndex = ((int)(resources.GetObject("labelJoinEvent.TabIndex")));
			this.labelJoinEvent.Text = resources.GetString("labelJoinEvent.Text");
			this.labelJoinEvent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelJoinEvent.TextAlign")));
			this.labelJoinEvent.UseMnemonic = false;
			this.labelJoinEvent.Visible = ((bool)(resources.GetObject("labelJoinEvent.Visible")));
			// 
			// comboJoinEvent
			// 
			this.comboJoinEvent.AccessibleDescription = resources.GetString("comboJoinEvent.AccessibleDescription");
			this.comboJoinEvent.AccessibleName = resources.GetString("comboJoinEvent.AccessibleName");
			this.comboJoinEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboJoinEvent.Anchor")));
			this.comboJoinEvent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboJoinEvent.BackgroundImage")));
			this.comboJoinEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboJoinEvent.Dock")));
			this.comboJoinEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboJoinEvent.Enabled = ((bool)(resources.GetObject("comboJoinEvent.Enabled")));
			this.comboJoinEvent.Font = ((System.Drawing.Font)(resources.GetObject("comboJoinEvent.Font")));
			this.comboJoinEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboJoinEvent.ImeMode")));
			this.comboJoinEvent.IntegralHeight = ((bool)(resources.GetObject("comboJoinEvent.IntegralHeight")));
			this.comboJoinEvent.ItemHeight = ((int)(resources.GetObject("comboJoinEvent.ItemHeight")));
			this.comboJoinEvent.Location = ((System.Drawing.Point)(resources.GetObject("comboJoinEvent.Location")));
			this.comboJoinEvent.MaxDropDownItems = ((int)(resources.GetObject("comboJoinEvent.MaxDropDownItems")));
			this.comboJoinEvent.MaxLength = ((int)(resources.GetObject("comboJoinEvent.MaxLength")));
			this.comboJoinEvent.Name = "comboJoinEvent";
			this.comboJoinEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboJoinEvent.RightToLeft")));
			this.comboJoinEvent.Size = ((System.Drawing.Size)(resources.GetObject("comboJoinEvent.Size")));
			this.comboJoinEvent.Sorted = true;
			this.comboJoinEvent.TabIndex = ((int)(resources.GetObject("comboJoinEvent.TabIndex")));
			this.comboJoinEvent.Text = resources.GetString("comboJoinEvent.Text");
			this.comboJoinEvent.Visible = ((bool)(resources.GetObject("comboJoinEvent.Visible")));
			this.comboJoinEvent.SelectedIndexChanged += new System.EventHandler(this.comboJoinEvent_SelectedIndexChanged);
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// joinValidator
			// 
			this.joinValidator.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			this.joinValidator.ControlToValidate = this.comboJoinEvent;
			this.joinValidator.Text = resources.GetString("joinValidator.Text");
			this.joinValidator.Title = resources.GetString("joinValidator.Title");
			this.joinValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.joinValidator_Validating);
			// 
			// textValidator
			// 
			this.textValidator.ControlToValidate = this.textCreateEvent;
			this.textValidator.Text = resources.GetString("textValidator.Text");
			this.textValidator.Title = resources.GetString("textValidator.Title");
			this.textValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.textValidator_Validating);
			// 
			// joinEventGroup
			// 
			this.joinEventGroup.AccessibleDescription = resources.GetString("joinEventGroup.AccessibleDescription");
			this.joinEventGroup.AccessibleName = resources.GetString("joinEventGroup.AccessibleName");
			this.joinEventGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("joinEventGroup.Anchor")));
			this.joinEventGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("joinEventGroup.BackgroundImage")));
			this.joinEventGroup.Controls.Add(this.checkAllEvents);
			this.joinEventGroup.Controls.Add(this.labelJoinDetailsDate);
			this.joinEventGroup.Controls.Add(this.comboJoinEvent);
			this.joinEventGroup.Controls.Add(this.labelJoinEvent);
			this.joinEventGroup.Controls.Add(this.labelJoinDesc);
			this.joinEventGroup.Controls.Add(this.labelJoinDetailsAuthors);
			this.joinEventGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("joinEventGroup.Dock")));
			this.joinEventGroup.Enabled = ((bool)(resources.GetObject("joinEventGroup.Enabled")));
			this.joinEventGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.joinEventGroup.Font = ((System.Drawing.Font)(resources.GetObject("joinEventGroup.Font")));
			this.joinEventGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("joinEventGroup.ImeMode")));
			this.joinEventGroup.Location = ((System.Drawing.Point)(resources.GetObject("joinEventGroup.Location")));
			this.joinEventGroup.Name = "joinEventGroup";
			this.joinEventGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("joinEventGroup.RightToLeft")));
			this.joinEventGroup.Size = ((System.Drawing.Size)(resources.GetObject("joinEventGroup.Size")));
			this.joinEventGroup.TabIndex = ((int)(resources.GetObject("joinEventGroup.TabIndex")));
			this.joinEventGroup.TabStop = false;
			this.joinEventGroup.Text = resources.GetString("joinEventGroup.Text");
			this.joinEventGroup.Visible = ((bool)(resources.GetObject("joinEventGroup.Visible")));
			// 
			// createEventGroup
			// 
			this.createEventGroup.AccessibleDescription = resources.GetString("createEventGroup.AccessibleDescription");
			this.createEventGroup.AccessibleName = resources.GetString("createEventGroup.AccessibleName");
			this.createEventGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("createEventGroup.Anchor")));
			this.createEventGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("createEventGroup.BackgroundImage")));
			this.createEventGroup.Controls.Add(this.labelCreateEvent);
			this.createEventGroup.Controls.Add(this.labelCreateDetails);
			this.createEventGroup.Controls.Add(this.textCreateFile);
			this.createEventGroup.Controls.Add(this.labelCreateDesc);
			this.createEventGroup.Controls.Add(this.labelDescFile);
			this.createEventGroup.Controls.Add(this.textCreateEvent);
			this.createEventGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("createEventGroup.Dock")));
			this.createEventGroup.Enabled = ((bool)(resources.GetObject("createEventGroup.Enabled")));
			this.createEventGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.createEventGroup.Font = ((System.Drawing.Font)(resources.GetObject("createEventGroup.Font")));
			this.createEventGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("createEventGroup.ImeMode")));
			this.createEventGroup.Location = ((System.Drawing.Point)(resources.GetObject("createEventGroup.Location")));
			this.createEventGroup.Name = "createEventGroup";
			this.createEventGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("createEventGroup.RightToLeft")));
			this.createEventGroup.Size = ((System.Drawing.Size)(resources.GetObject("createEventGroup.Size")));
			this.createEventGroup.TabIndex = ((int)(resources.GetObject("createEventGroup.TabIndex")));
			this.createEventGroup.TabStop = false;
			this.createEventGroup.Text = resources.GetString("createEventGroup.Text");
			this.createEventGroup.Visible = ((bool)(resources.GetObject("createEventGroup.Visible")));
			// 
			// WizardEventNameControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.radioJoinEvent);
			this.Controls.Add(this.radioCreateEvent);
			this.Controls.Add(this.createEventGroup);
			this.Controls.Add(this.joinEventGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardEventNameControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.joinEventGroup, 0);
			this.Controls.SetChildIndex(this.createEventGroup, 0);
			this.Controls.SetChildIndex(this.radioCreateEvent, 0);
			this.Controls.SetChildIndex(this.radioJoinEvent, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.joinValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textValidator)).EndInit();
			this.joinEventGroup.ResumeLayout(false);
			this.createEventGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
