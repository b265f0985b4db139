/*
 * Moves raw-decoder options between a shared Settings store and WinForms controls. LoadSettings
 * fills the controls from stored values, and SaveSettings parses them back, falling back to a
 * default or a Reset when text won't parse. The reset link fills the controls with defaults but
 * stores nothing until SaveSettings runs. Key-press handlers limit what can be typed into the
 * numeric boxes, and a second link opens a bad-pixel editor on a fixed file path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using Gardatra.Drawing;

using AlmeLor;
using AlmeLor.Configuration;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Sheet for configuring a Raw image decoder.
	/// </summary>
	public sealed class RawConfigurationSheet : ConfigurationSheetBase
	{
		LinkLabel		linkReset;
		GroupBox		groupRawProcessing;
		Label			whiteBalanceLabel;
		ComboBox		whiteBalanceList;
		ComboBox		qualityList;
		Label			qualityLabel;
		Label			redLabel;
		Label			brightnessLabel;
		Label			blueLabel;
		TextBox			redText;
		TextBox			blueText;
		TextBox			brightnessText;
		Label			redPercentLabel;
		Label			bluePercentLabel;
		Label			brightnessPercentLabel;
		CheckBox		clipColorCheck;
		CheckBox		convertColorCheck;
		CheckBox		interpolateRggbCheck;
		TextBox			gammaText;
		Label			gammaLabel;
		LinkLabel		badPixelsLink;
		CheckBox		useNoiseReductionCheck;
		private System.ComponentModel.IContainer components = null;

		//--------------------------------------------------------------------
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public RawConfigurationSheet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			ParentCategory = typeof(SharingSectionSheet);

			// Runs after InitializeComponent, which creates both link labels these calls act on.
			UIHelper.SetLinkArea(linkReset);
			UIHelper.SetLinkArea(badPixelsLink);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion Constructor

		//--------------------------------------------------------------------
		#region Public

		/// <summary>
		/// Load settings in controls.
		/// </summary>
		public override void LoadSettings()
		{
			// The stored quality is one below the list index, so a stored -1 selects the first of
			// the seven entries and a stored 5 selects the last. A stored value above 5 gives an
			// index past the end, which the ComboBox rejects with an exception.
			qualityList.SelectedIndex = Settings.GetInt32Value("RawQuality", false) + 1;
			// White balance is stored as the list index itself, 0 to 2 for the three entries.
			whiteBalanceList.SelectedIndex = Settings.GetInt32Value("RawWhiteBalance", false);
			// Shown with two decimals in the UI culture, so 2.2 appears as "2.20", or as "2,20"
			// where the separator is a comma.
			gammaText.Text = string.Format(CultureInfo.CurrentUICulture, "{0:#0.00}", Settings.GetDoubleValue("RawGamma", false));
			// Multipliers are stored as fractions and shown as whole percentages, rounded to the
			// nearest whole number: 1.257 shows as 126.
			redText.Text = ((int)Math.Round(Settings.GetDoubleValue("RawRedMultiplier", false) * 100)).ToString();
			blueText.Text = ((int)Math.Round(Settings.GetDoubleValue("RawBlueMultiplier", false) * 100)).ToString();
			brightnessText.Text = ((int)Math.Round(Settings.GetDoubleValue("RawBrightnessMultiplier", false) * 100)).ToString();
			clipColorCheck.Checked = Settings.GetBoolValue("RawClipColors", false);
			convertColorCheck.Checked = Settings.GetBoolValue("RawConvertColors", false);
			interpolateRggbCheck.Checked = Settings.GetBoolValue("RawInterpolateRggb", false);
			useNoiseReductionCheck.Checked = Settings.GetBoolValue("RawUseNoiseReduction", false);

			base.LoadSettings();
		}

		/// <summary>
		/// Save settings from controls.
		/// </summary>
		public override void SaveSettings()
		{
			// Reverses the offset used when loading: index 0 saves -1, and index 6 saves 5.
			Settings.SetInt32Value("RawQuality", qualityList.SelectedIndex - 1);
			Settings.SetInt32Value("RawWhiteBalance", whiteBalanceList.SelectedIndex);
			
			double gammaValue;
			// The text is tried in the UI culture first, then in the invariant culture. If both
			// throw, the stored default is used, so an empty box saves the default gamma instead
			// of failing the save.
			try
			{
				gammaValue = double.Parse(gammaText.Text, CultureInfo.CurrentUICulture.NumberFormat);
			}
			catch
			{
				try
				{
					gammaValue = double.Parse(gammaText.Text, CultureInfo.InvariantCulture.NumberFormat);
				}
				catch
				{
					gammaValue = Settings.GetDoubleDefaultValue("RawGamma");
				}
			}
			Settings.SetDoubleValue("RawGamma", gammaValue);

			try
			{
				// The percent text is divided by 100.0, so 126 saves 1.26. int.Parse throws on
				// empty or too-large text, and the catch then resets the key instead of keeping
				// the earlier value.
				Settings.SetDoubleValue("RawRedMultiplier", (int.Parse(redText.Text) / 100.0));
			}
			catch
			{
				Settings.Reset("RawRedMultiplier");
			}

			try
			{
				Settings.SetDoubleValue("RawBlueMultiplier", (int.Parse(blueText.Text) / 100.0));
			}
			catch
			{
				Settings.Reset("RawBlueMultiplier");
			}

			try
			{
				Settings.SetDoubleValue("RawBrightnessMultiplier", (int.Parse(brightnessText.Text) / 100.0));
			}
			catch
			{
				Settings.Reset("RawBrightnessMultiplier");
			}
		
			Settings.SetBoolValue("RawClipColors", clipColorCheck.Checked);
			Settings.SetBoolValue("RawConvertColors", convertColorCheck.Checked);
			Settings.SetBoolValue("RawInterpolateRggb", interpolateRggbCheck.Checked);
			Settings.SetBoolValue("RawUseNoiseReduction", useNoiseReductionCheck.Checked);

			base.SaveSettings();
		}

		#endregion Public

		//--------------------------------------------------------------------
		#region Private

		/// <summary>
		/// Reset all values to their default.
		/// </summary>
		private void linkReset_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Only the controls change here; the defaults are stored when SaveSettings next runs.
			// The multipliers are truncated, not rounded as in LoadSettings, so a default of 1.257
			// shows as 125 here but as 126 after a load.
			qualityList.SelectedIndex = Settings.GetInt32DefaultValue("RawQuality") + 1;
			whiteBalanceList.SelectedIndex = Settings.GetInt32DefaultValue("RawWhiteBalance");
			gammaText.Text = string.Format(CultureInfo.CurrentUICulture, "{0:#0.00}", Settings.GetDoubleDefaultValue("RawGamma"));
			redText.Text = ((int)(Settings.GetDoubleDefaultValue("RawRedMultiplier") * 100)).ToString();
			blueText.Text = ((int)(Settings.GetDoubleDefaultValue("RawBlueMultiplier") * 100)).ToString();
			brightnessText.Text = ((int)(Settings.GetDoubleDefaultValue("RawBrightnessMultiplier") * 100)).ToString();
			clipColorCheck.Checked = Settings.GetBoolDefaultValue("RawClipColors");
			convertColorCheck.Checked = Settings.GetBoolDefaultValue("RawConvertColors");
			interpolateRggbCheck.Checked = Settings.GetBoolDefaultValue("RawInterpolateRggb");
			useNoiseReductionCheck.Checked = Settings.GetBoolDefaultValue("RawUseNoiseReduction");
			
			// Marks the link as visited so it displays as already clicked.
			linkReset.LinkVisited = true;
		}

		/// <summary>
		/// Validate that key entered is correct.
		/// </summary>
		private void DoubleValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allows digits, control keys such as Backspace, and the decimal separator of either
			// the UI or the invariant culture. Setting Handled to true discards any other key,
			// which lets both separators that SaveSettings accepts be typed.
			e.Handled = (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && (CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator != e.KeyChar.ToString()) && (CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator != e.KeyChar.ToString()));
		}

		/// <summary>
		/// Validate that key entered is correct.
		/// </summary>
		private void IntValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allows only digits and control keys, so a sign or a separator can't be typed and the
			// multiplier text stays a whole number.
			e.Handled = (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar));
		}

		private void badPixelsLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The editor opens modally with this sheet as owner, and the using block disposes it
			// once the dialog closes.
			using(BadPixelsEditorForm editor = new BadPixelsEditorForm(Constants.RawBadPixelsFilePath))
				editor.ShowDialog(this);
			
			badPixelsLink.LinkVisited = true;
		}

		#endregion Private

		//--------------------------------------------------------------------
		#region Designer Generated Code
		/// <summary>
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlmeLor.Client.Controls.ConfigurationSheets.RawConfigurationSheet));
			this.groupRawProcessing = new System.Windows.Forms.GroupBox();
			this.gammaText = new System.Windows.Forms.TextBox();
			this.gammaLabel = new System.Windows.Forms.Label();
			this.interpolateRggbCheck = new System.Windows.Forms.CheckBox();
			this.convertColorCheck = new System.Windows.Forms.CheckBox();
			this.clipColorCheck = new System.Windows.Forms.CheckBox();
			this.redPercentLabel = new System.Windows.Forms.Label();
			this.brightnessText = new System.Windows.Forms.TextBox();
			this.blueText = new System.Windows.Forms.TextBox();
			this.redText = new System.Windows.Forms.TextBox();
			this.blueLabel = new System.Windows.Forms.Label();
			this.brightnessLabel = new System.Windows.Forms.Label();
			this.redLabel = new System.Windows.Forms.Label();
			this.qualityList = new System.Windows.Forms.ComboBox();
			this.qualityLabel = new System.Windows.Forms.Label();
			this.whiteBalanceList = new System.Windows.Forms.ComboBox();
			this.whiteBalanceLabel = new System.Windows.Forms.Label();
			this.bluePercentLabel = new System.Windows.Forms.Label();
			this.brightnessPercentLabel = new System.Windows.Forms.Label();
			this.useNoiseReductionCheck = new System.Windows.Forms.CheckBox();
			this.linkReset = new System.Windows.Forms.LinkLabel();
			this.badPixelsLink = new System.Windows.Forms.LinkLabel();
			this.groupRawProcessing.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupRawProcessing
			// 
			this.groupRawProcessing.AccessibleDescription = resources.GetString("groupRawProcessing.AccessibleDescription");
			this.groupRawProcessing.AccessibleName = resources.GetString("groupRawProcessing.AccessibleName");
			this.groupRawProcessing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupRawProcessing.Anchor")));
			this.groupRawProcessing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupRawProcessing.BackgroundImage")));
			this.groupRawProcessing.Controls.Add(this.gammaText);
			this.groupRawProcessing.Controls.Add(this.gammaLabel);
			this.groupRawProcessing.Controls.Add(this.interpolateRggbCheck);
			this.groupRawProcessing.Controls.Add(this.convertColorCheck);
			this.groupRawProcessing.Controls.Add(this.clipColorCheck);
			this.groupRawProcessing.Controls.Add(this.redPercentLabel);
			this.groupRawProcessing.Controls.Add(this.brightnessText);
			this.groupRawProcessing.Controls.Add(this.blueText);
			this.groupRawProcessing.Controls.Add(this.redText);
			this.groupRawProcessing.Controls.Add(this.blueLabel);
			this.groupRawProcessing.Controls.Add(this.brightnessLabel);
			this.groupRawProcessing.Controls.Add(this.redLabel);
			this.groupRawProcessing.Controls.Add(this.qualityList);
			this.groupRawProcessing.Controls.Add(this.qualityLabel);
			this.groupRawProcessing.Controls.Add(this.whiteBalanceList);
			this.groupRawProcessing.Controls.Add(this.whiteBalanceLabel);
			this.groupRawProcessing.Controls.Add(this.bluePercentLabel);
			this.groupRawProcessing.Controls.Add(this.brightnessPercentLabel);
			this.groupRawProcessing.Controls.Add(this.useNoiseReductionCheck);
			this.groupRawProcessing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupRawProcessing.Dock")));
			this.groupRawProcessing.Enabled = ((bool)(resources.GetObject("groupRawProcessing.Enabled")));
			this.groupRawProcessing.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupRawProcessing.Font = ((System.Drawing.Font)(resources.GetObject("groupRawProcessing.Font")));
			this.groupRawProcessing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupRawProcessing.ImeMode")));
			this.groupRawProcessing.Location = ((System.Drawing.Point)(resources.GetObject("groupRawProcessing.Location")));
			this.groupRawProcessing.Name = "groupRawProcessing";
			this.groupRawProcessing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupRawProcessing.RightToLeft")));
			this.groupRawProcessing.Size = ((System.Drawing.Size)(resources.GetObject("groupRawProcessing.Size")));
			this.groupRawProcessing.TabIndex = ((int)(resources.GetObject("groupRawProcessing.TabIndex")));
			this.groupRawProcessing.TabStop = false;
			this.groupRawProcessing.Text = resources.GetString("groupRawProcessing.Text");
			this.groupRawProcessing.Visible = ((bool)(resources.GetObject("groupRawProcessing.Visible")));
			// 
			// gammaText
			// 
			this.gammaText.AccessibleDescription = resources.GetString("gammaText.AccessibleDescription");
			this.gammaText.AccessibleName = resources.GetString("gammaText.AccessibleName");
			this.gammaText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gammaText.Anchor")));
			this.gammaText.AutoSize = ((bool)(resources.GetObject("gammaText.AutoSize")));
			this.gammaText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gammaText.BackgroundImage")));
			this.gammaText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gammaText.Dock")));
			this.gammaText.Enabled = ((bool)(resources.GetObject("gammaText.Enabled")));
			this.gammaText.Font = ((System.Drawing.Font)(resources.GetObject("gammaText.Font")));
			this.gammaText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gammaText.ImeMode")));
			this.gammaText.Location = ((System.Drawing.Point)(resources.GetObject("gammaText.Location")));
			this.gammaText.MaxLength = ((int)(resources.GetObject("gammaText.MaxLength")));
			this.gammaText.Multiline = ((bool)(resources.GetObject("gammaText.Multiline")));
			this.gammaText.Name = "gammaText";
			this.gammaText.PasswordChar = ((char)(resources.GetObject("gammaText.PasswordChar")));
			this.gammaText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gammaText.RightToLeft")));
			this.gammaText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("gammaText.ScrollBars")));
			this.gammaText.Size = ((System.Drawing.Size)(resources.GetObject("gammaText.Size")));
			this.gammaText.TabIndex = ((int)(resources.GetObject("gammaText.TabIndex")));
			this.gammaText.Text = resources.GetString("gammaText.Text");
			this.gammaText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("gammaText.TextAlign")));
			this.gammaText.Visible = ((bool)(resources.GetObject("gammaText.Visible")));
			this.gammaText.WordWrap = ((bool)(resources.GetObject("gammaText.WordWrap")));
			this.gammaText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoubleValidation_KeyPress);
			// 
			// gammaLabel
			// 
			this.gammaLabel.AccessibleDescription = resources.GetString("gammaLabel.AccessibleDescription");
			this.gammaLabel.AccessibleName = resources.GetString("gammaLabel.AccessibleName");
			this.gammaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gammaLabel.Anchor")));
			this.gammaLabel.AutoSize = ((bool)(resources.GetObject("gammaLabel.AutoSize")));
			this.gammaLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gammaLabel.Dock")));
			this.gammaLabel.Enabled = ((bool)(resources.GetObject("gammaLabel.Enabled")));
			this.gammaLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gammaLabel.Font = ((System.Drawing.Font)(resources.GetObject("gammaLabel.Font")));
			this.gammaLabel.Image = ((System.Drawing.Image)(resources.GetObject("gammaLabel.Image")));
			this.gammaLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gammaLabel.ImageAlign")));
			this.gammaLabel.ImageIndex = ((int)(resources.GetObject("gammaLabel.ImageIndex")));
			this.gammaLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gammaLabel.ImeMode")));
			this.gammaLabel.Location = ((System.Drawing.Point)(resources.GetObject("gammaLabel.Location")));
			this.gammaLabel.Name = "gammaLabel";
			this.gammaLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gammaLabel.RightToLeft")));
			this.gammaLabel.Size = ((System.Drawing.Size)(resources.GetObject("gammaLabel.Size")));
			this.gammaLabel.TabIndex = ((int)(resources.GetObject("gammaLabel.TabIndex")));
			this.gammaLabel.Text = resources.GetString("gammaLabel.Text");
			this.gammaLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gammaLabel.TextAlign")));
			this.gammaLabel.UseMnemonic = false;
			this.gammaLabel.Visible = ((bool)(resources.GetObject("gammaLabel.Visible")));
			// 
			// interpolateRggbCheck
			// 
			this.interpolateRggbCheck.AccessibleDescription = resources.GetString("interpolateRggbCheck.AccessibleDescription");
			this.interpolateRggbCheck.AccessibleName = resources.GetString("interpolateRggbCheck.AccessibleName");
			this.interpolateRggbCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("interpolateRggbCheck.Anchor")));
			this.interpolateRggbCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("interpolateRggbCheck.Appearance")));
			this.interpolateRggbCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("interpolateRggbCheck.BackgroundImage")));
			this.interpolateRggbCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("interpolateRggbCheck.CheckAlign")));
			this.interpolateRggbCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("interpolateRggbCheck.Dock")));
			this.interpolateRggbCheck.Enabled = ((bool)(resources.GetObject("interpolateRggbCheck.Enabled")));
			this.interpolateRggbCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("interpolateRggbCheck.FlatStyle")));
			this.interpolateRggbCheck.Font = ((System.Drawing.Font)(resources.GetObject("interpolateRggbCheck.Font")));
			this.interpolateRggbCheck.Image = ((System.Drawing.Image)(resources.GetObject("interpolateRggbCheck.Image")));
			this.interpolateRggbCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("interpolateRggbCheck.ImageAlign")));
			this.interpolateRggbCheck.ImageIndex = ((int)(resources.GetObject("interpolateRggbCheck.ImageIndex")));
			this.interpolateRggbCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("interpolateRggbCheck.ImeMode")));
			this.interpolateRggbCheck.Location = ((System.Drawing.Point)(resources.GetObject("interpolateRggbCheck.Location")));
			this.interpolateRggbCheck.Name = "interpolateRggbCheck";
			this.interpolateRggbCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("interpolateRggbCheck.RightToLeft")));
			this.interpolateRggbCheck.Size = ((System.Drawing.Size)(resources.GetObject("interpolateRggbCheck.Size")));
			this.interpolateRggbCheck.TabIndex = ((int)(resources.GetObject("interpolateRggbCheck.TabIndex")));
			this.interpolateRggbCheck.Text = resources.GetString("interpolateRggbCheck.Text");
			this.interpolateRggbCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("interpolateRggbCheck.TextAlign")));
			this.interpolateRggbCheck.Visible = ((bool)(resources.GetObject("interpolateRggbCheck.Visible")));
			// 
			// convertColorCheck
			// 
			this.convertColorCheck.AccessibleDescription = resources.GetString("convertColorCheck.AccessibleDescription");
			this.convertColorCheck.AccessibleName = resources.GetString("convertColorCheck.AccessibleName");
			this.convertColorCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("convertColorCheck.Anchor")));
			this.convertColorCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("convertColorCheck.Appearance")));
			this.convertColorCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("convertColorCheck.BackgroundImage")));
			this.convertColorCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("convertColorCheck.CheckAlign")));
			this.convertColorCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("convertColorCheck.Dock")));
			this.convertColorCheck.Enabled = ((bool)(resources.GetObject("convertColorCheck.Enabled")));
			this.convertColorCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("convertColorCheck.FlatStyle")));
			this.convertColorCheck.Font = ((System.Drawing.Font)(resources.GetObject("convertColorCheck.Font")));
			this.convertColorCheck.Image = ((System.Drawing.Image)(resources.GetObject("convertColorCheck.Image")));
			this.convertColorCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("convertColorCheck.ImageAlign")));
			this.convertColorCheck.ImageIndex = ((int)(resources.GetObject("convertColorCheck.ImageIndex")));
			this.convertColorCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("convertColorCheck.ImeMode")));
			this.convertColorCheck.Location = ((System.Drawing.Point)(resources.GetObject("convertColorCheck.Location")));
			this.convertColorCheck.Name = "convertColorCheck";
			this.convertColorCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("convertColorCheck.RightToLeft")));
			this.convertColorCheck.Size = ((System.Drawing.Size)(resources.GetObject("convertColorCheck.Size")));
			this.convertColorCheck.TabIndex = ((int)(resources.GetObject("convertColorCheck.TabIndex")));
			this.convertColorCheck.Text = resources.GetString("convertColorCheck.Text");
			this.convertColorCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("convertColorCheck.TextAlign")));
			this.convertColorCheck.Visible = ((bool)(resources.GetObject("convertColorCheck.Visible")));
			// 
			// clipColorCheck
			// 
			this.clipColorCheck.AccessibleDescription = resources.GetString("clipColorCheck.AccessibleDescription");
			this.clipColorCheck.AccessibleName = resources.GetString("clipColorCheck.AccessibleName");
			this.clipColorCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("clipColorCheck.Anchor")));
			this.clipColorCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("clipColorCheck.Appearance")));
			this.clipColorCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("clipColorCheck.BackgroundImage")));
			this.clipColorCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("clipColorCheck.CheckAlign")));
			this.clipColorCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("clipColorCheck.Dock")));
			this.clipColorCheck.Enabled = ((bool)(resources.GetObject("clipColorCheck.Enabled")));
			this.clipColorCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("clipColorCheck.FlatStyle")));
			this.clipColorCheck.Font = ((System.Drawing.Font)(resources.GetObject("clipColorCheck.Font")));
			this.clipColorCheck.Image = ((System.Drawing.Image)(resources.GetObject("clipColorCheck.Image")));
			this.clipColorCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("clipColorCheck.ImageAlign")));
			this.clipColorCheck.ImageIndex = ((int)(resources.GetObject("clipColorCheck.ImageIndex")));
			this.clipColorCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("clipColorCheck.ImeMode")));
			this.clipColorCheck.Location = ((System.Drawing.Point)(resources.GetObject("clipColorCheck.Location")));
			this.clipColorCheck.Name = "clipColorCheck";
			this.clipColorCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("clipColorCheck.RightToLeft")));
			this.clipColorCheck.Size = ((System.Drawing.Size)(resources.GetObject("clipColorCheck.Size")));
			this.clipColorCheck.TabIndex = ((int)(resources.GetObject("clipColorCheck.TabIndex")));
			this.clipColorCheck.Text = resources.GetString("clipColorCheck.Text");
			this.clipColorCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("clipColorCheck.TextAlign")));
			this.clipColorCheck.Visible = ((bool)(resources.GetObject("clipColorCheck.Visible")));
			// 
			// redPercentLabel
			// 
			this.redPercentLabel.AccessibleDescription = resources.GetString("redPercentLabel.AccessibleDescription");
			this.redPercentLabel.AccessibleName = resources.GetString("redPercentLabel.AccessibleName");
			this.redPercentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("redPercentLabel.Anchor")));
			this.redPercentLabel.AutoSize = ((bool)(resources.GetObject("redPercentLabel.AutoSize")));
			this.redPercentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("redPercentLabel.Dock")));
			this.redPercentLabel.Enabled = ((bool)(resources.GetObject("redPercentLabel.Enabled")));
			this.redPercentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.redPercentLabel.Font = ((System.Drawing.Font)(resources.GetObject("redPercentLabel.Font")));
			this.redPercentLabel.Image = ((System.Drawing.Image)(resources.GetObject("redPercentLabel.Image")));
			this.redPercentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("redPercentLabel.ImageAlign")));
			this.redPercentLabel.ImageIndex = ((int)(resources.GetObject("redPercentLabel.ImageIndex")));
			this.redPercentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("redPercentLabel.ImeMode")));
			this.redPercentLabel.Location = ((System.Drawing.Point)(resources.GetObject("redPercentLabel.Location")));
			this.redPercentLabel.Name = "redPercentLabel";
			this.redPercentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("redPercentLabel.RightToLeft")));
			this.redPercentLabel.Size = ((System.Drawing.Size)(resources.GetObject("redPercentLabel.Size")));
			this.redPercentLabel.TabIndex = ((int)(resources.GetObject("redPercentLabel.TabIndex")));
			this.redPercentLabel.Text = resources.GetString("redPercentLabel.Text");
			this.redPercentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("redPercentLabel.TextAlign")));
			this.redPercentLabel.UseMnemonic = false;
			this.redPercentLabel.Visible = ((bool)(resources.GetObject("redPercentLabel.Visible")));
			// 
			// brightnessText
			// 
			this.brightnessText.AccessibleDescription = resources.GetString("brightnessText.AccessibleDescription");
			this.brightnessText.AccessibleName = resources.GetString("brightnessText.AccessibleName");
			this.brightnessText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("brightnessText.Anchor")));
			this.brightnessText.AutoSize = ((bool)(resources.GetObject("brightnessText.AutoSize")));
			this.brightnessText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("brightnessText.BackgroundImage")));
			this.brightnessText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("brightnessText.Dock")));
			this.brightnessText.Enabled = ((bool)(resources.GetObject("brightnessText.Enabled")));
			this.brightnessText.Font = ((System.Drawing.Font)(resources.GetObject("brightnessText.Font")));
			this.brightnessText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("brightnessText.ImeMode")));
			this.brightnessText.Location = ((System.Drawing.Point)(resources.GetObject("brightnessText.Location")));
			this.brightnessText.MaxLength = ((int)(resources.GetObject("brightnessText.MaxLength")));
			this.brightnessText.Multiline = ((bool)(resources.GetObject("brightnessText.Multiline")));
			this.brightnessText.Name = "brightnessText";
			this.brightnessText.PasswordChar = ((char)(resources.GetObject("brightnessText.PasswordChar")));
			this.brightnessText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("brightnessText.RightToLeft")));
			this.brightnessText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("brightnessText.ScrollBars")));
			this.brightnessText.Size = ((System.Drawing.Size)(resources.GetObject("brightnessText.Size")));
			this.brightnessText.TabIndex = ((int)(resources.GetObject("brightnessText.TabIndex")));
			this.brightnessText.Text = resources.GetString("brightnessText.Text");
			this.brightnessText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("brightnessText.TextAlign")));
			this.brightnessText.Visible = ((bool)(resources.GetObject("brightnessText.Visible")));
			this.brightnessText.WordWrap = ((bool)(resources.GetObject("brightnessText.WordWrap")));
			this.brightnessText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// blueText
			// 
			this.blueText.AccessibleDescription = resources.GetString("blueText.AccessibleDescription");
			this.blueText.AccessibleName = resources.GetString("blueText.AccessibleName");
			this.blueText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("blueText.Anchor")));
			this.blueText.AutoSize = ((bool)(resources.GetObject("blueText.AutoSize")));
			this.blueText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("blueText.BackgroundImage")));
			this.blueText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("blueText.Dock")));
			this.blueText.Enabled = ((bool)(resources.GetObject("blueText.Enabled")));
			this.blueText.Font = ((System.Drawing.Font)(resources.GetObject("blueText.Font")));
			this.blueText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("blueText.ImeMode")));
			this.blueText.Location = ((System.Drawing.Point)(resources.GetObject("blueText.Location")));
			this.blueText.MaxLength = ((int)(resources.GetObject("blueText.MaxLength")));
			this.blueText.Multiline = ((bool)(resources.GetObject("blueText.Multiline")));
			this.blueText.Name = "blueText";
			this.blueText.PasswordChar = ((char)(resources.GetObject("blueText.PasswordChar")));
			this.blueText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("blueText.RightToLeft")));
			this.blueText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("blueText.ScrollBars")));
			this.blueText.Size = ((System.Drawing.Size)(resources.GetObject("blueText.Size")));
			this.blueText.TabIndex = ((int)(resources.GetObject("blueText.TabIndex")));
			this.blueText.Text = resources.GetString("blueText.Text");
			this.blueText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("blueText.TextAlign")));
			this.blueText.Visible = ((bool)(resources.GetObject("blueText.Visible")));
			this.blueText.WordWrap = ((bool)(resources.GetObject("blueText.WordWrap")));
			this.blueText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// redText
			// 
			this.redText.AccessibleDescription = resources.GetString("redText.AccessibleDescription");
			this.redText.AccessibleName = resources.GetString("redText.AccessibleName");
			this.redText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("redText.Anchor")));
			this.redText.AutoSize = ((bool)(resources.GetObject("redText.AutoSize")));
			this.redText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("redText.BackgroundImage")));
			this.redText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("redText.Dock")));
			this.redText.Enabled = ((bool)(resources.GetObject("redText.Enabled")));
			this.redText.Font = ((System.Drawing.Font)(resources.GetObject("redText.Font")));
			this.redText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("redText.ImeMode")));
			this.redText.Location = ((System.Drawing.Point)(resources.GetObject("redText.Location")));
			this.redText.MaxLength = ((int)(resources.GetObject("redText.MaxLength")));
			this.redText.Multiline = ((bool)(resources.GetObject("redText.Multiline")));
			this.redText.Name = "redText";
			this.redText.PasswordChar = ((char)(resources.GetObject("redText.PasswordChar")));
			this.redText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("redText.RightToLeft")));
			this.redText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("redText.ScrollBars")));
			this.redText.Size = ((System.Drawing.Size)(resources.GetObject("redText.Size")));
			this.redText.TabIndex = ((int)(resources.GetObject("redText.TabIndex")));
			this.redText.Text = resources.GetString("redText.Text");
			this.redText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("redText.TextAlign")));
			this.redText.Visible = ((bool)(resources.GetObject("redText.Visible")));
			this.redText.WordWrap = ((bool)(resources.GetObject("redText.WordWrap")));
			this.redText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// blueLabel
			// 
			this.blueLabel.AccessibleDescription = resources.GetString("blueLabel.AccessibleDescription");
			this.blueLabel.AccessibleName = resources.GetString("blueLabel.AccessibleName");
			this.blueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("blueLabel.Anchor")));
			this.blueLabel.AutoSize = ((bool)(resources.GetObject("blueLabel.AutoSize")));
			this.blueLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("blueLabel.Dock")));
			this.blueLabel.Enabled = ((bool)(resources.GetObject("blueLabel.Enabled")));
			this.blueLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.blueLabel.Font = ((System.Drawing.Font)(resources.GetObject("blueLabel.Font")));
			this.blueLabel.Image = ((System.Drawing.Image)(resources.GetObject("blueLabel.Image")));
			this.blueLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("blueLabel.ImageAlign")));
			this.blueLabel.ImageIndex = ((int)(resources.GetObject("blueLabel.ImageIndex")));
			this.blueLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("blueLabel.ImeMode")));
			this.blueLabel.Location = ((System.Drawing.Point)(resources.GetObject("blueLabel.Location")));
			this.blueLabel.Name = "blueLabel";
			this.blueLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("blueLabel.RightToLeft")));
			this.blueLabel.Size = ((System.Drawing.Size)(resources.GetObject("blueLabel.Size")));
			this.blueLabel.TabIndex = ((int)(resources.GetObject("blueLabel.TabIndex")));
			this.blueLabel.Text = resources.GetString("blueLabel.Text");
			this.blueLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("blueLabel.TextAlign")));
			this.blueLabel.UseMnemonic = false;
			this.blueLabel.Visible = ((bool)(resources.GetObject("blueLabel.Visible")));
			// 
			// brightnessLabel
			// 
			this.brightnessLabel.AccessibleDescription = resources.GetString("brightnessLabel.AccessibleDescription");
			this.brightnessLabel.AccessibleName = resources.GetString("brightnessLabel.AccessibleName");
			this.brightnessLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("brightnessLabel.Anchor")));
			this.brightnessLabel.AutoSize = ((bool)(resources.GetObject("brightnessLabel.AutoSize")));
			this.brightnessLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("brightnessLabel.Dock")));
			this.brightnessLabel.Enabled = ((bool)(resources.GetObject("brightnessLabel.Enabled")));
			this.brightnessLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.brightnessLabel.Font = ((System.Drawing.Font)(resources.GetObject("brightnessLabel.Font")));
			this.brightnessLabel.Image = ((System.Drawing.Image)(resources.GetObject("brightnessLabel.Image")));
			this.brightnessLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("brightnessLabel.ImageAlign")));
			this.brightnessLabel.ImageIndex = ((int)(resources.GetObject("brightnessLabel.ImageIndex")));
			this.brightnessLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("brightnessLabel.ImeMode")));
			this.brightnessLabel.Location = ((System.Drawing.Point)(resources.GetObject("brightnessLabel.Location")));
			this.brightnessLabel.Name = "brightnessLabel";
			this.brightnessLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("brightnessLabel.RightToLeft")));
			this.brightnessLabel.Size = ((System.Drawing.Size)(resources.GetObject("brightnessLabel.Size")));
			this.brightnessLabel.TabIndex = ((int)(resources.GetObject("brightnessLabel.TabIndex")));
			this.brightnessLabel.Text = resources.GetString("brightnessLabel.Text");
			this.brightnessLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("brightnessLabel.TextAlign")));
			this.brightnessLabel.UseMnemonic = false;
			this.brightnessLabel.Visible = ((bool)(resources.GetObject("brightnessLabel.Visible")));
			// 
			// redLabel
			// 
			this.redLabel.AccessibleDescription = resources.GetString("redLabel.AccessibleDescription");
			this.redLabel.AccessibleName = resources.GetString("redLabel.AccessibleName");
			this.redLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("redLabel.Anchor")));
			this.redLabel.AutoSize = ((bool)(resources.GetObject("redLabel.AutoSize")));
			this.redLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("redLabel.Dock")));
			this.redLabel.Enabled = ((bool)(resources.GetObject("redLabel.Enabled")));
			this.redLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.redLabel.Font = ((System.Drawing.Font)(resources.GetObject("redLabel.Font")));
			this.redLabel.Image = ((System.Drawing.Image)(resources.GetObject("redLabel.Image")));
			this.redLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("redLabel.ImageAlign")));
			this.redLabel.ImageIndex = ((int)(resources.GetObject("redLabel.ImageIndex")));
			this.redLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("redLabel.ImeMode")));
			this.redLabel.Location = ((System.Drawing.Point)(resources.GetObject("redLabel.Location")));
			this.redLabel.Name = "redLabel";
			this.redLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("redLabel.RightToLeft")));
			this.redLabel.Size = ((System.Drawing.Size)(resources.GetObject("redLabel.Size")));
			this.redLabel.TabIndex = ((int)(resources.GetObject("redLabel.TabIndex")));
			this.redLabel.Text = resources.GetString("redLabel.Text");
			this.redLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("redLabel.TextAlign")));
			this.redLabel.UseMnemonic = false;
			this.redLabel.Visible = ((bool)(resources.GetObject("redLabel.Visible")));
			// 
			// qualityList
			// 
			this.qualityList.AccessibleDescription = resources.GetString("qualityList.AccessibleDescription");
			this.qualityList.AccessibleName = resources.GetString("qualityList.AccessibleName");
			this.qualityList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("qualityList.Anchor")));
			this.qualityList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("qualityList.BackgroundImage")));
			this.qualityList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("qualityList.Dock")));
			this.qualityList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.qualityList.Enabled = ((bool)(resources.GetObject("qualityList.Enabled")));
			this.qualityList.Font = ((System.Drawing.Font)(resources.GetObject("qualityList.Font")));
			this.qualityList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("qualityList.ImeMode")));
			this.qualityList.IntegralHeight = ((bool)(resources.GetObject("qualityList.IntegralHeight")));
			this.qualityList.ItemHeight = ((int)(resources.GetObject("qualityList.ItemHeight")));
			this.qualityList.Items.AddRange(new object[] {
														resources.GetString("qualityList.Items"),
														resources.GetString("qualityList.Items1"),
														resources.GetString("qualityList.Items2"),
														resources.GetString("qualityList.Items3"),
														resources.GetString("qualityList.Items4"),
														resources.GetString("qualityList.Items5"),
														resources.GetString("qualityList.Items6")});
			this.qualityList.Location = ((System.Drawing.Point)(resources.GetObject("qualityList.Location")));
			this.qualityList.MaxDropDownItems = ((int)(resources.GetObject("qualityList.MaxDropDownItems")));
			this.qualityList.MaxLength = ((int)(resources.GetObject("qualityList.MaxLength")));
			this.qualityList.Name = "qualityList";
			this.qualityList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("qualityList.RightToLeft")));
			this.qualityList.Size = ((System.Drawing.Size)(resources.GetObject("qualityList.Size")));
			this.qualityList.TabIndex = ((int)(resources.GetObject("qualityList.TabIndex")));
			this.qualityList.Text = resources.GetString("qualityList.Text");
			this.qualityList.Visible = ((bool)(resources.GetObject("qualityList.Visible")));
			// 
			// qualityLabel
			// 
			this.qualityLabel.AccessibleDescription = resources.GetString("qualityLabel.AccessibleDescription");
			this.qualityLabel.AccessibleName = resources.GetString("qualityLabel.AccessibleName");
			this.qualityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("qualityLabel.Anchor")));
			this.qualityLabel.AutoSize = ((bool)(resources.GetObject("qualityLabel.AutoSize")));
			this.qualityLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("qualityLabel.Dock")));
			this.qualityLabel.Enabled = ((bool)(resources.GetObject("qualityLabel.Enabled")));
			this.qualityLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.qualityLabel.Font = ((System.Drawing.Font)(resources.GetObject("qualityLabel.Font")));
			this.qualityLabel.Image = ((System.Drawing.Image)(resources.GetObject("qualityLabel.Image")));
			this.qualityLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("qualityLabel.ImageAlign")));
			this.qualityLabel.ImageIndex = ((int)(resources.GetObject("qualityLabel.ImageIndex")));
			this.qualityLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("qualityLabel.ImeMode")));
			this.qualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("qualityLabel.Location")));
			this.qualityLabel.Name = "qualityLabel";
			this.qualityLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("qualityLabel.RightToLeft")));
			this.qualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("qualityLabel.Size")));
			this.qualityLabel.TabIndex = ((int)(resources.GetObject("qualityLabel.TabIndex")));
			this.qualityLabel.Text = resources.GetString("qualityLabel.Text");
			this.qualityLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("qualityLabel.TextAlign")));
			this.qualityLabel.UseMnemonic = false;
			this.qualityLabel.Visible = ((bool)(resources.GetObject("qualityLabel.Visible")));
			// 
			// whiteBalanceList
			// 
			this.whiteBalanceList.AccessibleDescription = resources.GetString("whiteBalanceList.AccessibleDescription");
			this.whiteBalanceList.AccessibleName = resources.GetString("whiteBalanceList.AccessibleName");
			this.whiteBalanceList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("whiteBalanceList.Anchor")));
			this.whiteBalanceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("whiteBalanceList.BackgroundImage")));
			this.whiteBalanceList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("whiteBalanceList.Dock")));
			this.whiteBalanceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.whiteBalanceList.Enabled = ((bool)(resources.GetObject("whiteBalanceList.Enabled")));
			this.whiteBalanceList.Font = ((System.Drawing.Font)(resources.GetObject("whiteBalanceList.Font")));
			this.whiteBalanceList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("whiteBalanceList.ImeMode")));
			this.whiteBalanceList.IntegralHeight = ((bool)(resources.GetObject("whiteBalanceList.IntegralHeight")));
			this.whiteBalanceList.ItemHeight = ((int)(resources.GetObject("whiteBalanceList.ItemHeight")));
			this.whiteBalanceList.Items.AddRange(new object[] {
														  resources.GetString("whiteBalanceList.Items"),
														  resources.GetString("whiteBalanceList.Items1"),
														  resources.GetString("whiteBalanceList.Items2")});
			this.whiteBalanceList.Location = ((System.Drawing.Point)(resources.GetObject("whiteBalanceList.Location")));
			this.whiteBalanceList.MaxDropDownItems = ((int)(resources.GetObject("whiteBalanceList.MaxDropDownItems")));
			this.whiteBalanceList.MaxLength = ((int)(resources.GetObject("whiteBalanceList.MaxLength")));
			this.whiteBalanceList.Name = "whiteBalanceList";
			this.whiteBalanceList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("whiteBalanceList.RightToLeft")));
			this.whiteBalanceList.Size = ((System.Drawing.Size)(resources.GetObject("whiteBalanceList.Size")));
			this.whiteBalanceList.TabIndex = ((int)(resources.GetObject("whiteBalanceList.TabIndex")));
			this.whiteBalanceList.Text = resources.GetString("whiteBalanceList.Text");
			this.whiteBalanceList.Visible = ((bool)(resources.GetObject("whiteBalanceList.Visible")));
			// 
			// whiteBalanceLabel
			// 
			this.whiteBalanceLabel.AccessibleDescription = resources.GetString("whiteBalanceLabel.AccessibleDescription");
			this.whiteBalanceLabel.AccessibleName = resources.GetString("whiteBalanceLabel.AccessibleName");
			this.whiteBalanceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("whiteBalanceLabel.Anchor")));
			this.whiteBalanceLabel.AutoSize = ((bool)(resources.GetObject("whiteBalanceLabel.AutoSize")));
			this.whiteBalanceLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("whiteBalanceLabel.Dock")));
			this.whiteBalanceLabel.Enabled = ((bool)(resources.GetObject("whiteBalanceLabel.Enabled")));
			this.whiteBalanceLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.whiteBalanceLabel.Font = ((System.Drawing.Font)(resources.GetObject("whiteBalanceLabel.Font")));
			this.whiteBalanceLabel.Image = ((System.Drawing.Image)(resources.GetObject("whiteBalanceLabel.Image")));
			this.whiteBalanceLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("whiteBalanceLabel.ImageAlign")));
			this.whiteBalanceLabel.ImageIndex = ((int)(resources.GetObject("whiteBalanceLabel.ImageIndex")));
			this.whiteBalanceLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("whiteBalanceLabel.ImeMode")));
			this.whiteBalanceLabel.Location = ((System.Drawing.Point)(resources.GetObject("whiteBalanceLabel.Location")));
			this.whiteBalanceLabel.Name = "whiteBalanceLabel";
			this.whiteBalanceLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("whiteBalanceLabel.RightToLeft")));
			this.whiteBalanceLabel.Size = ((System.Drawing.Size)(resources.GetObject("whiteBalanceLabel.Size")));
			this.whiteBalanceLabel.TabIndex = ((int)(resources.GetObject("whiteBalanceLabel.TabIndex")));
			this.whiteBalanceLabel.Text = resources.GetString("whiteBalanceLabel.Text");
			this.whiteBalanceLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("whiteBalanceLabel.TextAlign")));
			this.whiteBalanceLabel.UseMnemonic = false;
			this.whiteBalanceLabel.Visible = ((bool)(resources.GetObject("whiteBalanceLabel.Visible")));
			// 
			// bluePercentLabel
			// 
			this.bluePercentLabel.AccessibleDescription = resources.GetString("bluePercentLabel.AccessibleDescription");
			this.bluePercentLabel.AccessibleName = resources.GetString("bluePercentLabel.AccessibleName");
			this.bluePercentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bluePercentLabel.Anchor")));
			this.bluePercentLabel.AutoSize = ((bool)(resources.GetObject("bluePercentLabel.AutoSize")));
			this.bluePercentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bluePercentLabel.Dock")));
			this.bluePercentLabel.Enabled = ((bool)(resources.GetObject("bluePercentLabel.Enabled")));
			this.bluePercentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bluePercentLabel.Font = ((System.Drawing.Font)(resources.GetObject("bluePercentLabel.Font")));
			this.bluePercentLabel.Image = ((System.Drawing.Image)(resources.GetObject("bluePercentLabel.Image")));
			this.bluePercentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bluePercentLabel.ImageAlign")));
			this.bluePercentLabel.ImageIndex = ((int)(resources.GetObject("bluePercentLabel.ImageIndex")));
			this.bluePercentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bluePercentLabel.ImeMode")));
			this.bluePercentLabel.Location = ((System.Drawing.Point)(resources.GetObject("bluePercentLabel.Location")));
			this.bluePercentLabel.Name = "bluePercentLabel";
			this.bluePercentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bluePercentLabel.RightToLeft")));
			this.bluePercentLabel.Size = ((System.Drawing.Size)(resources.GetObject("bluePercentLabel.Size")));
			this.bluePercentLabel.TabIndex = ((int)(resources.GetObject("bluePercentLabel.TabIndex")));
			this.bluePercentLabel.Text = resources.GetString("bluePercentLabel.Text");
			this.bluePercentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bluePercentLabel.TextAlign")));
			this.bluePercentLabel.UseMnemonic = false;
			this.bluePercentLabel.Visible = ((bool)(resources.GetObject("bluePercentLabel.Visible")));
			// 
			// brightnessPercentLabel
			// 
			this.brightnessPercentLabel.AccessibleDescription = resources.GetString("brightnessPercentLabel.AccessibleDescription");
			this.brightnessPercentLabel.AccessibleName = resources.GetString("brightnessPercentLabel.AccessibleName");
			this.brightnessPercentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("brightnessPercentLabel.Anchor")));
			this.brightnessPercentLabel.AutoSize = ((bool)(resources.GetObject("brightnessPercentLabel.AutoSize")));
			this.brightnessPercentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("brightnessPercentLabel.Dock")));
			this.brightnessPercentLabel.Enabled = ((bool)(resources.GetObject("brightnessPercentLabel.Enabled")));
			this.brightnessPercentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.brightnessPercentLabel.Font = ((System.Drawing.Font)(resources.GetObject("brightnessPercentLabel.Font")));
			this.brightnessPercentLabel.Image = ((System.Drawing.Image)(resources.GetObject("brightnessPercentLabel.Image")));
			this.brightnessPercentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("brightnessPercentLabel.ImageAlign")));
			this.brightnessPercentLabel.ImageIndex = ((int)(resources.GetObject("brightnessPercentLabel.ImageIndex")));
			this.brightnessPercentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("brightnessPercentLabel.ImeMode")));
			this.brightnessPercentLabel.Location = ((System.Drawing.Point)(resources.GetObject("brightnessPercentLabel.Location")));
			this.brightnessPercentLabel.Name = "brightnessPercentLabel";
			this.brightnessPercentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("brightnessPercentLabel.RightToLeft")));
			this.brightnessPercentLabel.Size = ((System.Drawing.Size)(resources.GetObject("brightnessPercentLabel.Size")));
			this.brightnessPercentLabel.TabIndex = ((int)(resources.GetObject("brightnessPercentLabel.TabIndex")));
			this.brightnessPercentLabel.Text = resources.GetString("brightnessPercentLabel.Text");
			this.brightnessPercentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("brightnessPercentLabel.TextAlign")));
			this.brightnessPercentLabel.UseMnemonic = false;
			this.brightnessPercentLabel.Visible = ((bool)(resources.GetObject("brightnessPercentLabel.Visible")));
			// 
			// useNoiseReductionCheck
			// 
			this.useNoiseReductionCheck.AccessibleDescription = resources.GetString("useNoiseReductionCheck.AccessibleDescription");
			this.useNoiseReductionCheck.AccessibleName = resources.GetString("useNoiseReductionCheck.AccessibleName");
			this.useNoiseReductionCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("useNoiseReductionCheck.Anchor")));
			this.useNoiseReductionCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("useNoiseReductionCheck.Appearance")));
			this.useNoiseReductionCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("useNoiseReductionCheck.BackgroundImage")));
			this.useNoiseReductionCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useNoiseReductionCheck.CheckAlign")));
			this.useNoiseReductionCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("useNoiseReductionCheck.Dock")));
			this.useNoiseReductionCheck.Enabled = ((bool)(resources.GetObject("useNoiseReductionCheck.Enabled")));
			this.useNoiseReductionCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("useNoiseReductionCheck.FlatStyle")));
			this.useNoiseReductionCheck.Font = ((System.Drawing.Font)(resources.GetObject("useNoiseReductionCheck.Font")));
			this.useNoiseReductionCheck.Image = ((System.Drawing.Image)(resources.GetObject("useNoiseReductionCheck.Image")));
			this.useNoiseReductionCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useNoiseReductionCheck.ImageAlign")));
			this.useNoiseReductionCheck.ImageIndex = ((int)(resources.GetObject("useNoiseReductionCheck.ImageIndex")));
			this.useNoiseReductionCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("useNoiseReductionCheck.ImeMode")));
			this.useNoiseReductionCheck.Location = ((System.Drawing.Point)(resources.GetObject("useNoiseReductionCheck.Location")));
			this.useNoiseReductionCheck.Name = "useNoiseReductionCheck";
			this.useNoiseReductionCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("useNoiseReductionCheck.RightToLeft")));
			this.useNoiseReductionCheck.Size = ((System.Drawing.Size)(resources.GetObject("useNoiseReductionCheck.Size")));
			this.useNoiseReductionCheck.TabIndex = ((int)(resources.GetObject("useNoiseReductionCheck.TabIndex")));
			this.useNoiseReductionCheck.Text = resources.GetString("useNoiseReductionCheck.Text");
			this.useNoiseReductionCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useNoiseReductionCheck.TextAlign")));
			this.useNoiseReductionCheck.Visible = ((bool)(resources.GetObject("useNoiseReductionCheck.Visible")));
			// 
			// linkReset
			// 
			this.linkReset.AccessibleDescription = resources.GetString("linkReset.AccessibleDescription");
			this.linkReset.AccessibleName = resources.GetString("linkReset.AccessibleName");
			this.linkReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkReset.Anchor")));
			this.linkReset.AutoSize = ((bool)(resources.GetObject("linkReset.AutoSize")));
			this.linkReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkReset.Dock")));
			this.linkReset.Enabled = ((bool)(resources.GetObject("linkReset.Enabled")));
			this.linkReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkReset.Font = ((System.Drawing.Font)(resources.GetObject("linkReset.Font")));
			this.linkReset.Image = ((System.Drawing.Image)(resources.GetObject("linkReset.Image")));
			this.linkReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkReset.ImageAlign")));
			this.linkReset.ImageIndex = ((int)(resources.GetObject("linkReset.ImageIndex")));
			this.linkReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkReset.ImeMode")));
			this.linkReset.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkReset.LinkArea")));
			this.linkReset.Location = ((System.Drawing.Point)(resources.GetObject("linkReset.Location")));
			this.linkReset.Name = "linkReset";
			this.linkReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkReset.RightToLeft")));
			this.linkReset.Size = ((System.Drawing.Size)(resources.GetObject("linkReset.Size")));
			this.linkReset.TabIndex = ((int)(resources.GetObject("linkReset.TabIndex")));
			this.linkReset.TabStop = true;
			this.linkReset.Text = resources.GetString("linkReset.Text");
			this.linkReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkReset.TextAlign")));
			this.linkReset.UseMnemonic = false;
			this.linkReset.Visible = ((bool)(resources.GetObject("linkReset.Visible")));
			this.linkReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReset_LinkClicked);
			// 
			// badPixelsLink
			// 
			this.badPixelsLink.AccessibleDescription = resources.GetString("badPixelsLink.AccessibleDescription");
			this.badPixelsLink.AccessibleName = resources.GetString("badPixelsLink.AccessibleName");
			this.badPixelsLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("badPixelsLink.Anchor")));
			this.badPixelsLink.AutoSize = ((bool)(resources.GetObject("badPixelsLink.AutoSize")));
			this.badPixelsLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("badPixelsLink.Dock")));
			this.badPixelsLink.Enabled = ((bool)(resources.GetObject("badPixelsLink.Enabled")));
			this.badPixelsLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.badPixelsLink.Font = ((System.Drawing.Font)(resources.GetObject("badPixelsLink.Font")));
			this.badPixelsLink.Image = ((System.Drawing.Image)(resources.GetObject("badPixelsLink.Image")));
			this.badPixelsLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("badPixelsLink.ImageAlign")));
			this.badPixelsLink.ImageIndex = ((int)(resources.GetObject("badPixelsLink.ImageIndex")));
			this.badPixelsLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("badPixelsLink.ImeMode")));
			this.badPixelsLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("badPixelsLink.LinkArea")));
			this.badPixelsLink.Location = ((System.Drawing.Point)(resources.GetObject("badPixelsLink.Location")));
			this.badPixelsLink.Name = "badPixelsLink";
			this.badPixelsLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("badPixelsLink.RightToLeft")));
			this.badPixelsLink.Size = ((System.Drawing.Size)(resources.GetObject("badPixelsLink.Size")));
			this.badPixelsLink.TabIndex = ((int)(resources.GetObject("badPixelsLink.TabIndex")));
			this.badPixelsLink.TabStop = true;
			this.badPixelsLink.Text = resources.GetString("badPixelsLink.Text");
			this.badPixelsLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("badPixelsLink.TextAlign")));
			this.badPixelsLink.UseMnemonic = false;
			this.badPixelsLink.Visible = ((bool)(resources.GetObject("badPixelsLink.Visible")));
			this.badPixelsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.badPixelsLink_LinkClicked);
			// 
			// RawConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.groupRawProcessing);
			this.Controls.Add(this.linkReset);
			this.Controls.Add(this.badPixelsLink);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RawConfigurationSheet";
			this.Priority = 3;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.badPixelsLink, 0);
			this.Controls.SetChildIndex(this.linkReset, 0);
			this.Controls.SetChildIndex(this.groupRawProcessing, 0);
			this.groupRawProcessing.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
