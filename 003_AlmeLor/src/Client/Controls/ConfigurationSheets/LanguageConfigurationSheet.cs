/*
 * Lets the user choose the interface language from the neutral cultures and stores the choice in
 * the "Language" setting. LoadSettings fills the combo box and selects the stored culture. Each
 * selection change recomputes whether a red notice about a missing language pack is shown.
 * SaveSettings writes the selected culture name back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra;
using Gardatra.IO;
using Gardatra.Net;
using WebBrowser = Gardatra.Net.WebBrowser;

using Gardatra.Windows.Forms;
using Gardatra.Drawing;

using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Controls.ConfigurationSheets 
{
	public sealed class LanguageConfigurationSheet : ConfigurationSheetBase
	{ 
		#region Constructors, Destructor

		public LanguageConfigurationSheet()
		{
			// This call is required by the Windows.Forms Designer
			InitializeComponent();
			// Set the parent category of the sheet
			ParentCategory = typeof(UserInterfaceSectionSheet);

			// Set link area for labels
			UIHelper.SetLinkArea(linkNoLanguagePack);
			UIHelper.SetLinkArea(linkResetLanguage);
		}

		#endregion

		#region Dispose method

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Members

		// Groups
		private GroupBox groupLanguage;

		// Panels
		private Panel panelNoLanguagePack;

		// Links
		private LinkLabel linkNoLanguagePack;
		private LinkLabel linkResetLanguage;

		// Labels
		private Label labelNoLanguagePack;
		private Label labelSelectLanguage;

		// List boxes
		private ComboBox listLanguages;

		#endregion

		#region Form methods

		/// <summary>
		/// required by the windows.forms designer
		/// </summary>
		private IContainer components = null;
		#endregion

		#region Public methods

		public override void LoadSettings()
		{
			// The display and value members are set before DataSource so the items bind with each
			// culture's Name as value, which SelectedValue is matched against below.
			listLanguages.DisplayMember = "DisplayName";
			listLanguages.ValueMember = "Name";
			listLanguages.DataSource = CultureUtility.GetCultures(CultureTypes.NeutralCultures);

			CultureInfo ci;

			// A stored value that CultureInfo rejects throws, and the setting's default is used
			// instead.
			try 
			{ 
				ci = new CultureInfo(Settings["Language", false]); 
			}
			catch
			{
				ci = new CultureInfo(Settings.GetDefaultValue("Language"));
			}

			listLanguages.SelectedValue = ci.Name;

			base.LoadSettings();
		}

		public override void SaveSettings()
		{

			try 
			{ 
				// With no item selected, SelectedValue is null and ToString throws, so the setting
				// is reset rather than saved.
				Settings["Language"] = listLanguages.SelectedValue.ToString();
			}
			catch 
			{
				Settings.Reset("Language");
			}

			base.SaveSettings();
		}

		#endregion

		#region Events

		private void linkNoLanguagePack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try 
			{ 
				WebBrowser.Launch(Constants.DownloadsUrl);
			}
			catch {}

			linkNoLanguagePack.LinkVisited = true;
		}

		/// <summary>
		/// This does not save anything; the default shows as the selection, and the setting is
		/// written only when SaveSettings runs.
		/// </summary>
		private void linkResetLanguage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Selected the language
			listLanguages.SelectedValue = Settings.GetDefaultValue("Language");

			// Select the link
			linkResetLanguage.LinkVisited = true;
		}

		private void listLanguages_SelectedIndexChanged(object sender, EventArgs e)
		{
			string language = listLanguages.SelectedValue.ToString().ToLower(CultureInfo.CurrentUICulture);

			// English never shows the notice. Otherwise each dash-joined prefix is tried as a
			// folder under the install folder, e.g. "zh-chs" checks "zh", then "zh-chs", and the
			// loop stops at the first folder found.
			bool noLanguagePack = language.Split('-')[0] != "en";

			for (int i = 0; i < language.Split('-').Length && noLanguagePack != false; i++)
				if (Folder.Exists(System.IO.Path.Combine(Constants.GetPath(SpecialPath.InstallFolder), String.Join("-", language.Split('-'), 0, i + 1))))
					noLanguagePack = false; 

			try 
			{
				// If the culture cannot be built, the message uses the raw lowercased name.
				CultureInfo ci = new CultureInfo(listLanguages.SelectedValue.ToString());
				labelNoLanguagePack.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.NoLanguagePack], ci.DisplayName.ToLower(CultureInfo.CurrentUICulture));
			}
			catch
			{
				labelNoLanguagePack.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.NoLanguagePack], language);
			}

			panelNoLanguagePack.Visible = noLanguagePack;
		}
	
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The four event handlers above are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LanguageConfigurationSheet));
			this.groupLanguage = new System.Windows.Forms.GroupBox();
			this.panelNoLanguagePack = new System.Windows.Forms.Panel();
			this.linkNoLanguagePack = new System.Windows.Forms.LinkLabel();
			this.labelNoLanguagePack = new System.Windows.Forms.Label();
			this.labelSelectLanguage = new System.Windows.Forms.Label();
			this.listLanguages = new System.Windows.Forms.ComboBox();
			this.linkResetLanguage = new System.Windows.Forms.LinkLabel();
			this.groupLanguage.SuspendLayout();
			this.panelNoLanguagePack.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupLanguage
			// 
			this.groupLanguage.AccessibleDescription = resources.GetString("groupLanguage.AccessibleDescription");
			this.groupLanguage.AccessibleName = resources.GetString("groupLanguage.AccessibleName");
			this.groupLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupLanguage.Anchor")));
			this.groupLanguage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupLanguage.BackgroundImage")));
			this.groupLanguage.Controls.Add(this.panelNoLanguagePack);
			this.groupLanguage.Controls.Add(this.labelSelectLanguage);
			this.groupLanguage.Controls.Add(this.listLanguages);
			this.groupLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupLanguage.Dock")));
			this.groupLanguage.Enabled = ((bool)(resources.GetObject("groupLanguage.Enabled")));
			this.groupLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupLanguage.Font = ((System.Drawing.Font)(resources.GetObject("groupLanguage.Font")));
			this.groupLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupLanguage.ImeMode")));
			this.groupLanguage.Location = ((System.Drawing.Point)(resources.GetObject("groupLanguage.Location")));
			this.groupLanguage.Name = "groupLanguage";
			this.groupLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupLanguage.RightToLeft")));
			this.groupLanguage.Size = ((System.Drawing.Size)(resources.GetObject("groupLanguage.Size")));
			this.groupLanguage.TabIndex = ((int)(resources.GetObject("groupLanguage.TabIndex")));
			this.groupLanguage.TabStop = false;
			this.groupLanguage.Text = resources.GetString("groupLanguage.Text");
			this.groupLanguage.Visible = ((bool)(resources.GetObject("groupLanguage.Visible")));
			// 
			// panelNoLanguagePack
			// 
			this.panelNoLanguagePack.AccessibleDescription = resources.GetString("panelNoLanguagePack.AccessibleDescription");
			this.panelNoLanguagePack.AccessibleName = resources.GetString("panelNoLanguagePack.AccessibleName");
			this.panelNoLanguagePack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNoLanguagePack.Anchor")));
			this.panelNoLanguagePack.AutoScroll = ((bool)(resources.GetObject("panelNoLanguagePack.AutoScroll")));
			this.panelNoLanguagePack.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNoLanguagePack.AutoScrollMargin")));
			this.panelNoLanguagePack.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNoLanguagePack.AutoScrollMinSize")));
			this.panelNoLanguagePack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNoLanguagePack.BackgroundImage")));
			this.panelNoLanguagePack.Controls.Add(this.linkNoLanguagePack);
			this.panelNoLanguagePack.Controls.Add(this.labelNoLanguagePack);
			this.panelNoLanguagePack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNoLanguagePack.Dock")));
			this.panelNoLanguagePack.Enabled = ((bool)(resources.GetObject("panelNoLanguagePack.Enabled")));
			this.panelNoLanguagePack.Font = ((System.Drawing.Font)(resources.GetObject("panelNoLanguagePack.Font")));
			this.panelNoLanguagePack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNoLanguagePack.ImeMode")));
			this.panelNoLanguagePack.Location = ((System.Drawing.Point)(resources.GetObject("panelNoLanguagePack.Location")));
			this.panelNoLanguagePack.Name = "panelNoLanguagePack";
			this.panelNoLanguagePack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNoLanguagePack.RightToLeft")));
			this.panelNoLanguagePack.Size = ((System.Drawing.Size)(resources.GetObject("panelNoLanguagePack.Size")));
			this.panelNoLanguagePack.TabIndex = ((int)(resources.GetObject("panelNoLanguagePack.TabIndex")));
			this.panelNoLanguagePack.Text = resources.GetString("panelNoLanguagePack.Text");
			this.panelNoLanguagePack.Visible = ((bool)(resources.GetObject("panelNoLanguagePack.Visible")));
			// 
			// linkNoLanguagePack
			// 
			this.linkNoLanguagePack.AccessibleDescription = resources.GetString("linkNoLanguagePack.AccessibleDescription");
			this.linkNoLanguagePack.AccessibleName = resources.GetString("linkNoLanguagePack.AccessibleName");
			this.linkNoLanguagePack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkNoLanguagePack.Anchor")));
			this.linkNoLanguagePack.AutoSize = ((bool)(resources.GetObject("linkNoLanguagePack.AutoSize")));
			this.linkNoLanguagePack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkNoLanguagePack.Dock")));
			this.linkNoLanguagePack.Enabled = ((bool)(resources.GetObject("linkNoLanguagePack.Enabled")));
			this.linkNoLanguagePack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.linkNoLanguagePack.Font = ((System.Drawing.Font)(resources.GetObject("linkNoLanguagePack.Font")));
			this.linkNoLanguagePack.Image = ((System.Drawing.Image)(resources.GetObject("linkNoLanguagePack.Image")));
			this.linkNoLanguagePack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkNoLanguagePack.ImageAlign")));
			this.linkNoLanguagePack.ImageIndex = ((int)(resources.GetObject("linkNoLanguagePack.ImageIndex")));
			this.linkNoLanguagePack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkNoLanguagePack.ImeMode")));
			this.linkNoLanguagePack.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkNoLanguagePack.LinkArea")));
			this.linkNoLanguagePack.Location = ((System.Drawing.Point)(resources.GetObject("linkNoLanguagePack.Location")));
			this.linkNoLanguagePack.Name = "linkNoLanguagePack";
			this.linkNoLanguagePack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkNoLanguagePack.RightToLeft")));
			this.linkNoLanguagePack.Size = ((System.Drawing.Size)(resources.GetObject("linkNoLanguagePack.Size")));
			this.linkNoLanguagePack.TabIndex = ((int)(resources.GetObject("linkNoLanguagePack.TabIndex")));
			this.linkNoLanguagePack.TabStop = true;
			this.linkNoLanguagePack.Text = resources.GetString("linkNoLanguagePack.Text");
			this.linkNoLanguagePack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkNoLanguagePack.TextAlign")));
			this.linkNoLanguagePack.Visible = ((bool)(resources.GetObject("linkNoLanguagePack.Visible")));
			this.linkNoLanguagePack.UseMnemonic = false;
			this.linkNoLanguagePack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNoLanguagePack_LinkClicked);
			// 
			// labelNoLanguagePack
			// 
			this.labelNoLanguagePack.AccessibleDescription = resources.GetString("labelNoLanguagePack.AccessibleDescription");
			this.labelNoLanguagePack.AccessibleName = resources.GetString("labelNoLanguagePack.AccessibleName");
			this.labelNoLanguagePack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNoLanguagePack.Anchor")));
			this.labelNoLanguagePack.AutoSize = ((bool)(resources.GetObject("labelNoLanguagePack.AutoSize")));
			this.labelNoLanguagePack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNoLanguagePack.Dock")));
			this.labelNoLanguagePack.Enabled = ((bool)(resources.GetObject("labelNoLanguagePack.Enabled")));
			this.labelNoLanguagePack.Font = ((System.Drawing.Font)(resources.GetObject("labelNoLanguagePack.Font")));
			this.labelNoLanguagePack.ForeColor = System.Drawing.Color.Red;
			this.labelNoLanguagePack.Image = ((System.Drawing.Image)(resources.GetObject("labelNoLanguagePack.Image")));
			this.labelNoLanguagePack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoLanguagePack.ImageAlign")));
			this.labelNoLanguagePack.ImageIndex = ((int)(resources.GetObject("labelNoLanguagePack.ImageIndex")));
			this.labelNoLanguagePack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNoLanguagePack.ImeMode")));
			this.labelNoLanguagePack.Location = ((System.Drawing.Point)(resources.GetObject("labelNoLanguagePack.Location")));
			this.labelNoLanguagePack.Name = "labelNoLanguagePack";
			this.labelNoLanguagePack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNoLanguagePack.RightToLeft")));
			this.labelNoLanguagePack.Size = ((System.Drawing.Size)(resources.GetObject("labelNoLanguagePack.Size")));
			this.labelNoLanguagePack.TabIndex = ((int)(resources.GetObject("labelNoLanguagePack.TabIndex")));
			this.labelNoLanguagePack.Text = resources.GetString("labelNoLanguagePack.Text");
			this.labelNoLanguagePack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoLanguagePack.TextAlign")));
			this.labelNoLanguagePack.Visible = ((bool)(resources.GetObject("labelNoLanguagePack.Visible")));
			this.labelNoLanguagePack.UseMnemonic = false;
			// 
			// labelSelectLanguage
			// 
			this.labelSelectLanguage.AccessibleDescription = resources.GetString("labelSelectLanguage.AccessibleDescription");
			this.labelSelectLanguage.AccessibleName = resources.GetString("labelSelectLanguage.AccessibleName");
			this.labelSelectLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSelectLanguage.Anchor")));
			this.labelSelectLanguage.AutoSize = ((bool)(resources.GetObject("labelSelectLanguage.AutoSize")));
			this.labelSelectLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSelectLanguage.Dock")));
			this.labelSelectLanguage.Enabled = ((bool)(resources.GetObject("labelSelectLanguage.Enabled")));
			this.labelSelectLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelSelectLanguage.Font = ((System.Drawing.Font)(resources.GetObject("labelSelectLanguage.Font")));
			this.labelSelectLanguage.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectLanguage.Image")));
			this.labelSelectLanguage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectLanguage.ImageAlign")));
			this.labelSelectLanguage.ImageIndex = ((int)(resources.GetObject("labelSelectLanguage.ImageIndex")));
			this.labelSelectLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSelectLanguage.ImeMode")));
			this.labelSelectLanguage.Location = ((System.Drawing.Point)(resources.GetObject("labelSelectLanguage.Location")));
			this.labelSelectLanguage.Name = "labelSelectLanguage";
			this.labelSelectLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSelectLanguage.RightToLeft")));
			this.labelSelectLanguage.Size = ((System.Drawing.Size)(resources.GetObject("labelSelectLanguage.Size")));
			this.labelSelectLanguage.TabIndex = ((int)(resources.GetObject("labelSelectLanguage.TabIndex")));
			this.labelSelectLanguage.Text = resources.GetString("labelSelectLanguage.Text");
			this.labelSelectLanguage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectLanguage.TextAlign")));
			this.labelSelectLanguage.Visible = ((bool)(resources.GetObject("labelSelectLanguage.Visible")));
			this.labelSelectLanguage.UseMnemonic = false;
			// 
			// listLanguages
			// 
			this.listLanguages.AccessibleDescription = resources.GetString("listLanguages.AccessibleDescription");
			this.listLanguages.AccessibleName = resources.GetString("listLanguages.AccessibleName");
			this.listLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listLanguages.Anchor")));
			this.listLanguages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listLanguages.BackgroundImage")));
			this.listLanguages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listLanguages.Dock")));
			this.listLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listLanguages.Enabled = ((bool)(resources.GetObject("listLanguages.Enabled")));
			this.listLanguages.Font = ((System.Drawing.Font)(resources.GetObject("listLanguages.Font")));
			this.listLanguages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listLanguages.ImeMode")));
			this.listLanguages.IntegralHeight = ((bool)(resources.GetObject("listLanguages.IntegralHeight")));
			this.listLanguages.ItemHeight = ((int)(resources.GetObject("listLanguages.ItemHeight")));
			this.listLanguages.Location = ((System.Drawing.Point)(resources.GetObject("listLanguages.Location")));
			this.listLanguages.MaxDropDownItems = ((int)(resources.GetObject("listLanguages.MaxDropDownItems")));
			this.listLanguages.MaxLength = ((int)(resources.GetObject("listLanguages.MaxLength")));
			this.listLanguages.Name = "listLanguages";
			this.listLanguages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listLanguages.RightToLeft")));
			this.listLanguages.Size = ((System.Drawing.Size)(resources.GetObject("listLanguages.Size")));
			this.listLanguages.TabIndex = ((int)(resources.GetObject("listLanguages.TabIndex")));
			this.listLanguages.Text = resources.GetString("listLanguages.Text");
			this.listLanguages.Visible = ((bool)(resources.GetObject("listLanguages.Visible")));
			this.listLanguages.SelectedIndexChanged += new System.EventHandler(this.listLanguages_SelectedIndexChanged);
			// 
			// linkResetLanguage
			// 
			this.linkResetLanguage.AccessibleDescription = resources.GetString("linkResetLanguage.AccessibleDescription");
			this.linkResetLanguage.AccessibleName = resources.GetString("linkResetLanguage.AccessibleName");
			this.linkResetLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetLanguage.Anchor")));
			this.linkResetLanguage.AutoSize = ((bool)(resources.GetObject("linkResetLanguage.AutoSize")));
			this.linkResetLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetLanguage.Dock")));
			this.linkResetLanguage.Enabled = ((bool)(resources.GetObject("linkResetLanguage.Enabled")));
			this.linkResetLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.linkResetLanguage.Font = ((System.Drawing.Font)(resources.GetObject("linkResetLanguage.Font")));
			this.linkResetLanguage.Image = ((System.Drawing.Image)(resources.GetObject("linkResetLanguage.Image")));
			this.linkResetLanguage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetLanguage.ImageAlign")));
			this.linkResetLanguage.ImageIndex = ((int)(resources.GetObject("linkResetLanguage.ImageIndex")));
			this.linkResetLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetLanguage.ImeMode")));
			this.linkResetLanguage.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetLanguage.LinkArea")));
			this.linkResetLanguage.Location = ((System.Drawing.Point)(resources.GetObject("linkResetLanguage.Location")));
			this.linkResetLanguage.Name = "linkResetLanguage";
			this.linkResetLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetLanguage.RightToLeft")));
			this.linkResetLanguage.Size = ((System.Drawing.Size)(resources.GetObject("linkResetLanguage.Size")));
			this.linkResetLanguage.TabIndex = ((int)(resources.GetObject("linkResetLanguage.TabIndex")));
			this.linkResetLanguage.TabStop = true;
			this.linkResetLanguage.Text = resources.GetString("linkResetLanguage.Text");
			this.linkResetLanguage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetLanguage.TextAlign")));
			this.linkResetLanguage.Visible = ((bool)(resources.GetObject("linkResetLanguage.Visible")));
			this.linkResetLanguage.UseMnemonic = false;
			this.linkResetLanguage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetLanguage_LinkClicked);
			// 
			// LanguageConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupLanguage);
			this.Controls.Add(this.linkResetLanguage);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LanguageConfigurationSheet";
			this.Priority = ((int)(resources.GetObject("$this.Priority")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetLanguage, 0);
			this.Controls.SetChildIndex(this.groupLanguage, 0);
			this.groupLanguage.ResumeLayout(false);
			this.panelNoLanguagePack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
