/*
 * Lets the user edit two image settings: a maximum stretch ratio, shown as a whole percentage in a
 * text box, and a thumbnail optimization flag in a check box. LoadSettings fills the controls from
 * Settings and SaveSettings writes them back. The reset link puts default values into the
 * controls, and they are stored only when SaveSettings next runs. The constructor links the sheet
 * to UserInterfaceSectionSheet as its parent category.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlmeLor.Client;
using AlmeLor.Client.Controls.ConfigurationSheets;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	#region ImageQualityConfigurationSheet
	/// <summary>
	/// Configuration sheet dealing with rendering quality
	/// </summary>
	public sealed class ImageQualityConfigurationSheet : ConfigurationSheetBase
	{
		#region Private Variables
		private System.Windows.Forms.GroupBox  groupThumbnails;
		private System.Windows.Forms.CheckBox  checkOptimizeThumbnails;
		private System.Windows.Forms.GroupBox  groupBrowsing;
		/// <summary>
		/// Holds the ratio times 100 as a whole number, so "150" means a ratio of 1.5;
		/// IntValidation_KeyPress filters what can be typed here.
		/// </summary>
		private System.Windows.Forms.TextBox   textMaximumStretch;
		private System.Windows.Forms.Label     labelMaximumStretch2;
		private System.Windows.Forms.Label     labelMaximumStretch1;
		private System.Windows.Forms.LinkLabel linkResetImageQuality;
		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region ImageQualityConfigurationSheet - Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageQualityConfigurationSheet"/> class.
		/// </summary>
		public ImageQualityConfigurationSheet() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Connect to the "UI" category
			ParentCategory = typeof(UserInterfaceSectionSheet);

			// Update the "Reset" label to make it look like a link
			AlmeLor.Client.Helpers.UIHelper.SetLinkArea(linkResetImageQuality);
		}
		#endregion
		#region LoadSettings
		/// <summary>
		/// Loads all <see cref="Settings"/> to controls on the page.
		/// </summary>
		///
		public override void LoadSettings()
		{
			// The stored ratio becomes the nearest whole percentage: 1.5 shows as "150", while a
			// ratio such as 1.255 shows a rounded whole number, so a fractional percentage is
			// lost after a load and save.
			textMaximumStretch.Text      = ((int)Math.Round(Settings.GetDoubleValue("MaximumStretchRatio", false) * 100)).ToString(System.Globalization.CultureInfo.CurrentUICulture);
			checkOptimizeThumbnails.Checked = Settings.GetBoolValue("OptimizeThumbnails", false);
			base.LoadSettings();
		}
		#endregion
		#region SaveSettings
		/// <summary>
		/// Saves all controls on the page to their respective <see cref="Settings"/>.
		/// </summary>
		public override void SaveSettings()
		{
			try
			{
				// "150" is stored as 150 / 100.0 = 1.5. Dividing by 100.0 rather than 100 keeps
				// the fraction, because integer division would give 1.
				Settings.SetDoubleValue("MaximumStretchRatio", (int.Parse(textMaximumStretch.Text, System.Globalization.CultureInfo.CurrentUICulture) / 100.0));
			}
			catch (Exception)
			{
				// Text that int.Parse rejects, such as an empty box or a number too large for an
				// int, puts the stored ratio back to its default.
				Settings.Reset("MaximumStretchRatio");
			}
			Settings.SetBoolValue("OptimizeThumbnails", checkOptimizeThumbnails.Checked);
			base.SaveSettings();
		}
		#endregion
		#region IntValidation_KeyPress
		/// <summary>
		/// Validates the <see cref="TextBox"/> to only allow numbers.
		/// </summary>
		/// <param name="sender">The object causing the event.</param>
		/// <param name="e">Arguments associated with the event.</param>
		private void IntValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allow all numbers and control keys
			e.Handled = (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar));
		}
		#endregion
		#region linkResetImageQuality_LinkClicked
		/// <summary>
		/// Invoked when the user clicks the "reset" link.
		/// </summary>
		/// <param name="sender">The object causing the event.</param>
		/// <param name="e">Arguments associated with the event.</param>
		private void linkResetImageQuality_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Uses the same percentage conversion as LoadSettings, but on the default value, so a
			// default ratio of 1.5 shows as "150".
			textMaximumStretch.Text      = ((int)Math.Round(Settings.GetDoubleDefaultValue("MaximumStretchRatio") * 100)).ToString(System.Globalization.CultureInfo.CurrentUICulture);
			checkOptimizeThumbnails.Checked = Settings.GetBoolDefaultValue("OptimizeThumbnails");
			// Only changes how the link looks.
			linkResetImageQuality.LinkVisited = true;
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// Releases the container's components only on an explicit dispose and not from a
			// finalizer, then lets the base class clean up.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion
		#region Boilerplate Code
		#region Designer Code
		/// <summary>
		/// Reads nearly all captions, positions, sizes and flags from resources keyed by control
		/// name, so layout changes belong in the resource file. It also connects the key filter and
		/// the reset link handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageQualityConfigurationSheet));
			this.groupThumbnails = new System.Windows.Forms.GroupBox();
			this.checkOptimizeThumbnails = new System.Windows.Forms.CheckBox();
			this.groupBrowsing = new System.Windows.Forms.GroupBox();
			this.textMaximumStretch = new System.Windows.Forms.TextBox();
			this.labelMaximumStretch2 = new System.Windows.Forms.Label();
			this.labelMaximumStretch1 = new System.Windows.Forms.Label();
			this.linkResetImageQuality = new System.Windows.Forms.LinkLabel();
			this.groupThumbnails.SuspendLayout();
			this.groupBrowsing.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupThumbnails
			// 
			this.groupThumbnails.AccessibleDescription = resources.GetString("groupThumbnails.AccessibleDescription");
			this.groupThumbnails.AccessibleName = resources.GetString("groupThumbnails.AccessibleName");
			this.groupThumbnails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupThumbnails.Anchor")));
			this.groupThumbnails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupThumbnails.BackgroundImage")));
			this.groupThumbnails.Controls.Add(this.checkOptimizeThumbnails);
			this.groupThumbnails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupThumbnails.Dock")));
			this.groupThumbnails.Enabled = ((bool)(resources.GetObject("groupThumbnails.Enabled")));
			this.groupThumbnails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupThumbnails.Font = ((System.Drawing.Font)(resources.GetObject("groupThumbnails.Font")));
			this.groupThumbnails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupThumbnails.ImeMode")));
			this.groupThumbnails.Location = ((System.Drawing.Point)(resources.GetObject("groupThumbnails.Location")));
			this.groupThumbnails.Name = "groupThumbnails";
			this.groupThumbnails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupThumbnails.RightToLeft")));
			this.groupThumbnails.Size = ((System.Drawing.Size)(resources.GetObject("groupThumbnails.Size")));
			this.groupThumbnails.TabIndex = ((int)(resources.GetObject("groupThumbnails.TabIndex")));
			this.groupThumbnails.TabStop = false;
			this.groupThumbnails.Text = resources.GetString("groupThumbnails.Text");
			this.groupThumbnails.Visible = ((bool)(resources.GetObject("groupThumbnails.Visible")));
			// 
			// checkOptimizeThumbnails
			// 
			this.checkOptimizeThumbnails.AccessibleDescription = resources.GetString("checkOptimizeThumbnails.AccessibleDescription");
			this.checkOptimizeThumbnails.AccessibleName = resources.GetString("checkOptimizeThumbnails.AccessibleName");
			this.checkOptimizeThumbnails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkOptimizeThumbnails.Anchor")));
			this.checkOptimizeThumbnails.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkOptimizeThumbnails.Appearance")));
			this.checkOptimizeThumbnails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkOptimizeThumbnails.BackgroundImage")));
			this.checkOptimizeThumbnails.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOptimizeThumbnails.CheckAlign")));
			this.checkOptimizeThumbnails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkOptimizeThumbnails.Dock")));
			this.checkOptimizeThumbnails.Enabled = ((bool)(resources.GetObject("checkOptimizeThumbnails.Enabled")));
			this.checkOptimizeThumbnails.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkOptimizeThumbnails.FlatStyle")));
			this.checkOptimizeThumbnails.Font = ((System.Drawing.Font)(resources.GetObject("checkOptimizeThumbnails.Font")));
			this.checkOptimizeThumbnails.Image = ((System.Drawing.Image)(resources.GetObject("checkOptimizeThumbnails.Image")));
			this.checkOptimizeThumbnails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOptimizeThumbnails.ImageAlign")));
			this.checkOptimizeThumbnails.ImageIndex = ((int)(resources.GetObject("checkOptimizeThumbnails.ImageIndex")));
			this.checkOptimizeThumbnails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkOptimizeThumbnails.ImeMode")));
			this.checkOptimizeThumbnails.Location = ((System.Drawing.Point)(resources.GetObject("checkOptimizeThumbnails.Location")));
			this.checkOptimizeThumbnails.Name = "checkOptimizeThumbnails";
			this.checkOptimizeThumbnails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkOptimizeThumbnails.RightToLeft")));
			this.checkOptimizeThumbnails.Size = ((System.Drawing.Size)(resources.GetObject("checkOptimizeThumbnails.Size")));
			this.checkOptimizeThumbnails.TabIndex = ((int)(resources.GetObject("checkOptimizeThumbnails.TabIndex")));
			this.checkOptimizeThumbnails.Text = resources.GetString("checkOptimizeThumbnails.Text");
			this.checkOptimizeThumbnails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOptimizeThumbnails.TextAlign")));
			this.checkOptimizeThumbnails.Visible = ((bool)(resources.GetObject("checkOptimizeThumbnails.Visible")));
			// 
			// groupBrowsing
			// 
			this.groupBrowsing.AccessibleDescription = resources.GetString("groupBrowsing.AccessibleDescription");
			this.groupBrowsing.AccessibleName = resources.GetString("groupBrowsing.AccessibleName");
			this.groupBrowsing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBrowsing.Anchor")));
			this.groupBrowsing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBrowsing.BackgroundImage")));
			this.groupBrowsing.Controls.Add(this.textMaximumStretch);
			this.groupBrowsing.Controls.Add(this.labelMaximumStretch2);
			this.groupBrowsing.Controls.Add(this.labelMaximumStretch1);
			this.groupBrowsing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBrowsing.Dock")));
			this.groupBrowsing.Enabled = ((bool)(resources.GetObject("groupBrowsing.Enabled")));
			this.groupBrowsing.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBrowsing.Font = ((System.Drawing.Font)(resources.GetObject("groupBrowsing.Font")));
			this.groupBrowsing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBrowsing.ImeMode")));
			this.groupBrowsing.Location = ((System.Drawing.Point)(resources.GetObject("groupBrowsing.Location")));
			this.groupBrowsing.Name = "groupBrowsing";
			this.groupBrowsing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBrowsing.RightToLeft")));
			this.groupBrowsing.Size = ((System.Drawing.Size)(resources.GetObject("groupBrowsing.Size")));
			this.groupBrowsing.TabIndex = ((int)(resources.GetObject("groupBrowsing.TabIndex")));
			this.groupBrowsing.TabStop = false;
			this.groupBrowsing.Text = resources.GetString("groupBrowsing.Text");
			this.groupBrowsing.Visible = ((bool)(resources.GetObject("groupBrowsing.Visible")));
			// 
			// textMaximumStretch
			// 
			this.textMaximumStretch.AccessibleDescription = resources.GetString("textMaximumStretch.AccessibleDescription");
			this.textMaximumStretch.AccessibleName = resources.GetString("textMaximumStretch.AccessibleName");
			this.textMaximumStretch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textMaximumStretch.Anchor")));
			this.textMaximumStretch.AutoSize = ((bool)(resources.GetObject("textMaximumStretch.AutoSize")));
			this.textMaximumStretch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textMaximumStretch.BackgroundImage")));
			this.textMaximumStretch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textMaximumStretch.Dock")));
			this.textMaximumStretch.Enabled = ((bool)(resources.GetObject("textMaximumStretch.Enabled")));
			this.textMaximumStretch.Font = ((System.Drawing.Font)(resources.GetObject("textMaximumStretch.Font")));
			this.textMaximumStretch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textMaximumStretch.ImeMode")));
			this.textMaximumStretch.Location = ((System.Drawing.Point)(resources.GetObject("textMaximumStretch.Location")));
			this.textMaximumStretch.MaxLength = ((int)(resources.GetObject("textMaximumStretch.MaxLength")));
			this.textMaximumStretch.Multiline = ((bool)(resources.GetObject("textMaximumStretch.Multiline")));
			this.textMaximumStretch.Name = "textMaximumStretch";
			this.textMaximumStretch.PasswordChar = ((char)(resources.GetObject("textMaximumStretch.PasswordChar")));
			this.textMaximumStretch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textMaximumStretch.RightToLeft")));
			this.textMaximumStretch.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textMaximumStretch.ScrollBars")));
			this.textMaximumStretch.Size = ((System.Drawing.Size)(resources.GetObject("textMaximumStretch.Size")));
			this.textMaximumStretch.TabIndex = ((int)(resources.GetObject("textMaximumStretch.TabIndex")));
			this.textMaximumStretch.Text = resources.GetString("textMaximumStretch.Text");
			this.textMaximumStretch.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textMaximumStretch.TextAlign")));
			this.textMaximumStretch.Visible = ((bool)(resources.GetObject("textMaximumStretch.Visible")));
			this.textMaximumStretch.WordWrap = ((bool)(resources.GetObject("textMaximumStretch.WordWrap")));
			this.textMaximumStretch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// labelMaximumStretch2
			// 
			this.labelMaximumStretch2.AccessibleDescription = resources.GetString("labelMaximumStretch2.AccessibleDescription");
			this.labelMaximumStretch2.AccessibleName = resources.GetString("labelMaximumStretch2.AccessibleName");
			this.labelMaximumStretch2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMaximumStretch2.Anchor")));
			this.labelMaximumStretch2.AutoSize = ((bool)(resources.GetObject("labelMaximumStretch2.AutoSize")));
			this.labelMaximumStretch2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMaximumStretch2.Dock")));
			this.labelMaximumStretch2.Enabled = ((bool)(resources.GetObject("labelMaximumStretch2.Enabled")));
			this.labelMaximumStretch2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMaximumStretch2.Font = ((System.Drawing.Font)(resources.GetObject("labelMaximumStretch2.Font")));
			this.labelMaximumStretch2.Image = ((System.Drawing.Image)(resources.GetObject("labelMaximumStretch2.Image")));
			this.labelMaximumStretch2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaximumStretch2.ImageAlign")));
			this.labelMaximumStretch2.ImageIndex = ((int)(resources.GetObject("labelMaximumStretch2.ImageIndex")));
			this.labelMaximumStretch2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMaximumStretch2.ImeMode")));
			this.labelMaximumStretch2.Location = ((System.Drawing.Point)(resources.GetObject("labelMaximumStretch2.Location")));
			this.labelMaximumStretch2.Name = "labelMaximumStretch2";
			this.labelMaximumStretch2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMaximumStretch2.RightToLeft")));
			this.labelMaximumStretch2.Size = ((System.Drawing.Size)(resources.GetObject("labelMaximumStretch2.Size")));
			this.labelMaximumStretch2.TabIndex = ((int)(resources.GetObject("labelMaximumStretch2.TabIndex")));
			this.labelMaximumStretch2.Text = resources.GetString("labelMaximumStretch2.Text");
			this.labelMaximumStretch2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaximumStretch2.TextAlign")));
			this.labelMaximumStretch2.Visible = ((bool)(resources.GetObject("labelMaximumStretch2.Visible")));
			this.labelMaximumStretch2.UseMnemonic = false;
			// 
			// labelMaximumStretch1
			// 
			this.labelMaximumStretch1.AccessibleDescription = resources.GetString("labelMaximumStretch1.AccessibleDescription");
			this.labelMaximumStretch1.AccessibleName = resources.GetString("labelMaximumStretch1.AccessibleName");
			this.labelMaximumStretch1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMaximumStretch1.Anchor")));
			this.labelMaximumStretch1.AutoSize = ((bool)(resources.GetObject("labelMaximumStretch1.AutoSize")));
			this.labelMaximumStretch1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMaximumStretch1.Dock")));
			this.labelMaximumStretch1.Enabled = ((bool)(resources.GetObject("labelMaximumStretch1.Enabled")));
			this.labelMaximumStretch1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMaximumStretch1.Font = ((System.Drawing.Font)(resources.GetObject("labelMaximumStretch1.Font")));
			this.labelMaximumStretch1.Image = ((System.Drawing.Image)(resources.GetObject("labelMaximumStretch1.Image")));
			this.labelMaximumStretch1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaximumStretch1.ImageAlign")));
			this.labelMaximumStretch1.ImageIndex = ((int)(resources.GetObject("labelMaximumStretch1.ImageIndex")));
			this.labelMaximumStretch1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMaximumStretch1.ImeMode")));
			this.labelMaximumStretch1.Location = ((System.Drawing.Point)(resources.GetObject("labelMaximumStretch1.Location")));
			this.labelMaximumStretch1.Name = "labelMaximumStretch1";
			this.labelMaximumStretch1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMaximumStretch1.RightToLeft")));
			this.labelMaximumStretch1.Size = ((System.Drawing.Size)(resources.GetObject("labelMaximumStretch1.Size")));
			this.labelMaximumStretch1.TabIndex = ((int)(resources.GetObject("labelMaximumStretch1.TabIndex")));
			this.labelMaximumStretch1.Text = resources.GetString("labelMaximumStretch1.Text");
			this.labelMaximumStretch1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaximumStretch1.TextAlign")));
			this.labelMaximumStretch1.Visible = ((bool)(resources.GetObject("labelMaximumStretch1.Visible")));
			this.labelMaximumStretch1.UseMnemonic = false;
			// 
			// linkResetImageQuality
			// 
			this.linkResetImageQuality.AccessibleDescription = resources.GetString("linkResetImageQuality.AccessibleDescription");
			this.linkResetImageQuality.AccessibleName = resources.GetString("linkResetImageQuality.AccessibleName");
			this.linkResetImageQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetImageQuality.Anchor")));
			this.linkResetImageQuality.AutoSize = ((bool)(resources.GetObject("linkResetImageQuality.AutoSize")));
			this.linkResetImageQuality.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetImageQuality.Dock")));
			this.linkResetImageQuality.Enabled = ((bool)(resources.GetObject("linkResetImageQuality.Enabled")));
			this.linkResetImageQuality.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetImageQuality.Font = ((System.Drawing.Font)(resources.GetObject("linkResetImageQuality.Font")));
			this.linkResetImageQuality.Image = ((System.Drawing.Image)(resources.GetObject("linkResetImageQuality.Image")));
			this.linkResetImageQuality.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetImageQuality.ImageAlign")));
			this.linkResetImageQuality.ImageIndex = ((int)(resources.GetObject("linkResetImageQuality.ImageIndex")));
			this.linkResetImageQuality.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetImageQuality.ImeMode")));
			this.linkResetImageQuality.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetImageQuality.LinkArea")));
			this.linkResetImageQuality.Location = ((System.Drawing.Point)(resources.GetObject("linkResetImageQuality.Location")));
			this.linkResetImageQuality.Name = "linkResetImageQuality";
			this.linkResetImageQuality.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetImageQuality.RightToLeft")));
			this.linkResetImageQuality.Size = ((System.Drawing.Size)(resources.GetObject("linkResetImageQuality.Size")));
			this.linkResetImageQuality.TabIndex = ((int)(resources.GetObject("linkResetImageQuality.TabIndex")));
			this.linkResetImageQuality.TabStop = true;
			this.linkResetImageQuality.Text = resources.GetString("linkResetImageQuality.Text");
			this.linkResetImageQuality.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetImageQuality.TextAlign")));
			this.linkResetImageQuality.Visible = ((bool)(resources.GetObject("linkResetImageQuality.Visible")));
			this.linkResetImageQuality.UseMnemonic = false;
			this.linkResetImageQuality.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetImageQuality_LinkClicked);
			// 
			// ImageQualityConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupThumbnails);
			this.Controls.Add(this.groupBrowsing);
			this.Controls.Add(this.linkResetImageQuality);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ImageQualityConfigurationSheet";
			this.Priority = 5;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.linkResetImageQuality, 0);
			this.Controls.SetChildIndex(this.groupBrowsing, 0);
			this.Controls.SetChildIndex(this.groupThumbnails, 0);
			this.groupThumbnails.ResumeLayout(false);
			this.groupBrowsing.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
	#endregion
}
