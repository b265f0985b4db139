/*
 * Shows a user's icon preview in a ThumbnailBox, with buttons to choose a picture file or remove
 * the icon, and raises IconModified when the icon changes. Author, LoadImage and both buttons all
 * route through UpdateIcon. UpdateIcon swaps the preview, disposes the previously shown image and
 * falls back to the main form's contact header image when there is no icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Configuration;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.Windows.Forms.Themes;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls
{
	public class UserIconControl : UserControl
	{
		private Image currentIcon;
		private IAuthor author;
		private EventHandler iconModified;

		private ThumbnailBox buddyIcon;
		private ThemeButton chooseIconButton;
		private ThemeButton removeButton;

		private Container components = null;

		public UserIconControl()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
		}

		#region Overrides

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
				if(this.currentIcon != null)
					this.currentIcon.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#endregion
		#region Properties
		
		public Image IconPreview
		{
			get { return currentIcon; }
		}

		public IAuthor Author
		{
			get { return this.author; }
			set
			{
				this.author = value;
				// Both buttons are shown only when no author is set or the author is the current
				// user.
				this.removeButton.Visible = this.chooseIconButton.Visible = (this.author == null || this.author.IsCurrentUser);
				// isDefault is false here, so assigning Author also raises IconModified.
				if(this.author != null)
					this.UpdateIcon(this.author.GetUserIcon(), false);
				else
					this.UpdateIcon(null, false);
			}
		}
		
		#endregion
		#region Events

		public event EventHandler IconModified
		{
			add { this.iconModified += value; }
			remove { this.iconModified -= value; }
		}
		
		#endregion

		/// <summary>
		/// Passing isDefault as true loads the preview without raising IconModified.
		/// </summary>
		public void LoadImage(Image image, bool isDefault)
		{
			this.UpdateIcon(UserIconController.CreatePreview(image), isDefault);
		}
		
		#region Private

		private void UpdateIcon(Image icon, bool isDefault)
		{
			// Only the same non-null image is skipped; passing null twice still resets the
			// placeholder and raises the event.
			if(object.ReferenceEquals(icon, this.currentIcon) && icon != null)
				return;

			this.currentIcon = icon;

			// ThumbnailBox.Image does not dispose the image it replaces, so the previous one is
			// disposed here before the new one is assigned.
			if(this.buddyIcon.Image != null)
				this.buddyIcon.Image.Dispose();

			if(currentIcon != null)
				this.buddyIcon.Image = currentIcon;
			else
				this.buddyIcon.Image = EntryPoint.MainForm.GetHeaderImage(HeaderImage.Contact);
			
			// Refresh repaints immediately instead of waiting for a queued paint.
			this.buddyIcon.Refresh();

			if(!isDefault)
				this.OnIconModified(EventArgs.Empty);
		}

		private void OnIconModified(EventArgs e)
		{
			if(this.iconModified != null)
				this.iconModified(this, e);
		}
		
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (UserIconControl));
			this.buddyIcon = new ThumbnailBox();
			this.chooseIconButton = new ThemeButton();
			this.removeButton = new ThemeButton();
			this.SuspendLayout();
			// 
			// buddyIcon
			// 
			this.buddyIcon.AccessibleDescription = resources.GetString("buddyIcon.AccessibleDescription");
			this.buddyIcon.AccessibleName = resources.GetString("buddyIcon.AccessibleName");
			this.buddyIcon.Anchor = ((AnchorStyles) (resources.GetObject("buddyIcon.Anchor")));
			this.buddyIcon.AutoScroll = ((bool) (resources.GetObject("buddyIcon.AutoScroll")));
			this.buddyIcon.AutoScrollMargin = ((Size) (resources.GetObject("buddyIcon.AutoScrollMargin")));
			this.buddyIcon.AutoScrollMinSize = ((Size) (resources.GetObject("buddyIcon.AutoScrollMinSize")));
			this.buddyIcon.BackgroundImage = ((Image) (resources.GetObject("buddyIcon.BackgroundImage")));
			this.buddyIcon.BorderColor = System.Drawing.SystemColors.Control;
			this.buddyIcon.Dock = ((DockStyle) (resources.GetObject("buddyIcon.Dock")));
			this.buddyIcon.Enabled = ((bool) (resources.GetObject("buddyIcon.Enabled")));
			this.buddyIcon.Font = ((Font) (resources.GetObject("buddyIcon.Font")));
			this.buddyIcon.Image = null;
			this.buddyIcon.ImeMode = ((ImeMode) (resources.GetObject("buddyIcon.ImeMode")));
			this.buddyIcon.Location = ((Point) (resources.GetObject("buddyIcon.Location")));
			this.buddyIcon.Margin = 4;
			this.buddyIcon.Name = "buddyIcon";
			this.buddyIcon.RightToLeft = ((RightToLeft) (resources.GetObject("buddyIcon.RightToLeft")));
			this.buddyIcon.Size = ((Size) (resources.GetObject("buddyIcon.Size")));
			this.buddyIcon.TabIndex = ((int) (resources.GetObject("buddyIcon.TabIndex")));
			this.buddyIcon.Visible = ((bool) (resources.GetObject("buddyIcon.Visible")));
			// 
			// chooseIconButton
			// 
			this.chooseIconButton.AccessibleDescription = resources.GetString("chooseIconButton.AccessibleDescription");
			this.chooseIconButton.AccessibleName = resources.GetString("chooseIconButton.AccessibleName");
			this.chooseIconButton.Anchor = ((AnchorStyles) (resources.GetObject("chooseIconButton.Anchor")));
			this.chooseIconButton.BackgroundImage = ((Image) (resources.GetObject("chooseIconButton.BackgroundImage")));
			this.chooseIconButton.Dock = ((DockStyle) (resources.GetObject("chooseIconButton.Dock")));
			this.chooseIconButton.Enabled = ((bool) (resources.GetObject("chooseIconButton.Enabled")));
			this.chooseIconButton.Font = ((Font) (resources.GetObject("chooseIconButton.Font")));
			this.chooseIconButton.Image = ((Image) (resources.GetObject("chooseIconButton.Image")));
			this.chooseIconButton.ImageAlign = ((ContentAlignment) (resources.GetObject("chooseIconButton.ImageAlign")));
			this.chooseIconButton.ImageIndex = ((int) (resources.GetObject("chooseIconButton.ImageIndex")));
			this.chooseIconButton.ImeMode = ((ImeMode) (resources.GetObject("chooseIconButton.ImeMode")));
			this.chooseIconButton.Location = ((Point) (resources.GetObject("chooseIconButton.Location")));
			this.chooseIconButton.Name = "chooseIconButton";
			this.chooseIconButton.RightToLeft = ((RightToLeft) (resources.GetObject("chooseIconButton.RightToLeft")));
			this.chooseIconButton.Size = ((Size) (resources.GetObject("chooseIconButton.Size")));
			this.chooseIconButton.TabIndex = ((int) (resources.GetObject("chooseIconButton.TabIndex")));
			this.chooseIconButton.Text = resources.GetString("chooseIconButton.Text");
			this.chooseIconButton.TextAlign = ((ContentAlignment) (resources.GetObject("chooseIconButton.TextAlign")));
			this.chooseIconButton.Visible = ((bool) (resources.GetObject("chooseIconButton.Visible")));
			this.chooseIconButton.Click += new EventHandler(this.chooseIconButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.AccessibleDescription = resources.GetString("removeButton.AccessibleDescription");
			this.removeButton.AccessibleName = resources.GetString("removeButton.AccessibleName");
			this.removeButton.Anchor = ((AnchorStyles) (resources.GetObject("removeButton.Anchor")));
			this.removeButton.BackgroundImage = ((Image) (resources.GetObject("removeButton.BackgroundImage")));
			this.removeButton.Dock = ((DockStyle) (resources.GetObject("removeButton.Dock")));
			this.removeButton.Enabled = ((bool) (resources.GetObject("removeButton.Enabled")));
			this.removeButton.Font = ((Font) (resources.GetObject("removeButton.Font")));
			this.removeButton.Image = ((Image) (resources.GetObject("removeButton.Image")));
			this.removeButton.ImageAlign = ((ContentAlignment) (resources.GetObject("removeButton.ImageAlign")));
			this.removeButton.ImageIndex = ((int) (resources.GetObject("removeButton.ImageIndex")));
			this.removeButton.ImeMode = ((ImeMode) (resources.GetObject("removeButton.ImeMode")));
			this.removeButton.Location = ((Point) (resources.GetObject("removeButton.Location")));
			this.removeButton.Name = "removeButton";
			this.removeButton.RightToLeft = ((RightToLeft) (resources.GetObject("removeButton.RightToLeft")));
			this.removeButton.Size = ((Size) (resources.GetObject("removeButton.Size")));
			this.removeButton.TabIndex = ((int) (resources.GetObject("removeButton.TabIndex")));
			this.removeButton.Text = resources.GetString("removeButton.Text");
			this.removeButton.TextAlign = ((ContentAlignment) (resources.GetObject("removeButton.TextAlign")));
			this.removeButton.Visible = ((bool) (resources.GetObject("removeButton.Visible")));
			this.removeButton.Click += new EventHandler(this.removeButton_Click);
			// 
			// UserIconControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool) (resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((Size) (resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((Size) (resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((Image) (resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.buddyIcon);
			this.Controls.Add(this.chooseIconButton);
			this.Enabled = ((bool) (resources.GetObject("$this.Enabled")));
			this.Font = ((Font) (resources.GetObject("$this.Font")));
			this.ImeMode = ((ImeMode) (resources.GetObject("$this.ImeMode")));
			this.Location = ((Point) (resources.GetObject("$this.Location")));
			this.Name = "UserIconControl";
			this.RightToLeft = ((RightToLeft) (resources.GetObject("$this.RightToLeft")));
			this.Size = ((Size) (resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion
		#region Events

		private void removeButton_Click(object sender, EventArgs e)
		{
			this.UpdateIcon(null, false);
		}

		private void chooseIconButton_Click(object sender, EventArgs e)
		{
			using(OpenFileDialog fileDialog = new OpenFileDialog())
			{
				fileDialog.Filter = ImageUtility.ImageFormatsFilterList;

				string initialFolder = UserSession.DefaultAccountPicturesFolderPath;
				// When there is no account pictures folder, the dialog opens in the common
				// pictures folder.
				if(initialFolder == null)
					initialFolder = Folder.GetFolderPath(SpecialFolder.CommonPictures);
				fileDialog.InitialDirectory = initialFolder;

				if(fileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// The image read from the file is disposed when the using block ends; only the
					// preview built from it is kept as the current icon.
					using(Image original = Image.FromFile(fileDialog.FileName))
						this.UpdateIcon(UserIconController.CreatePreview(original), false);
				}
			}
		}

		#endregion
	}
}
