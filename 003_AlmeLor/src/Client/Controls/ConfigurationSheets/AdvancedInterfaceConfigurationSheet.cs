/*
 * Shows and edits advanced interface options as a configuration sheet under the
 * UserInterfaceSectionSheet category, moving values between the shared Settings store and its
 * controls. LoadSettings fills the controls, and SaveSettings writes them back, converting the
 * slideshow interval between stored milliseconds and displayed seconds. Four action links clear
 * groups of stored state at once and confirm each with a balloon tip. A fifth link only refills
 * the controls with defaults, so nothing is stored until SaveSettings runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra.Win32;

using AlmeLor.Client;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Summary description for AdvancedInterfaceConfigurationSheet.cs
	/// </summary>
	public sealed class AdvancedInterfaceConfigurationSheet : ConfigurationSheetBase
	{
		#region Private members
		private System.Windows.Forms.GroupBox groupUIAdvancedActions;
		private System.Windows.Forms.LinkLabel linkResetViewsState;
		private System.Windows.Forms.LinkLabel linkResetImageVerbs;
		private System.Windows.Forms.LinkLabel linkResetWindows;
		private System.Windows.Forms.LinkLabel linkResetInformationBoxes;
		private System.Windows.Forms.GroupBox groupUIAdvanced;
		private System.Windows.Forms.CheckBox checkBrowseSlideshow;
		private System.Windows.Forms.CheckBox checkShowTips;
		private System.Windows.Forms.CheckBox checkReverseWheel;
		private System.Windows.Forms.TextBox textSlideshowInterval;
		private System.Windows.Forms.Label labelSlideshowInterval2;
		private System.Windows.Forms.Label labelSlideshowInterval1;
		private System.Windows.Forms.TextBox textNotifyDuration;
		private System.Windows.Forms.Label labelNotifyDuration2;
		private System.Windows.Forms.Label labelNotifyDuration1;
		private System.Windows.Forms.CheckBox checkShowSplash;
		private System.Windows.Forms.LinkLabel linkResetUIAdvanced;
		private System.Windows.Forms.CheckBox checkBrowseOnLink;
		private Gardatra.Windows.Forms.BalloonTip balloonTip;
		/// <summary>
		/// Stays null here because InitializeComponent never assigns it; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Public constructor
		/// <summary>
		/// InitializeComponent must run first, because the link labels passed to
		/// UIHelper.SetLinkArea are created there.
		/// </summary>
		public AdvancedInterfaceConfigurationSheet()
		{
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();

			// Category
			this.ParentCategory = typeof(UserInterfaceSectionSheet);

			// Style labels
			UIHelper.SetLinkArea(linkResetImageVerbs);
			UIHelper.SetLinkArea(linkResetInformationBoxes);
			UIHelper.SetLinkArea(linkResetViewsState);
			UIHelper.SetLinkArea(linkResetWindows);
			UIHelper.SetLinkArea(linkResetUIAdvanced);
		}
		#endregion

		#region Overrided methods
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The null check skips disposal when no component container was ever created.
				if(components != null)
				{
					components.Dispose();
				}
			}

			// Base
			base.Dispose (disposing);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Each control takes its stored value, and then the base class gets its own turn.
		/// </summary>
		public override void LoadSettings()
		{
			this.checkShowSplash.Checked = Settings.GetBoolValue("ShowSplashScreen", false);

			this.checkShowTips.Checked = Settings.GetBoolValue("ShowTipInfo", false);

			this.textNotifyDuration.Text = Settings.GetInt32Value("NotifyWindowDuration", false).ToString(CultureInfo.CurrentUICulture);

			// The interval is stored in milliseconds but shown in whole seconds. For example, 5000
			// shows "5". Integer division truncates, so a stored 2500 shows "2" and is saved back
			// as 2000.
			this.textSlideshowInterval.Text = (Settings.GetInt32Value("SlideShowInterval", false)/1000).ToString(CultureInfo.CurrentUICulture);

			this.checkReverseWheel.Checked = Settings.GetBoolValue("ReverseWheelDirection", false);

			this.checkBrowseSlideshow.Checked = Settings.GetBoolValue("BrowseWithSlideshow", false);

			this.checkBrowseOnLink.Checked = Settings.GetBoolValue("BrowseOnLinks", false);

			// Base
			base.LoadSettings ();
		}

		/// <summary>
		/// Writes the controls back in the same units LoadSettings used. The base class runs last.
		/// </summary>
		public override void SaveSettings()
		{
			Settings.SetBoolValue("ShowSplashScreen", this.checkShowSplash.Checked);

			Settings.SetBoolValue("ShowTipInfo", this.checkShowTips.Checked);

			// Parse fails on empty text, on a number beyond Int32 range, or on digits the culture
			// cannot read. The catch then resets the key instead of keeping the bad entry.
			try
			{
				Settings.SetInt32Value("NotifyWindowDuration", Int32.Parse(this.textNotifyDuration.Text, CultureInfo.CurrentUICulture));
			}
			catch
			{
				Settings.Reset("NotifyWindowDuration");
			}

			try
			{
				// Seconds typed by the user become milliseconds again. For example, "3" is stored
				// as 3000.
				Settings.SetInt32Value("SlideShowInterval", Int32.Parse(this.textSlideshowInterval.Text, CultureInfo.CurrentUICulture)*1000);
			}
			catch
			{
				// Same fallback as the notify duration: any parse failure restores the stored
				// default.
				Settings.Reset("SlideShowInterval");
			}

			Settings.SetBoolValue("ReverseWheelDirection", this.checkReverseWheel.Checked);

			Settings.SetBoolValue("BrowseWithSlideshow", this.checkBrowseSlideshow.Checked);

			Settings.SetBoolValue("BrowseOnLinks", this.checkBrowseOnLink.Checked);

			// Base
			base.SaveSettings ();
		}

		#region Senders
		/// <summary>
		/// Clears stored view layout and selection state for the files, contacts, publish and
		/// slideshow views. It writes to Settings right away rather than waiting for SaveSettings,
		/// and then marks the link visited and shows a confirmation tip.
		/// </summary>
		private void linkResetViewsState_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Reset Files view state
			Settings.ResetViewStates();
			Settings.Reset("LastSelectedTree");
			Settings.Reset("SplitterPosition");
			Settings.Reset("HeaderSize");
			Settings.Reset("ToolBarMode");
			Settings.Reset("TabMode");

			// Reset Contacts view state
			Settings.Reset("ContactSecurityAllSubmissions");
			Settings.Reset("ContactSecurityAllGroups");

			// Reset Publish view state
			Settings.Reset("SubmissionSecurityAllEntities");
			Settings.Reset("SubmissionSecurityExpandGroups");

			// Reset Slideshow state
			Settings.Reset("SlideShowAutostart");

			// Visited link
			linkResetViewsState.LinkVisited = true;

			// Tip
			this.balloonTip.Show(linkResetViewsState,
				Messages.Message[ResPreferences.ViewsStateResetMessage],
				Messages.Message[ResPreferences.ResetDone],
				SystemIcons.Information,
				ContentAlignment.TopLeft);			
		}

		/// <summary>
		/// Clears remembered window state and the last selected tree node immediately. The tree
		/// node key is also cleared by the views-state reset.
		/// </summary>
		private void linkResetWindows_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Clean windows
			Settings.CleanWindows();
			Settings.Reset("LastSelectedTree");

			// Visited link
			linkResetWindows.LinkVisited = true;

			// Tip
			this.balloonTip.Show(linkResetWindows,
				Messages.Message[ResPreferences.WindowsResetMessage],
				Messages.Message[ResPreferences.ResetDone],
				SystemIcons.Information,
				ContentAlignment.TopLeft);	
		}

		/// <summary>
		/// Restores the alert and confirmation prompts, plus the two source-sharing choices, right
		/// away.
		/// </summary>
		private void linkResetInformationBoxes_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Reset confirm dialog
			Settings.ResetAlerts();
			Settings.Reset("CopySourceToClipboard");
			Settings.Reset("SendSourceByEmail");

			// Visited link
			linkResetInformationBoxes.LinkVisited = true;

			// Tip
			this.balloonTip.Show(linkResetInformationBoxes,
				Messages.Message[ResPreferences.DialogBoxesResetMessage],
				Messages.Message[ResPreferences.ResetDone],
				SystemIcons.Information,
				ContentAlignment.TopLeft);			
		}

		/// <summary>
		/// Resets the image verbs through Settings immediately and then confirms with a balloon
		/// tip.
		/// </summary>
		private void linkResetImageVerbs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Reset image verbs
			Settings.ResetImageVerbs();

			// Visited link
			linkResetImageVerbs.LinkVisited = true;

			// Tip
			this.balloonTip.Show(linkResetImageVerbs,
				Messages.Message[ResPreferences.FileActionsResetMessage],
				Messages.Message[ResPreferences.ResetDone],
				SystemIcons.Information,
				ContentAlignment.TopLeft);	
		}

		/// <summary>
		/// Puts default values into the controls only and writes nothing to Settings, so Cancel
		/// still keeps the stored values. Unlike the other links, it shows no balloon tip.
		/// ShowTipInfo is not touched here.
		/// </summary>
		private void linkResetUIAdvanced_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.checkShowSplash.Checked = Settings.GetBoolDefaultValue("ShowSplashScreen");

			this.textNotifyDuration.Text = Settings.GetInt32DefaultValue("NotifyWindowDuration").ToString(CultureInfo.CurrentUICulture);

			// Applies the same milliseconds-to-seconds conversion as LoadSettings.
			this.textSlideshowInterval.Text = (Settings.GetInt32DefaultValue("SlideShowInterval")/1000).ToString(CultureInfo.CurrentUICulture);

			this.checkReverseWheel.Checked = Settings.GetBoolDefaultValue("ReverseWheelDirection");

			this.checkBrowseSlideshow.Checked = Settings.GetBoolDefaultValue("BrowseWithSlideshow");

			this.checkBrowseOnLink.Checked = Settings.GetBoolDefaultValue("BrowseOnLinks");

			// Visited link
			linkResetUIAdvanced.LinkVisited = true;
		}

		/// <summary>
		/// Shared by both numeric text boxes. It rejects typed characters other than digits and
		/// control keys such as Backspace. Text that reaches the box another way is still checked
		/// by the parse in SaveSettings.
		/// </summary>
		private void IntValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
		}
		#endregion
		#endregion

		#region Windows automatic code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedInterfaceConfigurationSheet));
			this.groupUIAdvancedActions = new System.Windows.Forms.GroupBox();
			this.linkResetViewsState = new System.Windows.Forms.LinkLabel();
			this.linkResetImageVerbs = new System.Windows.Forms.LinkLabel();
			this.linkResetWindows = new System.Windows.Forms.LinkLabel();
			this.linkResetInformationBoxes = new System.Windows.Forms.LinkLabel();
			this.groupUIAdvanced = new System.Windows.Forms.GroupBox();
			this.checkBrowseSlideshow = new System.Windows.Forms.CheckBox();
			this.checkShowTips = new System.Windows.Forms.CheckBox();
			this.checkReverseWheel = new System.Windows.Forms.CheckBox();
			this.textSlideshowInterval = new System.Windows.Forms.TextBox();
			this.labelSlideshowInterval2 = new System.Windows.Forms.Label();
			this.labelSlideshowInterval1 = new System.Windows.Forms.Label();
			this.textNotifyDuration = new System.Windows.Forms.TextBox();
			this.labelNotifyDuration2 = new System.Windows.Forms.Label();
			this.labelNotifyDuration1 = new System.Windows.Forms.Label();
			this.checkShowSplash = new System.Windows.Forms.CheckBox();
			this.checkBrowseOnLink = new System.Windows.Forms.CheckBox();
			this.linkResetUIAdvanced = new System.Windows.Forms.LinkLabel();
			this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
			this.groupUIAdvancedActions.SuspendLayout();
			this.groupUIAdvanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupUIAdvancedActions
			// 
			this.groupUIAdvancedActions.AccessibleDescription = resources.GetString("groupUIAdvancedActions.AccessibleDescription");
			this.groupUIAdvancedActions.AccessibleName = resources.GetString("groupUIAdvancedActions.AccessibleName");
			this.groupUIAdvancedActions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupUIAdvancedActions.Anchor")));
			this.groupUIAdvancedActions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupUIAdvancedActions.BackgroundImage")));
			this.groupUIAdvancedActions.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.linkResetViewsState,
																								 this.linkResetImageVerbs,
																								 this.linkResetWindows,
																								 this.linkResetInformationBoxes});
			this.groupUIAdvancedActions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupUIAdvancedActions.Dock")));
			this.groupUIAdvancedActions.Enabled = ((bool)(resources.GetObject("groupUIAdvancedActions.Enabled")));
			this.groupUIAdvancedActions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupUIAdvancedActions.Font = ((System.Drawing.Font)(resources.GetObject("groupUIAdvancedActions.Font")));
			this.groupUIAdvancedActions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupUIAdvancedActions.ImeMode")));
			this.groupUIAdvancedActions.Location = ((System.Drawing.Point)(resources.GetObject("groupUIAdvancedActions.Location")));
			this.groupUIAdvancedActions.Name = "groupUIAdvancedActions";
			this.groupUIAdvancedActions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupUIAdvancedActions.RightToLeft")));
			this.groupUIAdvancedActions.Size = ((System.Drawing.Size)(resources.GetObject("groupUIAdvancedActions.Size")));
			this.groupUIAdvancedActions.TabIndex = ((int)(resources.GetObject("groupUIAdvancedActions.TabIndex")));
			this.groupUIAdvancedActions.TabStop = false;
			this.groupUIAdvancedActions.Text = resources.GetString("groupUIAdvancedActions.Text");
			this.groupUIAdvancedActions.Visible = ((bool)(resources.GetObject("groupUIAdvancedActions.Visible")));
			// 
			// linkResetViewsState
			// 
			this.linkResetViewsState.AccessibleDescription = resources.GetString("linkResetViewsState.AccessibleDescription");
			this.linkResetViewsState.AccessibleName = resources.GetString("linkResetViewsState.AccessibleName");
			this.linkResetViewsState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetViewsState.Anchor")));
			this.linkResetViewsState.AutoSize = ((bool)(resources.GetObject("linkResetViewsState.AutoSize")));
			this.linkResetViewsState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetViewsState.Dock")));
			this.linkResetViewsState.Enabled = ((bool)(resources.GetObject("linkResetViewsState.Enabled")));
			this.linkResetViewsState.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetViewsState.Font = ((System.Drawing.Font)(resources.GetObject("linkResetViewsState.Font")));
			this.linkResetViewsState.Image = ((System.Drawing.Image)(resources.GetObject("linkResetViewsState.Image")));
			this.linkResetViewsState.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetViewsState.ImageAlign")));
			this.linkResetViewsState.ImageIndex = ((int)(resources.GetObject("linkResetViewsState.ImageIndex")));
			this.linkResetViewsState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetViewsState.ImeMode")));
			this.linkResetViewsState.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetViewsState.LinkArea")));
			this.linkResetViewsState.Location = ((System.Drawing.Point)(resources.GetObject("linkResetViewsState.Location")));
			this.linkResetViewsState.Name = "linkResetViewsState";
			this.linkResetViewsState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetViewsState.RightToLeft")));
			this.linkResetViewsState.Size = ((System.Drawing.Size)(resources.GetObject("linkResetViewsState.Size")));
			this.linkResetViewsState.TabIndex = ((int)(resources.GetObject("linkResetViewsState.TabIndex")));
			this.linkResetViewsState.TabStop = true;
			this.linkResetViewsState.Text = resources.GetString("linkResetViewsState.Text");
			this.linkResetViewsState.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetViewsState.TextAlign")));
			this.linkResetViewsState.UseMnemonic = false;
			this.linkResetViewsState.Visible = ((bool)(resources.GetObject("linkResetViewsState.Visible")));
			this.linkResetViewsState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkResetViewsState_LinkClicked);
			// 
			// linkResetImageVerbs
			// 
			this.linkResetImageVerbs.AccessibleDescription = resources.GetString("linkResetImageVerbs.AccessibleDescription");
			this.linkResetImageVerbs.AccessibleName = resources.GetString("linkResetImageVerbs.AccessibleName");
			this.linkResetImageVerbs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetImageVerbs.Anchor")));
			this.linkResetImageVerbs.AutoSize = ((bool)(resources.GetObject("linkResetImageVerbs.AutoSize")));
			this.linkResetImageVerbs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetImageVerbs.Dock")));
			this.linkResetImageVerbs.Enabled = ((bool)(resources.GetObject("linkResetImageVerbs.Enabled")));
			this.linkResetImageVerbs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetImageVerbs.Font = ((System.Drawing.Font)(resources.GetObject("linkResetImageVerbs.Font")));
			this.linkResetImageVerbs.Image = ((System.Drawing.Image)(resources.GetObject("linkResetImageVerbs.Image")));
			this.linkResetImageVerbs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetImageVerbs.ImageAlign")));
			this.linkResetImageVerbs.ImageIndex = ((int)(resources.GetObject("linkResetImageVerbs.ImageIndex")));
			this.linkResetImageVerbs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetImageVerbs.ImeMode")));
			this.linkResetImageVerbs.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetImageVerbs.LinkArea")));
			this.linkResetImageVerbs.Location = ((System.Drawing.Point)(resources.GetObject("linkResetImageVerbs.Location")));
			this.linkResetImageVerbs.Name = "linkResetImageVerbs";
			this.linkResetImageVerbs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetImageVerbs.RightToLeft")));
			this.linkResetImageVerbs.Size = ((System.Drawing.Size)(resources.GetObject("linkResetImageVerbs.Size")));
			this.linkResetImageVerbs.TabIndex = ((int)(resources.GetObject("linkResetImageVerbs.TabIndex")));
			this.linkResetImageVerbs.TabStop = true;
			this.linkResetImageVerbs.Text = resources.GetString("linkResetImageVerbs.Text");
			this.linkResetImageVerbs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetImageVerbs.TextAlign")));
			this.linkResetImageVerbs.UseMnemonic = false;
			this.linkResetImageVerbs.Visible = ((bool)(resources.GetObject("linkResetImageVerbs.Visible")));
			this.linkResetImageVerbs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkResetImageVerbs_LinkClicked);
			// 
			// linkResetWindows
			// 
			this.linkResetWindows.AccessibleDescription = resources.GetString("linkResetWindows.AccessibleDescription");
			this.linkResetWindows.AccessibleName = resources.GetString("linkResetWindows.AccessibleName");
			this.linkResetWindows.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetWindows.Anchor")));
			this.linkResetWindows.AutoSize = ((bool)(resources.GetObject("linkResetWindows.AutoSize")));
			this.linkResetWindows.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetWindows.Dock")));
			this.linkResetWindows.Enabled = ((bool)(resources.GetObject("linkResetWindows.Enabled")));
			this.linkResetWindows.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetWindows.Font = ((System.Drawing.Font)(resources.GetObject("linkResetWindows.Font")));
			this.linkResetWindows.Image = ((System.Drawing.Image)(resources.GetObject("linkResetWindows.Image")));
			this.linkResetWindows.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetWindows.ImageAlign")));
			this.linkResetWindows.ImageIndex = ((int)(resources.GetObject("linkResetWindows.ImageIndex")));
			this.linkResetWindows.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetWindows.ImeMode")));
			this.linkResetWindows.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetWindows.LinkArea")));
			this.linkResetWindows.Location = ((System.Drawing.Point)(resources.GetObject("linkResetWindows.Location")));
			this.linkResetWindows.Name = "linkResetWindows";
			this.linkResetWindows.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetWindows.RightToLeft")));
			this.linkResetWindows.Size = ((System.Drawing.Size)(resources.GetObject("linkResetWindows.Size")));
			this.linkResetWindows.TabIndex = ((int)(resources.GetObject("linkResetWindows.TabIndex")));
			this.linkResetWindows.TabStop = true;
			this.linkResetWindows.Text = resources.GetString("linkResetWindows.Text");
			this.linkResetWindows.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetWindows.TextAlign")));
			this.linkResetWindows.UseMnemonic = false;
			this.linkResetWindows.Visible = ((bool)(resources.GetObject("linkResetWindows.Visible")));
			this.linkResetWindows.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkResetWindows_LinkClicked);
			// 
			// linkResetInformationBoxes
			// 
			this.linkResetInformationBoxes.AccessibleDescription = resources.GetString("linkResetInformationBoxes.AccessibleDescription");
			this.linkResetInformationBoxes.AccessibleName = resources.GetString("linkResetInformationBoxes.AccessibleName");
			this.linkResetInformationBoxes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetInformationBoxes.Anchor")));
			this.linkResetInformationBoxes.AutoSize = ((bool)(resources.GetObject("linkResetInformationBoxes.AutoSize")));
			this.linkResetInformationBoxes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetInformationBoxes.Dock")));
			this.linkResetInformationBoxes.Enabled = ((bool)(resources.GetObject("linkResetInformationBoxes.Enabled")));
			this.linkResetInformationBoxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetInformationBoxes.Font = ((System.Drawing.Font)(resources.GetObject("linkResetInformationBoxes.Font")));
			this.linkResetInformationBoxes.Image = ((System.Drawing.Image)(resources.GetObject("linkResetInformationBoxes.Image")));
			this.linkResetInformationBoxes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetInformationBoxes.ImageAlign")));
			this.linkResetInformationBoxes.ImageIndex = ((int)(resources.GetObject("linkResetInformationBoxes.ImageIndex")));
			this.linkResetInformationBoxes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetInformationBoxes.ImeMode")));
			this.linkResetInformationBoxes.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetInformationBoxes.LinkArea")));
			this.linkResetInformationBoxes.Location = ((System.Drawing.Point)(resources.GetObject("linkResetInformationBoxes.Location")));
			this.linkResetInformationBoxes.Name = "linkResetInformationBoxes";
			this.linkResetInformationBoxes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetInformationBoxes.RightToLeft")));
			this.linkResetInformationBoxes.Size = ((System.Drawing.Size)(resources.GetObject("linkResetInformationBoxes.Size")));
			this.linkResetInformationBoxes.TabIndex = ((int)(resources.GetObject("linkResetInformationBoxes.TabIndex")));
			this.linkResetInformationBoxes.TabStop = true;
			this.linkResetInformationBoxes.Text = resources.GetString("linkResetInformationBoxes.Text");
			this.linkResetInformationBoxes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetInformationBoxes.TextAlign")));
			this.linkResetInformationBoxes.UseMnemonic = false;
			this.linkResetInformationBoxes.Visible = ((bool)(resources.GetObject("linkResetInformationBoxes.Visible")));
			this.linkResetInformationBoxes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkResetInformationBoxes_LinkClicked);
			// 
			// groupUIAdvanced
			// 
			this.groupUIAdvanced.AccessibleDescription = resources.GetString("groupUIAdvanced.AccessibleDescription");
			this.groupUIAdvanced.AccessibleName = resources.GetString("groupUIAdvanced.AccessibleName");
			this.groupUIAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupUIAdvanced.Anchor")));
			this.groupUIAdvanced.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupUIAdvanced.BackgroundImage")));
			this.groupUIAdvanced.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.checkBrowseSlideshow,
																						  this.checkShowTips,
																						  this.checkReverseWheel,
																						  this.textSlideshowInterval,
																						  this.labelSlideshowInterval2,
																						  this.labelSlideshowInterval1,
																						  this.textNotifyDuration,
																						  this.labelNotifyDuration2,
																						  this.labelNotifyDuration1,
																						  this.checkShowSplash,
																						  this.checkBrowseOnLink});
			this.groupUIAdvanced.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupUIAdvanced.Dock")));
			this.groupUIAdvanced.Enabled = ((bool)(resources.GetObject("groupUIAdvanced.Enabled")));
			this.groupUIAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupUIAdvanced.Font = ((System.Drawing.Font)(resources.GetObject("groupUIAdvanced.Font")));
			this.groupUIAdvanced.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupUIAdvanced.ImeMode")));
			this.groupUIAdvanced.Location = ((System.Drawing.Point)(resources.GetObject("groupUIAdvanced.Location")));
			this.groupUIAdvanced.Name = "groupUIAdvanced";
			this.groupUIAdvanced.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupUIAdvanced.RightToLeft")));
			this.groupUIAdvanced.Size = ((System.Drawing.Size)(resources.GetObject("groupUIAdvanced.Size")));
			this.groupUIAdvanced.TabIndex = ((int)(resources.GetObject("groupUIAdvanced.TabIndex")));
			this.groupUIAdvanced.TabStop = false;
			this.groupUIAdvanced.Text = resources.GetString("groupUIAdvanced.Text");
			this.groupUIAdvanced.Visible = ((bool)(resources.GetObject("groupUIAdvanced.Visible")));
			// 
			// checkBrowseSlideshow
			// 
			this.checkBrowseSlideshow.AccessibleDescription = resources.GetString("checkBrowseSlideshow.AccessibleDescription");
			this.checkBrowseSlideshow.AccessibleName = resources.GetString("checkBrowseSlideshow.AccessibleName");
			this.checkBrowseSlideshow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBrowseSlideshow.Anchor")));
			this.checkBrowseSlideshow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBrowseSlideshow.Appearance")));
			this.checkBrowseSlideshow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBrowseSlideshow.BackgroundImage")));
			this.checkBrowseSlideshow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBrowseSlideshow.CheckAlign")));
			this.checkBrowseSlideshow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBrowseSlideshow.Dock")));
			this.checkBrowseSlideshow.Enabled = ((bool)(resources.GetObject("checkBrowseSlideshow.Enabled")));
			this.checkBrowseSlideshow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBrowseSlideshow.FlatStyle")));
			this.checkBrowseSlideshow.Font = ((System.Drawing.Font)(resources.GetObject("checkBrowseSlideshow.Font")));
			this.checkBrowseSlideshow.Image = ((System.Drawing.Image)(resources.GetObject("checkBrowseSlideshow.Image")));
			this.checkBrowseSlideshow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBrowseSlideshow.ImageAlign")));
			this.checkBrowseSlideshow.ImageIndex = ((int)(resources.GetObject("checkBrowseSlideshow.ImageIndex")));
			this.checkBrowseSlideshow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBrowseSlideshow.ImeMode")));
			this.checkBrowseSlideshow.Location = ((System.Drawing.Point)(resources.GetObject("checkBrowseSlideshow.Location")));
			this.checkBrowseSlideshow.Name = "checkBrowseSlideshow";
			this.checkBrowseSlideshow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBrowseSlideshow.RightToLeft")));
			this.checkBrowseSlideshow.Size = ((System.Drawing.Size)(resources.GetObject("checkBrowseSlideshow.Size")));
			this.checkBrowseSlideshow.TabIndex = ((int)(resources.GetObject("checkBrowseSlideshow.TabIndex")));
			this.checkBrowseSlideshow.Text = resources.GetString("checkBrowseSlideshow.Text");
			this.checkBrowseSlideshow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBrowseSlideshow.TextAlign")));
			this.checkBrowseSlideshow.Visible = ((bool)(resources.GetObject("checkBrowseSlideshow.Visible")));
			// 
			// checkShowTips
			// 
			this.checkShowTips.AccessibleDescription = resources.GetString("checkShowTips.AccessibleDescription");
			this.checkShowTips.AccessibleName = resources.GetString("checkShowTips.AccessibleName");
			this.checkShowTips.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkShowTips.Anchor")));
			this.checkShowTips.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkShowTips.Appearance")));
			this.checkShowTips.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkShowTips.BackgroundImage")));
			this.checkShowTips.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowTips.CheckAlign")));
			this.checkShowTips.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkShowTips.Dock")));
			this.checkShowTips.Enabled = ((bool)(resources.GetObject("checkShowTips.Enabled")));
			this.checkShowTips.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkShowTips.FlatStyle")));
			this.checkShowTips.Font = ((System.Drawing.Font)(resources.GetObject("checkShowTips.Font")));
			this.checkShowTips.Image = ((System.Drawing.Image)(resources.GetObject("checkShowTips.Image")));
			this.checkShowTips.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowTips.ImageAlign")));
			this.checkShowTips.ImageIndex = ((int)(resources.GetObject("checkShowTips.ImageIndex")));
			this.checkShowTips.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkShowTips.ImeMode")));
			this.checkShowTips.Location = ((System.Drawing.Point)(resources.GetObject("checkShowTips.Location")));
			this.checkShowTips.Name = "checkShowTips";
			this.checkShowTips.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkShowTips.RightToLeft")));
			this.checkShowTips.Size = ((System.Drawing.Size)(resources.GetObject("checkShowTips.Size")));
			this.checkShowTips.TabIndex = ((int)(resources.GetObject("checkShowTips.TabIndex")));
			this.checkShowTips.Text = resources.GetString("checkShowTips.Text");
			this.checkShowTips.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowTips.TextAlign")));
			this.checkShowTips.Visible = ((bool)(resources.GetObject("checkShowTips.Visible")));
			// 
			// checkReverseWheel
			// 
			this.checkReverseWheel.AccessibleDescription = resources.GetString("checkReverseWheel.AccessibleDescription");
			this.checkReverseWheel.AccessibleName = resources.GetString("checkReverseWheel.AccessibleName");
			this.checkReverseWheel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkReverseWheel.Anchor")));
			this.checkReverseWheel.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkReverseWheel.Appearance")));
			this.checkReverseWheel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkReverseWheel.BackgroundImage")));
			this.checkReverseWheel.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkReverseWheel.CheckAlign")));
			this.checkReverseWheel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkReverseWheel.Dock")));
			this.checkReverseWheel.Enabled = ((bool)(resources.GetObject("checkReverseWheel.Enabled")));
			this.checkReverseWheel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkReverseWheel.FlatStyle")));
			this.checkReverseWheel.Font = ((System.Drawing.Font)(resources.GetObject("checkReverseWheel.Font")));
			this.checkReverseWheel.Image = ((System.Drawing.Image)(resources.GetObject("checkReverseWheel.Image")));
			this.checkReverseWheel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkReverseWheel.ImageAlign")));
			this.checkReverseWheel.ImageIndex = ((int)(resources.GetObject("checkReverseWheel.ImageIndex")));
			this.checkReverseWheel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkReverseWheel.ImeMode")));
			this.checkReverseWheel.Location = ((System.Drawing.Point)(resources.GetObject("checkReverseWheel.Location")));
			this.checkReverseWheel.Name = "checkReverseWheel";
			this.checkReverseWheel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkReverseWheel.RightToLeft")));
			this.checkReverseWheel.Size = ((System.Drawing.Size)(resources.GetObject("checkReverseWheel.Size")));
			this.checkReverseWheel.TabIndex = ((int)(resources.GetObject("checkReverseWheel.TabIndex")));
			this.checkReverseWheel.Text = resources.GetString("checkReverseWheel.Text");
			this.checkReverseWheel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkReverseWheel.TextAlign")));
			this.checkReverseWheel.Visible = ((bool)(resources.GetObject("checkReverseWheel.Visible")));
			// 
			// textSlideshowInterval
			// 
			this.textSlideshowInterval.AccessibleDescription = resources.GetString("textSlideshowInterval.AccessibleDescription");
			this.textSlideshowInterval.AccessibleName = resources.GetString("textSlideshowInterval.AccessibleName");
			this.textSlideshowInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSlideshowInterval.Anchor")));
			this.textSlideshowInterval.AutoSize = ((bool)(resources.GetObject("textSlideshowInterval.AutoSize")));
			this.textSlideshowInterval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSlideshowInterval.BackgroundImage")));
			this.textSlideshowInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSlideshowInterval.Dock")));
			this.textSlideshowInterval.Enabled = ((bool)(resources.GetObject("textSlideshowInterval.Enabled")));
			this.textSlideshowInterval.Font = ((System.Drawing.Font)(resources.GetObject("textSlideshowInterval.Font")));
			this.textSlideshowInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSlideshowInterval.ImeMode")));
			this.textSlideshowInterval.Location = ((System.Drawing.Point)(resources.GetObject("textSlideshowInterval.Location")));
			this.textSlideshowInterval.MaxLength = ((int)(resources.GetObject("textSlideshowInterval.MaxLength")));
			this.textSlideshowInterval.Multiline = ((bool)(resources.GetObject("textSlideshowInterval.Multiline")));
			this.textSlideshowInterval.Name = "textSlideshowInterval";
			this.textSlideshowInterval.PasswordChar = ((char)(resources.GetObject("textSlideshowInterval.PasswordChar")));
			this.textSlideshowInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSlideshowInterval.RightToLeft")));
			this.textSlideshowInterval.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSlideshowInterval.ScrollBars")));
			this.textSlideshowInterval.Size = ((System.Drawing.Size)(resources.GetObject("textSlideshowInterval.Size")));
			this.textSlideshowInterval.TabIndex = ((int)(resources.GetObject("textSlideshowInterval.TabIndex")));
			this.textSlideshowInterval.Text = resources.GetString("textSlideshowInterval.Text");
			this.textSlideshowInterval.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSlideshowInterval.TextAlign")));
			this.textSlideshowInterval.Visible = ((bool)(resources.GetObject("textSlideshowInterval.Visible")));
			this.textSlideshowInterval.WordWrap = ((bool)(resources.GetObject("textSlideshowInterval.WordWrap")));
			this.textSlideshowInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(IntValidation_KeyPress);
			// 
			// labelSlideshowInterval2
			// 
			this.labelSlideshowInterval2.AccessibleDescription = resources.GetString("labelSlideshowInterval2.AccessibleDescription");
			this.labelSlideshowInterval2.AccessibleName = resources.GetString("labelSlideshowInterval2.AccessibleName");
			this.labelSlideshowInterval2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSlideshowInterval2.Anchor")));
			this.labelSlideshowInterval2.AutoSize = ((bool)(resources.GetObject("labelSlideshowInterval2.AutoSize")));
			this.labelSlideshowInterval2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSlideshowInterval2.Dock")));
			this.labelSlideshowInterval2.Enabled = ((bool)(resources.GetObject("labelSlideshowInterval2.Enabled")));
			this.labelSlideshowInterval2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSlideshowInterval2.Font = ((System.Drawing.Font)(resources.GetObject("labelSlideshowInterval2.Font")));
			this.labelSlideshowInterval2.Image = ((System.Drawing.Image)(resources.GetObject("labelSlideshowInterval2.Image")));
			this.labelSlideshowInterval2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSlideshowInterval2.ImageAlign")));
			this.labelSlideshowInterval2.ImageIndex = ((int)(resources.GetObject("labelSlideshowInterval2.ImageIndex")));
			this.labelSlideshowInterval2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSlideshowInterval2.ImeMode")));
			this.labelSlideshowInterval2.Location = ((System.Drawing.Point)(resources.GetObject("labelSlideshowInterval2.Location")));
			this.labelSlideshowInterval2.Name = "labelSlideshowInterval2";
			this.labelSlideshowInterval2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSlideshowInterval2.RightToLeft")));
			this.labelSlideshowInterval2.Size = ((System.Drawing.Size)(resources.GetObject("labelSlideshowInterval2.Size")));
			this.labelSlideshowInterval2.TabIndex = ((int)(resources.GetObject("labelSlideshowInterval2.TabIndex")));
			this.labelSlideshowInterval2.Text = resources.GetString("labelSlideshowInterval2.Text");
			this.labelSlideshowInterval2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSlideshowInterval2.TextAlign")));
			this.labelSlideshowInterval2.UseMnemonic = false;
			this.labelSlideshowInterval2.Visible = ((bool)(resources.GetObject("labelSlideshowInterval2.Visible")));
			// 
			// labelSlideshowInterval1
			// 
			this.labelSlideshowInterval1.AccessibleDescription = resources.GetString("labelSlideshowInterval1.AccessibleDescription");
			this.labelSlideshowInterval1.AccessibleName = resources.GetString("labelSlideshowInterval1.AccessibleName");
			this.labelSlideshowInterval1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSlideshowInterval1.Anchor")));
			this.labelSlideshowInterval1.AutoSize = ((bool)(resources.GetObject("labelSlideshowInterval1.AutoSize")));
			this.labelSlideshowInterval1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSlideshowInterval1.Dock")));
			this.labelSlideshowInterval1.Enabled = ((bool)(resources.GetObject("labelSlideshowInterval1.Enabled")));
			this.labelSlideshowInterval1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSlideshowInterval1.Font = ((System.Drawing.Font)(resources.GetObject("labelSlideshowInterval1.Font")));
			this.labelSlideshowInterval1.Image = ((System.Drawing.Image)(resources.GetObject("labelSlideshowInterval1.Image")));
			this.labelSlideshowInterval1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSlideshowInterval1.ImageAlign")));
			this.labelSlideshowInterval1.ImageIndex = ((int)(resources.GetObject("labelSlideshowInterval1.ImageIndex")));
			this.labelSlideshowInterval1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSlideshowInterval1.ImeMode")));
			this.labelSlideshowInterval1.Location = ((System.Drawing.Point)(resources.GetObject("labelSlideshowInterval1.Location")));
			this.labelSlideshowInterval1.Name = "labelSlideshowInterval1";
			this.labelSlideshowInterval1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSlideshowInterval1.RightToLeft")));
			this.labelSlideshowInterval1.Size = ((System.Drawing.Size)(resources.GetObject("labelSlideshowInterval1.Size")));
			this.labelSlideshowInterval1.TabIndex = ((int)(resources.GetObject("labelSlideshowInterval1.TabIndex")));
			this.labelSlideshowInterval1.Text = resources.GetString("labelSlideshowInterval1.Text");
			this.labelSlideshowInterval1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSlideshowInterval1.TextAlign")));
			this.labelSlideshowInterval1.UseMnemonic = false;
			this.labelSlideshowInterval1.Visible = ((bool)(resources.GetObject("labelSlideshowInterval1.Visible")));
			// 
			// textNotifyDuration
			// 
			this.textNotifyDuration.AccessibleDescription = resources.GetString("textNotifyDuration.AccessibleDescription");
			this.textNotifyDuration.AccessibleName = resources.GetString("textNotifyDuration.AccessibleName");
			this.textNotifyDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textNotifyDuration.Anchor")));
			this.textNotifyDuration.AutoSize = ((bool)(resources.GetObject("textNotifyDuration.AutoSize")));
			this.textNotifyDuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textNotifyDuration.BackgroundImage")));
			this.textNotifyDuration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textNotifyDuration.Dock")));
			this.textNotifyDuration.Enabled = ((bool)(resources.GetObject("textNotifyDuration.Enabled")));
			this.textNotifyDuration.Font = ((System.Drawing.Font)(resources.GetObject("textNotifyDuration.Font")));
			this.textNotifyDuration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textNotifyDuration.ImeMode")));
			this.textNotifyDuration.Location = ((System.Drawing.Point)(resources.GetObject("textNotifyDuration.Location")));
			this.textNotifyDuration.MaxLength = ((int)(resources.GetObject("textNotifyDuration.MaxLength")));
			this.textNotifyDuration.Multiline = ((bool)(resources.GetObject("textNotifyDuration.Multiline")));
			this.textNotifyDuration.Name = "textNotifyDuration";
			this.textNotifyDuration.PasswordChar = ((char)(resources.GetObject("textNotifyDuration.PasswordChar")));
			this.textNotifyDuration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textNotifyDuration.RightToLeft")));
			this.textNotifyDuration.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textNotifyDuration.ScrollBars")));
			this.textNotifyDuration.Size = ((System.Drawing.Size)(resources.GetObject("textNotifyDuration.Size")));
			this.textNotifyDuration.TabIndex = ((int)(resources.GetObject("textNotifyDuration.TabIndex")));
			this.textNotifyDuration.Text = resources.GetString("textNotifyDuration.Text");
			this.textNotifyDuration.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textNotifyDuration.TextAlign")));
			this.textNotifyDuration.Visible = ((bool)(resources.GetObject("textNotifyDuration.Visible")));
			this.textNotifyDuration.WordWrap = ((bool)(resources.GetObject("textNotifyDuration.WordWrap")));
			this.textNotifyDuration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(IntValidation_KeyPress);
			// 
			// labelNotifyDuration2
			// 
			this.labelNotifyDuration2.AccessibleDescription = resources.GetString("labelNotifyDuration2.AccessibleDescription");
			this.labelNotifyDuration2.AccessibleName = resources.GetString("labelNotifyDuration2.AccessibleName");
			this.labelNotifyDuration2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNotifyDuration2.Anchor")));
			this.labelNotifyDuration2.AutoSize = ((bool)(resources.GetObject("labelNotifyDuration2.AutoSize")));
			this.labelNotifyDuration2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNotifyDuration2.Dock")));
			this.labelNotifyDuration2.Enabled = ((bool)(resources.GetObject("labelNotifyDuration2.Enabled")));
			this.labelNotifyDuration2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNotifyDuration2.Font = ((System.Drawing.Font)(resources.GetObject("labelNotifyDuration2.Font")));
			this.labelNotifyDuration2.Image = ((System.Drawing.Image)(resources.GetObject("labelNotifyDuration2.Image")));
			this.labelNotifyDuration2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNotifyDuration2.ImageAlign")));
			this.labelNotifyDuration2.ImageIndex = ((int)(resources.GetObject("labelNotifyDuration2.ImageIndex")));
			this.labelNotifyDuration2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNotifyDuration2.ImeMode")));
			this.labelNotifyDuration2.Location = ((System.Drawing.Point)(resources.GetObject("labelNotifyDuration2.Location")));
			this.labelNotifyDuration2.Name = "labelNotifyDuration2";
			this.labelNotifyDuration2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNotifyDuration2.RightToLeft")));
			this.labelNotifyDuration2.Size = ((System.Drawing.Size)(resources.GetObject("labelNotifyDuration2.Size")));
			this.labelNotifyDuration2.TabIndex = ((int)(resources.GetObject("labelNotifyDuration2.TabIndex")));
			this.labelNotifyDuration2.Text = resources.GetString("labelNotifyDuration2.Text");
			this.labelNotifyDuration2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNotifyDuration2.TextAlign")));
			this.labelNotifyDuration2.UseMnemonic = false;
			this.labelNotifyDuration2.Visible = ((bool)(resources.GetObject("labelNotifyDuration2.Visible")));
			// 
			// labelNotifyDuration1
			// 
			this.labelNotifyDuration1.AccessibleDescription = resources.GetString("labelNotifyDuration1.AccessibleDescription");
			this.labelNotifyDuration1.AccessibleName = resources.GetString("labelNotifyDuration1.AccessibleName");
			this.labelNotifyDuration1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNotifyDuration1.Anchor")));
			this.labelNotifyDuration1.AutoSize = ((bool)(resources.GetObject("labelNotifyDuration1.AutoSize")));
			this.labelNotifyDuration1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNotifyDuration1.Dock")));
			this.labelNotifyDuration1.Enabled = ((bool)(resources.GetObject("labelNotifyDuration1.Enabled")));
			this.labelNotifyDuration1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNotifyDuration1.Font = ((System.Drawing.Font)(resources.GetObject("labelNotifyDuration1.Font")));
			this.labelNotifyDuration1.Image = ((System.Drawing.Image)(resources.GetObject("labelNotifyDuration1.Image")));
			this.labelNotifyDuration1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNotifyDuration1.ImageAlign")));
			this.labelNotifyDuration1.ImageIndex = ((int)(resources.GetObject("labelNotifyDuration1.ImageIndex")));
			this.labelNotifyDuration1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNotifyDuration1.ImeMode")));
			this.labelNotifyDuration1.Location = ((System.Drawing.Point)(resources.GetObject("labelNotifyDuration1.Location")));
			this.labelNotifyDuration1.Name = "labelNotifyDuration1";
			this.labelNotifyDuration1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNotifyDuration1.RightToLeft")));
			this.labelNotifyDuration1.Size = ((System.Drawing.Size)(resources.GetObject("labelNotifyDuration1.Size")));
			this.labelNotifyDuration1.TabIndex = ((int)(resources.GetObject("labelNotifyDuration1.TabIndex")));
			this.labelNotifyDuration1.Text = resources.GetString("labelNotifyDuration1.Text");
			this.labelNotifyDuration1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNotifyDuration1.TextAlign")));
			this.labelNotifyDuration1.UseMnemonic = false;
			this.labelNotifyDuration1.Visible = ((bool)(resources.GetObject("labelNotifyDuration1.Visible")));
			// 
			// checkShowSplash
			// 
			this.checkShowSplash.AccessibleDescription = resources.GetString("checkShowSplash.AccessibleDescription");
			this.checkShowSplash.AccessibleName = resources.GetString("checkShowSplash.AccessibleName");
			this.checkShowSplash.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkShowSplash.Anchor")));
			this.checkShowSplash.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkShowSplash.Appearance")));
			this.checkShowSplash.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkShowSplash.BackgroundImage")));
			this.checkShowSplash.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowSplash.CheckAlign")));
			this.checkShowSplash.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkShowSplash.Dock")));
			this.checkShowSplash.Enabled = ((bool)(resources.GetObject("checkShowSplash.Enabled")));
			this.checkShowSplash.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkShowSplash.FlatStyle")));
			this.checkShowSplash.Font = ((System.Drawing.Font)(resources.GetObject("checkShowSplash.Font")));
			this.checkShowSplash.Image = ((System.Drawing.Image)(resources.GetObject("checkShowSplash.Image")));
			this.checkShowSplash.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowSplash.ImageAlign")));
			this.checkShowSplash.ImageIndex = ((int)(resources.GetObject("checkShowSplash.ImageIndex")));
			this.checkShowSplash.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkShowSplash.ImeMode")));
			this.checkShowSplash.Location = ((System.Drawing.Point)(resources.GetObject("checkShowSplash.Location")));
			this.checkShowSplash.Name = "checkShowSplash";
			this.checkShowSplash.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkShowSplash.RightToLeft")));
			this.checkShowSplash.Size = ((System.Drawing.Size)(resources.GetObject("checkShowSplash.Size")));
			this.checkShowSplash.TabIndex = ((int)(resources.GetObject("checkShowSplash.TabIndex")));
			this.checkShowSplash.Text = resources.GetString("checkShowSplash.Text");
			this.checkShowSplash.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkShowSplash.TextAlign")));
			this.checkShowSplash.Visible = ((bool)(resources.GetObject("checkShowSplash.Visible")));
			// 
			// checkBrowseOnLink
			// 
			this.checkBrowseOnLink.AccessibleDescription = resources.GetString("checkBrowseOnLink.AccessibleDescription");
			this.checkBrowseOnLink.AccessibleName = resources.GetString("checkBrowseOnLink.AccessibleName");
			this.checkBrowseOnLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBrowseOnLink.Anchor")));
			this.checkBrowseOnLink.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBrowseOnLink.Appearance")));
			this.checkBrowseOnLink.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBrowseOnLink.BackgroundImage")));
			this.checkBrowseOnLink.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBrowseOnLink.CheckAlign")));
			this.checkBrowseOnLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBrowseOnLink.Dock")));
			this.checkBrowseOnLink.Enabled = ((bool)(resources.GetObject("checkBrowseOnLink.Enabled")));
			this.checkBrowseOnLink.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBrowseOnLink.FlatStyle")));
			this.checkBrowseOnLink.Font = ((System.Drawing.Font)(resources.GetObject("checkBrowseOnLink.Font")));
			this.checkBrowseOnLink.Image = ((System.Drawing.Image)(resources.GetObject("checkBrowseOnLink.Image")));
			this.checkBrowseOnLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBrowseOnLink.ImageAlign")));
			this.checkBrowseOnLink.ImageIndex = ((int)(resources.GetObject("checkBrowseOnLink.ImageIndex")));
			this.checkBrowseOnLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBrowseOnLink.ImeMode")));
			this.checkBrowseOnLink.Location = ((System.Drawing.Point)(resources.GetObject("checkBrowseOnLink.Location")));
			this.checkBrowseOnLink.Name = "checkBrowseOnLink";
			this.checkBrowseOnLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBrowseOnLink.RightToLeft")));
			this.checkBrowseOnLink.Size = ((System.Drawing.Size)(resources.GetObject("checkBrowseOnLink.Size")));
			this.checkBrowseOnLink.TabIndex = ((int)(resources.GetObject("checkBrowseOnLink.TabIndex")));
			this.checkBrowseOnLink.Text = resources.GetString("checkBrowseOnLink.Text");
			this.checkBrowseOnLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBrowseOnLink.TextAlign")));
			this.checkBrowseOnLink.Visible = ((bool)(resources.GetObject("checkBrowseOnLink.Visible")));
			// 
			// linkResetUIAdvanced
			// 
			this.linkResetUIAdvanced.AccessibleDescription = resources.GetString("linkResetUIAdvanced.AccessibleDescription");
			this.linkResetUIAdvanced.AccessibleName = resources.GetString("linkResetUIAdvanced.AccessibleName");
			this.linkResetUIAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetUIAdvanced.Anchor")));
			this.linkResetUIAdvanced.AutoSize = ((bool)(resources.GetObject("linkResetUIAdvanced.AutoSize")));
			this.linkResetUIAdvanced.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetUIAdvanced.Dock")));
			this.linkResetUIAdvanced.Enabled = ((bool)(resources.GetObject("linkResetUIAdvanced.Enabled")));
			this.linkResetUIAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetUIAdvanced.Font = ((System.Drawing.Font)(resources.GetObject("linkResetUIAdvanced.Font")));
			this.linkResetUIAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("linkResetUIAdvanced.Image")));
			this.linkResetUIAdvanced.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetUIAdvanced.ImageAlign")));
			this.linkResetUIAdvanced.ImageIndex = ((int)(resources.GetObject("linkResetUIAdvanced.ImageIndex")));
			this.linkResetUIAdvanced.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetUIAdvanced.ImeMode")));
			this.linkResetUIAdvanced.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetUIAdvanced.LinkArea")));
			this.linkResetUIAdvanced.Location = ((System.Drawing.Point)(resources.GetObject("linkResetUIAdvanced.Location")));
			this.linkResetUIAdvanced.Name = "linkResetUIAdvanced";
			this.linkResetUIAdvanced.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetUIAdvanced.RightToLeft")));
			this.linkResetUIAdvanced.Size = ((System.Drawing.Size)(resources.GetObject("linkResetUIAdvanced.Size")));
			this.linkResetUIAdvanced.TabIndex = ((int)(resources.GetObject("linkResetUIAdvanced.TabIndex")));
			this.linkResetUIAdvanced.TabStop = true;
			this.linkResetUIAdvanced.Text = resources.GetString("linkResetUIAdvanced.Text");
			this.linkResetUIAdvanced.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetUIAdvanced.TextAlign")));
			this.linkResetUIAdvanced.UseMnemonic = false;
			this.linkResetUIAdvanced.Visible = ((bool)(resources.GetObject("linkResetUIAdvanced.Visible")));
			this.linkResetUIAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetUIAdvanced_LinkClicked);
			// 
			// AdvancedInterfaceConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupUIAdvancedActions,
																		  this.groupUIAdvanced,
																		  this.linkResetUIAdvanced});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AdvancedInterfaceConfigurationSheet";
			this.Priority = 6;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetUIAdvanced, 0);
			this.Controls.SetChildIndex(this.groupUIAdvanced, 0);
			this.Controls.SetChildIndex(this.groupUIAdvancedActions, 0);
			this.groupUIAdvancedActions.ResumeLayout(false);
			this.groupUIAdvanced.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
