/*
 * Shows where a photo's source file lives and whether it can be found, and lets the user point the
 * photo at a replacement file. Initialize accepts only photos that pass Match. It then sets the
 * buttons and status labels from the photo's flags, and fills name, folder, size, format and
 * dimensions from the file on disk. The repair button asks the photo for a change controller and
 * opens a file dialog filtered to the source's format. The dialog's FileOk handler rejects files
 * the controller refuses, and ApplyChanges later assigns the chosen file and drops the controller,
 * so the steps run as repair click, dialog OK, then ApplyChanges.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Gardatra;
using Gardatra.IO;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Controls.PropertySheets
{
	public class PhotoSourcePropertySheet : Gardatra.Windows.Forms.PropertySheetBase
	{
		private Photo photo;
		/// <summary>
		/// Non-null only after repairButton_Click has started a change; ApplyChanges commits it at
		/// most once and then clears it.
		/// </summary>
		private ChangePhotoSourceController changeSourceController;

		private ThemeGroupBox sourceBox;
		private ThemeLabel fileLabel;
		private Button actionsButton;
		private TextBox fileText;
		private ThemeLabel brokenLinkLabel;
		private ThemeLabel sourceAvailableLabel;
		private ThemeLabel notReferencedLabel;
		private ThemeLabel formatText;
		private ThemeLabel formatLabel;
		private ThemeLabel sizeText;
		private ThemeLabel sizeLabel;
		private OpenFileDialog openFileDialog;
		private ThemeLabel locationLabel;
		private ThemeLinkLabel locationLink;
		private ToolTip toolTip;
		private ThemeLabel modifiedLabel;
		private BitmapMenuExtender bitmapMenuExtender;
		private ThemeLabel dimensionsText;
		private ThemeLabel dimensionsLabel;
		private ThemeButton repairButton;
		private ThemeLabel noHashLabel;
		private ThemeButton shareAgainButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PhotoSourcePropertySheet()
			: this(null)
		{}

		public PhotoSourcePropertySheet(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			if (container != null)
			{
				container.Add(this);
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// True only for a Photo whose author is the current user or whose source file is
		/// available; null or any other type gives false.
		/// </summary>
		public static bool Match(
			object value)
		{
			Photo photo = value as Photo;

			return (photo != null) && (photo.Author.IsCurrentUser || photo.IsSourceAvailable);
		}

		/// <summary>
		/// Returns true only when every field was filled; any exception, such as one from reading
		/// the file or opening the image, is swallowed and gives false.
		/// </summary>
		public override bool Initialize(
			object value)
		{
			try
			{
				if (!Match(value))
				{
					return false;
				}

				this.photo = value as Photo;

				string filePath = photo.SourceFilePath;
				bool hashIsEmptyOrInvalid = photo.SourceHash.IsEmpty;

				// A referenced source with an empty hash shows noHashLabel instead of
				// brokenLinkLabel and disables repair. For example, referenced, unavailable and
				// empty hash gives noHash shown, broken link hidden and repair disabled.
				repairButton.Enabled = (photo.IsSourceReferenced && photo.IsLocallyShared && !hashIsEmptyOrInvalid);
				shareAgainButton.Enabled = !photo.IsSourceAvailable;
				shareAgainButton.Visible = photo.Author.IsCurrentUser;
				brokenLinkLabel.Visible = (photo.IsSourceReferenced && !photo.IsSourceAvailable && !hashIsEmptyOrInvalid);
				noHashLabel.Visible = (photo.IsSourceReferenced && hashIsEmptyOrInvalid);
				notReferencedLabel.Visible = (!photo.IsSourceReferenced);
				sourceAvailableLabel.Visible = (photo.IsSourceAvailable);
				modifiedLabel.Visible = false;

				if (photo.IsSourceReferenced)
				{
					fileText.Text = Path.GetFileName(filePath);

					string locationName = Path.GetDirectoryName(filePath);

					locationLink.Text = locationName;
					locationLink.Tooltip = toolTip;

					// The folder is clickable only if it exists; an empty link area makes
					// locationLink_LinkClicked return at once.
					if (Folder.Exists(locationName))
					{
						UIHelper.SetLinkArea(locationLink);
					}
					else
					{
						locationLink.LinkArea = UIHelper.EmptyLinkArea;
					}
				}
				else
				{
					fileText.Text = Messages.Message[ResProperties.NotAvailable];
					locationLink.Text = Messages.Message[ResProperties.NotAvailable];
					locationLink.LinkArea = UIHelper.EmptyLinkArea;
				}

				if (photo.IsSourceAvailable)
				{
					// Size comes from the file length, format and dimensions from the opened
					// image, which the using block disposes.
					FileInfo sourceFileInfo = new FileInfo(filePath);

					sizeText.Text = LightweightShell.FormatByteSize(sourceFileInfo.Length);
					repairButton.Text = Messages.Message[ResPhotoProperties.ChangeReference];

					using (ImageStorage storage = ImageStorage.FromFile(filePath))
					{
						formatText.Text = storage.ImageFormat.Description;
						dimensionsText.Text = string.Format(Messages.Message[ResPhotoProperties.DimensionsFormat], storage.Width, storage.Height);
					}
				}
				else
				{
					repairButton.Text = Messages.Message[ResPhotoProperties.RepairReference];
					// The actions menu is built from SourceFilePath, so it is disabled when that
					// file is not available.
					actionsButton.Enabled = false;
					sizeText.Text = Messages.Message[ResProperties.NotAvailable];

					if (photo.IsSourceReferenced)
					{
						// With no file to read, the format falls back to the upper-cased
						// extension, e.g. "photo.jpg" gives ".JPG".
						formatText.Text = Path.GetExtension(filePath).ToUpper(CultureInfo.CurrentUICulture);
					}
					else
					{
						formatText.Text = Messages.Message[ResProperties.NotAvailable];
					}

					dimensionsText.Text = Messages.Message[ResProperties.NotAvailable];
				}

				return true;
			}
			catch
			{
				// Nothing to do.
			}

			return false;
		}

		public override void ApplyChanges()
		{
			if (changeSourceController != null)
			{
				changeSourceController.Assign(openFileDialog.FileName);
				changeSourceController = null;
			}

			base.ApplyChanges();
		}

		private void actionsButton_Click(
			object sender,
			EventArgs e)
		{
			FileAssociationContextMenu menu = PhotoHelper.GetContextMenu(photo.SourceFilePath, bitmapMenuExtender);

			if (menu != null)
			{
				menu.Show(sourceBox, new System.Drawing.Point(actionsButton.Left, actionsButton.Bottom));
			}
		}

		private void repairButton_Click(
			object sender,
			EventArgs e)
		{
			// Each supported extension gets a leading "*". If ".jpg" and ".jpeg" are supported,
			// the list is "*.jpg;*.jpeg" and the filter reads "Description
			// (*.jpg;*.jpeg)|*.jpg;*.jpeg|" followed by the all-files filter. Unknown formats get
			// only the all-files filter.
			ImageFormat sourceFormat = ImageFormat.FromExtension(Path.GetExtension(photo.SourceFilePath));

			if (sourceFormat != ImageFormat.Unknown)
			{
				string[] extensions = new string[sourceFormat.SupportedExtensions.Count];

				for (int index = 0; index < extensions.Length; index++)
				{
					extensions[index] = "*" + sourceFormat.SupportedExtensions[index];
				}

				string extensionList = string.Join(";", extensions);

				openFileDialog.Filter = string.Format("{0} ({1})|{1}|" + Messages.Message[ResPhotoProperties.AllFilesFilter], sourceFormat.Description, extensionList);
				openFileDialog.DefaultExt = extensionList;
			}
			else
			{
				openFileDialog.Filter = Messages.Message[ResPhotoProperties.AllFilesFilter];
				openFileDialog.DefaultExt = "*.*";
			}

			openFileDialog.FileName = photo.SourceFilePath;
			openFileDialog.InitialDirectory = Path.GetDirectoryName(photo.SourceFilePath);
			// Must be set before the dialog opens, because openFileDialog_FileOk calls
			// IsAssignable on it while the dialog is still up.
			changeSourceController = photo.ChangeSource();

			// On OK the sheet reports itself modified, and the three status labels give way to
			// modifiedLabel until ApplyChanges runs.
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				OnModified(EventArgs.Empty);

				fileText.Text = Path.GetFileName(openFileDialog.FileName);
				brokenLinkLabel.Visible = false;
				notReferencedLabel.Visible = false;
				sourceAvailableLabel.Visible = false;
				modifiedLabel.Visible = true;
			}
		}

		private void openFileDialog_HelpRequest(
			object sender,
			EventArgs e)
		{
			ShowHelp(null);
		}

		private void openFileDialog_FileOk(
			object sender,
			CancelEventArgs e)
		{
			// Cancelling FileOk keeps the dialog open so the user can choose another file after
			// the error message.
			if (!changeSourceController.IsAssignable(openFileDialog.FileName))
			{
				MessageBox.Show(this, Messages.Message[ResPhotoProperties.FileDoNotMatch], Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		private void locationLink_LinkClicked(
			object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			// Opens the shown folder with the shell "open" verb and ignores any failure; the
			// finally block marks the link visited even after the early return.
			try
			{
				if (locationLink.LinkArea.IsEmpty)
				{
					return;
				}

				ProcessStartInfo psi = new ProcessStartInfo(locationLink.Text);

				psi.Verb = "open";

				Process.Start(psi);
			}
			catch
			{
				// Nothing to do.
			}
			finally
			{
				locationLink.LinkVisited = true;
			}
		}

		private void shareAgainButton_Click(
			object sender,
			EventArgs e)
		{
			// The repair is queued with BeginInvoke so it runs after this handler returns, while
			// the parent form is closed at once.
			if (Disposing || IsDisposed)
			{
				return;
			}

			BeginInvoke(new EditableSubmissionDelegate(SubmissionHelper.RepairSubmissionPhotos), photo.Submission as EditableSubmission);
			ParentForm.Close();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoSourcePropertySheet));
			this.sourceBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.shareAgainButton = new Gardatra.Windows.Forms.Themes.ThemeButton();
			this.repairButton = new Gardatra.Windows.Forms.Themes.ThemeButton();
			this.dimensionsText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.noHashLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.dimensionsLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.locationLink = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
			this.locationLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.sizeText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.sizeLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.formatText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.formatLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.fileText = new System.Windows.Forms.TextBox();
			this.actionsButton = new System.Windows.Forms.Button();
			this.fileLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.modifiedLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.sourceAvailableLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.notReferencedLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.brokenLinkLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.sourceBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// sourceBox
			// 
			resources.ApplyResources(this.sourceBox, "sourceBox");
			this.sourceBox.BackColor = System.Drawing.Color.Transparent;
			this.sourceBox.Controls.Add(this.shareAgainButton);
			this.sourceBox.Controls.Add(this.repairButton);
			this.sourceBox.Controls.Add(this.dimensionsText);
			this.sourceBox.Controls.Add(this.dimensionsLabel);
			this.sourceBox.Controls.Add(this.locationLink);
			this.sourceBox.Controls.Add(this.locationLabel);
			this.sourceBox.Controls.Add(this.sizeText);
			this.sourceBox.Controls.Add(this.sizeLabel);
			this.sourceBox.Controls.Add(this.formatText);
			this.sourceBox.Controls.Add(this.formatLabel);
			this.sourceBox.Controls.Add(this.fileText);
			this.sourceBox.Controls.Add(this.actionsButton);
			this.sourceBox.Controls.Add(this.fileLabel);
			this.sourceBox.Controls.Add(this.noHashLabel);
			this.sourceBox.Controls.Add(this.brokenLinkLabel);
			this.sourceBox.Controls.Add(this.modifiedLabel);
			this.sourceBox.Controls.Add(this.sourceAvailableLabel);
			this.sourceBox.Controls.Add(this.notReferencedLabel);
			this.sourceBox.Name = "sourceBox";
			this.sourceBox.TabStop = false;
			this.toolTip.SetToolTip(this.sourceBox, resources.GetString("sourceBox.ToolTip"));
			// 
			// shareAgainButton
			// 
			resources.ApplyResources(this.shareAgainButton, "shareAgainButton");
			this.shareAgainButton.Name = "shareAgainButton";
			this.toolTip.SetToolTip(this.shareAgainButton, resources.GetString("shareAgainButton.ToolTip"));
			this.shareAgainButton.Click += new System.EventHandler(this.shareAgainButton_Click);
			// 
			// repairButton
			// 
			resources.ApplyResources(this.repairButton, "repairButton");
			this.repairButton.Name = "repairButton";
			this.toolTip.SetToolTip(this.repairButton, resources.GetString("repairButton.ToolTip"));
			this.repairButton.Click += new System.EventHandler(this.repairButton_Click);
			// 
			// dimensionsText
			// 
			this.dimensionsText.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.dimensionsText, "dimensionsText");
			this.dimensionsText.Name = "dimensionsText";
			this.dimensionsText.Tooltip = this.toolTip;
			this.dimensionsText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.toolTip.SetToolTip(this.dimensionsText, resources.GetString("dimensionsText.ToolTip"));
			this.dimensionsText.UseMnemonic = false;
			// 
			// noHashLabel
			// 
			this.noHashLabel.BackColor = System.Drawing.Color.Transparent;
			this.noHashLabel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.noHashLabel, "noHashLabel");
			this.noHashLabel.Name = "noHashLabel";
			this.noHashLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.noHashLabel, resources.GetString("noHashLabel.ToolTip"));
			this.noHashLabel.Trimming = System.Drawing.StringTrimming.None;
			// 
			// dimensionsLabel
			// 
			this.dimensionsLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.dimensionsLabel, "dimensionsLabel");
			this.dimensionsLabel.Name = "dimensionsLabel";
			this.dimensionsLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.dimensionsLabel, resources.GetString("dimensionsLabel.ToolTip"));
			this.dimensionsLabel.Trimming = System.Drawing.StringTrimming.None;
			this.dimensionsLabel.UseMnemonic = false;
			// 
			// locationLink
			// 
			this.locationLink.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.locationLink, "locationLink");
			this.locationLink.Name = "locationLink";
			this.locationLink.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.locationLink, resources.GetString("locationLink.ToolTip"));
			this.locationLink.Trimming = true;
			this.locationLink.UseMnemonic = false;
			this.locationLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.locationLink_LinkClicked);
			// 
			// locationLabel
			// 
			this.locationLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.locationLabel, "locationLabel");
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.locationLabel, resources.GetString("locationLabel.ToolTip"));
			this.locationLabel.Trimming = System.Drawing.StringTrimming.None;
			this.locationLabel.UseMnemonic = false;
			// 
			// sizeText
			// 
			this.sizeText.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.sizeText, "sizeText");
			this.sizeText.Name = "sizeText";
			this.sizeText.Tooltip = this.toolTip;
			this.sizeText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.toolTip.SetToolTip(this.sizeText, resources.GetString("sizeText.ToolTip"));
			this.sizeText.UseMnemonic = false;
			// 
			// sizeLabel
			// 
			this.sizeLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.sizeLabel, "sizeLabel");
			this.sizeLabel.Name = "sizeLabel";
			this.sizeLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.sizeLabel, resources.GetString("sizeLabel.ToolTip"));
			this.sizeLabel.Trimming = System.Drawing.StringTrimming.None;
			this.sizeLabel.UseMnemonic = false;
			// 
			// formatText
			// 
			this.formatText.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.formatText, "formatText");
			this.formatText.Name = "formatText";
			this.formatText.Tooltip = this.toolTip;
			this.formatText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.toolTip.SetToolTip(this.formatText, resources.GetString("formatText.ToolTip"));
			this.formatText.UseMnemonic = false;
			// 
			// formatLabel
			// 
			this.formatLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.formatLabel, "formatLabel");
			this.formatLabel.Name = "formatLabel";
			this.formatLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.formatLabel, resources.GetString("formatLabel.ToolTip"));
			this.formatLabel.Trimming = System.Drawing.StringTrimming.None;
			this.formatLabel.UseMnemonic = false;
			// 
			// fileText
			// 
			resources.ApplyResources(this.fileText, "fileText");
			this.fileText.BackColor = System.Drawing.SystemColors.ControlLight;
			this.fileText.Name = "fileText";
			this.fileText.ReadOnly = true;
			this.toolTip.SetToolTip(this.fileText, resources.GetString("fileText.ToolTip"));
			// 
			// actionsButton
			// 
			resources.ApplyResources(this.actionsButton, "actionsButton");
			this.actionsButton.Name = "actionsButton";
			this.toolTip.SetToolTip(this.actionsButton, resources.GetString("actionsButton.ToolTip"));
			this.actionsButton.Click += new System.EventHandler(this.actionsButton_Click);
			// 
			// fileLabel
			// 
			this.fileLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.fileLabel, "fileLabel");
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.fileLabel, resources.GetString("fileLabel.ToolTip"));
			this.fileLabel.Trimming = System.Drawing.StringTrimming.None;
			this.fileLabel.UseMnemonic = false;
			// 
			// modifiedLabel
			// 
			this.modifiedLabel.BackColor = System.Drawing.Color.Transparent;
			this.modifiedLabel.ForeColor = System.Drawing.Color.Teal;
			resources.ApplyResources(this.modifiedLabel, "modifiedLabel");
			this.modifiedLabel.Name = "modifiedLabel";
			this.modifiedLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.modifiedLabel, resources.GetString("modifiedLabel.ToolTip"));
			this.modifiedLabel.Trimming = System.Drawing.StringTrimming.None;
			this.modifiedLabel.UseMnemonic = false;
			// 
			// sourceAvailableLabel
			// 
			this.sourceAvailableLabel.BackColor = System.Drawing.Color.Transparent;
			this.sourceAvailableLabel.ForeColor = System.Drawing.Color.Teal;
			resources.ApplyResources(this.sourceAvailableLabel, "sourceAvailableLabel");
			this.sourceAvailableLabel.Name = "sourceAvailableLabel";
			this.sourceAvailableLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.sourceAvailableLabel, resources.GetString("sourceAvailableLabel.ToolTip"));
			this.sourceAvailableLabel.Trimming = System.Drawing.StringTrimming.None;
			// 
			// notReferencedLabel
			// 
			this.notReferencedLabel.BackColor = System.Drawing.Color.Transparent;
			this.notReferencedLabel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.notReferencedLabel, "notReferencedLabel");
			this.notReferencedLabel.Name = "notReferencedLabel";
			this.notReferencedLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.notReferencedLabel, resources.GetString("notReferencedLabel.ToolTip"));
			this.notReferencedLabel.Trimming = System.Drawing.StringTrimming.None;
			// 
			// brokenLinkLabel
			// 
			this.brokenLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.brokenLinkLabel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.brokenLinkLabel, "brokenLinkLabel");
			this.brokenLinkLabel.Name = "brokenLinkLabel";
			this.brokenLinkLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.brokenLinkLabel, resources.GetString("brokenLinkLabel.ToolTip"));
			this.brokenLinkLabel.Trimming = System.Drawing.StringTrimming.None;
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			this.openFileDialog.ShowHelp = true;
			this.openFileDialog.HelpRequest += new System.EventHandler(this.openFileDialog_HelpRequest);
			this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
			// 
			// PhotoSourcePropertySheet
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.sourceBox);
			this.Name = "PhotoSourcePropertySheet";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.sourceBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
