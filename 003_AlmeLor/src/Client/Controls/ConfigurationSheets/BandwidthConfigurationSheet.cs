/*
 * A settings sheet that chooses between no bandwidth limit, a preset profile, or custom download
 * and upload values, kept in the "MaxDownloadBandwidth" and "MaxUploadBandwidth" settings as bytes
 * per second. LoadSettings builds the profile list from a localized pipe-separated message, binds
 * it to the combo box and checks the radio button that matches the stored values. SaveSettings
 * writes the values back according to whichever radio button is checked. The reset link reapplies
 * the default values with the same matching, and the radio handler enables only the panel for the
 * checked mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AlmeLor.Data;
using AlmeLor.Client.Helpers;

using Gardatra.Drawing;

using System.Globalization;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class BandwidthConfigurationSheet : Client.Controls.ConfigurationSheets.ConfigurationSheetBase
	{
		private System.Windows.Forms.GroupBox groupBandwidth;
		private System.Windows.Forms.RadioButton radioBandwidthSimple;
		private System.Windows.Forms.RadioButton radioBandwidthNone;
		private System.Windows.Forms.Panel panelCustomBandwidth;
		private System.Windows.Forms.Label labelUploadBandwidth2;
		private System.Windows.Forms.TextBox textUploadBandwidth;
		private System.Windows.Forms.Label labelUploadBandwidth1;
		private System.Windows.Forms.Label labelDownloadBandwidth2;
		private System.Windows.Forms.TextBox textDownloadBandwidth;
		private System.Windows.Forms.Label labelDownloadBandwidth1;
		private System.Windows.Forms.RadioButton radioBandwidthCustom;
		private System.Windows.Forms.Panel panelSimpleBandwidth;
		private System.Windows.Forms.ComboBox listBandwidths;
		private System.Windows.Forms.Label labelInternetConnection;
		private System.Windows.Forms.LinkLabel linkResetBandwidth;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components = null;

		public BandwidthConfigurationSheet()
		{
			InitializeComponent();
			this.ParentCategory = typeof(NetworkSectionSheet);
			UIHelper.SetLinkArea(this.linkResetBandwidth);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BandwidthConfigurationSheet));
			this.groupBandwidth = new System.Windows.Forms.GroupBox();
			this.radioBandwidthSimple = new System.Windows.Forms.RadioButton();
			this.radioBandwidthNone = new System.Windows.Forms.RadioButton();
			this.panelCustomBandwidth = new System.Windows.Forms.Panel();
			this.labelUploadBandwidth2 = new System.Windows.Forms.Label();
			this.textUploadBandwidth = new System.Windows.Forms.TextBox();
			this.labelUploadBandwidth1 = new System.Windows.Forms.Label();
			this.labelDownloadBandwidth2 = new System.Windows.Forms.Label();
			this.textDownloadBandwidth = new System.Windows.Forms.TextBox();
			this.labelDownloadBandwidth1 = new System.Windows.Forms.Label();
			this.radioBandwidthCustom = new System.Windows.Forms.RadioButton();
			this.panelSimpleBandwidth = new System.Windows.Forms.Panel();
			this.listBandwidths = new System.Windows.Forms.ComboBox();
			this.labelInternetConnection = new System.Windows.Forms.Label();
			this.linkResetBandwidth = new System.Windows.Forms.LinkLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBandwidth.SuspendLayout();
			this.panelCustomBandwidth.SuspendLayout();
			this.panelSimpleBandwidth.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBandwidth
			// 
			this.groupBandwidth.AccessibleDescription = resources.GetString("groupBandwidth.AccessibleDescription");
			this.groupBandwidth.AccessibleName = resources.GetString("groupBandwidth.AccessibleName");
			this.groupBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBandwidth.Anchor")));
			this.groupBandwidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBandwidth.BackgroundImage")));
			this.groupBandwidth.Controls.Add(this.radioBandwidthSimple);
			this.groupBandwidth.Controls.Add(this.radioBandwidthNone);
			this.groupBandwidth.Controls.Add(this.panelCustomBandwidth);
			this.groupBandwidth.Controls.Add(this.radioBandwidthCustom);
			this.groupBandwidth.Controls.Add(this.panelSimpleBandwidth);
			this.groupBandwidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBandwidth.Dock")));
			this.groupBandwidth.Enabled = ((bool)(resources.GetObject("groupBandwidth.Enabled")));
			this.groupBandwidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBandwidth.Font = ((System.Drawing.Font)(resources.GetObject("groupBandwidth.Font")));
			this.groupBandwidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBandwidth.ImeMode")));
			this.groupBandwidth.Location = ((System.Drawing.Point)(resources.GetObject("groupBandwidth.Location")));
			this.groupBandwidth.Name = "groupBandwidth";
			this.groupBandwidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBandwidth.RightToLeft")));
			this.groupBandwidth.Size = ((System.Drawing.Size)(resources.GetObject("groupBandwidth.Size")));
			this.groupBandwidth.TabIndex = ((int)(resources.GetObject("groupBandwidth.TabIndex")));
			this.groupBandwidth.TabStop = false;
			this.groupBandwidth.Text = resources.GetString("groupBandwidth.Text");
			this.toolTip.SetToolTip(this.groupBandwidth, resources.GetString("groupBandwidth.ToolTip"));
			this.groupBandwidth.Visible = ((bool)(resources.GetObject("groupBandwidth.Visible")));
			// 
			// radioBandwidthSimple
			// 
			this.radioBandwidthSimple.AccessibleDescription = resources.GetString("radioBandwidthSimple.AccessibleDescription");
			this.radioBandwidthSimple.AccessibleName = resources.GetString("radioBandwidthSimple.AccessibleName");
			this.radioBandwidthSimple.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioBandwidthSimple.Anchor")));
			this.radioBandwidthSimple.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioBandwidthSimple.Appearance")));
			this.radioBandwidthSimple.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioBandwidthSimple.BackgroundImage")));
			this.radioBandwidthSimple.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthSimple.CheckAlign")));
			this.radioBandwidthSimple.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioBandwidthSimple.Dock")));
			this.radioBandwidthSimple.Enabled = ((bool)(resources.GetObject("radioBandwidthSimple.Enabled")));
			this.radioBandwidthSimple.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioBandwidthSimple.FlatStyle")));
			this.radioBandwidthSimple.Font = ((System.Drawing.Font)(resources.GetObject("radioBandwidthSimple.Font")));
			this.radioBandwidthSimple.Image = ((System.Drawing.Image)(resources.GetObject("radioBandwidthSimple.Image")));
			this.radioBandwidthSimple.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthSimple.ImageAlign")));
			this.radioBandwidthSimple.ImageIndex = ((int)(resources.GetObject("radioBandwidthSimple.ImageIndex")));
			this.radioBandwidthSimple.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioBandwidthSimple.ImeMode")));
			this.radioBandwidthSimple.Location = ((System.Drawing.Point)(resources.GetObject("radioBandwidthSimple.Location")));
			this.radioBandwidthSimple.Name = "radioBandwidthSimple";
			this.radioBandwidthSimple.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioBandwidthSimple.RightToLeft")));
			this.radioBandwidthSimple.Size = ((System.Drawing.Size)(resources.GetObject("radioBandwidthSimple.Size")));
			this.radioBandwidthSimple.TabIndex = ((int)(resources.GetObject("radioBandwidthSimple.TabIndex")));
			this.radioBandwidthSimple.Text = resources.GetString("radioBandwidthSimple.Text");
			this.radioBandwidthSimple.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthSimple.TextAlign")));
			this.toolTip.SetToolTip(this.radioBandwidthSimple, resources.GetString("radioBandwidthSimple.ToolTip"));
			this.radioBandwidthSimple.Visible = ((bool)(resources.GetObject("radioBandwidthSimple.Visible")));
			this.radioBandwidthSimple.CheckedChanged += new System.EventHandler(this.radioBandwidth_CheckedChanged);
			// 
			// radioBandwidthNone
			// 
			this.radioBandwidthNone.AccessibleDescription = resources.GetString("radioBandwidthNone.AccessibleDescription");
			this.radioBandwidthNone.AccessibleName = resources.GetString("radioBandwidthNone.AccessibleName");
			this.radioBandwidthNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioBandwidthNone.Anchor")));
			this.radioBandwidthNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioBandwidthNone.Appearance")));
			this.radioBandwidthNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioBandwidthNone.BackgroundImage")));
			this.radioBandwidthNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthNone.CheckAlign")));
			this.radioBandwidthNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioBandwidthNone.Dock")));
			this.radioBandwidthNone.Enabled = ((bool)(resources.GetObject("radioBandwidthNone.Enabled")));
			this.radioBandwidthNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioBandwidthNone.FlatStyle")));
			this.radioBandwidthNone.Font = ((System.Drawing.Font)(resources.GetObject("radioBandwidthNone.Font")));
			this.radioBandwidthNone.Image = ((System.Drawing.Image)(resources.GetObject("radioBandwidthNone.Image")));
			this.radioBandwidthNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthNone.ImageAlign")));
			this.radioBandwidthNone.ImageIndex = ((int)(resources.GetObject("radioBandwidthNone.ImageIndex")));
			this.radioBandwidthNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioBandwidthNone.ImeMode")));
			this.radioBandwidthNone.Location = ((System.Drawing.Point)(resources.GetObject("radioBandwidthNone.Location")));
			this.radioBandwidthNone.Name = "radioBandwidthNone";
			this.radioBandwidthNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioBandwidthNone.RightToLeft")));
			this.radioBandwidthNone.Size = ((System.Drawing.Size)(resources.GetObject("radioBandwidthNone.Size")));
			this.radioBandwidthNone.TabIndex = ((int)(resources.GetObject("radioBandwidthNone.TabIndex")));
			this.radioBandwidthNone.Text = resources.GetString("radioBandwidthNone.Text");
			this.radioBandwidthNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthNone.TextAlign")));
			this.toolTip.SetToolTip(this.radioBandwidthNone, resources.GetString("radioBandwidthNone.ToolTip"));
			this.radioBandwidthNone.Visible = ((bool)(resources.GetObject("radioBandwidthNone.Visible")));
			this.radioBandwidthNone.CheckedChanged += new System.EventHandler(this.radioBandwidth_CheckedChanged);
			// 
			// panelCustomBandwidth
			// 
			this.panelCustomBandwidth.AccessibleDescription = resources.GetString("panelCustomBandwidth.AccessibleDescription");
			this.panelCustomBandwidth.AccessibleName = resources.GetString("panelCustomBandwidth.AccessibleName");
			this.panelCustomBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelCustomBandwidth.Anchor")));
			this.panelCustomBandwidth.AutoScroll = ((bool)(resources.GetObject("panelCustomBandwidth.AutoScroll")));
			this.panelCustomBandwidth.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelCustomBandwidth.AutoScrollMargin")));
			this.panelCustomBandwidth.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelCustomBandwidth.AutoScrollMinSize")));
			this.panelCustomBandwidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCustomBandwidth.BackgroundImage")));
			this.panelCustomBandwidth.Controls.Add(this.labelUploadBandwidth2);
			this.panelCustomBandwidth.Controls.Add(this.textUploadBandwidth);
			this.panelCustomBandwidth.Controls.Add(this.labelUploadBandwidth1);
			this.panelCustomBandwidth.Controls.Add(this.labelDownloadBandwidth2);
			this.panelCustomBandwidth.Controls.Add(this.textDownloadBandwidth);
			this.panelCustomBandwidth.Controls.Add(this.labelDownloadBandwidth1);
			this.panelCustomBandwidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelCustomBandwidth.Dock")));
			this.panelCustomBandwidth.Enabled = ((bool)(resources.GetObject("panelCustomBandwidth.Enabled")));
			this.panelCustomBandwidth.Font = ((System.Drawing.Font)(resources.GetObject("panelCustomBandwidth.Font")));
			this.panelCustomBandwidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelCustomBandwidth.ImeMode")));
			this.panelCustomBandwidth.Location = ((System.Drawing.Point)(resources.GetObject("panelCustomBandwidth.Location")));
			this.panelCustomBandwidth.Name = "panelCustomBandwidth";
			this.panelCustomBandwidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelCustomBandwidth.RightToLeft")));
			this.panelCustomBandwidth.Size = ((System.Drawing.Size)(resources.GetObject("panelCustomBandwidth.Size")));
			this.panelCustomBandwidth.TabIndex = ((int)(resources.GetObject("panelCustomBandwidth.TabIndex")));
			this.panelCustomBandwidth.Text = resources.GetString("panelCustomBandwidth.Text");
			this.toolTip.SetToolTip(this.panelCustomBandwidth, resources.GetString("panelCustomBandwidth.ToolTip"));
			this.panelCustomBandwidth.Visible = ((bool)(resources.GetObject("panelCustomBandwidth.Visible")));
			// 
			// labelUploadBandwidth2
			// 
			this.labelUploadBandwidth2.AccessibleDescription = resources.GetString("labelUploadBandwidth2.AccessibleDescription");
			this.labelUploadBandwidth2.AccessibleName = resources.GetString("labelUploadBandwidth2.AccessibleName");
			this.labelUploadBandwidth2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUploadBandwidth2.Anchor")));
			this.labelUploadBandwidth2.AutoSize = ((bool)(resources.GetObject("labelUploadBandwidth2.AutoSize")));
			this.labelUploadBandwidth2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUploadBandwidth2.Dock")));
			this.labelUploadBandwidth2.Enabled = ((bool)(resources.GetObject("labelUploadBandwidth2.Enabled")));
			this.labelUploadBandwidth2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelUploadBandwidth2.Font = ((System.Drawing.Font)(resources.GetObject("labelUploadBandwidth2.Font")));
			this.labelUploadBandwidth2.Image = ((System.Drawing.Image)(resources.GetObject("labelUploadBandwidth2.Image")));
			this.labelUploadBandwidth2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadBandwidth2.ImageAlign")));
			this.labelUploadBandwidth2.ImageIndex = ((int)(resources.GetObject("labelUploadBandwidth2.ImageIndex")));
			this.labelUploadBandwidth2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUploadBandwidth2.ImeMode")));
			this.labelUploadBandwidth2.Location = ((System.Drawing.Point)(resources.GetObject("labelUploadBandwidth2.Location")));
			this.labelUploadBandwidth2.Name = "labelUploadBandwidth2";
			this.labelUploadBandwidth2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUploadBandwidth2.RightToLeft")));
			this.labelUploadBandwidth2.Size = ((System.Drawing.Size)(resources.GetObject("labelUploadBandwidth2.Size")));
			this.labelUploadBandwidth2.TabIndex = ((int)(resources.GetObject("labelUploadBandwidth2.TabIndex")));
			this.labelUploadBandwidth2.Text = resources.GetString("labelUploadBandwidth2.Text");
			this.labelUploadBandwidth2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadBandwidth2.TextAlign")));
			this.toolTip.SetToolTip(this.labelUploadBandwidth2, resources.GetString("labelUploadBandwidth2.ToolTip"));
			this.labelUploadBandwidth2.UseMnemonic = false;
			this.labelUploadBandwidth2.Visible = ((bool)(resources.GetObject("labelUploadBandwidth2.Visible")));
			// 
			// textUploadBandwidth
			// 
			this.textUploadBandwidth.AccessibleDescription = resources.GetString("textUploadBandwidth.AccessibleDescription");
			this.textUploadBandwidth.AccessibleName = resources.GetString("textUploadBandwidth.AccessibleName");
			this.textUploadBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textUploadBandwidth.Anchor")));
			this.textUploadBandwidth.AutoSize = ((bool)(resources.GetObject("textUploadBandwidth.AutoSize")));
			this.textUploadBandwidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textUploadBandwidth.BackgroundImage")));
			this.textUploadBandwidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textUploadBandwidth.Dock")));
			this.textUploadBandwidth.Enabled = ((bool)(resources.GetObject("textUploadBandwidth.Enabled")));
			this.textUploadBandwidth.Font = ((System.Drawing.Font)(resources.GetObject("textUploadBandwidth.Font")));
			this.textUploadBandwidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textUploadBandwidth.ImeMode")));
			this.textUploadBandwidth.Location = ((System.Drawing.Point)(resources.GetObject("textUploadBandwidth.Location")));
			this.textUploadBandwidth.MaxLength = ((int)(resources.GetObject("textUploadBandwidth.MaxLength")));
			this.textUploadBandwidth.Multiline = ((bool)(resources.GetObject("textUploadBandwidth.Multiline")));
			this.textUploadBandwidth.Name = "textUploadBandwidth";
			this.textUploadBandwidth.PasswordChar = ((char)(resources.GetObject("textUploadBandwidth.PasswordChar")));
			this.textUploadBandwidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textUploadBandwidth.RightToLeft")));
			this.textUploadBandwidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textUploadBandwidth.ScrollBars")));
			this.textUploadBandwidth.Size = ((System.Drawing.Size)(resources.GetObject("textUploadBandwidth.Size")));
			this.textUploadBandwidth.TabIndex = ((int)(resources.GetObject("textUploadBandwidth.TabIndex")));
			this.textUploadBandwidth.Text = resources.GetString("textUploadBandwidth.Text");
			this.textUploadBandwidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textUploadBandwidth.TextAlign")));
			this.toolTip.SetToolTip(this.textUploadBandwidth, resources.GetString("textUploadBandwidth.ToolTip"));
			this.textUploadBandwidth.Visible = ((bool)(resources.GetObject("textUploadBandwidth.Visible")));
			this.textUploadBandwidth.WordWrap = ((bool)(resources.GetObject("textUploadBandwidth.WordWrap")));
			this.textUploadBandwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelUploadBandwidth1
			// 
			this.labelUploadBandwidth1.AccessibleDescription = resources.GetString("labelUploadBandwidth1.AccessibleDescription");
			this.labelUploadBandwidth1.AccessibleName = resources.GetString("labelUploadBandwidth1.AccessibleName");
			this.labelUploadBandwidth1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUploadBandwidth1.Anchor")));
			this.labelUploadBandwidth1.AutoSize = ((bool)(resources.GetObject("labelUploadBandwidth1.AutoSize")));
			this.labelUploadBandwidth1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUploadBandwidth1.Dock")));
			this.labelUploadBandwidth1.Enabled = ((bool)(resources.GetObject("labelUploadBandwidth1.Enabled")));
			this.labelUploadBandwidth1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelUploadBandwidth1.Font = ((System.Drawing.Font)(resources.GetObject("labelUploadBandwidth1.Font")));
			this.labelUploadBandwidth1.Image = ((System.Drawing.Image)(resources.GetObject("labelUploadBandwidth1.Image")));
			this.labelUploadBandwidth1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadBandwidth1.ImageAlign")));
			this.labelUploadBandwidth1.ImageIndex = ((int)(resources.GetObject("labelUploadBandwidth1.ImageIndex")));
			this.labelUploadBandwidth1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUploadBandwidth1.ImeMode")));
			this.labelUploadBandwidth1.Location = ((System.Drawing.Point)(resources.GetObject("labelUploadBandwidth1.Location")));
			this.labelUploadBandwidth1.Name = "labelUploadBandwidth1";
			this.labelUploadBandwidth1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUploadBandwidth1.RightToLeft")));
			this.labelUploadBandwidth1.Size = ((System.Drawing.Size)(resources.GetObject("labelUploadBandwidth1.Size")));
			this.labelUploadBandwidth1.TabIndex = ((int)(resources.GetObject("labelUploadBandwidth1.TabIndex")));
			this.labelUploadBandwidth1.Text = resources.GetString("labelUploadBandwidth1.Text");
			this.labelUploadBandwidth1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadBandwidth1.TextAlign")));
			this.toolTip.SetToolTip(this.labelUploadBandwidth1, resources.GetString("labelUploadBandwidth1.ToolTip"));
			this.labelUploadBandwidth1.UseMnemonic = false;
			this.labelUploadBandwidth1.Visible = ((bool)(resources.GetObject("labelUploadBandwidth1.Visible")));
			// 
			// labelDownloadBandwidth2
			// 
			this.labelDownloadBandwidth2.AccessibleDescription = resources.GetString("labelDownloadBandwidth2.AccessibleDescription");
			this.labelDownloadBandwidth2.AccessibleName = resources.GetString("labelDownloadBandwidth2.AccessibleName");
			this.labelDownloadBandwidth2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDownloadBandwidth2.Anchor")));
			this.labelDownloadBandwidth2.AutoSize = ((bool)(resources.GetObject("labelDownloadBandwidth2.AutoSize")));
			this.labelDownloadBandwidth2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDownloadBandwidth2.Dock")));
			this.labelDownloadBandwidth2.Enabled = ((bool)(resources.GetObject("labelDownloadBandwidth2.Enabled")));
			this.labelDownloadBandwidth2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDownloadBandwidth2.Font = ((System.Drawing.Font)(resources.GetObject("labelDownloadBandwidth2.Font")));
			this.labelDownloadBandwidth2.Image = ((System.Drawing.Image)(resources.GetObject("labelDownloadBandwidth2.Image")));
			this.labelDownloadBandwidth2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadBandwidth2.ImageAlign")));
			this.labelDownloadBandwidth2.ImageIndex = ((int)(resources.GetObject("labelDownloadBandwidth2.ImageIndex")));
			this.labelDownloadBandwidth2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDownloadBandwidth2.ImeMode")));
			this.labelDownloadBandwidth2.Location = ((System.Drawing.Point)(resources.GetObject("labelDownloadBandwidth2.Location")));
			this.labelDownloadBandwidth2.Name = "labelDownloadBandwidth2";
			this.labelDownloadBandwidth2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDownloadBandwidth2.RightToLeft")));
			this.labelDownloadBandwidth2.Size = ((System.Drawing.Size)(resources.GetObject("labelDownloadBandwidth2.Size")));
			this.labelDownloadBandwidth2.TabIndex = ((int)(resources.GetObject("labelDownloadBandwidth2.TabIndex")));
			this.labelDownloadBandwidth2.Text = resources.GetString("labelDownloadBandwidth2.Text");
			this.labelDownloadBandwidth2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadBandwidth2.TextAlign")));
			this.toolTip.SetToolTip(this.labelDownloadBandwidth2, resources.GetString("labelDownloadBandwidth2.ToolTip"));
			this.labelDownloadBandwidth2.UseMnemonic = false;
			this.labelDownloadBandwidth2.Visible = ((bool)(resources.GetObject("labelDownloadBandwidth2.Visible")));
			// 
			// textDownloadBandwidth
			// 
			this.textDownloadBandwidth.AccessibleDescription = resources.GetString("textDownloadBandwidth.AccessibleDescription");
			this.textDownloadBandwidth.AccessibleName = resources.GetString("textDownloadBandwidth.AccessibleName");
			this.textDownloadBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textDownloadBandwidth.Anchor")));
			this.textDownloadBandwidth.AutoSize = ((bool)(resources.GetObject("textDownloadBandwidth.AutoSize")));
			this.textDownloadBandwidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textDownloadBandwidth.BackgroundImage")));
			this.textDownloadBandwidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textDownloadBandwidth.Dock")));
			this.textDownloadBandwidth.Enabled = ((bool)(resources.GetObject("textDownloadBandwidth.Enabled")));
			this.textDownloadBandwidth.Font = ((System.Drawing.Font)(resources.GetObject("textDownloadBandwidth.Font")));
			this.textDownloadBandwidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textDownloadBandwidth.ImeMode")));
			this.textDownloadBandwidth.Location = ((System.Drawing.Point)(resources.GetObject("textDownloadBandwidth.Location")));
			this.textDownloadBandwidth.MaxLength = ((int)(resources.GetObject("textDownloadBandwidth.MaxLength")));
			this.textDownloadBandwidth.Multiline = ((bool)(resources.GetObject("textDownloadBandwidth.Multiline")));
			this.textDownloadBandwidth.Name = "textDownloadBandwidth";
			this.textDownloadBandwidth.PasswordChar = ((char)(resources.GetObject("textDownloadBandwidth.PasswordChar")));
			this.textDownloadBandwidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textDownloadBandwidth.RightToLeft")));
			this.textDownloadBandwidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textDownloadBandwidth.ScrollBars")));
			this.textDownloadBandwidth.Size = ((System.Drawing.Size)(resources.GetObject("textDownloadBandwidth.Size")));
			this.textDownloadBandwidth.TabIndex = ((int)(resources.GetObject("textDownloadBandwidth.TabIndex")));
			this.textDownloadBandwidth.Text = resources.GetString("textDownloadBandwidth.Text");
			this.textDownloadBandwidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textDownloadBandwidth.TextAlign")));
			this.toolTip.SetToolTip(this.textDownloadBandwidth, resources.GetString("textDownloadBandwidth.ToolTip"));
			this.textDownloadBandwidth.Visible = ((bool)(resources.GetObject("textDownloadBandwidth.Visible")));
			this.textDownloadBandwidth.WordWrap = ((bool)(resources.GetObject("textDownloadBandwidth.WordWrap")));
			this.textDownloadBandwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelDownloadBandwidth1
			// 
			this.labelDownloadBandwidth1.AccessibleDescription = resources.GetString("labelDownloadBandwidth1.AccessibleDescription");
			this.labelDownloadBandwidth1.AccessibleName = resources.GetString("labelDownloadBandwidth1.AccessibleName");
			this.labelDownloadBandwidth1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDownloadBandwidth1.Anchor")));
			this.labelDownloadBandwidth1.AutoSize = ((bool)(resources.GetObject("labelDownloadBandwidth1.AutoSize")));
			this.labelDownloadBandwidth1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDownloadBandwidth1.Dock")));
			this.labelDownloadBandwidth1.Enabled = ((bool)(resources.GetObject("labelDownloadBandwidth1.Enabled")));
			this.labelDownloadBandwidth1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDownloadBandwidth1.Font = ((System.Drawing.Font)(resources.GetObject("labelDownloadBandwidth1.Font")));
			this.labelDownloadBandwidth1.Image = ((System.Drawing.Image)(resources.GetObject("labelDownloadBandwidth1.Image")));
			this.labelDownloadBandwidth1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadBandwidth1.ImageAlign")));
			this.labelDownloadBandwidth1.ImageIndex = ((int)(resources.GetObject("labelDownloadBandwidth1.ImageIndex")));
			this.labelDownloadBandwidth1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDownloadBandwidth1.ImeMode")));
			this.labelDownloadBandwidth1.Location = ((System.Drawing.Point)(resources.GetObject("labelDownloadBandwidth1.Location")));
			this.labelDownloadBandwidth1.Name = "labelDownloadBandwidth1";
			this.labelDownloadBandwidth1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDownloadBandwidth1.RightToLeft")));
			this.labelDownloadBandwidth1.Size = ((System.Drawing.Size)(resources.GetObject("labelDownloadBandwidth1.Size")));
			this.labelDownloadBandwidth1.TabIndex = ((int)(resources.GetObject("labelDownloadBandwidth1.TabIndex")));
			this.labelDownloadBandwidth1.Text = resources.GetString("labelDownloadBandwidth1.Text");
			this.labelDownloadBandwidth1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadBandwidth1.TextAlign")));
			this.toolTip.SetToolTip(this.labelDownloadBandwidth1, resources.GetString("labelDownloadBandwidth1.ToolTip"));
			this.labelDownloadBandwidth1.UseMnemonic = false;
			this.labelDownloadBandwidth1.Visible = ((bool)(resources.GetObject("labelDownloadBandwidth1.Visible")));
			// 
			// radioBandwidthCustom
			// 
			this.radioBandwidthCustom.AccessibleDescription = resources.GetString("radioBandwidthCustom.AccessibleDescription");
			this.radioBandwidthCustom.AccessibleName = resources.GetString("radioBandwidthCustom.AccessibleName");
			this.radioBandwidthCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioBandwidthCustom.Anchor")));
			this.radioBandwidthCustom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioBandwidthCustom.Appearance")));
			this.radioBandwidthCustom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioBandwidthCustom.BackgroundImage")));
			this.radioBandwidthCustom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthCustom.CheckAlign")));
			this.radioBandwidthCustom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioBandwidthCustom.Dock")));
			this.radioBandwidthCustom.Enabled = ((bool)(resources.GetObject("radioBandwidthCustom.Enabled")));
			this.radioBandwidthCustom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioBandwidthCustom.FlatStyle")));
			this.radioBandwidthCustom.Font = ((System.Drawing.Font)(resources.GetObject("radioBandwidthCustom.Font")));
			this.radioBandwidthCustom.Image = ((System.Drawing.Image)(resources.GetObject("radioBandwidthCustom.Image")));
			this.radioBandwidthCustom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthCustom.ImageAlign")));
			this.radioBandwidthCustom.ImageIndex = ((int)(resources.GetObject("radioBandwidthCustom.ImageIndex")));
			this.radioBandwidthCustom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioBandwidthCustom.ImeMode")));
			this.radioBandwidthCustom.Location = ((System.Drawing.Point)(resources.GetObject("radioBandwidthCustom.Location")));
			this.radioBandwidthCustom.Name = "radioBandwidthCustom";
			this.radioBandwidthCustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioBandwidthCustom.RightToLeft")));
			this.radioBandwidthCustom.Size = ((System.Drawing.Size)(resources.GetObject("radioBandwidthCustom.Size")));
			this.radioBandwidthCustom.TabIndex = ((int)(resources.GetObject("radioBandwidthCustom.TabIndex")));
			this.radioBandwidthCustom.Text = resources.GetString("radioBandwidthCustom.Text");
			this.radioBandwidthCustom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioBandwidthCustom.TextAlign")));
			this.toolTip.SetToolTip(this.radioBandwidthCustom, resources.GetString("radioBandwidthCustom.ToolTip"));
			this.radioBandwidthCustom.Visible = ((bool)(resources.GetObject("radioBandwidthCustom.Visible")));
			this.radioBandwidthCustom.CheckedChanged += new System.EventHandler(this.radioBandwidth_CheckedChanged);
			// 
			// panelSimpleBandwidth
			// 
			this.panelSimpleBandwidth.AccessibleDescription = resources.GetString("panelSimpleBandwidth.AccessibleDescription");
			this.panelSimpleBandwidth.AccessibleName = resources.GetString("panelSimpleBandwidth.AccessibleName");
			this.panelSimpleBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSimpleBandwidth.Anchor")));
			this.panelSimpleBandwidth.AutoScroll = ((bool)(resources.GetObject("panelSimpleBandwidth.AutoScroll")));
			this.panelSimpleBandwidth.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSimpleBandwidth.AutoScrollMargin")));
			this.panelSimpleBandwidth.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSimpleBandwidth.AutoScrollMinSize")));
			this.panelSimpleBandwidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSimpleBandwidth.BackgroundImage")));
			this.panelSimpleBandwidth.Controls.Add(this.listBandwidths);
			this.panelSimpleBandwidth.Controls.Add(this.labelInternetConnection);
			this.panelSimpleBandwidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSimpleBandwidth.Dock")));
			this.panelSimpleBandwidth.Enabled = ((bool)(resources.GetObject("panelSimpleBandwidth.Enabled")));
			this.panelSimpleBandwidth.Font = ((System.Drawing.Font)(resources.GetObject("panelSimpleBandwidth.Font")));
			this.panelSimpleBandwidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSimpleBandwidth.ImeMode")));
			this.panelSimpleBandwidth.Location = ((System.Drawing.Point)(resources.GetObject("panelSimpleBandwidth.Location")));
			this.panelSimpleBandwidth.Name = "panelSimpleBandwidth";
			this.panelSimpleBandwidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSimpleBandwidth.RightToLeft")));
			this.panelSimpleBandwidth.Size = ((System.Drawing.Size)(resources.GetObject("panelSimpleBandwidth.Size")));
			this.panelSimpleBandwidth.TabIndex = ((int)(resources.GetObject("panelSimpleBandwidth.TabIndex")));
			this.panelSimpleBandwidth.Text = resources.GetString("panelSimpleBandwidth.Text");
			this.toolTip.SetToolTip(this.panelSimpleBandwidth, resources.GetString("panelSimpleBandwidth.ToolTip"));
			this.panelSimpleBandwidth.Visible = ((bool)(resources.GetObject("panelSimpleBandwidth.Visible")));
			// 
			// listBandwidths
			// 
			this.listBandwidths.AccessibleDescription = resources.GetString("listBandwidths.AccessibleDescription");
			this.listBandwidths.AccessibleName = resources.GetString("listBandwidths.AccessibleName");
			this.listBandwidths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBandwidths.Anchor")));
			this.listBandwidths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBandwidths.BackgroundImage")));
			this.listBandwidths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBandwidths.Dock")));
			this.listBandwidths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listBandwidths.Enabled = ((bool)(resources.GetObject("listBandwidths.Enabled")));
			this.listBandwidths.Font = ((System.Drawing.Font)(resources.GetObject("listBandwidths.Font")));
			this.listBandwidths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBandwidths.ImeMode")));
			this.listBandwidths.IntegralHeight = ((bool)(resources.GetObject("listBandwidths.IntegralHeight")));
			this.listBandwidths.ItemHeight = ((int)(resources.GetObject("listBandwidths.ItemHeight")));
			this.listBandwidths.Location = ((System.Drawing.Point)(resources.GetObject("listBandwidths.Location")));
			this.listBandwidths.MaxDropDownItems = ((int)(resources.GetObject("listBandwidths.MaxDropDownItems")));
			this.listBandwidths.MaxLength = ((int)(resources.GetObject("listBandwidths.MaxLength")));
			this.listBandwidths.Name = "listBandwidths";
			this.listBandwidths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBandwidths.RightToLeft")));
			this.listBandwidths.Size = ((System.Drawing.Size)(resources.GetObject("listBandwidths.Size")));
			this.listBandwidths.TabIndex = ((int)(resources.GetObject("listBandwidths.TabIndex")));
			this.listBandwidths.Text = resources.GetString("listBandwidths.Text");
			this.toolTip.SetToolTip(this.listBandwidths, resources.GetString("listBandwidths.ToolTip"));
			this.listBandwidths.Visible = ((bool)(resources.GetObject("listBandwidths.Visible")));
			this.listBandwidths.SelectedIndexChanged += new System.EventHandler(this.listBandwidths_SelectedIndexChanged);
			// 
			// labelInternetConnection
			// 
			this.labelInternetConnection.AccessibleDescription = resources.GetString("labelInternetConnection.AccessibleDescription");
			this.labelInternetConnection.AccessibleName = resources.GetString("labelInternetConnection.AccessibleName");
			this.labelInternetConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInternetConnection.Anchor")));
			this.labelInternetConnection.AutoSize = ((bool)(resources.GetObject("labelInternetConnection.AutoSize")));
			this.labelInternetConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInternetConnection.Dock")));
			this.labelInternetConnection.Enabled = ((bool)(resources.GetObject("labelInternetConnection.Enabled")));
			this.labelInternetConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInternetConnection.Font = ((System.Drawing.Font)(resources.GetObject("labelInternetConnection.Font")));
			this.labelInternetConnection.Image = ((System.Drawing.Image)(resources.GetObject("labelInternetConnection.Image")));
			this.labelInternetConnection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInternetConnection.ImageAlign")));
			this.labelInternetConnection.ImageIndex = ((int)(resources.GetObject("labelInternetConnection.ImageIndex")));
			this.labelInternetConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInternetConnection.ImeMode")));
			this.labelInternetConnection.Location = ((System.Drawing.Point)(resources.GetObject("labelInternetConnection.Location")));
			this.labelInternetConnection.Name = "labelInternetConnection";
			this.labelInternetConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInternetConnection.RightToLeft")));
			this.labelInternetConnection.Size = ((System.Drawing.Size)(resources.GetObject("labelInternetConnection.Size")));
			this.labelInternetConnection.TabIndex = ((int)(resources.GetObject("labelInternetConnection.TabIndex")));
			this.labelInternetConnection.Text = resources.GetString("labelInternetConnection.Text");
			this.labelInternetConnection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInternetConnection.TextAlign")));
			this.toolTip.SetToolTip(this.labelInternetConnection, resources.GetString("labelInternetConnection.ToolTip"));
			this.labelInternetConnection.UseMnemonic = false;
			this.labelInternetConnection.Visible = ((bool)(resources.GetObject("labelInternetConnection.Visible")));
			// 
			// linkResetBandwidth
			// 
			this.linkResetBandwidth.AccessibleDescription = resources.GetString("linkResetBandwidth.AccessibleDescription");
			this.linkResetBandwidth.AccessibleName = resources.GetString("linkResetBandwidth.AccessibleName");
			this.linkResetBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetBandwidth.Anchor")));
			this.linkResetBandwidth.AutoSize = ((bool)(resources.GetObject("linkResetBandwidth.AutoSize")));
			this.linkResetBandwidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetBandwidth.Dock")));
			this.linkResetBandwidth.Enabled = ((bool)(resources.GetObject("linkResetBandwidth.Enabled")));
			this.linkResetBandwidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetBandwidth.Font = ((System.Drawing.Font)(resources.GetObject("linkResetBandwidth.Font")));
			this.linkResetBandwidth.Image = ((System.Drawing.Image)(resources.GetObject("linkResetBandwidth.Image")));
			this.linkResetBandwidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetBandwidth.ImageAlign")));
			this.linkResetBandwidth.ImageIndex = ((int)(resources.GetObject("linkResetBandwidth.ImageIndex")));
			this.linkResetBandwidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetBandwidth.ImeMode")));
			this.linkResetBandwidth.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetBandwidth.LinkArea")));
			this.linkResetBandwidth.Location = ((System.Drawing.Point)(resources.GetObject("linkResetBandwidth.Location")));
			this.linkResetBandwidth.Name = "linkResetBandwidth";
			this.linkResetBandwidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetBandwidth.RightToLeft")));
			this.linkResetBandwidth.Size = ((System.Drawing.Size)(resources.GetObject("linkResetBandwidth.Size")));
			this.linkResetBandwidth.TabIndex = ((int)(resources.GetObject("linkResetBandwidth.TabIndex")));
			this.linkResetBandwidth.TabStop = true;
			this.linkResetBandwidth.Text = resources.GetString("linkResetBandwidth.Text");
			this.linkResetBandwidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetBandwidth.TextAlign")));
			this.toolTip.SetToolTip(this.linkResetBandwidth, resources.GetString("linkResetBandwidth.ToolTip"));
			this.linkResetBandwidth.UseMnemonic = false;
			this.linkResetBandwidth.Visible = ((bool)(resources.GetObject("linkResetBandwidth.Visible")));
			this.linkResetBandwidth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetBandwidth_LinkClicked);
			// 
			// BandwidthConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupBandwidth);
			this.Controls.Add(this.linkResetBandwidth);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "BandwidthConfigurationSheet";
			this.Priority = 2;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Controls.SetChildIndex(this.linkResetBandwidth, 0);
			this.Controls.SetChildIndex(this.groupBandwidth, 0);
			this.groupBandwidth.ResumeLayout(false);
			this.panelCustomBandwidth.ResumeLayout(false);
			this.panelSimpleBandwidth.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Item type bound to the combo box. LoadSettings sets DisplayMember to "Name" and
		/// ValueMember to "Bandwidth" by string, so renaming these properties silently breaks the
		/// binding.
		/// </summary>
		private class BandwidthProfile
		{
			public BandwidthProfile(string name, Bandwidth bandwidth)
			{
				this.name = name;
				this.bandwidth = bandwidth;
			}

			public string Name
			{
				get
				{
					return this.name;
				}
			}

			public Bandwidth Bandwidth
			{
				get
				{
					return this.bandwidth;
				}
			}

			private string name;
			private Bandwidth bandwidth;
		}

		#region ConfigurationSheet members

		public override void LoadSettings()
		{
			Bandwidth bandwidth = Bandwidth.FromBytesPerSeconds(Settings.GetInt32Value("MaxDownloadBandwidth", false), Settings.GetInt32Value("MaxUploadBandwidth", false));

			// Load bandwidth profiles
			bool found = false;
			string[] bandwidthProfiles = Messages.Message[ResPreferences.BandwidthProfiles].Split('|');
			// The message must split into name, download and upload triples, for example
			// "A|512|128|B|1024|256" gives two profiles. Any other field count disables simple
			// mode and leaves the list unbound.
			if (bandwidthProfiles.Length % 3 != 0)
			{
				this.radioBandwidthSimple.Enabled = false;
			}
			else
			{
				ArrayList profileList = new ArrayList();

				for (int i = 0; i < bandwidthProfiles.Length / 3; i++)
				{
					// An entry whose numbers fail int.Parse is dropped without notice, and the
					// remaining profiles are still listed.
					try
					{
						BandwidthProfile profile = new BandwidthProfile(bandwidthProfiles[i*3], Bandwidth.FromKiloBitsPerSeconds(int.Parse(bandwidthProfiles[i*3+1], CultureInfo.CurrentUICulture), int.Parse(bandwidthProfiles[i*3+2], CultureInfo.CurrentUICulture)));
						// Profile values are in kilobits per second, while the stored values are
						// in bytes per second. The comparison relies on Bandwidth's equality
						// operator across that conversion.
						if (profile.Bandwidth == bandwidth)
							found = true;
						profileList.Add(profile);
					}
					catch
					{
						// Do Nothing
					}
				}

				this.listBandwidths.DisplayMember = "Name";
				this.listBandwidths.ValueMember = "Bandwidth";
				// DisplayMember and ValueMember are set before DataSource so the binding picks
				// them up when the list is filled.
				this.listBandwidths.DataSource = profileList;

				// When no profile matches, the last profile is preselected without checking simple
				// mode, so switching to simple mode later still has a selection.
				if (found)
				{
					this.listBandwidths.SelectedValue = bandwidth;
					this.radioBandwidthSimple.Checked = true;
				}
				else
					this.listBandwidths.SelectedIndex = this.listBandwidths.Items.Count - 1;
			}

			// Load other configuration
			if (bandwidth == Bandwidth.Empty)
				this.radioBandwidthNone.Checked = true;
			else if (!found)
			{
				this.radioBandwidthCustom.Checked = true;
				// The custom boxes show kilobytes, not the kilobits used by profiles and the
				// tooltip.
				this.textDownloadBandwidth.Text = bandwidth.KiloBytesPerSecondDownload.ToString(CultureInfo.CurrentUICulture);
				this.textUploadBandwidth.Text = bandwidth.KiloBytesPerSecondUpload.ToString(CultureInfo.CurrentUICulture);
			}

			base.LoadSettings ();
		}

		public override void SaveSettings()
		{
			if (this.radioBandwidthNone.Checked)
			{
				Bandwidth bandwidth = Bandwidth.Empty;
				Settings.SetInt32Value("MaxDownloadBandwidth", bandwidth.BytesPerSecondDownload);
				Settings.SetInt32Value("MaxUploadBandwidth", bandwidth.BytesPerSecondUpload);
			}
			else if (this.radioBandwidthSimple.Checked)
			{
				// `as` yields null when nothing is selected, for example when the list was never
				// bound. In that case both settings are reset instead of written.
				Bandwidth bandwidth = this.listBandwidths.SelectedValue as Bandwidth;
				if (bandwidth != null)
				{
					Settings.SetInt32Value("MaxDownloadBandwidth", bandwidth.BytesPerSecondDownload);
					Settings.SetInt32Value("MaxUploadBandwidth", bandwidth.BytesPerSecondUpload);
				}
				else
				{
					Settings.Reset("MaxDownloadBandwidth");
					Settings.Reset("MaxUploadBandwidth");
				}
			}
			else
			{
				Bandwidth bandwidth = Bandwidth.Empty;
				// An empty box or a number too large for int makes int.Parse throw. The catch
				// leaves Empty in place, so the saved result is no limit.
				try
				{
					int downloadValue = int.Parse(this.textDownloadBandwidth.Text, CultureInfo.CurrentUICulture);
					int uploadValue = int.Parse(this.textUploadBandwidth.Text, CultureInfo.CurrentUICulture);
					bandwidth = Bandwidth.FromKiloBytesPerSeconds(downloadValue, uploadValue);
				}
				catch
				{
					// Do nothing
				}

				Settings.SetInt32Value("MaxDownloadBandwidth", bandwidth.BytesPerSecondDownload);
				Settings.SetInt32Value("MaxUploadBandwidth", bandwidth.BytesPerSecondUpload);
			}

			base.SaveSettings ();
		}

		#endregion

		private void linkResetBandwidth_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The list's current items are matched, not the message. If the list was never bound,
			// Items is empty and the defaults fall through to custom mode.
			Bandwidth bandwidth = Bandwidth.FromBytesPerSeconds(Settings.GetInt32DefaultValue("MaxDownloadBandwidth"), Settings.GetInt32DefaultValue("MaxUploadBandwidth"));
			if (bandwidth == Bandwidth.Empty)
				this.radioBandwidthNone.Checked = true;
			else
			{
				bool found = false;
				foreach (BandwidthProfile profile in this.listBandwidths.Items)
				{
					if (profile.Bandwidth == bandwidth)
					{
						found = true;
						break;
					}
				}

				if (found)
				{
					this.listBandwidths.SelectedValue = bandwidth;
					this.radioBandwidthSimple.Checked = true;
				}
				else
				{
					this.radioBandwidthCustom.Checked = true;
					this.textDownloadBandwidth.Text = bandwidth.KiloBytesPerSecondDownload.ToString(CultureInfo.CurrentUICulture);
					this.textUploadBandwidth.Text = bandwidth.KiloBytesPerSecondUpload.ToString(CultureInfo.CurrentUICulture);
				}
			}

			this.linkResetBandwidth.LinkVisited = true;
		}

		private void radioBandwidth_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each panel follows its own radio button, so the "none" mode disables both panels.
			this.panelSimpleBandwidth.Enabled = this.radioBandwidthSimple.Checked;
			this.panelCustomBandwidth.Enabled = this.radioBandwidthCustom.Checked;
		}

		private void listBandwidths_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			BandwidthProfile profile = this.listBandwidths.SelectedItem as BandwidthProfile;
			if (profile!=null)
			{
				// The tooltip is formatted with the name and kilobit values. Its placeholders must
				// match the localized format string.
				this.toolTip.SetToolTip(this.listBandwidths, string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPreferences.BandwidthTooltip], profile.Name, profile.Bandwidth.KiloBitsPerSecondDownload, profile.Bandwidth.KiloBitsPerSecondUpload));
			}
			else
			{
				this.toolTip.SetToolTip(this.listBandwidths, string.Empty);
			}
		}

		private void IntValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and control keys such as backspace are accepted. Pasted text is not
			// filtered here, so SaveSettings still has to handle parse failures.
			e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
		}
	}
}
