/*
 * Shows a photo file's properties in a property sheet and offers actions on that file. Initialize
 * takes an EditablePhotoInfo and fills the labels from its path: the file name, the folder, the
 * size and timestamps from FileInfo, and the format and dimensions from the loaded image. It keeps
 * the path in actionsButton.Tag, where the click handler reads it back to build and show a file
 * context menu. The folder link passes its own text to the shell to open it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

namespace AlmeLor.Client.Controls.PropertySheets
{
	/// <summary>
	/// PhotoInfo Property sheet.
	/// </summary>
	public class EditablePhotoPropertySheet : PropertySheetBase
	{
		#region Private Fields

		private ThemeGroupBox sourceBox;

		private ThemeLabel fileLabel;
		private Button actionsButton;
		private TextBox fileText;
		private ThemeLabel formatText;
		private ThemeLabel formatLabel;
		private ThemeLabel sizeText;
		private ThemeLabel sizeLabel;
		private ThemeLabel locationLabel;
		private ThemeLinkLabel locationLink;

		private System.Windows.Forms.ToolTip toolTip;
		private ThemeLabel createdText;
		private ThemeLabel createdLabel;
		private ThemeLabel modifiedText;
		private ThemeLabel modifiedLabel;
		private ThemeLabel lastAccessText;
		private ThemeLabel lastAccessLabel;
		private BitmapMenuExtender bitmapMenuExtender;
		private ThemeLabel dimensionsText;
		private ThemeLabel dimensionsLabel;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public EditablePhotoPropertySheet() : this(null)
		{
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public EditablePhotoPropertySheet(System.ComponentModel.IContainer container)
		{
			// Adding the sheet to the container means the sheet is disposed along with that
			// container.
			if (container != null) container.Add(this);

			//
			// Required designer variables.
			//
			InitializeComponent();
		}

		/// <summary>
		/// The components container owns the toolTip and the bitmapMenuExtender, so disposing it
		/// releases both before the base control is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns whether the property sheet can handle a given value.
		/// </summary>
		/// <param name="value">Value to try.</param>
		/// <returns>Whether the value is handled.</returns>
		public static bool Match(object value)
		{
			return value is EditablePhotoInfo;
		}

		/// <summary>
		/// Assigns a value to this property sheet.
		/// </summary>
		/// <param name="value">Value to assign to this property sheet.</param>
		/// <returns>Whether the value is assigned.</returns>
		public override bool Initialize(object value)
		{
			try
			{
				if (!Match(value)) return false;

				EditablePhotoInfo photo = value as EditablePhotoInfo;

				// The Tag is the only place the path is kept between calls, and
				// actionsButton_Click depends on it.
				actionsButton.Tag = photo.FilePath;
				fileText.Text = Path.GetFileName(photo.FilePath);
				locationLink.Text = Path.GetDirectoryName(photo.FilePath);
				UIHelper.SetLinkArea(locationLink);
				
				// FileInfo.Length throws if the file is missing, and the catch below turns that
				// into a false result.
				FileInfo fi = new FileInfo(photo.FilePath);
				sizeText.Text = LightweightShell.FormatByteSize(fi.Length);
				createdText.Text = fi.CreationTime.ToString("F");
				modifiedText.Text = fi.LastWriteTime.ToString("F");
				lastAccessText.Text = fi.LastAccessTime.ToString("F");

				// The using block disposes the loaded image as soon as its format and size have
				// been read.
				using (ImageStorage image = ImageStorage.FromFile(photo.FilePath))
				{
					formatText.Text = image.ImageFormat.Description;
					dimensionsText.Text = string.Format(
						Messages.Message[ResPhotoProperties.DimensionsFormat],
						image.Width,
						image.Height);
				}

				return true;
			}
			catch
			{
				// Any failure returns false, but labels set before the failure keep their new
				// values, so the sheet can show partly updated data.
				return false;
			}
		}

		private void actionsButton_Click(object sender, EventArgs e)
		{
			// Before Initialize sets the Tag, it is null and a click does nothing.
			string filePath = actionsButton.Tag as string;
			if (filePath != null)
			{
				FileAssociationContextMenu cxtMenu = PhotoHelper.GetContextMenu(filePath, this.bitmapMenuExtender);
				if (cxtMenu != null)
				{
					// The point is in sourceBox coordinates, which is the button's parent, so the
					// menu opens just below the button's left edge.
					cxtMenu.Show(sourceBox, new Point(actionsButton.Left, actionsButton.Bottom));
				}
			}
		}

		private void locationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// An empty link area means the text carries no link, so there is nothing to open.
				if (locationLink.LinkArea.IsEmpty) return;

				ProcessStartInfo psi = new ProcessStartInfo(locationLink.Text);
				psi.Verb = "open";
				Process.Start(psi);
			}
			catch
			{
			}
			finally
			{
				// This runs even after the early return or a failed start, so the link is always
				// marked visited.
				locationLink.LinkVisited = true;
			}
		}

		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditablePhotoPropertySheet));
			this.sourceBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.dimensionsText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.dimensionsLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.lastAccessText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.lastAccessLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.modifiedText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.modifiedLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.createdText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.createdLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.locationLink = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
			this.locationLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.sizeText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.sizeLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.formatText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.formatLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.fileText = new System.Windows.Forms.TextBox();
			this.actionsButton = new System.Windows.Forms.Button();
			this.fileLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.sourceBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// sourceBox
			// 
			this.sourceBox.AccessibleDescription = resources.GetString("sourceBox.AccessibleDescription");
			this.sourceBox.AccessibleName = resources.GetString("sourceBox.AccessibleName");
			this.sourceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceBox.Anchor")));
			this.sourceBox.BackColor = System.Drawing.Color.Transparent;
			this.sourceBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sourceBox.BackgroundImage")));
			this.sourceBox.Controls.Add(this.dimensionsText);
			this.sourceBox.Controls.Add(this.dimensionsLabel);
			this.sourceBox.Controls.Add(this.lastAccessText);
			this.sourceBox.Controls.Add(this.lastAccessLabel);
			this.sourceBox.Controls.Add(this.modifiedText);
			this.sourceBox.Controls.Add(this.modifiedLabel);
			this.sourceBox.Controls.Add(this.createdText);
			this.sourceBox.Controls.Add(this.createdLabel);
			this.sourceBox.Controls.Add(this.locationLink);
			this.sourceBox.Controls.Add(this.locationLabel);
			this.sourceBox.Controls.Add(this.sizeText);
			this.sourceBox.Controls.Add(this.sizeLabel);
			this.sourceBox.Controls.Add(this.formatText);
			this.sourceBox.Controls.Add(this.formatLabel);
			this.sourceBox.Controls.Add(this.fileText);
			this.sourceBox.Controls.Add(this.actionsButton);
			this.sourceBox.Controls.Add(this.fileLabel);
			this.sourceBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceBox.Dock")));
			this.sourceBox.Enabled = ((bool)(resources.GetObject("sourceBox.Enabled")));
			this.sourceBox.Font = ((System.Drawing.Font)(resources.GetObject("sourceBox.Font")));
			this.sourceBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceBox.ImeMode")));
			this.sourceBox.Location = ((System.Drawing.Point)(resources.GetObject("sourceBox.Location")));
			this.sourceBox.Name = "sourceBox";
			this.sourceBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceBox.RightToLeft")));
			this.sourceBox.Size = ((System.Drawing.Size)(resources.GetObject("sourceBox.Size")));
			this.sourceBox.TabIndex = ((int)(resources.GetObject("sourceBox.TabIndex")));
			this.sourceBox.TabStop = false;
			this.sourceBox.Text = resources.GetString("sourceBox.Text");
			this.toolTip.SetToolTip(this.sourceBox, resources.GetString("sourceBox.ToolTip"));
			this.sourceBox.Visible = ((bool)(resources.GetObject("sourceBox.Visible")));
			// 
			// dimensionsText
			// 
			this.dimensionsText.AccessibleDescription = resources.GetString("dimensionsText.AccessibleDescription");
			this.dimensionsText.AccessibleName = resources.GetString("dimensionsText.AccessibleName");
			this.dimensionsText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dimensionsText.Anchor")));
			this.dimensionsText.AutoSize = ((bool)(resources.GetObject("dimensionsText.AutoSize")));
			this.dimensionsText.BackColor = System.Drawing.Color.Transparent;
			this.dimensionsText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dimensionsText.Dock")));
			this.dimensionsText.Enabled = ((bool)(resources.GetObject("dimensionsText.Enabled")));
			this.dimensionsText.Font = ((System.Drawing.Font)(resources.GetObject("dimensionsText.Font")));
			this.dimensionsText.Image = ((System.Drawing.Image)(resources.GetObject("dimensionsText.Image")));
			this.dimensionsText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dimensionsText.ImageAlign")));
			this.dimensionsText.ImageIndex = ((int)(resources.GetObject("dimensionsText.ImageIndex")));
			this.dimensionsText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dimensionsText.ImeMode")));
			this.dimensionsText.Location = ((System.Drawing.Point)(resources.GetObject("dimensionsText.Location")));
			this.dimensionsText.Name = "dimensionsText";
			this.dimensionsText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dimensionsText.RightToLeft")));
			this.dimensionsText.Size = ((System.Drawing.Size)(resources.GetObject("dimensionsText.Size")));
			this.dimensionsText.TabIndex = ((int)(resources.GetObject("dimensionsText.TabIndex")));
			this.dimensionsText.Text = resources.GetString("dimensionsText.Text");
			this.dimensionsText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dimensionsText.TextAlign")));
			this.dimensionsText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.dimensionsText, resources.GetString("dimensionsText.ToolTip"));
			this.dimensionsText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.dimensionsText.UseMnemonic = false;
			this.dimensionsText.Visible = ((bool)(resources.GetObject("dimensionsText.Visible")));
			// 
			// dimensionsLabel
			// 
			this.dimensionsLabel.AccessibleDescription = resources.GetString("dimensionsLabel.AccessibleDescription");
			this.dimensionsLabel.AccessibleName = resources.GetString("dimensionsLabel.AccessibleName");
			this.dimensionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dimensionsLabel.Anchor")));
			this.dimensionsLabel.AutoSize = ((bool)(resources.GetObject("dimensionsLabel.AutoSize")));
			this.dimensionsLabel.BackColor = System.Drawing.Color.Transparent;
			this.dimensionsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dimensionsLabel.Dock")));
			this.dimensionsLabel.Enabled = ((bool)(resources.GetObject("dimensionsLabel.Enabled")));
			this.dimensionsLabel.Font = ((System.Drawing.Font)(resources.GetObject("dimensionsLabel.Font")));
			this.dimensionsLabel.Image = ((System.Drawing.Image)(resources.GetObject("dimensionsLabel.Image")));
			this.dimensionsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dimensionsLabel.ImageAlign")));
			this.dimensionsLabel.ImageIndex = ((int)(resources.GetObject("dimensionsLabel.ImageIndex")));
			this.dimensionsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dimensionsLabel.ImeMode")));
			this.dimensionsLabel.Location = ((System.Drawing.Point)(resources.GetObject("dimensionsLabel.Location")));
			this.dimensionsLabel.Name = "dimensionsLabel";
			this.dimensionsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dimensionsLabel.RightToLeft")));
			this.dimensionsLabel.Size = ((System.Drawing.Size)(resources.GetObject("dimensionsLabel.Size")));
			this.dimensionsLabel.TabIndex = ((int)(resources.GetObject("dimensionsLabel.TabIndex")));
			this.dimensionsLabel.Text = resources.GetString("dimensionsLabel.Text");
			this.dimensionsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dimensionsLabel.TextAlign")));
			this.dimensionsLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.dimensionsLabel, resources.GetString("dimensionsLabel.ToolTip"));
			this.dimensionsLabel.Trimming = System.Drawing.StringTrimming.None;
			this.dimensionsLabel.UseMnemonic = false;
			this.dimensionsLabel.Visible = ((bool)(resources.GetObject("dimensionsLabel.Visible")));
			// 
			// lastAccessText
			// 
			this.lastAccessText.AccessibleDescription = resources.GetString("lastAccessText.AccessibleDescription");
			this.lastAccessText.AccessibleName = resources.GetString("lastAccessText.AccessibleName");
			this.lastAccessText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lastAccessText.Anchor")));
			this.lastAccessText.AutoSize = ((bool)(resources.GetObject("lastAccessText.AutoSize")));
			this.lastAccessText.BackColor = System.Drawing.Color.Transparent;
			this.lastAccessText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lastAccessText.Dock")));
			this.lastAccessText.Enabled = ((bool)(resources.GetObject("lastAccessText.Enabled")));
			this.lastAccessText.Font = ((System.Drawing.Font)(resources.GetObject("lastAccessText.Font")));
			this.lastAccessText.Image = ((System.Drawing.Image)(resources.GetObject("lastAccessText.Image")));
			this.lastAccessText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastAccessText.ImageAlign")));
			this.lastAccessText.ImageIndex = ((int)(resources.GetObject("lastAccessText.ImageIndex")));
			this.lastAccessText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lastAccessText.ImeMode")));
			this.lastAccessText.Location = ((System.Drawing.Point)(resources.GetObject("lastAccessText.Location")));
			this.lastAccessText.Name = "lastAccessText";
			this.lastAccessText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lastAccessText.RightToLeft")));
			this.lastAccessText.Size = ((System.Drawing.Size)(resources.GetObject("lastAccessText.Size")));
			this.lastAccessText.TabIndex = ((int)(resources.GetObject("lastAccessText.TabIndex")));
			this.lastAccessText.Text = resources.GetString("lastAccessText.Text");
			this.lastAccessText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastAccessText.TextAlign")));
			this.lastAccessText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.lastAccessText, resources.GetString("lastAccessText.ToolTip"));
			this.lastAccessText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.lastAccessText.UseMnemonic = false;
			this.lastAccessText.Visible = ((bool)(resources.GetObject("lastAccessText.Visible")));
			// 
			// lastAccessLabel
			// 
			this.lastAccessLabel.AccessibleDescription = resources.GetString("lastAccessLabel.AccessibleDescription");
			this.lastAccessLabel.AccessibleName = resources.GetString("lastAccessLabel.AccessibleName");
			this.lastAccessLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lastAccessLabel.Anchor")));
			this.lastAccessLabel.AutoSize = ((bool)(resources.GetObject("lastAccessLabel.AutoSize")));
			this.lastAccessLabel.BackColor = System.Drawing.Color.Transparent;
			this.lastAccessLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lastAccessLabel.Dock")));
			this.lastAccessLabel.Enabled = ((bool)(resources.GetObject("lastAccessLabel.Enabled")));
			this.lastAccessLabel.Font = ((System.Drawing.Font)(resources.GetObject("lastAccessLabel.Font")));
			this.lastAccessLabel.Image = ((System.Drawing.Image)(resources.GetObject("lastAccessLabel.Image")));
			this.lastAccessLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastAccessLabel.ImageAlign")));
			this.lastAccessLabel.ImageIndex = ((int)(resources.GetObject("lastAccessLabel.ImageIndex")));
			this.lastAccessLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lastAccessLabel.ImeMode")));
			this.lastAccessLabel.Location = ((System.Drawing.Point)(resources.GetObject("lastAccessLabel.Location")));
			this.lastAccessLabel.Name = "lastAccessLabel";
			this.lastAccessLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lastAccessLabel.RightToLeft")));
			this.lastAccessLabel.Size = ((System.Drawing.Size)(resources.GetObject("lastAccessLabel.Size")));
			this.lastAccessLabel.TabIndex = ((int)(resources.GetObject("lastAccessLabel.TabIndex")));
			this.lastAccessLabel.Text = resources.GetString("lastAccessLabel.Text");
			this.lastAccessLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastAccessLabel.TextAlign")));
			this.lastAccessLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.lastAccessLabel, resources.GetString("lastAccessLabel.ToolTip"));
			this.lastAccessLabel.Trimming = System.Drawing.StringTrimming.None;
			this.lastAccessLabel.UseMnemonic = false;
			this.lastAccessLabel.Visible = ((bool)(resources.GetObject("lastAccessLabel.Visible")));
			// 
			// modifiedText
			// 
			this.modifiedText.AccessibleDescription = resources.GetString("modifiedText.AccessibleDescription");
			this.modifiedText.AccessibleName = resources.GetString("modifiedText.AccessibleName");
			this.modifiedText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modifiedText.Anchor")));
			this.modifiedText.AutoSize = ((bool)(resources.GetObject("modifiedText.AutoSize")));
			this.modifiedText.BackColor = System.Drawing.Color.Transparent;
			this.modifiedText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modifiedText.Dock")));
			this.modifiedText.Enabled = ((bool)(resources.GetObject("modifiedText.Enabled")));
			this.modifiedText.Font = ((System.Drawing.Font)(resources.GetObject("modifiedText.Font")));
			this.modifiedText.Image = ((System.Drawing.Image)(resources.GetObject("modifiedText.Image")));
			this.modifiedText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modifiedText.ImageAlign")));
			this.modifiedText.ImageIndex = ((int)(resources.GetObject("modifiedText.ImageIndex")));
			this.modifiedText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modifiedText.ImeMode")));
			this.modifiedText.Location = ((System.Drawing.Point)(resources.GetObject("modifiedText.Location")));
			this.modifiedText.Name = "modifiedText";
			this.modifiedText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modifiedText.RightToLeft")));
			this.modifiedText.Size = ((System.Drawing.Size)(resources.GetObject("modifiedText.Size")));
			this.modifiedText.TabIndex = ((int)(resources.GetObject("modifiedText.TabIndex")));
			this.modifiedText.Text = resources.GetString("modifiedText.Text");
			this.modifiedText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modifiedText.TextAlign")));
			this.modifiedText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.modifiedText, resources.GetString("modifiedText.ToolTip"));
			this.modifiedText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.modifiedText.UseMnemonic = false;
			this.modifiedText.Visible = ((bool)(resources.GetObject("modifiedText.Visible")));
			// 
			// modifiedLabel
			// 
			this.modifiedLabel.AccessibleDescription = resources.GetString("modifiedLabel.AccessibleDescription");
			this.modifiedLabel.AccessibleName = resources.GetString("modifiedLabel.AccessibleName");
			this.modifiedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modifiedLabel.Anchor")));
			this.modifiedLabel.AutoSize = ((bool)(resources.GetObject("modifiedLabel.AutoSize")));
			this.modifiedLabel.BackColor = System.Drawing.Color.Transparent;
			this.modifiedLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modifiedLabel.Dock")));
			this.modifiedLabel.Enabled = ((bool)(resources.GetObject("modifiedLabel.Enabled")));
			this.modifiedLabel.Font = ((System.Drawing.Font)(resources.GetObject("modifiedLabel.Font")));
			this.modifiedLabel.Image = ((System.Drawing.Image)(resources.GetObject("modifiedLabel.Image")));
			this.modifiedLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modifiedLabel.ImageAlign")));
			this.modifiedLabel.ImageIndex = ((int)(resources.GetObject("modifiedLabel.ImageIndex")));
			this.modifiedLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modifiedLabel.ImeMode")));
			this.modifiedLabel.Location = ((System.Drawing.Point)(resources.GetObject("modifiedLabel.Location")));
			this.modifiedLabel.Name = "modifiedLabel";
			this.modifiedLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modifiedLabel.RightToLeft")));
			this.modifiedLabel.Size = ((System.Drawing.Size)(resources.GetObject("modifiedLabel.Size")));
			this.modifiedLabel.TabIndex = ((int)(resources.GetObject("modifiedLabel.TabIndex")));
			this.modifiedLabel.Text = resources.GetString("modifiedLabel.Text");
			this.modifiedLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modifiedLabel.TextAlign")));
			this.modifiedLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.modifiedLabel, resources.GetString("modifiedLabel.ToolTip"));
			this.modifiedLabel.Trimming = System.Drawing.StringTrimming.None;
			this.modifiedLabel.UseMnemonic = false;
			this.modifiedLabel.Visible = ((bool)(resources.GetObject("modifiedLabel.Visible")));
			// 
			// createdText
			// 
			this.createdText.AccessibleDescription = resources.GetString("createdText.AccessibleDescription");
			this.createdText.AccessibleName = resources.GetString("createdText.AccessibleName");
			this.createdText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("createdText.Anchor")));
			this.createdText.AutoSize = ((bool)(resources.GetObject("createdText.AutoSize")));
			this.createdText.BackColor = System.Drawing.Color.Transparent;
			this.createdText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("createdText.Dock")));
			this.createdText.Enabled = ((bool)(resources.GetObject("createdText.Enabled")));
			this.createdText.Font = ((System.Drawing.Font)(resources.GetObject("createdText.Font")));
			this.createdText.Image = ((System.Drawing.Image)(resources.GetObject("createdText.Image")));
			this.createdText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("createdText.ImageAlign")));
			this.createdText.ImageIndex = ((int)(resources.GetObject("createdText.ImageIndex")));
			this.createdText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("createdText.ImeMode")));
			this.createdText.Location = ((System.Drawing.Point)(resources.GetObject("createdText.Location")));
			this.createdText.Name = "createdText";
			this.createdText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("createdText.RightToLeft")));
			this.createdText.Size = ((System.Drawing.Size)(resources.GetObject("createdText.Size")));
			this.createdText.TabIndex = ((int)(resources.GetObject("createdText.TabIndex")));
			this.createdText.Text = resources.GetString("createdText.Text");
			this.createdText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("createdText.TextAlign")));
			this.createdText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.createdText, resources.GetString("createdText.ToolTip"));
			this.createdText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.createdText.UseMnemonic = false;
			this.createdText.Visible = ((bool)(resources.GetObject("createdText.Visible")));
			// 
			// createdLabel
			// 
			this.createdLabel.AccessibleDescription = resources.GetString("createdLabel.AccessibleDescription");
			this.createdLabel.AccessibleName = resources.GetString("createdLabel.AccessibleName");
			this.createdLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("createdLabel.Anchor")));
			this.createdLabel.AutoSize = ((bool)(resources.GetObject("createdLabel.AutoSize")));
			this.createdLabel.BackColor = System.Drawing.Color.Transparent;
			this.createdLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("createdLabel.Dock")));
			this.createdLabel.Enabled = ((bool)(resources.GetObject("createdLabel.Enabled")));
			this.createdLabel.Font = ((System.Drawing.Font)(resources.GetObject("createdLabel.Font")));
			this.createdLabel.Image = ((System.Drawing.Image)(resources.GetObject("createdLabel.Image")));
			this.createdLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("createdLabel.ImageAlign")));
			this.createdLabel.ImageIndex = ((int)(resources.GetObject("createdLabel.ImageIndex")));
			this.createdLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("createdLabel.ImeMode")));
			this.createdLabel.Location = ((System.Drawing.Point)(resources.GetObject("createdLabel.Location")));
			this.createdLabel.Name = "createdLabel";
			this.createdLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("createdLabel.RightToLeft")));
			this.createdLabel.Size = ((System.Drawing.Size)(resources.GetObject("createdLabel.Size")));
			this.createdLabel.TabIndex = ((int)(resources.GetObject("createdLabel.TabIndex")));
			this.createdLabel.Text = resources.GetString("createdLabel.Text");
			this.createdLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("createdLabel.TextAlign")));
			this.createdLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.createdLabel, resources.GetString("createdLabel.ToolTip"));
			this.createdLabel.Trimming = System.Drawing.StringTrimming.None;
			this.createdLabel.UseMnemonic = false;
			this.createdLabel.Visible = ((bool)(resources.GetObject("createdLabel.Visible")));
			// 
			// locationLink
			// 
			this.locationLink.AccessibleDescription = resources.GetString("locationLink.AccessibleDescription");
			this.locationLink.AccessibleName = resources.GetString("locationLink.AccessibleName");
			this.locationLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("locationLink.Anchor")));
			this.locationLink.AutoSize = ((bool)(resources.GetObject("locationLink.AutoSize")));
			this.locationLink.BackColor = System.Drawing.Color.Transparent;
			this.locationLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("locationLink.Dock")));
			this.locationLink.Enabled = ((bool)(resources.GetObject("locationLink.Enabled")));
			this.locationLink.Font = ((System.Drawing.Font)(resources.GetObject("locationLink.Font")));
			this.locationLink.Image = ((System.Drawing.Image)(resources.GetObject("locationLink.Image")));
			this.locationLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("locationLink.ImageAlign")));
			this.locationLink.ImageIndex = ((int)(resources.GetObject("locationLink.ImageIndex")));
			this.locationLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("locationLink.ImeMode")));
			this.locationLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("locationLink.LinkArea")));
			this.locationLink.Location = ((System.Drawing.Point)(resources.GetObject("locationLink.Location")));
			this.locationLink.Name = "locationLink";
			this.locationLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("locationLink.RightToLeft")));
			this.locationLink.Size = ((System.Drawing.Size)(resources.GetObject("locationLink.Size")));
			this.locationLink.TabIndex = ((int)(resources.GetObject("locationLink.TabIndex")));
			this.locationLink.Text = resources.GetString("locationLink.Text");
			this.locationLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("locationLink.TextAlign")));
			this.locationLink.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.locationLink, resources.GetString("locationLink.ToolTip"));
			this.locationLink.Trimming = true;
			this.locationLink.UseMnemonic = false;
			this.locationLink.Visible = ((bool)(resources.GetObject("locationLink.Visible")));
			this.locationLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.locationLink_LinkClicked);
			// 
			// locationLabel
			// 
			this.locationLabel.AccessibleDescription = resources.GetString("locationLabel.AccessibleDescription");
			this.locationLabel.AccessibleName = resources.GetString("locationLabel.AccessibleName");
			this.locationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("locationLabel.Anchor")));
			this.locationLabel.AutoSize = ((bool)(resources.GetObject("locationLabel.AutoSize")));
			this.locationLabel.BackColor = System.Drawing.Color.Transparent;
			this.locationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("locationLabel.Dock")));
			this.locationLabel.Enabled = ((bool)(resources.GetObject("locationLabel.Enabled")));
			this.locationLabel.Font = ((System.Drawing.Font)(resources.GetObject("locationLabel.Font")));
			this.locationLabel.Image = ((System.Drawing.Image)(resources.GetObject("locationLabel.Image")));
			this.locationLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("locationLabel.ImageAlign")));
			this.locationLabel.ImageIndex = ((int)(resources.GetObject("locationLabel.ImageIndex")));
			this.locationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("locationLabel.ImeMode")));
			this.locationLabel.Location = ((System.Drawing.Point)(resources.GetObject("locationLabel.Location")));
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("locationLabel.RightToLeft")));
			this.locationLabel.Size = ((System.Drawing.Size)(resources.GetObject("locationLabel.Size")));
			this.locationLabel.TabIndex = ((int)(resources.GetObject("locationLabel.TabIndex")));
			this.locationLabel.Text = resources.GetString("locationLabel.Text");
			this.locationLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("locationLabel.TextAlign")));
			this.locationLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.locationLabel, resources.GetString("locationLabel.ToolTip"));
			this.locationLabel.Trimming = System.Drawing.StringTrimming.None;
			this.locationLabel.UseMnemonic = false;
			this.locationLabel.Visible = ((bool)(resources.GetObject("locationLabel.Visible")));
			// 
			// sizeText
			// 
			this.sizeText.AccessibleDescription = resources.GetString("sizeText.AccessibleDescription");
			this.sizeText.AccessibleName = resources.GetString("sizeText.AccessibleName");
			this.sizeText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sizeText.Anchor")));
			this.sizeText.AutoSize = ((bool)(resources.GetObject("sizeText.AutoSize")));
			this.sizeText.BackColor = System.Drawing.Color.Transparent;
			this.sizeText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sizeText.Dock")));
			this.sizeText.Enabled = ((bool)(resources.GetObject("sizeText.Enabled")));
			this.sizeText.Font = ((System.Drawing.Font)(resources.GetObject("sizeText.Font")));
			this.sizeText.Image = ((System.Drawing.Image)(resources.GetObject("sizeText.Image")));
			this.sizeText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sizeText.ImageAlign")));
			this.sizeText.ImageIndex = ((int)(resources.GetObject("sizeText.ImageIndex")));
			this.sizeText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sizeText.ImeMode")));
			this.sizeText.Location = ((System.Drawing.Point)(resources.GetObject("sizeText.Location")));
			this.sizeText.Name = "sizeText";
			this.sizeText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sizeText.RightToLeft")));
			this.sizeText.Size = ((System.Drawing.Size)(resources.GetObject("sizeText.Size")));
			this.sizeText.TabIndex = ((int)(resources.GetObject("sizeText.TabIndex")));
			this.sizeText.Text = resources.GetString("sizeText.Text");
			this.sizeText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sizeText.TextAlign")));
			this.sizeText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.sizeText, resources.GetString("sizeText.ToolTip"));
			this.sizeText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.sizeText.UseMnemonic = false;
			this.sizeText.Visible = ((bool)(resources.GetObject("sizeText.Visible")));
			// 
			// sizeLabel
			// 
			this.sizeLabel.AccessibleDescription = resources.GetString("sizeLabel.AccessibleDescription");
			this.sizeLabel.AccessibleName = resources.GetString("sizeLabel.AccessibleName");
			this.sizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sizeLabel.Anchor")));
			this.sizeLabel.AutoSize = ((bool)(resources.GetObject("sizeLabel.AutoSize")));
			this.sizeLabel.BackColor = System.Drawing.Color.Transparent;
			this.sizeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sizeLabel.Dock")));
			this.sizeLabel.Enabled = ((bool)(resources.GetObject("sizeLabel.Enabled")));
			this.sizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("sizeLabel.Font")));
			this.sizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("sizeLabel.Image")));
			this.sizeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sizeLabel.ImageAlign")));
			this.sizeLabel.ImageIndex = ((int)(resources.GetObject("sizeLabel.ImageIndex")));
			this.sizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sizeLabel.ImeMode")));
			this.sizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("sizeLabel.Location")));
			this.sizeLabel.Name = "sizeLabel";
			this.sizeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sizeLabel.RightToLeft")));
			this.sizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("sizeLabel.Size")));
			this.sizeLabel.TabIndex = ((int)(resources.GetObject("sizeLabel.TabIndex")));
			this.sizeLabel.Text = resources.GetString("sizeLabel.Text");
			this.sizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sizeLabel.TextAlign")));
			this.sizeLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.sizeLabel, resources.GetString("sizeLabel.ToolTip"));
			this.sizeLabel.Trimming = System.Drawing.StringTrimming.None;
			this.sizeLabel.UseMnemonic = false;
			this.sizeLabel.Visible = ((bool)(resources.GetObject("sizeLabel.Visible")));
			// 
			// formatText
			// 
			this.formatText.AccessibleDescription = resources.GetString("formatText.AccessibleDescription");
			this.formatText.AccessibleName = resources.GetString("formatText.AccessibleName");
			this.formatText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("formatText.Anchor")));
			this.formatText.AutoSize = ((bool)(resources.GetObject("formatText.AutoSize")));
			this.formatText.BackColor = System.Drawing.Color.Transparent;
			this.formatText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("formatText.Dock")));
			this.formatText.Enabled = ((bool)(resources.GetObject("formatText.Enabled")));
			this.formatText.Font = ((System.Drawing.Font)(resources.GetObject("formatText.Font")));
			this.formatText.Image = ((System.Drawing.Image)(resources.GetObject("formatText.Image")));
			this.formatText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("formatText.ImageAlign")));
			this.formatText.ImageIndex = ((int)(resources.GetObject("formatText.ImageIndex")));
			this.formatText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("formatText.ImeMode")));
			this.formatText.Location = ((System.Drawing.Point)(resources.GetObject("formatText.Location")));
			this.formatText.Name = "formatText";
			this.formatText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("formatText.RightToLeft")));
			this.formatText.Size = ((System.Drawing.Size)(resources.GetObject("formatText.Size")));
			this.formatText.TabIndex = ((int)(resources.GetObject("formatText.TabIndex")));
			this.formatText.Text = resources.GetString("formatText.Text");
			this.formatText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("formatText.TextAlign")));
			this.formatText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.formatText, resources.GetString("formatText.ToolTip"));
			this.formatText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.formatText.UseMnemonic = false;
			this.formatText.Visible = ((bool)(resources.GetObject("formatText.Visible")));
			// 
			// formatLabel
			// 
			this.formatLabel.AccessibleDescription = resources.GetString("formatLabel.AccessibleDescription");
			this.formatLabel.AccessibleName = resources.GetString("formatLabel.AccessibleName");
			this.formatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("formatLabel.Anchor")));
			this.formatLabel.AutoSize = ((bool)(resources.GetObject("formatLabel.AutoSize")));
			this.formatLabel.BackColor = System.Drawing.Color.Transparent;
			this.formatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("formatLabel.Dock")));
			this.formatLabel.Enabled = ((bool)(resources.GetObject("formatLabel.Enabled")));
			this.formatLabel.Font = ((System.Drawing.Font)(resources.GetObject("formatLabel.Font")));
			this.formatLabel.Image = ((System.Drawing.Image)(resources.GetObject("formatLabel.Image")));
			this.formatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("formatLabel.ImageAlign")));
			this.formatLabel.ImageIndex = ((int)(resources.GetObject("formatLabel.ImageIndex")));
			this.formatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("formatLabel.ImeMode")));
			this.formatLabel.Location = ((System.Drawing.Point)(resources.GetObject("formatLabel.Location")));
			this.formatLabel.Name = "formatLabel";
			this.formatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("formatLabel.RightToLeft")));
			this.formatLabel.Size = ((System.Drawing.Size)(resources.GetObject("formatLabel.Size")));
			this.formatLabel.TabIndex = ((int)(resources.GetObject("formatLabel.TabIndex")));
			this.formatLabel.Text = resources.GetString("formatLabel.Text");
			this.formatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("formatLabel.TextAlign")));
			this.formatLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.formatLabel, resources.GetString("formatLabel.ToolTip"));
			this.formatLabel.Trimming = System.Drawing.StringTrimming.None;
			this.formatLabel.UseMnemonic = false;
			this.formatLabel.Visible = ((bool)(resources.GetObject("formatLabel.Visible")));
			// 
			// fileText
			// 
			this.fileText.AccessibleDescription = resources.GetString("fileText.AccessibleDescription");
			this.fileText.AccessibleName = resources.GetString("fileText.AccessibleName");
			this.fileText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileText.Anchor")));
			this.fileText.AutoSize = ((bool)(resources.GetObject("fileText.AutoSize")));
			this.fileText.BackColor = System.Drawing.SystemColors.ControlLight;
			this.fileText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileText.BackgroundImage")));
			this.fileText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileText.Dock")));
			this.fileText.Enabled = ((bool)(resources.GetObject("fileText.Enabled")));
			this.fileText.Font = ((System.Drawing.Font)(resources.GetObject("fileText.Font")));
			this.fileText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileText.ImeMode")));
			this.fileText.Location = ((System.Drawing.Point)(resources.GetObject("fileText.Location")));
			this.fileText.MaxLength = ((int)(resources.GetObject("fileText.MaxLength")));
			this.fileText.Multiline = ((bool)(resources.GetObject("fileText.Multiline")));
			this.fileText.Name = "fileText";
			this.fileText.PasswordChar = ((char)(resources.GetObject("fileText.PasswordChar")));
			this.fileText.ReadOnly = true;
			this.fileText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileText.RightToLeft")));
			this.fileText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("fileText.ScrollBars")));
			this.fileText.Size = ((System.Drawing.Size)(resources.GetObject("fileText.Size")));
			this.fileText.TabIndex = ((int)(resources.GetObject("fileText.TabIndex")));
			this.fileText.Text = resources.GetString("fileText.Text");
			this.fileText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("fileText.TextAlign")));
			this.toolTip.SetToolTip(this.fileText, resources.GetString("fileText.ToolTip"));
			this.fileText.Visible = ((bool)(resources.GetObject("fileText.Visible")));
			this.fileText.WordWrap = ((bool)(resources.GetObject("fileText.WordWrap")));
			// 
			// actionsButton
			// 
			this.actionsButton.AccessibleDescription = resources.GetString("actionsButton.AccessibleDescription");
			this.actionsButton.AccessibleName = resources.GetString("actionsButton.AccessibleName");
			this.actionsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("actionsButton.Anchor")));
			this.actionsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("actionsButton.BackgroundImage")));
			this.actionsButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("actionsButton.Dock")));
			this.actionsButton.Enabled = ((bool)(resources.GetObject("actionsButton.Enabled")));
			this.actionsButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("actionsButton.FlatStyle")));
			this.actionsButton.Font = ((System.Drawing.Font)(resources.GetObject("actionsButton.Font")));
			this.actionsButton.Image = ((System.Drawing.Image)(resources.GetObject("actionsButton.Image")));
			this.actionsButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("actionsButton.ImageAlign")));
			this.actionsButton.ImageIndex = ((int)(resources.GetObject("actionsButton.ImageIndex")));
			this.actionsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("actionsButton.ImeMode")));
			this.actionsButton.Location = ((System.Drawing.Point)(resources.GetObject("actionsButton.Location")));
			this.actionsButton.Name = "actionsButton";
			this.actionsButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("actionsButton.RightToLeft")));
			this.actionsButton.Size = ((System.Drawing.Size)(resources.GetObject("actionsButton.Size")));
			this.actionsButton.TabIndex = ((int)(resources.GetObject("actionsButton.TabIndex")));
			this.actionsButton.Text = resources.GetString("actionsButton.Text");
			this.actionsButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("actionsButton.TextAlign")));
			this.toolTip.SetToolTip(this.actionsButton, resources.GetString("actionsButton.ToolTip"));
			this.actionsButton.Visible = ((bool)(resources.GetObject("actionsButton.Visible")));
			this.actionsButton.Click += new System.EventHandler(this.actionsButton_Click);
			// 
			// fileLabel
			// 
			this.fileLabel.AccessibleDescription = resources.GetString("fileLabel.AccessibleDescription");
			this.fileLabel.AccessibleName = resources.GetString("fileLabel.AccessibleName");
			this.fileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileLabel.Anchor")));
			this.fileLabel.AutoSize = ((bool)(resources.GetObject("fileLabel.AutoSize")));
			this.fileLabel.BackColor = System.Drawing.Color.Transparent;
			this.fileLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileLabel.Dock")));
			this.fileLabel.Enabled = ((bool)(resources.GetObject("fileLabel.Enabled")));
			this.fileLabel.Font = ((System.Drawing.Font)(resources.GetObject("fileLabel.Font")));
			this.fileLabel.Image = ((System.Drawing.Image)(resources.GetObject("fileLabel.Image")));
			this.fileLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileLabel.ImageAlign")));
			this.fileLabel.ImageIndex = ((int)(resources.GetObject("fileLabel.ImageIndex")));
			this.fileLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileLabel.ImeMode")));
			this.fileLabel.Location = ((System.Drawing.Point)(resources.GetObject("fileLabel.Location")));
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileLabel.RightToLeft")));
			this.fileLabel.Size = ((System.Drawing.Size)(resources.GetObject("fileLabel.Size")));
			this.fileLabel.TabIndex = ((int)(resources.GetObject("fileLabel.TabIndex")));
			this.fileLabel.Text = resources.GetString("fileLabel.Text");
			this.fileLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileLabel.TextAlign")));
			this.fileLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.fileLabel, resources.GetString("fileLabel.ToolTip"));
			this.fileLabel.Trimming = System.Drawing.StringTrimming.None;
			this.fileLabel.UseMnemonic = false;
			this.fileLabel.Visible = ((bool)(resources.GetObject("fileLabel.Visible")));
			// 
			// EditablePhotoPropertySheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.sourceBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EditablePhotoPropertySheet";
			this.Priority = ((int)(resources.GetObject("$this.Priority")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.sourceBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
