/*
 * A modal dialog that edits a BadPixel's column, row and date in place. The constructor copies the
 * pixel's values into the controls. OK parses both boxes and writes the values back only if both
 * parse. Cancel leaves the object untouched. Key presses in both boxes are limited to digits and
 * control keys.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AlmeLor.Client.Controls;
using Gardatra.Drawing.Raw;

namespace AlmeLor.Client.Forms
{
	public class BadPixelEditForm : System.Windows.Forms.Form
	{
		#region Local variables
		/// <summary>
		/// The caller's instance is changed directly, so it sees new values only after OK succeeds.
		/// </summary>
		private BadPixel badPixel;
		private AlmeLor.Client.Controls.MiniHeaderControl miniHeader;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.GroupBox optionBox;
		private System.Windows.Forms.TextBox rowText;
		private System.Windows.Forms.TextBox columnText;
		private System.Windows.Forms.Label rowLabel;
		private System.Windows.Forms.Label columnLabel;
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.DateTimePicker datePicker;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor and Methods
		public BadPixelEditForm(BadPixel badPixel)
		{
			InitializeComponent();
			
			this.badPixel = badPixel;

			columnText.Text		= badPixel.Column.ToString();
			rowText.Text		= badPixel.Row.ToString();

			// DeathDate must lie within the picker's MinDate..MaxDate range, or this assignment
			// throws.
			datePicker.Value	= badPixel.DeathDate;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region OnLoad
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			columnText.Focus();
		}
		#endregion

		#region IntValidation_KeyPress
		private void IntValidation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled to true drops the keystroke; control keys such as Backspace still
			// pass. Pasted text does not go through KeyPress.
			e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
		}
		#endregion

		#region okButton_Click
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// int.Parse throws on an empty box or a value past int.MaxValue; both values are
			// parsed before either is written, and the form stays open on bad input.
			int column, row;
			try
			{
				column	= int.Parse(columnText.Text);
				row		= int.Parse(rowText.Text);
			}
			catch (FormatException)
			{
				// Resetting to None cancels the close that the OK button's DialogResult.OK would
				// otherwise trigger.
				this.DialogResult = DialogResult.None;
				return;
			}
			catch (OverflowException)
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			badPixel.Column		= column;
			badPixel.Row		= row;
			// Date drops the time of day, so a 14:30 pick is stored as midnight of that day.
			badPixel.DeathDate	= datePicker.Value.Date;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BadPixelEditForm));
			this.miniHeader = new AlmeLor.Client.Controls.MiniHeaderControl();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.optionBox = new System.Windows.Forms.GroupBox();
			this.datePicker = new System.Windows.Forms.DateTimePicker();
			this.dateLabel = new System.Windows.Forms.Label();
			this.rowText = new System.Windows.Forms.TextBox();
			this.columnText = new System.Windows.Forms.TextBox();
			this.rowLabel = new System.Windows.Forms.Label();
			this.columnLabel = new System.Windows.Forms.Label();
			this.optionBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// miniHeader
			// 
			this.miniHeader.AccessibleDescription = resources.GetString("miniHeader.AccessibleDescription");
			this.miniHeader.AccessibleName = resources.GetString("miniHeader.AccessibleName");
			this.miniHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miniHeader.Anchor")));
			this.miniHeader.AutoScroll = ((bool)(resources.GetObject("miniHeader.AutoScroll")));
			this.miniHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("miniHeader.AutoScrollMargin")));
			this.miniHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("miniHeader.AutoScrollMinSize")));
			this.miniHeader.BackColor = System.Drawing.SystemColors.Control;
			this.miniHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miniHeader.BackgroundImage")));
			this.miniHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miniHeader.Dock")));
			this.miniHeader.Enabled = ((bool)(resources.GetObject("miniHeader.Enabled")));
			this.miniHeader.Font = ((System.Drawing.Font)(resources.GetObject("miniHeader.Font")));
			this.miniHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miniHeader.ImeMode")));
			this.miniHeader.Location = ((System.Drawing.Point)(resources.GetObject("miniHeader.Location")));
			this.miniHeader.Name = "miniHeader";
			this.miniHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miniHeader.RightToLeft")));
			this.miniHeader.Size = ((System.Drawing.Size)(resources.GetObject("miniHeader.Size")));
			this.miniHeader.TabIndex = ((int)(resources.GetObject("miniHeader.TabIndex")));
			this.miniHeader.Visible = ((bool)(resources.GetObject("miniHeader.Visible")));
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
			this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
			this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
			this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
			this.cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
			this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
			this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
			this.cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
			this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
			this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
			this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
			// 
			// okButton
			// 
			this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
			this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
			this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
			this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
			this.okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okButton.FlatStyle")));
			this.okButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
			this.okButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
			this.okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
			this.okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
			this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			this.okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.TextAlign")));
			this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// optionBox
			// 
			this.optionBox.AccessibleDescription = resources.GetString("optionBox.AccessibleDescription");
			this.optionBox.AccessibleName = resources.GetString("optionBox.AccessibleName");
			this.optionBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optionBox.Anchor")));
			this.optionBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optionBox.BackgroundImage")));
			this.optionBox.Controls.Add(this.datePicker);
			this.optionBox.Controls.Add(this.dateLabel);
			this.optionBox.Controls.Add(this.rowText);
			this.optionBox.Controls.Add(this.columnText);
			this.optionBox.Controls.Add(this.rowLabel);
			this.optionBox.Controls.Add(this.columnLabel);
			this.optionBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optionBox.Dock")));
			this.optionBox.Enabled = ((bool)(resources.GetObject("optionBox.Enabled")));
			this.optionBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.optionBox.Font = ((System.Drawing.Font)(resources.GetObject("optionBox.Font")));
			this.optionBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optionBox.ImeMode")));
			this.optionBox.Location = ((System.Drawing.Point)(resources.GetObject("optionBox.Location")));
			this.optionBox.Name = "optionBox";
			this.optionBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optionBox.RightToLeft")));
			this.optionBox.Size = ((System.Drawing.Size)(resources.GetObject("optionBox.Size")));
			this.optionBox.TabIndex = ((int)(resources.GetObject("optionBox.TabIndex")));
			this.optionBox.TabStop = false;
			this.optionBox.Text = resources.GetString("optionBox.Text");
			this.optionBox.Visible = ((bool)(resources.GetObject("optionBox.Visible")));
			// 
			// datePicker
			// 
			this.datePicker.AccessibleDescription = resources.GetString("datePicker.AccessibleDescription");
			this.datePicker.AccessibleName = resources.GetString("datePicker.AccessibleName");
			this.datePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("datePicker.Anchor")));
			this.datePicker.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("datePicker.BackgroundImage")));
			this.datePicker.CalendarFont = ((System.Drawing.Font)(resources.GetObject("datePicker.CalendarFont")));
			this.datePicker.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("datePicker.Dock")));
			this.datePicker.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("datePicker.DropDownAlign")));
			this.datePicker.Enabled = ((bool)(resources.GetObject("datePicker.Enabled")));
			this.datePicker.Font = ((System.Drawing.Font)(resources.GetObject("datePicker.Font")));
			this.datePicker.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("datePicker.ImeMode")));
			this.datePicker.Location = ((System.Drawing.Point)(resources.GetObject("datePicker.Location")));
			this.datePicker.Name = "datePicker";
			this.datePicker.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("datePicker.RightToLeft")));
			this.datePicker.Size = ((System.Drawing.Size)(resources.GetObject("datePicker.Size")));
			this.datePicker.TabIndex = ((int)(resources.GetObject("datePicker.TabIndex")));
			this.datePicker.Visible = ((bool)(resources.GetObject("datePicker.Visible")));
			// 
			// dateLabel
			// 
			this.dateLabel.AccessibleDescription = resources.GetString("dateLabel.AccessibleDescription");
			this.dateLabel.AccessibleName = resources.GetString("dateLabel.AccessibleName");
			this.dateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateLabel.Anchor")));
			this.dateLabel.AutoSize = ((bool)(resources.GetObject("dateLabel.AutoSize")));
			this.dateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateLabel.Dock")));
			this.dateLabel.Enabled = ((bool)(resources.GetObject("dateLabel.Enabled")));
			this.dateLabel.Font = ((System.Drawing.Font)(resources.GetObject("dateLabel.Font")));
			this.dateLabel.Image = ((System.Drawing.Image)(resources.GetObject("dateLabel.Image")));
			this.dateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateLabel.ImageAlign")));
			this.dateLabel.ImageIndex = ((int)(resources.GetObject("dateLabel.ImageIndex")));
			this.dateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateLabel.ImeMode")));
			this.dateLabel.Location = ((System.Drawing.Point)(resources.GetObject("dateLabel.Location")));
			this.dateLabel.Name = "dateLabel";
			this.dateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateLabel.RightToLeft")));
			this.dateLabel.Size = ((System.Drawing.Size)(resources.GetObject("dateLabel.Size")));
			this.dateLabel.TabIndex = ((int)(resources.GetObject("dateLabel.TabIndex")));
			this.dateLabel.Text = resources.GetString("dateLabel.Text");
			this.dateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateLabel.TextAlign")));
			this.dateLabel.UseMnemonic = false;
			this.dateLabel.Visible = ((bool)(resources.GetObject("dateLabel.Visible")));
			// 
			// rowText
			// 
			this.rowText.AccessibleDescription = resources.GetString("rowText.AccessibleDescription");
			this.rowText.AccessibleName = resources.GetString("rowText.AccessibleName");
			this.rowText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowText.Anchor")));
			this.rowText.AutoSize = ((bool)(resources.GetObject("rowText.AutoSize")));
			this.rowText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowText.BackgroundImage")));
			this.rowText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowText.Dock")));
			this.rowText.Enabled = ((bool)(resources.GetObject("rowText.Enabled")));
			this.rowText.Font = ((System.Drawing.Font)(resources.GetObject("rowText.Font")));
			this.rowText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowText.ImeMode")));
			this.rowText.Location = ((System.Drawing.Point)(resources.GetObject("rowText.Location")));
			this.rowText.MaxLength = ((int)(resources.GetObject("rowText.MaxLength")));
			this.rowText.Multiline = ((bool)(resources.GetObject("rowText.Multiline")));
			this.rowText.Name = "rowText";
			this.rowText.PasswordChar = ((char)(resources.GetObject("rowText.PasswordChar")));
			this.rowText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowText.RightToLeft")));
			this.rowText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("rowText.ScrollBars")));
			this.rowText.Size = ((System.Drawing.Size)(resources.GetObject("rowText.Size")));
			this.rowText.TabIndex = ((int)(resources.GetObject("rowText.TabIndex")));
			this.rowText.Text = resources.GetString("rowText.Text");
			this.rowText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("rowText.TextAlign")));
			this.rowText.Visible = ((bool)(resources.GetObject("rowText.Visible")));
			this.rowText.WordWrap = ((bool)(resources.GetObject("rowText.WordWrap")));
			this.rowText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// columnText
			// 
			this.columnText.AccessibleDescription = resources.GetString("columnText.AccessibleDescription");
			this.columnText.AccessibleName = resources.GetString("columnText.AccessibleName");
			this.columnText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnText.Anchor")));
			this.columnText.AutoSize = ((bool)(resources.GetObject("columnText.AutoSize")));
			this.columnText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnText.BackgroundImage")));
			this.columnText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnText.Dock")));
			this.columnText.Enabled = ((bool)(resources.GetObject("columnText.Enabled")));
			this.columnText.Font = ((System.Drawing.Font)(resources.GetObject("columnText.Font")));
			this.columnText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnText.ImeMode")));
			this.columnText.Location = ((System.Drawing.Point)(resources.GetObject("columnText.Location")));
			this.columnText.MaxLength = ((int)(resources.GetObject("columnText.MaxLength")));
			this.columnText.Multiline = ((bool)(resources.GetObject("columnText.Multiline")));
			this.columnText.Name = "columnText";
			this.columnText.PasswordChar = ((char)(resources.GetObject("columnText.PasswordChar")));
			this.columnText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnText.RightToLeft")));
			this.columnText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("columnText.ScrollBars")));
			this.columnText.Size = ((System.Drawing.Size)(resources.GetObject("columnText.Size")));
			this.columnText.TabIndex = ((int)(resources.GetObject("columnText.TabIndex")));
			this.columnText.Text = resources.GetString("columnText.Text");
			this.columnText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnText.TextAlign")));
			this.columnText.Visible = ((bool)(resources.GetObject("columnText.Visible")));
			this.columnText.WordWrap = ((bool)(resources.GetObject("columnText.WordWrap")));
			this.columnText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntValidation_KeyPress);
			// 
			// rowLabel
			// 
			this.rowLabel.AccessibleDescription = resources.GetString("rowLabel.AccessibleDescription");
			this.rowLabel.AccessibleName = resources.GetString("rowLabel.AccessibleName");
			this.rowLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowLabel.Anchor")));
			this.rowLabel.AutoSize = ((bool)(resources.GetObject("rowLabel.AutoSize")));
			this.rowLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowLabel.Dock")));
			this.rowLabel.Enabled = ((bool)(resources.GetObject("rowLabel.Enabled")));
			this.rowLabel.Font = ((System.Drawing.Font)(resources.GetObject("rowLabel.Font")));
			this.rowLabel.Image = ((System.Drawing.Image)(resources.GetObject("rowLabel.Image")));
			this.rowLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rowLabel.ImageAlign")));
			this.rowLabel.ImageIndex = ((int)(resources.GetObject("rowLabel.ImageIndex")));
			this.rowLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowLabel.ImeMode")));
			this.rowLabel.Location = ((System.Drawing.Point)(resources.GetObject("rowLabel.Location")));
			this.rowLabel.Name = "rowLabel";
			this.rowLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowLabel.RightToLeft")));
			this.rowLabel.Size = ((System.Drawing.Size)(resources.GetObject("rowLabel.Size")));
			this.rowLabel.TabIndex = ((int)(resources.GetObject("rowLabel.TabIndex")));
			this.rowLabel.Text = resources.GetString("rowLabel.Text");
			this.rowLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rowLabel.TextAlign")));
			this.rowLabel.UseMnemonic = false;
			this.rowLabel.Visible = ((bool)(resources.GetObject("rowLabel.Visible")));
			// 
			// columnLabel
			// 
			this.columnLabel.AccessibleDescription = resources.GetString("columnLabel.AccessibleDescription");
			this.columnLabel.AccessibleName = resources.GetString("columnLabel.AccessibleName");
			this.columnLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnLabel.Anchor")));
			this.columnLabel.AutoSize = ((bool)(resources.GetObject("columnLabel.AutoSize")));
			this.columnLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnLabel.Dock")));
			this.columnLabel.Enabled = ((bool)(resources.GetObject("columnLabel.Enabled")));
			this.columnLabel.Font = ((System.Drawing.Font)(resources.GetObject("columnLabel.Font")));
			this.columnLabel.Image = ((System.Drawing.Image)(resources.GetObject("columnLabel.Image")));
			this.columnLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("columnLabel.ImageAlign")));
			this.columnLabel.ImageIndex = ((int)(resources.GetObject("columnLabel.ImageIndex")));
			this.columnLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnLabel.ImeMode")));
			this.columnLabel.Location = ((System.Drawing.Point)(resources.GetObject("columnLabel.Location")));
			this.columnLabel.Name = "columnLabel";
			this.columnLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnLabel.RightToLeft")));
			this.columnLabel.Size = ((System.Drawing.Size)(resources.GetObject("columnLabel.Size")));
			this.columnLabel.TabIndex = ((int)(resources.GetObject("columnLabel.TabIndex")));
			this.columnLabel.Text = resources.GetString("columnLabel.Text");
			this.columnLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("columnLabel.TextAlign")));
			this.columnLabel.UseMnemonic = false;
			this.columnLabel.Visible = ((bool)(resources.GetObject("columnLabel.Visible")));
			// 
			// BadPixelEditForm
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.optionBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.miniHeader);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "BadPixelEditForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.optionBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
