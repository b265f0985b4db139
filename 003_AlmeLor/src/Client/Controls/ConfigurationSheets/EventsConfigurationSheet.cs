/*
 * A settings page that copies stored event-view preferences into its controls and writes them
 * back. LoadSettings reads the values from the inherited Settings store into the controls,
 * SaveSettings writes the controls back, and the reset link fills the controls with the store's
 * defaults without saving them. NewSubmissionsListSize holds two choices in one integer: a
 * non-negative value is a count of events, a negative value is a number of days. Event handlers
 * enable each dependent input only while its check box or radio button is selected, and limit the
 * numeric boxes to digits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets {
	public sealed class EventsConfigurationSheet : ConfigurationSheetBase {
		private System.Windows.Forms.GroupBox groupEventNodes;
		private System.Windows.Forms.CheckBox checkOrganizeByCalendar;
		private System.Windows.Forms.Label labelViewOptions;
		private System.Windows.Forms.Panel panelSortOrder;
		private System.Windows.Forms.RadioButton radioDescending;
		private System.Windows.Forms.RadioButton radioAscending;
		private System.Windows.Forms.CheckBox checkShowHiddenNodes;
		private System.Windows.Forms.Panel panelKeepFlatMonths;
		private System.Windows.Forms.TextBox textKeepLastMonths;
		private System.Windows.Forms.Label labelKeepFlatMonths2;
		private System.Windows.Forms.Label labelKeepFlatMonths1;
		private System.Windows.Forms.GroupBox groupWhatsNew;
		private System.Windows.Forms.TextBox textLastDays;
		private System.Windows.Forms.Label labelLastDays;
		private System.Windows.Forms.TextBox textLastEvents;
		private System.Windows.Forms.Label labelLastEvents;
		private System.Windows.Forms.RadioButton radioLastDays;
		private System.Windows.Forms.RadioButton radioLastEvents;
		private System.Windows.Forms.LinkLabel linkResetEvents;
		private System.ComponentModel.IContainer components = null;

		public EventsConfigurationSheet() {
			InitializeComponent();

			ParentCategory = typeof(UserInterfaceSectionSheet);
			UIHelper.SetLinkArea(linkResetEvents);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override void LoadSettings() {
			radioAscending.Checked = Settings.GetBoolValue("SortEventsAscending", false);
			radioDescending.Checked = !(Settings.GetBoolValue("SortEventsAscending", false));
			checkOrganizeByCalendar.Checked = Settings.GetBoolValue("OrganizeByCalendar", false);
			textKeepLastMonths.Text = Settings.GetInt32Value("KeepLastMonths", false).ToString(CultureInfo.CurrentUICulture);
			// Synced here as well as in the handler, because assigning Checked a value it already
			// has raises no CheckedChanged.
			panelKeepFlatMonths.Enabled = checkOrganizeByCalendar.Checked;
			checkShowHiddenNodes.Checked = Settings.GetBoolValue("ShowHiddenNodes", false);
			// The sign picks the radio button and the magnitude fills both boxes, so switching
			// modes still shows a number. Example: stored -7 checks radioLastDays and both boxes
			// show 7; stored 25 checks radioLastEvents and both show 25.
			radioLastEvents.Checked = Settings.GetInt32Value("NewSubmissionsListSize", false) >= 0;
			textLastEvents.Text = Math.Abs(Settings.GetInt32Value("NewSubmissionsListSize", false)).ToString(CultureInfo.CurrentUICulture);
			radioLastDays.Checked = Settings.GetInt32Value("NewSubmissionsListSize", false) < 0;
			textLastDays.Text = Math.Abs(Settings.GetInt32Value("NewSubmissionsListSize", false)).ToString(CultureInfo.CurrentUICulture);

			base.LoadSettings();
		}

		public override void SaveSettings() {
			Settings.SetBoolValue("SortEventsAscending", radioAscending.Checked);
			Settings.SetBoolValue("OrganizeByCalendar", checkOrganizeByCalendar.Checked);
			// Stored as the raw box text, with no parsing here.
			Settings["KeepLastMonths"] = textKeepLastMonths.Text;
			Settings.SetBoolValue("ShowHiddenNodes", checkShowHiddenNodes.Checked);
			// The digit-only key filter still lets an empty box or a number beyond Int32 through,
			// and int.Parse throws on these. The catch then puts the setting back to its default
			// instead of saving.
			try {
				if (radioLastEvents.Checked) {
					Settings.SetInt32Value("NewSubmissionsListSize", int.Parse(textLastEvents.Text, CultureInfo.CurrentUICulture));
				}
				else {
					// Negating marks the value as days, so "14" is stored as -14.
					Settings.SetInt32Value("NewSubmissionsListSize", -int.Parse(textLastDays.Text, CultureInfo.CurrentUICulture));
				}
			}
			catch { Settings.Reset("NewSubmissionsListSize"); }

			base.SaveSettings();
		}

		private void linkResetEvents_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			radioAscending.Checked = Settings.GetBoolDefaultValue("SortEventsAscending");
			radioDescending.Checked = !(Settings.GetBoolDefaultValue("SortEventsAscending"));
			checkOrganizeByCalendar.Checked = Settings.GetBoolDefaultValue("OrganizeByCalendar");
			textKeepLastMonths.Text = Settings.GetInt32DefaultValue("KeepLastMonths").ToString(CultureInfo.CurrentUICulture);
			checkShowHiddenNodes.Checked = Settings.GetBoolDefaultValue("ShowHiddenNodes");
			// The default is read once and decoded the same way LoadSettings decodes the stored
			// value.
			int submissionsSize = Settings.GetInt32DefaultValue("NewSubmissionsListSize");
			radioLastEvents.Checked = submissionsSize >= 0;
			radioLastDays.Checked = submissionsSize < 0;
			textLastEvents.Text = Math.Abs(submissionsSize).ToString(CultureInfo.CurrentUICulture);
			textLastDays.Text = Math.Abs(submissionsSize).ToString(CultureInfo.CurrentUICulture);

			linkResetEvents.LinkVisited = true;
		}

		private void IntValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Marking the key handled discards it, so only digits and control keys such as
			// Backspace reach the box.
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		}

		private void checkOrganizeByCalendar_CheckedChanged(object sender, System.EventArgs e) {
			panelKeepFlatMonths.Enabled = checkOrganizeByCalendar.Checked;
		}

		/// <summary>
		/// Shared by both radio buttons, so whichever one changes, the text boxes follow.
		/// </summary>
		private void radioNewSubmissions_CheckedChanged(object sender, System.EventArgs e) {
			textLastEvents.Enabled = radioLastEvents.Checked;
			textLastDays.Enabled = radioLastDays.Checked;
		}

		#region Designer Generated code

		/// <summary>
		/// Each control's layout, text and visibility comes from the sheet's resource file. Only
		/// names, a few styles, tab stops, Priority and the event wiring are set in code.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventsConfigurationSheet));
			this.groupEventNodes = new System.Windows.Forms.GroupBox();
			this.checkOrganizeByCalendar = new System.Windows.Forms.CheckBox();
			this.labelViewOptions = new System.Windows.Forms.Label();
			this.panelSortOrder = new System.Windows.Forms.Panel();
			this.radioDescending = new System.Windows.Forms.RadioButton();
			this.radioAscending = new System.Windows.Forms.RadioButton();
			this.checkShowHiddenNodes = new System.Windows.Forms.CheckBox();
			this.panelKeepFlatMonths = new System.Windows.Forms.Panel();
			this.textKeepLastMonths = new System.Windows.Forms.TextBox();
			this.labelKeepFlatMonths2 = new System.Windows.Forms.Label();
			this.labelKeepFlatMonths1 = new System.Windows.Forms.Label();
			this.groupWhatsNew = new System.Windows.Forms.GroupBox();
			this.textLastDays = new System.Windows.Forms.TextBox();
			this.labelLastDays = new System.Windows.Forms.Label();
			this.textLastEvents = new System.Windows.Forms.TextBox();
			this.labelLastEvents = new System.Windows.Forms.Label();
			this.radioLastDays = new System.Windows.Forms.RadioButton();
			this.radioLastEvents = new System.Windows.Forms.RadioButton();
			this.linkResetEvents = new System.Windows.Forms.LinkLabel();
			this.groupEventNodes.SuspendLayout();
			this.panelSortOrder.SuspendLayout();
			this.panelKeepFlatMonths.SuspendLayout();
			this.groupWhatsNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupEventNodes
			// 
			this.groupEventNodes.AccessibleDescription = resources.GetString("groupEventNodes.AccessibleDescription");
			this.groupEventNodes.AccessibleName = resources.GetString("groupEventNodes.AccessibleName");
			this.groupEventNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupEventNodes.Anchor")));
			this.groupEventNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupEventNodes.BackgroundImage")));
			this.groupEventNodes.Controls.Add(this.checkOrganizeByCalendar);
			this.groupEventNodes.Controls.Add(this.labelViewOptions);
			this.groupEventNodes.Controls.Add(this.panelSortOrder);
			this.groupEventNodes.Controls.Add(this.checkShowHiddenNodes);
			this.groupEventNodes.Controls.Add(this.panelKeepFlatMonths);
			this.groupEventNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupEventNodes.Dock")));
			this.groupEventNodes.Enabled = ((bool)(resources.GetObject("groupEventNodes.Enabled")));
			this.groupEventNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupEventNodes.Font = ((System.Drawing.Font)(resources.GetObject("groupEventNodes.Font")));
			this.groupEventNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupEventNodes.ImeMode")));
			this.groupEventNodes.Location = ((System.Drawing.Point)(resources.GetObject("groupEventNodes.Location")));
			this.groupEventNodes.Name = "groupEventNodes";
			this.groupEventNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupEventNodes.RightToLeft")));
			this.groupEventNodes.Size = ((System.Drawing.Size)(resources.GetObject("groupEventNodes.Size")));
			this.groupEventNodes.TabIndex = ((int)(resources.GetObject("groupEventNodes.TabIndex")));
			this.groupEventNodes.TabStop = false;
			this.groupEventNodes.Text = resources.GetString("groupEventNodes.Text");
			this.groupEventNodes.Visible = ((bool)(resources.GetObject("groupEventNodes.Visible")));
			// 
			// checkOrganizeByCalendar
			// 
			this.checkOrganizeByCalendar.AccessibleDescription = resources.GetString("checkOrganizeByCalendar.AccessibleDescription");
			this.checkOrganizeByCalendar.AccessibleName = resources.GetString("checkOrganizeByCalendar.AccessibleName");
			this.checkOrganizeByCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkOrganizeByCalendar.Anchor")));
			this.checkOrganizeByCalendar.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkOrganizeByCalendar.Appearance")));
			this.checkOrganizeByCalendar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkOrganizeByCalendar.BackgroundImage")));
			this.checkOrganizeByCalendar.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOrganizeByCalendar.CheckAlign")));
			this.checkOrganizeByCalendar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkOrganizeByCalendar.Dock")));
			this.checkOrganizeByCalendar.Enabled = ((bool)(resources.GetObject("checkOrganizeByCalendar.Enabled")));
			this.checkOrganizeByCalendar.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkOrganizeByCalendar.FlatStyle")));
			this.checkOrganizeByCalendar.Font = ((System.Drawing.Font)(resources.GetObject("checkOrganizeByCalendar.Font")));
			this.checkOrganizeByCalendar.Image = ((System.Drawing.Image)(resources.GetObject("checkOrganizeByCalendar.Image")));
			this.checkOrganizeByCalendar.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOrganizeByCalendar.ImageAlign")));
			this.checkOrganizeByCalendar.ImageIndex = ((int)(resources.GetObject("checkOrganizeByCalendar.ImageIndex")));
			this.checkOrganizeByCalendar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkOrganizeByCalendar.ImeMode")));
			this.checkOrganizeByCalendar.Location = ((System.Drawing.Point)(resources.GetObject("checkOrganizeByCalendar.Location")));
			this.checkOrganizeByCalendar.Name = "checkOrganizeByCalendar";
			this.checkOrganizeByCalendar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkOrganizeByCalendar.RightToLeft")));
			this.checkOrganizeByCalendar.Size = ((System.Drawing.Size)(resources.GetObject("checkOrganizeByCalendar.Size")));
			this.checkOrganizeByCalendar.TabIndex = ((int)(resources.GetObject("checkOrganizeByCalendar.TabIndex")));
			this.checkOrganizeByCalendar.Text = resources.GetString("checkOrganizeByCalendar.Text");
			this.checkOrganizeByCalendar.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOrganizeByCalendar.TextAlign")));
			this.checkOrganizeByCalendar.Visible = ((bool)(resources.GetObject("checkOrganizeByCalendar.Visible")));
			this.checkOrganizeByCalendar.CheckedChanged += new System.EventHandler(this.checkOrganizeByCalendar_CheckedChanged);
			// 
			// labelViewOptions
			// 
			this.labelViewOptions.AccessibleDescription = resources.GetString("labelViewOptions.AccessibleDescription");
			this.labelViewOptions.AccessibleName = resources.GetString("labelViewOptions.AccessibleName");
			this.labelViewOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelViewOptions.Anchor")));
			this.labelViewOptions.AutoSize = ((bool)(resources.GetObject("labelViewOptions.AutoSize")));
			this.labelViewOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelViewOptions.Dock")));
			this.labelViewOptions.Enabled = ((bool)(resources.GetObject("labelViewOptions.Enabled")));
			this.labelViewOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelViewOptions.Font = ((System.Drawing.Font)(resources.GetObject("labelViewOptions.Font")));
			this.labelViewOptions.Image = ((System.Drawing.Image)(resources.GetObject("labelViewOptions.Image")));
			this.labelViewOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelViewOptions.ImageAlign")));
			this.labelViewOptions.ImageIndex = ((int)(resources.GetObject("labelViewOptions.ImageIndex")));
			this.labelViewOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelViewOptions.ImeMode")));
			this.labelViewOptions.Location = ((System.Drawing.Point)(resources.GetObject("labelViewOptions.Location")));
			this.labelViewOptions.Name = "labelViewOptions";
			this.labelViewOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelViewOptions.RightToLeft")));
			this.labelViewOptions.Size = ((System.Drawing.Size)(resources.GetObject("labelViewOptions.Size")));
			this.labelViewOptions.TabIndex = ((int)(resources.GetObject("labelViewOptions.TabIndex")));
			this.labelViewOptions.Text = resources.GetString("labelViewOptions.Text");
			this.labelViewOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelViewOptions.TextAlign")));
			this.labelViewOptions.Visible = ((bool)(resources.GetObject("labelViewOptions.Visible")));
			this.labelViewOptions.UseMnemonic = false;
			// 
			// panelSortOrder
			// 
			this.panelSortOrder.AccessibleDescription = resources.GetString("panelSortOrder.AccessibleDescription");
			this.panelSortOrder.AccessibleName = resources.GetString("panelSortOrder.AccessibleName");
			this.panelSortOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSortOrder.Anchor")));
			this.panelSortOrder.AutoScroll = ((bool)(resources.GetObject("panelSortOrder.AutoScroll")));
			this.panelSortOrder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSortOrder.AutoScrollMargin")));
			this.panelSortOrder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSortOrder.AutoScrollMinSize")));
			this.panelSortOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSortOrder.BackgroundImage")));
			this.panelSortOrder.Controls.Add(this.radioDescending);
			this.panelSortOrder.Controls.Add(this.radioAscending);
			this.panelSortOrder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSortOrder.Dock")));
			this.panelSortOrder.Enabled = ((bool)(resources.GetObject("panelSortOrder.Enabled")));
			this.panelSortOrder.Font = ((System.Drawing.Font)(resources.GetObject("panelSortOrder.Font")));
			this.panelSortOrder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSortOrder.ImeMode")));
			this.panelSortOrder.Location = ((System.Drawing.Point)(resources.GetObject("panelSortOrder.Location")));
			this.panelSortOrder.Name = "panelSortOrder";
			this.panelSortOrder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSortOrder.RightToLeft")));
			this.panelSortOrder.Size = ((System.Drawing.Size)(resources.GetObject("panelSortOrder.Size")));
			this.panelSortOrder.TabIndex = ((int)(resources.GetObject("panelSortOrder.TabIndex")));
			this.panelSortOrder.Text = resources.GetString("panelSortOrder.Text");
			this.panelSortOrder.Visible = ((bool)(resources.GetObject("panelSortOrder.Visible")));
			// 
			// radioDescending
			// 
			this.radioDescending.AccessibleDescription = resources.GetString("radioDescending.AccessibleDescription");
			this.radioDescending.AccessibleName = resources.GetString("radioDescending.AccessibleName");
			this.radioDescending.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioDescending.Anchor")));
			this.radioDescending.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioDescending.Appearance")));
			this.radioDescending.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioDescending.BackgroundImage")));
			this.radioDescending.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioDescending.CheckAlign")));
			this.radioDescending.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioDescending.Dock")));
			this.radioDescending.Enabled = ((bool)(resources.GetObject("radioDescending.Enabled")));
			this.radioDescending.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioDescending.FlatStyle")));
			this.radioDescending.Font = ((System.Drawing.Font)(resources.GetObject("radioDescending.Font")));
			this.radioDescending.Image = ((System.Drawing.Image)(resources.GetObject("radioDescending.Image")));
			this.radioDescending.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioDescending.ImageAlign")));
			this.radioDescending.ImageIndex = ((int)(resources.GetObject("radioDescending.ImageIndex")));
			this.radioDescending.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioDescending.ImeMode")));
			this.radioDescending.Location = ((System.Drawing.Point)(resources.GetObject("radioDescending.Location")));
			this.radioDescending.Name = "radioDescending";
			this.radioDescending.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioDescending.RightToLeft")));
			this.radioDescending.Size = ((System.Drawing.Size)(resources.GetObject("radioDescending.Size")));
			this.radioDescending.TabIndex = ((int)(resources.GetObject("radioDescending.TabIndex")));
			this.radioDescending.Text = resources.GetString("radioDescending.Text");
			this.radioDescending.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioDescending.TextAlign")));
			this.radioDescending.Visible = ((bool)(resources.GetObject("radioDescending.Visible")));
			// 
			// radioAscending
			// 
			this.radioAscending.AccessibleDescription = resources.GetString("radioAscending.AccessibleDescription");
			this.radioAscending.AccessibleName = resources.GetString("radioAscending.AccessibleName");
			this.radioAscending.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioAscending.Anchor")));
			this.radioAscending.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioAscending.Appearance")));
			this.radioAscending.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioAscending.BackgroundImage")));
			this.radioAscending.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAscending.CheckAlign")));
			this.radioAscending.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioAscending.Dock")));
			this.radioAscending.Enabled = ((bool)(resources.GetObject("radioAscending.Enabled")));
			this.radioAscending.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioAscending.FlatStyle")));
			this.radioAscending.Font = ((System.Drawing.Font)(resources.GetObject("radioAscending.Font")));
			this.radioAscending.Image = ((System.Drawing.Image)(resources.GetObject("radioAscending.Image")));
			this.radioAscending.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAscending.ImageAlign")));
			this.radioAscending.ImageIndex = ((int)(resources.GetObject("radioAscending.ImageIndex")));
			this.radioAscending.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioAscending.ImeMode")));
			this.radioAscending.Location = ((System.Drawing.Point)(resources.GetObject("radioAscending.Location")));
			this.radioAscending.Name = "radioAscending";
			this.radioAscending.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioAscending.RightToLeft")));
			this.radioAscending.Size = ((System.Drawing.Size)(resources.GetObject("radioAscending.Size")));
			this.radioAscending.TabIndex = ((int)(resources.GetObject("radioAscending.TabIndex")));
			this.radioAscending.Text = resources.GetString("radioAscending.Text");
			this.radioAscending.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAscending.TextAlign")));
			this.radioAscending.Visible = ((bool)(resources.GetObject("radioAscending.Visible")));
			// 
			// checkShowHiddenNodes
			// 
			this.checkShowHiddenNodes.AccessibleDescription = resources.GetString("checkShowHiddenNodes.AccessibleDescription");
			this.checkShowHiddenNodes.AccessibleName = resources.GetString("checkShowHiddenNodes.AccessibleName");
			this.checkShowHiddenNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkShowHiddenNodes.Anchor")));
			this.checkShowHiddenNodes.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkShowHiddenNodes.Appearance")));
			this.checkShowHiddenNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkShowHiddenNodes.BackgroundImage")));
			this.checkShowHiddenNodes.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowHiddenNodes.CheckAlign")));
			this.checkShowHiddenNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkShowHiddenNodes.Dock")));
			this.checkShowHiddenNodes.Enabled = ((bool)(resources.GetObject("checkShowHiddenNodes.Enabled")));
			this.checkShowHiddenNodes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkShowHiddenNodes.FlatStyle")));
			this.checkShowHiddenNodes.Font = ((System.Drawing.Font)(resources.GetObject("checkShowHiddenNodes.Font")));
			this.checkShowHiddenNodes.Image = ((System.Drawing.Image)(resources.GetObject("checkShowHiddenNodes.Image")));
			this.checkShowHiddenNodes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowHiddenNodes.ImageAlign")));
			this.checkShowHiddenNodes.ImageIndex = ((int)(resources.GetObject("checkShowHiddenNodes.ImageIndex")));
			this.checkShowHiddenNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkShowHiddenNodes.ImeMode")));
			this.checkShowHiddenNodes.Location = ((System.Drawing.Point)(resources.GetObject("checkShowHiddenNodes.Location")));
			this.checkShowHiddenNodes.Name = "checkShowHiddenNodes";
			this.checkShowHiddenNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkShowHiddenNodes.RightToLeft")));
			this.checkShowHiddenNodes.Size = ((System.Drawing.Size)(resources.GetObject("checkShowHiddenNodes.Size")));
			this.checkShowHiddenNodes.TabIndex = ((int)(resources.GetObject("checkShowHiddenNodes.TabIndex")));
			this.checkShowHiddenNodes.Text = resources.GetString("checkShowHiddenNodes.Text");
			this.checkShowHiddenNodes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowHiddenNodes.TextAlign")));
			this.checkShowHiddenNodes.Visible = ((bool)(resources.GetObject("checkShowHiddenNodes.Visible")));
			// 
			// panelKeepFlatMonths
			// 
			this.panelKeepFlatMonths.AccessibleDescription = resources.GetString("panelKeepFlatMonths.AccessibleDescription");
			this.panelKeepFlatMonths.AccessibleName = resources.GetString("panelKeepFlatMonths.AccessibleName");
			this.panelKeepFlatMonths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelKeepFlatMonths.Anchor")));
			this.panelKeepFlatMonths.AutoScroll = ((bool)(resources.GetObject("panelKeepFlatMonths.AutoScroll")));
			this.panelKeepFlatMonths.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelKeepFlatMonths.AutoScrollMargin")));
			this.panelKeepFlatMonths.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelKeepFlatMonths.AutoScrollMinSize")));
			this.panelKeepFlatMonths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelKeepFlatMonths.BackgroundImage")));
			this.panelKeepFlatMonths.Controls.Add(this.textKeepLastMonths);
			this.panelKeepFlatMonths.Controls.Add(this.labelKeepFlatMonths2);
			this.panelKeepFlatMonths.Controls.Add(this.labelKeepFlatMonths1);
			this.panelKeepFlatMonths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelKeepFlatMonths.Dock")));
			this.panelKeepFlatMonths.Enabled = ((bool)(resources.GetObject("panelKeepFlatMonths.Enabled")));
			this.panelKeepFlatMonths.Font = ((System.Drawing.Font)(resources.GetObject("panelKeepFlatMonths.Font")));
			this.panelKeepFlatMonths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelKeepFlatMonths.ImeMode")));
			this.panelKeepFlatMonths.Location = ((System.Drawing.Point)(resources.GetObject("panelKeepFlatMonths.Location")));
			this.panelKeepFlatMonths.Name = "panelKeepFlatMonths";
			this.panelKeepFlatMonths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelKeepFlatMonths.RightToLeft")));
			this.panelKeepFlatMonths.Size = ((System.Drawing.Size)(resources.GetObject("panelKeepFlatMonths.Size")));
			this.panelKeepFlatMonths.TabIndex = ((int)(resources.GetObject("panelKeepFlatMonths.TabIndex")));
			this.panelKeepFlatMonths.Text = resources.GetString("panelKeepFlatMonths.Text");
			this.panelKeepFlatMonths.Visible = ((bool)(resources.GetObject("panelKeepFlatMonths.Visible")));
			// 
			// textKeepLastMonths
			// 
			this.textKeepLastMonths.AccessibleDescription = resources.GetString("textKeepLastMonths.AccessibleDescription");
			this.textKeepLastMonths.AccessibleName = resources.GetString("textKeepLastMonths.AccessibleName");
			this.textKeepLastMonths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textKeepLastMonths.Anchor")));
			this.textKeepLastMonths.AutoSize = ((bool)(resources.GetObject("textKeepLastMonths.AutoSize")));
			this.textKeepLastMonths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textKeepLastMonths.BackgroundImage")));
			this.textKeepLastMonths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textKeepLastMonths.Dock")));
			this.textKeepLastMonths.Enabled = ((bool)(resources.GetObject("textKeepLastMonths.Enabled")));
			this.textKeepLastMonths.Font = ((System.Drawing.Font)(resources.GetObject("textKeepLastMonths.Font")));
			this.textKeepLastMonths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textKeepLastMonths.ImeMode")));
			this.textKeepLastMonths.Location = ((System.Drawing.Point)(resources.GetObject("textKeepLastMonths.Location")));
			this.textKeepLastMonths.MaxLength = ((int)(resources.GetObject("textKeepLastMonths.MaxLength")));
			this.textKeepLastMonths.Multiline = ((bool)(resources.GetObject("textKeepLastMonths.Multiline")));
			this.textKeepLastMonths.Name = "textKeepLastMonths";
			this.textKeepLastMonths.PasswordChar = ((char)(resources.GetObject("textKeepLastMonths.PasswordChar")));
			this.textKeepLastMonths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textKeepLastMonths.RightToLeft")));
			this.textKeepLastMonths.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textKeepLastMonths.ScrollBars")));
			this.textKeepLastMonths.Size = ((System.Drawing.Size)(resources.GetObject("textKeepLastMonths.Size")));
			this.textKeepLastMonths.TabIndex = ((int)(resources.GetObject("textKeepLastMonths.TabIndex")));
			this.textKeepLastMonths.Text = resources.GetString("textKeepLastMonths.Text");
			this.textKeepLastMonths.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textKeepLastMonths.TextAlign")));
			this.textKeepLastMonths.Visible = ((bool)(resources.GetObject("textKeepLastMonths.Visible")));
			this.textKeepLastMonths.WordWrap = ((bool)(resources.GetObject("textKeepLastMonths.WordWrap")));
			this.textKeepLastMonths.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelKeepFlatMonths2
			// 
			this.labelKeepFlatMonths2.AccessibleDescription = resources.GetString("labelKeepFlatMonths2.AccessibleDescription");
			this.labelKeepFlatMonths2.AccessibleName = resources.GetString("labelKeepFlatMonths2.AccessibleName");
			this.labelKeepFlatMonths2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelKeepFlatMonths2.Anchor")));
			this.labelKeepFlatMonths2.AutoSize = ((bool)(resources.GetObject("labelKeepFlatMonths2.AutoSize")));
			this.labelKeepFlatMonths2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelKeepFlatMonths2.Dock")));
			this.labelKeepFlatMonths2.Enabled = ((bool)(resources.GetObject("labelKeepFlatMonths2.Enabled")));
			this.labelKeepFlatMonths2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelKeepFlatMonths2.Font = ((System.Drawing.Font)(resources.GetObject("labelKeepFlatMonths2.Font")));
			this.labelKeepFlatMonths2.Image = ((System.Drawing.Image)(resources.GetObject("labelKeepFlatMonths2.Image")));
			this.labelKeepFlatMonths2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelKeepFlatMonths2.ImageAlign")));
			this.labelKeepFlatMonths2.ImageIndex = ((int)(resources.GetObject("labelKeepFlatMonths2.ImageIndex")));
			this.labelKeepFlatMonths2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelKeepFlatMonths2.ImeMode")));
			this.labelKeepFlatMonths2.Location = ((System.Drawing.Point)(resources.GetObject("labelKeepFlatMonths2.Location")));
			this.labelKeepFlatMonths2.Name = "labelKeepFlatMonths2";
			this.labelKeepFlatMonths2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelKeepFlatMonths2.RightToLeft")));
			this.labelKeepFlatMonths2.Size = ((System.Drawing.Size)(resources.GetObject("labelKeepFlatMonths2.Size")));
			this.labelKeepFlatMonths2.TabIndex = ((int)(resources.GetObject("labelKeepFlatMonths2.TabIndex")));
			this.labelKeepFlatMonths2.Text = resources.GetString("labelKeepFlatMonths2.Text");
			this.labelKeepFlatMonths2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelKeepFlatMonths2.TextAlign")));
			this.labelKeepFlatMonths2.Visible = ((bool)(resources.GetObject("labelKeepFlatMonths2.Visible")));
			this.labelKeepFlatMonths2.UseMnemonic = false;
			// 
			// labelKeepFlatMonths1
			// 
			this.labelKeepFlatMonths1.AccessibleDescription = resources.GetString("labelKeepFlatMonths1.AccessibleDescription");
			this.labelKeepFlatMonths1.AccessibleName = resources.GetString("labelKeepFlatMonths1.AccessibleName");
			this.labelKeepFlatMonths1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelKeepFlatMonths1.Anchor")));
			this.labelKeepFlatMonths1.AutoSize = ((bool)(resources.GetObject("labelKeepFlatMonths1.AutoSize")));
			this.labelKeepFlatMonths1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelKeepFlatMonths1.Dock")));
			this.labelKeepFlatMonths1.Enabled = ((bool)(resources.GetObject("labelKeepFlatMonths1.Enabled")));
			this.labelKeepFlatMonths1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelKeepFlatMonths1.Font = ((System.Drawing.Font)(resources.GetObject("labelKeepFlatMonths1.Font")));
			this.labelKeepFlatMonths1.Image = ((System.Drawing.Image)(resources.GetObject("labelKeepFlatMonths1.Image")));
			this.labelKeepFlatMonths1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelKeepFlatMonths1.ImageAlign")));
			this.labelKeepFlatMonths1.ImageIndex = ((int)(resources.GetObject("labelKeepFlatMonths1.ImageIndex")));
			this.labelKeepFlatMonths1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelKeepFlatMonths1.ImeMode")));
			this.labelKeepFlatMonths1.Location = ((System.Drawing.Point)(resources.GetObject("labelKeepFlatMonths1.Location")));
			this.labelKeepFlatMonths1.Name = "labelKeepFlatMonths1";
			this.labelKeepFlatMonths1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelKeepFlatMonths1.RightToLeft")));
			this.labelKeepFlatMonths1.Size = ((System.Drawing.Size)(resources.GetObject("labelKeepFlatMonths1.Size")));
			this.labelKeepFlatMonths1.TabIndex = ((int)(resources.GetObject("labelKeepFlatMonths1.TabIndex")));
			this.labelKeepFlatMonths1.Text = resources.GetString("labelKeepFlatMonths1.Text");
			this.labelKeepFlatMonths1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelKeepFlatMonths1.TextAlign")));
			this.labelKeepFlatMonths1.Visible = ((bool)(resources.GetObject("labelKeepFlatMonths1.Visible")));
			this.labelKeepFlatMonths1.UseMnemonic = false;
			// 
			// groupWhatsNew
			// 
			this.groupWhatsNew.AccessibleDescription = resources.GetString("groupWhatsNew.AccessibleDescription");
			this.groupWhatsNew.AccessibleName = resources.GetString("groupWhatsNew.AccessibleName");
			this.groupWhatsNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupWhatsNew.Anchor")));
			this.groupWhatsNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupWhatsNew.BackgroundImage")));
			this.groupWhatsNew.Controls.Add(this.textLastDays);
			this.groupWhatsNew.Controls.Add(this.labelLastDays);
			this.groupWhatsNew.Controls.Add(this.textLastEvents);
			this.groupWhatsNew.Controls.Add(this.labelLastEvents);
			this.groupWhatsNew.Controls.Add(this.radioLastDays);
			this.groupWhatsNew.Controls.Add(this.radioLastEvents);
			this.groupWhatsNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupWhatsNew.Dock")));
			this.groupWhatsNew.Enabled = ((bool)(resources.GetObject("groupWhatsNew.Enabled")));
			this.groupWhatsNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupWhatsNew.Font = ((System.Drawing.Font)(resources.GetObject("groupWhatsNew.Font")));
			this.groupWhatsNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupWhatsNew.ImeMode")));
			this.groupWhatsNew.Location = ((System.Drawing.Point)(resources.GetObject("groupWhatsNew.Location")));
			this.groupWhatsNew.Name = "groupWhatsNew";
			this.groupWhatsNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupWhatsNew.RightToLeft")));
			this.groupWhatsNew.Size = ((System.Drawing.Size)(resources.GetObject("groupWhatsNew.Size")));
			this.groupWhatsNew.TabIndex = ((int)(resources.GetObject("groupWhatsNew.TabIndex")));
			this.groupWhatsNew.TabStop = false;
			this.groupWhatsNew.Text = resources.GetString("groupWhatsNew.Text");
			this.groupWhatsNew.Visible = ((bool)(resources.GetObject("groupWhatsNew.Visible")));
			// 
			// textLastDays
			// 
			this.textLastDays.AccessibleDescription = resources.GetString("textLastDays.AccessibleDescription");
			this.textLastDays.AccessibleName = resources.GetString("textLastDays.AccessibleName");
			this.textLastDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textLastDays.Anchor")));
			this.textLastDays.AutoSize = ((bool)(resources.GetObject("textLastDays.AutoSize")));
			this.textLastDays.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLastDays.BackgroundImage")));
			this.textLastDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textLastDays.Dock")));
			this.textLastDays.Enabled = ((bool)(resources.GetObject("textLastDays.Enabled")));
			this.textLastDays.Font = ((System.Drawing.Font)(resources.GetObject("textLastDays.Font")));
			this.textLastDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLastDays.ImeMode")));
			this.textLastDays.Location = ((System.Drawing.Point)(resources.GetObject("textLastDays.Location")));
			this.textLastDays.MaxLength = ((int)(resources.GetObject("textLastDays.MaxLength")));
			this.textLastDays.Multiline = ((bool)(resources.GetObject("textLastDays.Multiline")));
			this.textLastDays.Name = "textLastDays";
			this.textLastDays.PasswordChar = ((char)(resources.GetObject("textLastDays.PasswordChar")));
			this.textLastDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLastDays.RightToLeft")));
			this.textLastDays.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textLastDays.ScrollBars")));
			this.textLastDays.Size = ((System.Drawing.Size)(resources.GetObject("textLastDays.Size")));
			this.textLastDays.TabIndex = ((int)(resources.GetObject("textLastDays.TabIndex")));
			this.textLastDays.Text = resources.GetString("textLastDays.Text");
			this.textLastDays.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textLastDays.TextAlign")));
			this.textLastDays.Visible = ((bool)(resources.GetObject("textLastDays.Visible")));
			this.textLastDays.WordWrap = ((bool)(resources.GetObject("textLastDays.WordWrap")));
			this.textLastDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelLastDays
			// 
			this.labelLastDays.AccessibleDescription = resources.GetString("labelLastDays.AccessibleDescription");
			this.labelLastDays.AccessibleName = resources.GetString("labelLastDays.AccessibleName");
			this.labelLastDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastDays.Anchor")));
			this.labelLastDays.AutoSize = ((bool)(resources.GetObject("labelLastDays.AutoSize")));
			this.labelLastDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastDays.Dock")));
			this.labelLastDays.Enabled = ((bool)(resources.GetObject("labelLastDays.Enabled")));
			this.labelLastDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLastDays.Font = ((System.Drawing.Font)(resources.GetObject("labelLastDays.Font")));
			this.labelLastDays.Image = ((System.Drawing.Image)(resources.GetObject("labelLastDays.Image")));
			this.labelLastDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastDays.ImageAlign")));
			this.labelLastDays.ImageIndex = ((int)(resources.GetObject("labelLastDays.ImageIndex")));
			this.labelLastDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLastDays.ImeMode")));
			this.labelLastDays.Location = ((System.Drawing.Point)(resources.GetObject("labelLastDays.Location")));
			this.labelLastDays.Name = "labelLastDays";
			this.labelLastDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLastDays.RightToLeft")));
			this.labelLastDays.Size = ((System.Drawing.Size)(resources.GetObject("labelLastDays.Size")));
			this.labelLastDays.TabIndex = ((int)(resources.GetObject("labelLastDays.TabIndex")));
			this.labelLastDays.Text = resources.GetString("labelLastDays.Text");
			this.labelLastDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastDays.TextAlign")));
			this.labelLastDays.Visible = ((bool)(resources.GetObject("labelLastDays.Visible")));
			this.labelLastDays.UseMnemonic = false;
			// 
			// textLastEvents
			// 
			this.textLastEvents.AccessibleDescription = resources.GetString("textLastEvents.AccessibleDescription");
			this.textLastEvents.AccessibleName = resources.GetString("textLastEvents.AccessibleName");
			this.textLastEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textLastEvents.Anchor")));
			this.textLastEvents.AutoSize = ((bool)(resources.GetObject("textLastEvents.AutoSize")));
			this.textLastEvents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLastEvents.BackgroundImage")));
			this.textLastEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textLastEvents.Dock")));
			this.textLastEvents.Enabled = ((bool)(resources.GetObject("textLastEvents.Enabled")));
			this.textLastEvents.Font = ((System.Drawing.Font)(resources.GetObject("textLastEvents.Font")));
			this.textLastEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLastEvents.ImeMode")));
			this.textLastEvents.Location = ((System.Drawing.Point)(resources.GetObject("textLastEvents.Location")));
			this.textLastEvents.MaxLength = ((int)(resources.GetObject("textLastEvents.MaxLength")));
			this.textLastEvents.Multiline = ((bool)(resources.GetObject("textLastEvents.Multiline")));
			this.textLastEvents.Name = "textLastEvents";
			this.textLastEvents.PasswordChar = ((char)(resources.GetObject("textLastEvents.PasswordChar")));
			this.textLastEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLastEvents.RightToLeft")));
			this.textLastEvents.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textLastEvents.ScrollBars")));
			this.textLastEvents.Size = ((System.Drawing.Size)(resources.GetObject("textLastEvents.Size")));
			this.textLastEvents.TabIndex = ((int)(resources.GetObject("textLastEvents.TabIndex")));
			this.textLastEvents.Text = resources.GetString("textLastEvents.Text");
			this.textLastEvents.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textLastEvents.TextAlign")));
			this.textLastEvents.Visible = ((bool)(resources.GetObject("textLastEvents.Visible")));
			this.textLastEvents.WordWrap = ((bool)(resources.GetObject("textLastEvents.WordWrap")));
			this.textLastEvents.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelLastEvents
			// 
			this.labelLastEvents.AccessibleDescription = resources.GetString("labelLastEvents.AccessibleDescription");
			this.labelLastEvents.AccessibleName = resources.GetString("labelLastEvents.AccessibleName");
			this.labelLastEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastEvents.Anchor")));
			this.labelLastEvents.AutoSize = ((bool)(resources.GetObject("labelLastEvents.AutoSize")));
			this.labelLastEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastEvents.Dock")));
			this.labelLastEvents.Enabled = ((bool)(resources.GetObject("labelLastEvents.Enabled")));
			this.labelLastEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLastEvents.Font = ((System.Drawing.Font)(resources.GetObject("labelLastEvents.Font")));
			this.labelLastEvents.Image = ((System.Drawing.Image)(resources.GetObject("labelLastEvents.Image")));
			this.labelLastEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastEvents.ImageAlign")));
			this.labelLastEvents.ImageIndex = ((int)(resources.GetObject("labelLastEvents.ImageIndex")));
			this.labelLastEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLastEvents.ImeMode")));
			this.labelLastEvents.Location = ((System.Drawing.Point)(resources.GetObject("labelLastEvents.Location")));
			this.labelLastEvents.Name = "labelLastEvents";
			this.labelLastEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLastEvents.RightToLeft")));
			this.labelLastEvents.Size = ((System.Drawing.Size)(resources.GetObject("labelLastEvents.Size")));
			this.labelLastEvents.TabIndex = ((int)(resources.GetObject("labelLastEvents.TabIndex")));
			this.labelLastEvents.Text = resources.GetString("labelLastEvents.Text");
			this.labelLastEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastEvents.TextAlign")));
			this.labelLastEvents.Visible = ((bool)(resources.GetObject("labelLastEvents.Visible")));
			this.labelLastEvents.UseMnemonic = false;
			// 
			// radioLastDays
			// 
			this.radioLastDays.AccessibleDescription = resources.GetString("radioLastDays.AccessibleDescription");
			this.radioLastDays.AccessibleName = resources.GetString("radioLastDays.AccessibleName");
			this.radioLastDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioLastDays.Anchor")));
			this.radioLastDays.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioLastDays.Appearance")));
			this.radioLastDays.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioLastDays.BackgroundImage")));
			this.radioLastDays.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioLastDays.CheckAlign")));
			this.radioLastDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioLastDays.Dock")));
			this.radioLastDays.Enabled = ((bool)(resources.GetObject("radioLastDays.Enabled")));
			this.radioLastDays.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioLastDays.FlatStyle")));
			this.radioLastDays.Font = ((System.Drawing.Font)(resources.GetObject("radioLastDays.Font")));
			this.radioLastDays.Image = ((System.Drawing.Image)(resources.GetObject("radioLastDays.Image")));
			this.radioLastDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioLastDays.ImageAlign")));
			this.radioLastDays.ImageIndex = ((int)(resources.GetObject("radioLastDays.ImageIndex")));
			this.radioLastDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioLastDays.ImeMode")));
			this.radioLastDays.Location = ((System.Drawing.Point)(resources.GetObject("radioLastDays.Location")));
			this.radioLastDays.Name = "radioLastDays";
			this.radioLastDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioLastDays.RightToLeft")));
			this.radioLastDays.Size = ((System.Drawing.Size)(resources.GetObject("radioLastDays.Size")));
			this.radioLastDays.TabIndex = ((int)(resources.GetObject("radioLastDays.TabIndex")));
			this.radioLastDays.Text = resources.GetString("radioLastDays.Text");
			this.radioLastDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioLastDays.TextAlign")));
			this.radioLastDays.Visible = ((bool)(resources.GetObject("radioLastDays.Visible")));
			this.radioLastDays.CheckedChanged += new System.EventHandler(this.radioNewSubmissions_CheckedChanged);
			// 
			// radioLastEvents
			// 
			this.radioLastEvents.AccessibleDescription = resources.GetString("radioLastEvents.AccessibleDescription");
			this.radioLastEvents.AccessibleName = resources.GetString("radioLastEvents.AccessibleName");
			this.radioLastEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioLastEvents.Anchor")));
			this.radioLastEvents.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioLastEvents.Appearance")));
			this.radioLastEvents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioLastEvents.BackgroundImage")));
			this.radioLastEvents.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioLastEvents.CheckAlign")));
			this.radioLastEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioLastEvents.Dock")));
			this.radioLastEvents.Enabled = ((bool)(resources.GetObject("radioLastEvents.Enabled")));
			this.radioLastEvents.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioLastEvents.FlatStyle")));
			this.radioLastEvents.Font = ((System.Drawing.Font)(resources.GetObject("radioLastEvents.Font")));
			this.radioLastEvents.Image = ((System.Drawing.Image)(resources.GetObject("radioLastEvents.Image")));
			this.radioLastEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioLastEvents.ImageAlign")));
			this.radioLastEvents.ImageIndex = ((int)(resources.GetObject("radioLastEvents.ImageIndex")));
			this.radioLastEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioLastEvents.ImeMode")));
			this.radioLastEvents.Location = ((System.Drawing.Point)(resources.GetObject("radioLastEvents.Location")));
			this.radioLastEvents.Name = "radioLastEvents";
			this.radioLastEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioLastEvents.RightToLeft")));
			this.radioLastEvents.Size = ((System.Drawing.Size)(resources.GetObject("radioLastEvents.Size")));
			this.radioLastEvents.TabIndex = ((int)(resources.GetObject("radioLastEvents.TabIndex")));
			this.radioLastEvents.Text = resources.GetString("radioLastEvents.Text");
			this.radioLastEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioLastEvents.TextAlign")));
			this.radioLastEvents.Visible = ((bool)(resources.GetObject("radioLastEvents.Visible")));
			this.radioLastEvents.CheckedChanged += new System.EventHandler(this.radioNewSubmissions_CheckedChanged);
			// 
			// linkResetEvents
			// 
			this.linkResetEvents.AccessibleDescription = resources.GetString("linkResetEvents.AccessibleDescription");
			this.linkResetEvents.AccessibleName = resources.GetString("linkResetEvents.AccessibleName");
			this.linkResetEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetEvents.Anchor")));
			this.linkResetEvents.AutoSize = ((bool)(resources.GetObject("linkResetEvents.AutoSize")));
			this.linkResetEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetEvents.Dock")));
			this.linkResetEvents.Enabled = ((bool)(resources.GetObject("linkResetEvents.Enabled")));
			this.linkResetEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetEvents.Font = ((System.Drawing.Font)(resources.GetObject("linkResetEvents.Font")));
			this.linkResetEvents.Image = ((System.Drawing.Image)(resources.GetObject("linkResetEvents.Image")));
			this.linkResetEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetEvents.ImageAlign")));
			this.linkResetEvents.ImageIndex = ((int)(resources.GetObject("linkResetEvents.ImageIndex")));
			this.linkResetEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetEvents.ImeMode")));
			this.linkResetEvents.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetEvents.LinkArea")));
			this.linkResetEvents.Location = ((System.Drawing.Point)(resources.GetObject("linkResetEvents.Location")));
			this.linkResetEvents.Name = "linkResetEvents";
			this.linkResetEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetEvents.RightToLeft")));
			this.linkResetEvents.Size = ((System.Drawing.Size)(resources.GetObject("linkResetEvents.Size")));
			this.linkResetEvents.TabIndex = ((int)(resources.GetObject("linkResetEvents.TabIndex")));
			this.linkResetEvents.TabStop = true;
			this.linkResetEvents.Text = resources.GetString("linkResetEvents.Text");
			this.linkResetEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetEvents.TextAlign")));
			this.linkResetEvents.Visible = ((bool)(resources.GetObject("linkResetEvents.Visible")));
			this.linkResetEvents.UseMnemonic = false;
			this.linkResetEvents.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetEvents_LinkClicked);
			// 
			// EventsConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupEventNodes);
			this.Controls.Add(this.groupWhatsNew);
			this.Controls.Add(this.linkResetEvents);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "EventsConfigurationSheet";
			this.Priority = 4;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetEvents, 0);
			this.Controls.SetChildIndex(this.groupWhatsNew, 0);
			this.Controls.SetChildIndex(this.groupEventNodes, 0);
			this.groupEventNodes.ResumeLayout(false);
			this.panelSortOrder.ResumeLayout(false);
			this.panelKeepFlatMonths.ResumeLayout(false);
			this.groupWhatsNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
