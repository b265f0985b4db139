/*
 * Builds a wizard page that asks whether the pictures' dates are correct and, if not, lets the
 * user pick a one-day or multi-day event range. OnUpdateControls takes the submission controller
 * from the wizard state bag, restores the saved "PictureDatesCorrect" answer and loads the
 * controller's range into the pickers. OnUpdateStateBag writes the chosen range back or resets it,
 * and OnNext validates the page and saves the answer. OnUpdateStateBag uses the controller field
 * that OnUpdateControls sets, so that method must run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Drawing;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Wizards
{
	public class WizardEventDatesControl : WizardStandardControl
	{
		#region Fields

		private System.Windows.Forms.Label labelInfoDates;
		private System.Windows.Forms.RadioButton radioIncorrect;
		private System.Windows.Forms.RadioButton radioCorrect;
		private System.Windows.Forms.RadioButton radioMultipleDays;
		private System.Windows.Forms.RadioButton radioOneDay;
		private System.Windows.Forms.Label labelDateEnd;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label labelDateBegin;
		private System.Windows.Forms.DateTimePicker dateTimeBegin;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator dateCorrectValidator;
		private Gardatra.Windows.Forms.CustomValidator endDateValidator;
		private System.Windows.Forms.GroupBox incorrectGroup;
		/// <summary>
		/// Set only in OnUpdateControls and null until then.
		/// </summary>
		private BaseSubmissionController submissionController;

		#endregion

		public WizardEventDatesControl() : this(null)
		{
		}

		private System.ComponentModel.IContainer components = null;

		public WizardEventDatesControl(System.ComponentModel.IContainer container) : base(container)
		{
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			DefaultTitle = Messages.Message[ResWizardEventDate.Title];

			// Bounds sit one day inside the picker's own limits. OnUpdateControls swaps any stored
			// date outside them for today, so assigning Value cannot go out of range.
			dateTimeBegin.MinDate = DateTimePicker.MinDateTime + TimeSpan.FromDays(1);
			dateTimeBegin.MaxDate = DateTimePicker.MaxDateTime - TimeSpan.FromDays(1);

			dateTimeEnd.MinDate = DateTimePicker.MinDateTime + TimeSpan.FromDays(1);
			dateTimeEnd.MaxDate = DateTimePicker.MaxDateTime - TimeSpan.FromDays(1);

			UIHelper.SetRadioWidth(radioIncorrect);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		#region Properties

		[Browsable(false)]
		public override string Title
		{
			get { return base.Title; }
			set { base.Title = value; }
		}

		[Browsable(false)]
		public override string Description
		{
			get { return base.Description; }
			set { base.Description = value; }
		}

		[Browsable(false)]
		public override Color TitleColor
		{
			get { return base.TitleColor; }
			set { base.TitleColor = value; }
		}

		[Browsable(false)]
		public override Color DescriptionColor
		{
			get { return base.DescriptionColor; }
			set { base.DescriptionColor = value; }
		}

		#endregion

		#region Event Handling

		protected override void OnUpdateControls( Gardatra.Windows.Forms.Wizards.WizardStateBagEventArgs e )
		{
			base.OnUpdateControls (e);

			submissionController = (BaseSubmissionController) e.StateBag["Controller"];
			Settings config = Settings.Handler;
			// With no saved answer neither radio is checked, so dateCorrectValidator fails until
			// the user picks one.
			if (config.Contains("PictureDatesCorrect"))
			{
				bool correct = config.GetBoolValue("PictureDatesCorrect");
				radioCorrect.Checked = correct;
				radioIncorrect.Checked = !correct;
			}
			else
			{
				radioCorrect.Checked = false;
				radioIncorrect.Checked = false;
			}

			bool hasTimeRange = submissionController.HasCustomTimeRange;

			TimeRange tr = submissionController.DestinationDate;
			DateTime begin = tr.Begin;
			// Example: a stored range of the 10th to the 8th becomes the 10th to the 10th, so the
			// label shows the single-date text.
			if (begin < dateTimeBegin.MinDate || begin > dateTimeBegin.MaxDate)
			{
				begin = DateTime.Today;
			}
			DateTime end = tr.End;
			if(end < dateTimeEnd.MinDate || end > dateTimeEnd.MaxDate)
			{
				end = DateTime.Today;
			}
			if(end < begin)
			{
				end = begin;
			}
			if (begin.Date == end.Date)
			{
				radioCorrect.Text = string.Format(System.Globalization.CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventDate.EventDate], begin);
			}
			else
			{
				radioCorrect.Text = string.Format(System.Globalization.CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventDate.EventDateAndEnd], begin, end);
			}

			// Other controllers start the pickers at today, while the label above still shows the
			// stored range.
			if (hasTimeRange || submissionController is RenameSubmissionController)
			{
				// Begin is set first because its ValueChanged handler may move the end picker; the
				// next line then sets the end value that is kept.
				dateTimeBegin.Value = begin;
				dateTimeEnd.Value = end;
			}
			else
			{
				dateTimeBegin.Value = DateTime.Today;
				dateTimeEnd.Value = DateTime.Today;
			}

			// Compares full DateTime values, time of day included, not just the dates.
			radioOneDay.Checked = (dateTimeBegin.Value == dateTimeEnd.Value);
			radioMultipleDays.Checked = (dateTimeBegin.Value != dateTimeEnd.Value);

			UpdateMultipleDay();
		}

		protected override void OnUpdateStateBag( Gardatra.Windows.Forms.Wizards.WizardStateBagEventArgs e )
		{
			base.OnUpdateStateBag (e);

			if (radioIncorrect.Checked)
			{
				// With one day chosen the end picker is ignored and the range runs from begin to
				// begin.
				DateTime end = radioOneDay.Checked ? dateTimeBegin.Value : dateTimeEnd.Value;
				submissionController.DestinationDate = new TimeRange(dateTimeBegin.Value, end);
			}
			else
			{
				submissionController.ResetTimeRange();
			}
		}

		protected override void OnNext( Gardatra.Windows.Forms.Wizards.WizardCancelStateBagEventArgs e )
		{
			base.OnNext (e);

			// The |= keeps any cancel that the base class already set.
			e.Cancel |= !validator.Validate();

			if (!e.Cancel)
			{
				// The answer is stored only when the page passes validation.
				Settings.Handler.SetBoolValue("PictureDatesCorrect", radioCorrect.Checked);
			}
		}

		private void UpdateMultipleDay()
		{
			bool enabled = radioMultipleDays.Checked;
			labelDateEnd.Enabled = enabled;
			dateTimeEnd.Enabled = enabled;
		}

		#endregion

		#region Event Handling

		private void radioOneDay_CheckedChanged( object sender, EventArgs e )
		{
			UpdateMultipleDay();
		}

		private void radioMultipleDays_CheckedChanged( object sender, EventArgs e )
		{
			UpdateMultipleDay();
		}

		private void dateTimeBegin_ValueChanged( object sender, EventArgs e )
		{
			Settings config = Settings.Handler;

			// When the setting is on, the end date moves only if it would fall before the new
			// begin. Otherwise the end date always follows the begin date.
			if (config.GetBoolValue("KeepSubmissionEndDate"))
			{
				if (dateTimeEnd.Value < dateTimeBegin.Value)
				{
					dateTimeEnd.Value = dateTimeBegin.Value;
				}
			}
			else
			{
				dateTimeEnd.Value = dateTimeBegin.Value;
			}
		}

		private void dateCorrectValidator_Validating( object sender, Gardatra.Windows.Forms.ValidationEventArgs e )
		{
			e.IsValid = radioCorrect.Checked || radioIncorrect.Checked;
		}

		private void endDateValidator_Validating( object sender, Gardatra.Windows.Forms.ValidationEventArgs e )
		{
			// Fails only when the dates are marked incorrect, multiple days are chosen and the end
			// comes before the begin.
			e.IsValid = !radioIncorrect.Checked || !radioMultipleDays.Checked || !(dateTimeEnd.Value < dateTimeBegin.Value);
		}

		private void radioIncorrect_CheckedChanged(object sender, EventArgs e)
		{
			// Disabling the group also disables its child pickers and radios.
			incorrectGroup.Enabled = radioIncorrect.Checked;
		}

		#endregion

		#region Auto-Generated

		/// <summary>
		/// Loads layout and text from the control's resources, wires the radio, picker and
		/// validator handlers, and checks radioOneDay by default.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardEventDatesControl));
			this.labelInfoDates = new System.Windows.Forms.Label();
			this.radioIncorrect = new System.Windows.Forms.RadioButton();
			this.radioCorrect = new System.Windows.Forms.RadioButton();
			this.radioMultipleDays = new System.Windows.Forms.RadioButton();
			this.radioOneDay = new System.Windows.Forms.RadioButton();
			this.labelDateEnd = new System.Windows.Forms.Label();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.labelDateBegin = new System.Windows.Forms.Label();
			this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.dateCorrectValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.endDateValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.incorrectGroup = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateCorrectValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateValidator)).BeginInit();
			this.incorrectGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelInfoDates
			// 
			this.labelInfoDates.AccessibleDescription = resources.GetString("labelInfoDates.AccessibleDescription");
			this.labelInfoDates.AccessibleName = resources.GetString("labelInfoDates.AccessibleName");
			this.labelInfoDates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoDates.Anchor")));
			this.labelInfoDates.AutoSize = ((bool)(resources.GetObject("labelInfoDates.AutoSize")));
			this.labelInfoDates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoDates.Dock")));
			this.labelInfoDates.Enabled = ((bool)(resources.GetObject("labelInfoDates.Enabled")));
			this.labelInfoDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInfoDates.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoDates.Font")));
			this.labelInfoDates.ForeColor = System.Drawing.Color.Teal;
			this.labelInfoDates.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoDates.Image")));
			this.labelInfoDates.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoDates.ImageAlign")));
			this.labelInfoDates.ImageIndex = ((int)(resources.GetObject("labelInfoDates.ImageIndex")));
			this.labelInfoDates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoDates.ImeMode")));
			this.labelInfoDates.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoDates.Location")));
			this.labelInfoDates.Name = "labelInfoDates";
			this.labelInfoDates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoDates.RightToLeft")));
			this.labelInfoDates.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoDates.Size")));
			this.labelInfoDates.TabIndex = ((int)(resources.GetObject("labelInfoDates.TabIndex")));
			this.labelInfoDates.Text = resources.GetString("labelInfoDates.Text");
			this.labelInfoDates.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoDates.TextAlign")));
			this.labelInfoDates.UseMnemonic = false;
			this.labelInfoDates.Visible = ((bool)(resources.GetObject("labelInfoDates.Visible")));
			// 
			// radioIncorrect
			// 
			this.radioIncorrect.AccessibleDescription = resources.GetString("radioIncorrect.AccessibleDescription");
			this.radioIncorrect.AccessibleName = resources.GetString("radioIncorrect.AccessibleName");
			this.radioIncorrect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioIncorrect.Anchor")));
			this.radioIncorrect.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioIncorrect.Appearance")));
			this.radioIncorrect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioIncorrect.BackgroundImage")));
			this.radioIncorrect.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioIncorrect.CheckAlign")));
			this.radioIncorrect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioIncorrect.Dock")));
			this.radioIncorrect.Enabled = ((bool)(resources.GetObject("radioIncorrect.Enabled")));
			this.radioIncorrect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioIncorrect.FlatStyle")));
			this.radioIncorrect.Font = ((System.Drawing.Font)(resources.GetObject("radioIncorrect.Font")));
			this.radioIncorrect.Image = ((System.Drawing.Image)(resources.GetObject("radioIncorrect.Image")));
			this.radioIncorrect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioIncorrect.ImageAlign")));
			this.radioIncorrect.ImageIndex = ((int)(resources.GetObject("radioIncorrect.ImageIndex")));
			this.radioIncorrect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioIncorrect.ImeMode")));
			this.radioIncorrect.Location = ((System.Drawing.Point)(resources.GetObject("radioIncorrect.Location")));
			this.radioIncorrect.Name = "radioIncorrect";
			this.radioIncorrect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioIncorrect.RightToLeft")));
			this.radioIncorrect.Size = ((System.Drawing.Size)(resources.GetObject("radioIncorrect.Size")));
			this.radioIncorrect.TabIndex = ((int)(resources.GetObject("radioIncorrect.TabIndex")));
			this.radioIncorrect.Text = resources.GetString("radioIncorrect.Text");
			this.radioIncorrect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioIncorrect.TextAlign")));
			this.radioIncorrect.Visible = ((bool)(resources.GetObject("radioIncorrect.Visible")));
			this.radioIncorrect.CheckedChanged += new System.EventHandler(this.radioIncorrect_CheckedChanged);
			// 
			// radioCorrect
			// 
			this.radioCorrect.AccessibleDescription = resources.GetString("radioCorrect.AccessibleDescription");
			this.radioCorrect.AccessibleName = resources.GetString("radioCorrect.AccessibleName");
			this.radioCorrect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioCorrect.Anchor")));
			this.radioCorrect.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioCorrect.Appearance")));
			this.radioCorrect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioCorrect.BackgroundImage")));
			this.radioCorrect.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCorrect.CheckAlign")));
			this.radioCorrect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioCorrect.Dock")));
			this.radioCorrect.Enabled = ((bool)(resources.GetObject("radioCorrect.Enabled")));
			this.radioCorrect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioCorrect.FlatStyle")));
			this.radioCorrect.Font = ((System.Drawing.Font)(resources.GetObject("radioCorrect.Font")));
			this.radioCorrect.Image = ((System.Drawing.Image)(resources.GetObject("radioCorrect.Image")));
			this.radioCorrect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCorrect.ImageAlign")));
			this.radioCorrect.ImageIndex = ((int)(resources.GetObject("radioCorrect.ImageIndex")));
			this.radioCorrect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioCorrect.ImeMode")));
			this.radioCorrect.Location = ((System.Drawing.Point)(resources.GetObject("radioCorrect.Location")));
			this.radioCorrect.Name = "radioCorrect";
			this.radioCorrect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioCorrect.RightToLeft")));
			this.radioCorrect.Size = ((System.Drawing.Size)(resources.GetObject("radioCorrect.Size")));
			this.radioCorrect.TabIndex = ((int)(resources.GetObject("radioCorrect.TabIndex")));
			this.radioCorrect.Text = resources.GetString("radioCorrect.Text");
			this.radioCorrect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCorrect.TextAlign")));
			this.radioCorrect.Visible = ((bool)(resources.GetObject("radioCorrect.Visible")));
			// 
			// radioMultipleDays
			// 
			this.radioMultipleDays.AccessibleDescription = resources.GetString("radioMultipleDays.AccessibleDescription");
			this.radioMultipleDays.AccessibleName = resources.GetString("radioMultipleDays.AccessibleName");
			this.radioMultipleDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioMultipleDays.Anchor")));
			this.radioMultipleDays.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioMultipleDays.Appearance")));
			this.radioMultipleDays.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioMultipleDays.BackgroundImage")));
			this.radioMultipleDays.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMultipleDays.CheckAlign")));
			this.radioMultipleDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioMultipleDays.Dock")));
			this.radioMultipleDays.Enabled = ((bool)(resources.GetObject("radioMultipleDays.Enabled")));
			this.radioMultipleDays.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioMultipleDays.FlatStyle")));
			this.radioMultipleDays.Font = ((System.Drawing.Font)(resources.GetObject("radioMultipleDays.Font")));
			this.radioMultipleDays.Image = ((System.Drawing.Image)(resources.GetObject("radioMultipleDays.Image")));
			this.radioMultipleDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMultipleDays.ImageAlign")));
			this.radioMultipleDays.ImageIndex = ((int)(resources.GetObject("radioMultipleDays.ImageIndex")));
			this.radioMultipleDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioMultipleDays.ImeMode")));
			this.radioMultipleDays.Location = ((System.Drawing.Point)(resources.GetObject("radioMultipleDays.Location")));
			this.radioMultipleDays.Name = "radioMultipleDays";
			this.radioMultipleDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioMultipleDays.RightToLeft")));
			this.radioMultipleDays.Size = ((System.Drawing.Size)(resources.GetObject("radioMultipleDays.Size")));
			this.radioMultipleDays.TabIndex = ((int)(resources.GetObject("radioMultipleDays.TabIndex")));
			this.radioMultipleDays.Text = resources.GetString("radioMultipleDays.Text");
			this.radioMultipleDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMultipleDays.TextAlign")));
			this.radioMultipleDays.Visible = ((bool)(resources.GetObject("radioMultipleDays.Visible")));
			this.radioMultipleDays.CheckedChanged += new System.EventHandler(this.radioMultipleDays_CheckedChanged);
			// 
			// radioOneDay
			// 
			this.radioOneDay.AccessibleDescription = resources.GetString("radioOneDay.AccessibleDescription");
			this.radioOneDay.AccessibleName = resources.GetString("radioOneDay.AccessibleName");
			this.radioOneDay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioOneDay.Anchor")));
			this.radioOneDay.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioOneDay.Appearance")));
			this.radioOneDay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioOneDay.BackgroundImage")));
			this.radioOneDay.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioOneDay.CheckAlign")));
			this.radioOneDay.Checked = true;
			this.radioOneDay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioOneDay.Dock")));
			this.radioOneDay.Enabled = ((bool)(resources.GetObject("radioOneDay.Enabled")));
			this.radioOneDay.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioOneDay.FlatStyle")));
			this.radioOneDay.Font = ((System.Drawing.Font)(resources.GetObject("radioOneDay.Font")));
			this.radioOneDay.Image = ((System.Drawing.Image)(resources.GetObject("radioOneDay.Image")));
			this.radioOneDay.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioOneDay.ImageAlign")));
			this.radioOneDay.ImageIndex = ((int)(resources.GetObject("radioOneDay.ImageIndex")));
			this.radioOneDay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioOneDay.ImeMode")));
			this.radioOneDay.Location = ((System.Drawing.Point)(resources.GetObject("radioOneDay.Location")));
			this.radioOneDay.Name = "radioOneDay";
			this.radioOneDay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioOneDay.RightToLeft")));
			this.radioOneDay.Size = ((System.Drawing.Size)(resources.GetObject("radioOneDay.Size")));
			this.radioOneDay.TabIndex = ((int)(resources.GetObject("radioOneDay.TabIndex")));
			this.radioOneDay.TabStop = true;
			this.radioOneDay.Text = resources.GetString("radioOneDay.Text");
			this.radioOneDay.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioOneDay.TextAlign")));
			this.radioOneDay.Visible = ((bool)(resources.GetObject("radioOneDay.Visible")));
			this.radioOneDay.CheckedChanged += new System.EventHandler(this.radioOneDay_CheckedChanged);
			// 
			// labelDateEnd
			// 
			this.labelDateEnd.AccessibleDescription = resources.GetString("labelDateEnd.AccessibleDescription");
			this.labelDateEnd.AccessibleName = resources.GetString("labelDateEnd.AccessibleName");
			this.labelDateEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDateEnd.Anchor")));
			this.labelDateEnd.AutoSize = ((bool)(resources.GetObject("labelDateEnd.AutoSize")));
			this.labelDateEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDateEnd.Dock")));
			this.labelDateEnd.Enabled = ((bool)(resources.GetObject("labelDateEnd.Enabled")));
			this.labelDateEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDateEnd.Font = ((System.Drawing.Font)(resources.GetObject("labelDateEnd.Font")));
			this.labelDateEnd.Image = ((System.Drawing.Image)(resources.GetObject("labelDateEnd.Image")));
			this.labelDateEnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDateEnd.ImageAlign")));
			this.labelDateEnd.ImageIndex = ((int)(resources.GetObject("labelDateEnd.ImageIndex")));
			this.labelDateEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDateEnd.ImeMode")));
			this.labelDateEnd.Location = ((System.Drawing.Point)(resources.GetObject("labelDateEnd.Location")));
			this.labelDateEnd.Name = "labelDateEnd";
			this.labelDateEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDateEnd.RightToLeft")));
			this.labelDateEnd.Size = ((System.Drawing.Size)(resources.GetObject("labelDateEnd.Size")));
			this.labelDateEnd.TabIndex = ((int)(resources.GetObject("labelDateEnd.TabIndex")));
			this.labelDateEnd.Text = resources.GetString("labelDateEnd.Text");
			this.labelDateEnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDateEnd.TextAlign")));
			this.labelDateEnd.UseMnemonic = false;
			this.labelDateEnd.Visible = ((bool)(resources.GetObject("labelDateEnd.Visible")));
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.AccessibleDescription = resources.GetString("dateTimeEnd.AccessibleDescription");
			this.dateTimeEnd.AccessibleName = resources.GetString("dateTimeEnd.AccessibleName");
			this.dateTimeEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateTimeEnd.Anchor")));
			this.dateTimeEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dateTimeEnd.BackgroundImage")));
			this.dateTimeEnd.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dateTimeEnd.CalendarFont")));
			this.dateTimeEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateTimeEnd.Dock")));
			this.dateTimeEnd.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dateTimeEnd.DropDownAlign")));
			this.dateTimeEnd.Enabled = ((bool)(resources.GetObject("dateTimeEnd.Enabled")));
			this.dateTimeEnd.Font = ((System.Drawing.Font)(resources.GetObject("dateTimeEnd.Font")));
			this.dateTimeEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimeEnd.ImeMode")));
			this.dateTimeEnd.Location = ((System.Drawing.Point)(resources.GetObject("dateTimeEnd.Location")));
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateTimeEnd.RightToLeft")));
			this.dateTimeEnd.Size = ((System.Drawing.Size)(resources.GetObject("dateTimeEnd.Size")));
			this.dateTimeEnd.TabIndex = ((int)(resources.GetObject("dateTimeEnd.TabIndex")));
			this.dateTimeEnd.Visible = ((bool)(resources.GetObject("dateTimeEnd.Visible")));
			// 
			// labelDateBegin
			// 
			this.labelDateBegin.AccessibleDescription = resources.GetString("labelDateBegin.AccessibleDescription");
			this.labelDateBegin.AccessibleName = resources.GetString("labelDateBegin.AccessibleName");
			this.labelDateBegin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDateBegin.Anchor")));
			this.labelDateBegin.AutoSize = ((bool)(resources.GetObject("labelDateBegin.AutoSize")));
			this.labelDateBegin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDateBegin.Dock")));
			this.labelDateBegin.Enabled = ((bool)(resources.GetObject("labelDateBegin.Enabled")));
			this.labelDateBegin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDateBegin.Font = ((System.Drawing.Font)(resources.GetObject("labelDateBegin.Font")));
			this.labelDateBegin.Image = ((System.Drawing.Image)(resources.GetObject("labelDateBegin.Image")));
			this.labelDateBegin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDateBegin.ImageAlign")));
			this.labelDateBegin.ImageIndex = ((int)(resources.GetObject("labelDateBegin.ImageIndex")));
			this.labelDateBegin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDateBegin.ImeMode")));
			this.labelDateBegin.Location = ((System.Drawing.Point)(resources.GetObject("labelDateBegin.Location")));
			this.labelDateBegin.Name = "labelDateBegin";
			this.labelDateBegin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDateBegin.RightToLeft")));
			this.labelDateBegin.Size = ((System.Drawing.Size)(resources.GetObject("labelDateBegin.Size")));
			this.labelDateBegin.TabIndex = ((int)(resources.GetObject("labelDateBegin.TabIndex")));
			this.labelDateBegin.Text = resources.GetString("labelDateBegin.Text");
			this.labelDateBegin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDateBegin.TextAlign")));
			this.labelDateBegin.UseMnemonic = false;
			this.labelDateBegin.Visible = ((bool)(resources.GetObject("labelDateBegin.Visible")));
			// 
			// dateTimeBegin
			// 
			this.dateTimeBegin.AccessibleDescription = resources.GetString("dateTimeBegin.AccessibleDescription");
			this.dateTimeBegin.AccessibleName = resources.GetString("dateTimeBegin.AccessibleName");
			this.dateTimeBegin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateTimeBegin.Anchor")));
			this.dateTimeBegin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dateTimeBegin.BackgroundImage")));
			this.dateTimeBegin.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dateTimeBegin.CalendarFont")));
			this.dateTimeBegin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateTimeBegin.Dock")));
			this.dateTimeBegin.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dateTimeBegin.DropDownAlign")));
			this.dateTimeBegin.Enabled = ((bool)(resources.GetObject("dateTimeBegin.Enabled")));
			this.dateTimeBegin.Font = ((System.Drawing.Font)(resources.GetObject("dateTimeBegin.Font")));
			this.dateTimeBegin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimeBegin.ImeMode")));
			this.dateTimeBegin.Location = ((System.Drawing.Point)(resources.GetObject("dateTimeBegin.Location")));
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateTimeBegin.RightToLeft")));
			this.dateTimeBegin.Size = ((System.Drawing.Size)(resources.GetObject("dateTimeBegin.Size")));
			this.dateTimeBegin.TabIndex = ((int)(resources.GetObject("dateTimeBegin.TabIndex")));
			this.dateTimeBegin.Visible = ((bool)(resources.GetObject("dateTimeBegin.Visible")));
			this.dateTimeBegin.ValueChanged += new System.EventHandler(this.dateTimeBegin_ValueChanged);
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// dateCorrectValidator
			// 
			this.dateCorrectValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.dateCorrectValidator.ControlToValidate = this.radioCorrect;
			this.dateCorrectValidator.Text = resources.GetString("dateCorrectValidator.Text");
			this.dateCorrectValidator.Title = resources.GetString("dateCorrectValidator.Title");
			this.dateCorrectValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.dateCorrectValidator_Validating);
			// 
			// endDateValidator
			// 
			this.endDateValidator.ControlToValidate = this.dateTimeEnd;
			this.endDateValidator.Text = resources.GetString("endDateValidator.Text");
			this.endDateValidator.Title = resources.GetString("endDateValidator.Title");
			this.endDateValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.endDateValidator_Validating);
			// 
			// incorrectGroup
			// 
			this.incorrectGroup.AccessibleDescription = resources.GetString("incorrectGroup.AccessibleDescription");
			this.incorrectGroup.AccessibleName = resources.GetString("incorrectGroup.AccessibleName");
			this.incorrectGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("incorrectGroup.Anchor")));
			this.incorrectGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("incorrectGroup.BackgroundImage")));
			this.incorrectGroup.Controls.Add(this.labelDateEnd);
			this.incorrectGroup.Controls.Add(this.dateTimeEnd);
			this.incorrectGroup.Controls.Add(this.dateTimeBegin);
			this.incorrectGroup.Controls.Add(this.labelDateBegin);
			this.incorrectGroup.Controls.Add(this.radioOneDay);
			this.incorrectGroup.Controls.Add(this.radioMultipleDays);
			this.incorrectGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("incorrectGroup.Dock")));
			this.incorrectGroup.Enabled = ((bool)(resources.GetObject("incorrectGroup.Enabled")));
			this.incorrectGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.incorrectGroup.Font = ((System.Drawing.Font)(resources.GetObject("incorrectGroup.Font")));
			this.incorrectGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("incorrectGroup.ImeMode")));
			this.incorrectGroup.Location = ((System.Drawing.Point)(resources.GetObject("incorrectGroup.Location")));
			this.incorrectGroup.Name = "incorrectGroup";
			this.incorrectGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("incorrectGroup.RightToLeft")));
			this.incorrectGroup.Size = ((System.Drawing.Size)(resources.GetObject("incorrectGroup.Size")));
			this.incorrectGroup.TabIndex = ((int)(resources.GetObject("incorrectGroup.TabIndex")));
			this.incorrectGroup.TabStop = false;
			this.incorrectGroup.Text = resources.GetString("incorrectGroup.Text");
			this.incorrectGroup.Visible = ((bool)(resources.GetObject("incorrectGroup.Visible")));
			// 
			// WizardEventDatesControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.radioIncorrect);
			this.Controls.Add(this.radioCorrect);
			this.Controls.Add(this.labelInfoDates);
			this.Controls.Add(this.incorrectGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardEventDatesControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.incorrectGroup, 0);
			this.Controls.SetChildIndex(this.labelInfoDates, 0);
			this.Controls.SetChildIndex(this.radioCorrect, 0);
			this.Controls.SetChildIndex(this.radioIncorrect, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateCorrectValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateValidator)).EndInit();
			this.incorrectGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
