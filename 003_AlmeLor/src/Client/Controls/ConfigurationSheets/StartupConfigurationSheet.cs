/*
 * Shows a settings page of check boxes for autostart at logon, tray icon, minimized start, offline
 * work and update checks, and moves their state between the controls and storage. LoadSettings
 * copies stored values into the boxes and SaveSettings writes them back, each then calling the
 * base version. Four values go through the Settings store, and autostart goes through the current
 * user's Run registry key via AutostartAtLogon. The reset link only changes the boxes, so nothing
 * is stored until SaveSettings runs.
 */
using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets {
	/// <summary>
	/// Provides a control for configuring startup and user interface behaviour for the application.
	/// </summary>
	public sealed class StartupConfigurationSheet : ConfigurationSheetBase {
		private GroupBox groupUIStartup;
		private CheckBox checkAutostart;
		private CheckBox checkStartMinimized;
		private CheckBox checkTrayIcon;
		private LinkLabel linkResetUserInterface;
		private GroupBox groupStartup;
		private CheckBox checkCheckUpdates;
		private CheckBox checkWorkOffline;

		private IContainer components = null;

		public StartupConfigurationSheet() {
			InitializeComponent();
			ParentCategory = typeof(UserInterfaceSectionSheet);

			UIHelper.SetLinkArea(linkResetUserInterface);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		public override void LoadSettings() {
			checkAutostart.Checked = AutostartAtLogon;
			// Missing keys read as false here, whereas the reset link takes each key's default
			// from Settings.
			checkTrayIcon.Checked = Settings.GetBoolValue("DisplayTrayIcon", false);
			checkStartMinimized.Checked = Settings.GetBoolValue("StartMinimized", false);
			checkWorkOffline.Checked = Settings.GetBoolValue("WorkOffline", false);
			checkCheckUpdates.Checked = Settings.GetBoolValue("CheckUpdates", false);

			base.LoadSettings();
		}

		public override void SaveSettings() {
			AutostartAtLogon = checkAutostart.Checked;
			Settings.SetBoolValue("DisplayTrayIcon", checkTrayIcon.Checked);
			Settings.SetBoolValue("StartMinimized", checkStartMinimized.Checked);
			Settings.SetBoolValue("WorkOffline", checkWorkOffline.Checked);
			Settings.SetBoolValue("CheckUpdates", checkCheckUpdates.Checked);

			base.SaveSettings();
		}

		private bool AutostartAtLogon {
			get {
				RegistryKey runPath = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
				// Autostart counts as on whenever a "AlmeLor" value exists under the current
				// user's Run key, whatever path it holds.
				return (runPath != null && runPath.GetValue("AlmeLor") != null);
			}
			set {
				// Touches the registry only when the wanted state differs from the current one, so
				// saving an unchanged sheet writes nothing.
				if (AutostartAtLogon != value) {
					if (value) {
						RegistryKey runPath = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
						// Stores the path of the executable running at save time, so the entry
						// points wherever the program was launched from then.
						runPath.SetValue("AlmeLor", Application.ExecutablePath);
						runPath.Close();
					} else {
						RegistryKey runPath = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
						if (runPath != null) {
							// Passing false means a value that is already missing raises no error.
							runPath.DeleteValue("AlmeLor", false);
							runPath.Close();
						}
					}
				}
			}
		}

		private void linkResetUserInterface_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Autostart is switched on outright rather than read from a default, while the other
			// boxes take their Settings defaults.
			checkAutostart.Checked = true;
			checkStartMinimized.Checked = Settings.GetBoolDefaultValue("StartMinimized");
			checkTrayIcon.Checked = Settings.GetBoolDefaultValue("DisplayTrayIcon");
			checkWorkOffline.Checked = Settings.GetBoolDefaultValue("WorkOffline");
			checkCheckUpdates.Checked = Settings.GetBoolDefaultValue("CheckUpdates");
			linkResetUserInterface.LinkVisited = true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StartupConfigurationSheet));
			this.groupUIStartup = new System.Windows.Forms.GroupBox();
			this.checkAutostart = new System.Windows.Forms.CheckBox();
			this.checkStartMinimized = new System.Windows.Forms.CheckBox();
			this.checkTrayIcon = new System.Windows.Forms.CheckBox();
			this.linkResetUserInterface = new System.Windows.Forms.LinkLabel();
			this.groupStartup = new System.Windows.Forms.GroupBox();
			this.checkCheckUpdates = new System.Windows.Forms.CheckBox();
			this.checkWorkOffline = new System.Windows.Forms.CheckBox();
			this.groupUIStartup.SuspendLayout();
			this.groupStartup.SuspendLayout();
			this.SuspendLayout();
			//
			// groupUIStartup
			//
			this.groupUIStartup.AccessibleDescription = resources.GetString("groupUIStartup.AccessibleDescription");
			this.groupUIStartup.AccessibleName = resources.GetString("groupUIStartup.AccessibleName");
			this.groupUIStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupUIStartup.Anchor")));
			this.groupUIStartup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupUIStartup.BackgroundImage")));
			this.groupUIStartup.Controls.Add(this.checkAutostart);
			this.groupUIStartup.Controls.Add(this.checkStartMinimized);
			this.groupUIStartup.Controls.Add(this.checkTrayIcon);
			this.groupUIStartup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupUIStartup.Dock")));
			this.groupUIStartup.Enabled = ((bool)(resources.GetObject("groupUIStartup.Enabled")));
			this.groupUIStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupUIStartup.Font = ((System.Drawing.Font)(resources.GetObject("groupUIStartup.Font")));
			this.groupUIStartup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupUIStartup.ImeMode")));
			this.groupUIStartup.Location = ((System.Drawing.Point)(resources.GetObject("groupUIStartup.Location")));
			this.groupUIStartup.Name = "groupUIStartup";
			this.groupUIStartup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupUIStartup.RightToLeft")));
			this.groupUIStartup.Size = ((System.Drawing.Size)(resources.GetObject("groupUIStartup.Size")));
			this.groupUIStartup.TabIndex = ((int)(resources.GetObject("groupUIStartup.TabIndex")));
			this.groupUIStartup.TabStop = false;
			this.groupUIStartup.Text = resources.GetString("groupUIStartup.Text");
			this.groupUIStartup.Visible = ((bool)(resources.GetObject("groupUIStartup.Visible")));
			//
			// checkAutostart
			//
			this.checkAutostart.AccessibleDescription = resources.GetString("checkAutostart.AccessibleDescription");
			this.checkAutostart.AccessibleName = resources.GetString("checkAutostart.AccessibleName");
			this.checkAutostart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkAutostart.Anchor")));
			this.checkAutostart.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkAutostart.Appearance")));
			this.checkAutostart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkAutostart.BackgroundImage")));
			this.checkAutostart.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutostart.CheckAlign")));
			this.checkAutostart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkAutostart.Dock")));
			this.checkAutostart.Enabled = ((bool)(resources.GetObject("checkAutostart.Enabled")));
			this.checkAutostart.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkAutostart.FlatStyle")));
			this.checkAutostart.Font = ((System.Drawing.Font)(resources.GetObject("checkAutostart.Font")));
			this.checkAutostart.Image = ((System.Drawing.Image)(resources.GetObject("checkAutostart.Image")));
			this.checkAutostart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutostart.ImageAlign")));
			this.checkAutostart.ImageIndex = ((int)(resources.GetObject("checkAutostart.ImageIndex")));
			this.checkAutostart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkAutostart.ImeMode")));
			this.checkAutostart.Location = ((System.Drawing.Point)(resources.GetObject("checkAutostart.Location")));
			this.checkAutostart.Name = "checkAutostart";
			this.checkAutostart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkAutostart.RightToLeft")));
			this.checkAutostart.Size = ((System.Drawing.Size)(resources.GetObject("checkAutostart.Size")));
			this.checkAutostart.TabIndex = ((int)(resources.GetObject("checkAutostart.TabIndex")));
			this.checkAutostart.Text = resources.GetString("checkAutostart.Text");
			this.checkAutostart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAutostart.TextAlign")));
			this.checkAutostart.Visible = ((bool)(resources.GetObject("checkAutostart.Visible")));
			//
			// checkStartMinimized
			//
			this.checkStartMinimized.AccessibleDescription = resources.GetString("checkStartMinimized.AccessibleDescription");
			this.checkStartMinimized.AccessibleName = resources.GetString("checkStartMinimized.AccessibleName");
			this.checkStartMinimized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkStartMinimized.Anchor")));
			this.checkStartMinimized.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkStartMinimized.Appearance")));
			this.checkStartMinimized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkStartMinimized.BackgroundImage")));
			this.checkStartMinimized.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkStartMinimized.CheckAlign")));
			this.checkStartMinimized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkStartMinimized.Dock")));
			this.checkStartMinimized.Enabled = ((bool)(resources.GetObject("checkStartMinimized.Enabled")));
			this.checkStartMinimized.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkStartMinimized.FlatStyle")));
			this.checkStartMinimized.Font = ((System.Drawing.Font)(resources.GetObject("checkStartMinimized.Font")));
			this.checkStartMinimized.Image = ((System.Drawing.Image)(resources.GetObject("checkStartMinimized.Image")));
			this.checkStartMinimized.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkStartMinimized.ImageAlign")));
			this.checkStartMinimized.ImageIndex = ((int)(resources.GetObject("checkStartMinimized.ImageIndex")));
			this.checkStartMinimized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkStartMinimized.ImeMode")));
			this.checkStartMinimized.Location = ((System.Drawing.Point)(resources.GetObject("checkStartMinimized.Location")));
			this.checkStartMinimized.Name = "checkStartMinimized";
			this.checkStartMinimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkStartMinimized.RightToLeft")));
			this.checkStartMinimized.Size = ((System.Drawing.Size)(resources.GetObject("checkStartMinimized.Size")));
			this.checkStartMinimized.TabIndex = ((int)(resources.GetObject("checkStartMinimized.TabIndex")));
			this.checkStartMinimized.Text = resources.GetString("checkStartMinimized.Text");
			this.checkStartMinimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkStartMinimized.TextAlign")));
			this.checkStartMinimized.Visible = ((bool)(resources.GetObject("checkStartMinimized.Visible")));
			//
			// checkTrayIcon
			//
			this.checkTrayIcon.AccessibleDescription = resources.GetString("checkTrayIcon.AccessibleDescription");
			this.checkTrayIcon.AccessibleName = resources.GetString("checkTrayIcon.AccessibleName");
			this.checkTrayIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkTrayIcon.Anchor")));
			this.checkTrayIcon.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkTrayIcon.Appearance")));
			this.checkTrayIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkTrayIcon.BackgroundImage")));
			this.checkTrayIcon.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkTrayIcon.CheckAlign")));
			this.checkTrayIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkTrayIcon.Dock")));
			this.checkTrayIcon.Enabled = ((bool)(resources.GetObject("checkTrayIcon.Enabled")));
			this.checkTrayIcon.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkTrayIcon.FlatStyle")));
			this.checkTrayIcon.Font = ((System.Drawing.Font)(resources.GetObject("checkTrayIcon.Font")));
			this.checkTrayIcon.Image = ((System.Drawing.Image)(resources.GetObject("checkTrayIcon.Image")));
			this.checkTrayIcon.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkTrayIcon.ImageAlign")));
			this.checkTrayIcon.ImageIndex = ((int)(resources.GetObject("checkTrayIcon.ImageIndex")));
			this.checkTrayIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkTrayIcon.ImeMode")));
			this.checkTrayIcon.Location = ((System.Drawing.Point)(resources.GetObject("checkTrayIcon.Location")));
			this.checkTrayIcon.Name = "checkTrayIcon";
			this.checkTrayIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkTrayIcon.RightToLeft")));
			this.checkTrayIcon.Size = ((System.Drawing.Size)(resources.GetObject("checkTrayIcon.Size")));
			this.checkTrayIcon.TabIndex = ((int)(resources.GetObject("checkTrayIcon.TabIndex")));
			this.checkTrayIcon.Text = resources.GetString("checkTrayIcon.Text");
			this.checkTrayIcon.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkTrayIcon.TextAlign")));
			this.checkTrayIcon.Visible = ((bool)(resources.GetObject("checkTrayIcon.Visible")));
			//
			// linkResetUserInterface
			//
			this.linkResetUserInterface.AccessibleDescription = resources.GetString("linkResetUserInterface.AccessibleDescription");
			this.linkResetUserInterface.AccessibleName = resources.GetString("linkResetUserInterface.AccessibleName");
			this.linkResetUserInterface.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetUserInterface.Anchor")));
			this.linkResetUserInterface.AutoSize = ((bool)(resources.GetObject("linkResetUserInterface.AutoSize")));
			this.linkResetUserInterface.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetUserInterface.Dock")));
			this.linkResetUserInterface.Enabled = ((bool)(resources.GetObject("linkResetUserInterface.Enabled")));
			this.linkResetUserInterface.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetUserInterface.Font = ((System.Drawing.Font)(resources.GetObject("linkResetUserInterface.Font")));
			this.linkResetUserInterface.Image = ((System.Drawing.Image)(resources.GetObject("linkResetUserInterface.Image")));
			this.linkResetUserInterface.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetUserInterface.ImageAlign")));
			this.linkResetUserInterface.ImageIndex = ((int)(resources.GetObject("linkResetUserInterface.ImageIndex")));
			this.linkResetUserInterface.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetUserInterface.ImeMode")));
			this.linkResetUserInterface.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetUserInterface.LinkArea")));
			this.linkResetUserInterface.Location = ((System.Drawing.Point)(resources.GetObject("linkResetUserInterface.Location")));
			this.linkResetUserInterface.Name = "linkResetUserInterface";
			this.linkResetUserInterface.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetUserInterface.RightToLeft")));
			this.linkResetUserInterface.Size = ((System.Drawing.Size)(resources.GetObject("linkResetUserInterface.Size")));
			this.linkResetUserInterface.TabIndex = ((int)(resources.GetObject("linkResetUserInterface.TabIndex")));
			this.linkResetUserInterface.TabStop = true;
			this.linkResetUserInterface.Text = resources.GetString("linkResetUserInterface.Text");
			this.linkResetUserInterface.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetUserInterface.TextAlign")));
			this.linkResetUserInterface.Visible = ((bool)(resources.GetObject("linkResetUserInterface.Visible")));
			this.linkResetUserInterface.UseMnemonic = false;
			this.linkResetUserInterface.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetUserInterface_LinkClicked);
			//
			// groupStartup
			//
			this.groupStartup.AccessibleDescription = resources.GetString("groupStartup.AccessibleDescription");
			this.groupStartup.AccessibleName = resources.GetString("groupStartup.AccessibleName");
			this.groupStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupStartup.Anchor")));
			this.groupStartup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupStartup.BackgroundImage")));
			this.groupStartup.Controls.Add(this.checkCheckUpdates);
			this.groupStartup.Controls.Add(this.checkWorkOffline);
			this.groupStartup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupStartup.Dock")));
			this.groupStartup.Enabled = ((bool)(resources.GetObject("groupStartup.Enabled")));
			this.groupStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupStartup.Font = ((System.Drawing.Font)(resources.GetObject("groupStartup.Font")));
			this.groupStartup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupStartup.ImeMode")));
			this.groupStartup.Location = ((System.Drawing.Point)(resources.GetObject("groupStartup.Location")));
			this.groupStartup.Name = "groupStartup";
			this.groupStartup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupStartup.RightToLeft")));
			this.groupStartup.Size = ((System.Drawing.Size)(resources.GetObject("groupStartup.Size")));
			this.groupStartup.TabIndex = ((int)(resources.GetObject("groupStartup.TabIndex")));
			this.groupStartup.TabStop = false;
			this.groupStartup.Text = resources.GetString("groupStartup.Text");
			this.groupStartup.Visible = ((bool)(resources.GetObject("groupStartup.Visible")));
			//
			// checkCheckUpdates
			//
			this.checkCheckUpdates.AccessibleDescription = resources.GetString("checkCheckUpdates.AccessibleDescription");
			this.checkCheckUpdates.AccessibleName = resources.GetString("checkCheckUpdates.AccessibleName");
			this.checkCheckUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkCheckUpdates.Anchor")));
			this.checkCheckUpdates.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkCheckUpdates.Appearance")));
			this.checkCheckUpdates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkCheckUpdates.BackgroundImage")));
			this.checkCheckUpdates.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCheckUpdates.CheckAlign")));
			this.checkCheckUpdates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkCheckUpdates.Dock")));
			this.checkCheckUpdates.Enabled = ((bool)(resources.GetObject("checkCheckUpdates.Enabled")));
			this.checkCheckUpdates.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkCheckUpdates.FlatStyle")));
			this.checkCheckUpdates.Font = ((System.Drawing.Font)(resources.GetObject("checkCheckUpdates.Font")));
			this.checkCheckUpdates.Image = ((System.Drawing.Image)(resources.GetObject("checkCheckUpdates.Image")));
			this.checkCheckUpdates.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCheckUpdates.ImageAlign")));
			this.checkCheckUpdates.ImageIndex = ((int)(resources.GetObject("checkCheckUpdates.ImageIndex")));
			this.checkCheckUpdates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkCheckUpdates.ImeMode")));
			this.checkCheckUpdates.Location = ((System.Drawing.Point)(resources.GetObject("checkCheckUpdates.Location")));
			this.checkCheckUpdates.Name = "checkCheckUpdates";
			this.checkCheckUpdates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkCheckUpdates.RightToLeft")));
			this.checkCheckUpdates.Size = ((System.Drawing.Size)(resources.GetObject("checkCheckUpdates.Size")));
			this.checkCheckUpdates.TabIndex = ((int)(resources.GetObject("checkCheckUpdates.TabIndex")));
			this.checkCheckUpdates.Text = resources.GetString("checkCheckUpdates.Text");
			this.checkCheckUpdates.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCheckUpdates.TextAlign")));
			this.checkCheckUpdates.Visible = ((bool)(resources.GetObject("checkCheckUpdates.Visible")));
			//
			// checkWorkOffline
			//
			this.checkWorkOffline.AccessibleDescription = resources.GetString("checkWorkOffline.AccessibleDescription");
			this.checkWorkOffline.AccessibleName = resources.GetString("checkWorkOffline.AccessibleName");
			this.checkWorkOffline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkWorkOffline.Anchor")));
			this.checkWorkOffline.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkWorkOffline.Appearance")));
			this.checkWorkOffline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkWorkOffline.BackgroundImage")));
			this.checkWorkOffline.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkWorkOffline.CheckAlign")));
			this.checkWorkOffline.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkWorkOffline.Dock")));
			this.checkWorkOffline.Enabled = ((bool)(resources.GetObject("checkWorkOffline.Enabled")));
			this.checkWorkOffline.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkWorkOffline.FlatStyle")));
			this.checkWorkOffline.Font = ((System.Drawing.Font)(resources.GetObject("checkWorkOffline.Font")));
			this.checkWorkOffline.Image = ((System.Drawing.Image)(resources.GetObject("checkWorkOffline.Image")));
			this.checkWorkOffline.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkWorkOffline.ImageAlign")));
			this.checkWorkOffline.ImageIndex = ((int)(resources.GetObject("checkWorkOffline.ImageIndex")));
			this.checkWorkOffline.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkWorkOffline.ImeMode")));
			this.checkWorkOffline.Location = ((System.Drawing.Point)(resources.GetObject("checkWorkOffline.Location")));
			this.checkWorkOffline.Name = "checkWorkOffline";
			this.checkWorkOffline.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkWorkOffline.RightToLeft")));
			this.checkWorkOffline.Size = ((System.Drawing.Size)(resources.GetObject("checkWorkOffline.Size")));
			this.checkWorkOffline.TabIndex = ((int)(resources.GetObject("checkWorkOffline.TabIndex")));
			this.checkWorkOffline.Text = resources.GetString("checkWorkOffline.Text");
			this.checkWorkOffline.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkWorkOffline.TextAlign")));
			this.checkWorkOffline.Visible = ((bool)(resources.GetObject("checkWorkOffline.Visible")));
			//
			// StartupConfigurationSheet
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupStartup);
			this.Controls.Add(this.groupUIStartup);
			this.Controls.Add(this.linkResetUserInterface);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "StartupConfigurationSheet";
			this.Priority = 1;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetUserInterface, 0);
			this.Controls.SetChildIndex(this.groupUIStartup, 0);
			this.Controls.SetChildIndex(this.groupStartup, 0);
			this.groupUIStartup.ResumeLayout(false);
			this.groupStartup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
