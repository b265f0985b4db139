/*
 * Shows a modal dialog that lists the photos of an EditablePhotoInfoCollection as thumbnails and
 * lets the user check, uncheck and rotate them. The choices are written back to the collection
 * only when OK is clicked. Callers must use ShowDialog(owner, photos). It calls LoadThumbnails,
 * which wraps each photo in a PhotoInfo holding the working selection and rotation and queues it
 * in loadingThumbnails. A background thread running InternalLoadThumbnails takes photos from that
 * queue under loadingThumbnailsLock, decodes each thumbnail and passes it to SetItemImage, which
 * marshals to the UI thread. Selecting items moves them to the front of the queue, rotation skips
 * photos not yet loaded, and OK and Cancel both stop the loader through CancelLoad.
 */
using System;

using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Gardatra;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using AlmeLor;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.Client.Helpers;
using Gardatra.Drawing.Raw;
using AlmeLor.Client.Controls.ConfigurationSheets;

namespace AlmeLor.Client.Forms
{
	public class ChoosePhotosForm : Form
	{
		/// <summary>
		/// The running loader thread, or null once it has finished or been cancelled; it is read
		/// and replaced only while threadLock is held.
		/// </summary>
		private Thread thread;
		private object threadLock = new object();
		/// <summary>
		/// The collection passed to ShowDialog; its photos keep their own Selected and Rotation
		/// until ApplyChanges copies the working values back.
		/// </summary>
		private PhotoSharing.Data.EditablePhotoInfoCollection editablePhotos;
		private object loadingThumbnailsLock = new object();
		/// <summary>
		/// PhotoInfo objects still waiting for a thumbnail; the loader always takes index 0, so
		/// whatever sits at the front loads next. Both the UI thread and the loader change it, so
		/// every access holds loadingThumbnailsLock.
		/// </summary>
		private ArrayList loadingThumbnails;
		/// <summary>
		/// The item the loader is filling right now; DigitalNegative_OnProgress paints step
		/// messages onto it, and it is null between photos.
		/// </summary>
		private PictureSelectViewItem loadingItem;
		/// <summary>
		/// Shared picture for photos that fail to load; each failed item gets its own copy so
		/// SetItemImage can dispose it, and the form disposes this one.
		/// </summary>
		private Image invalidFileBitmap;
		/// <summary>
		/// Captured on the thread that constructs the form, so the loader thread can format
		/// messages in the same culture.
		/// </summary>
		private System.Globalization.CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
		/// <summary>
		/// Working copy of one photo's choices plus file metadata read once, at construction, for
		/// the tooltip; Selected and Rotation start from the photo and reach it again only through
		/// ApplyChanges.
		/// </summary>
		private class PhotoInfo
		{
			private bool loaded;
			private PhotoSharing.Data.EditablePhotoInfo photo;
			private bool selected;
			private ImageRotation rotation;
			private string fileName;
			private int fileSize;
			private DateTime photoDate;
			private DateTime fileDate;
			private string equipment;
			private Size photoSize;
			private ImageFormat format;

			public PhotoInfo(PhotoSharing.Data.EditablePhotoInfo photo)
			{
				this.photo = photo;
				selected = photo.Selected;
				rotation = photo.Rotation;

				LoadMetadata();
			}

			/// <summary>
			/// fileName is first taken from the path alone, so it is set even if the file can't be
			/// read; any exception in the try block is ignored, and fields not yet reached keep
			/// their default values, which the tooltip handler tests for.
			/// </summary>
			private void LoadMetadata()
			{
				fileName = System.IO.Path.GetFileName(photo.FilePath);
				try
				{
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(photo.FilePath);
					fileName = fileInfo.Name;
					fileSize = (int)fileInfo.Length;
					using (ImageStorage photoStorage = photo.GetImageStorage())
					{
						photoDate = ImageUtility.GetExifImageDate(photoStorage);
						fileDate = fileInfo.CreationTime;
						// The camera model is kept only when the EXIF Model tag exists and its
						// value is a string; otherwise equipment stays null.
						if (photoStorage.ExifProperties.Contains(IfdPropertyTag.Model))
							equipment = photoStorage.ExifProperties[IfdPropertyTag.Model].Value as string;
						photoSize = photoStorage.Bounds.Size;
						format = photoStorage.ImageFormat;
					}
				}
				catch
				{
				}
			}

			public string FileName
			{
				get { return fileName; }
			}

			public bool Selected
			{
				get { return selected; }
				set { selected = value; }
			}

			public ImageRotation Rotation
			{
				get { return rotation; }
				set { rotation = value; }
			}

			public int FileSize
			{
				get { return fileSize; }
			}

			public DateTime PhotoDate
			{
				get { return photoDate; }
			}

			public DateTime FileDate
			{
				get { return fileDate; }
			}

			public string Equipment
			{
				get { return equipment; }
			}

			public Size PhotoSize
			{
				get { return photoSize; }
			}

			public ImageFormat Format
			{
				get { return format; }
			}

			public PhotoSharing.Data.EditablePhotoInfo Photo
			{
				get { return photo; }
			}

			/// <summary>
			/// Set by the loader after each attempt, whether it succeeded or failed; the rotate
			/// commands skip photos until this is true.
			/// </summary>
			public bool Loaded
			{
				get { return loaded; }
				set { loaded = value; }
			}
		}

		#region Form Designer

		private System.Windows.Forms.ToolBar toolbar;
		private System.Windows.Forms.ToolBarButton buttonSelect;
		private System.Windows.Forms.ToolBarButton buttonDeselect;
		private System.Windows.Forms.ToolBarButton buttonSeparator;
		private System.Windows.Forms.ToolBarButton buttonRight;
		private System.Windows.Forms.ToolBarButton buttonLeft;
		private System.Windows.Forms.ToolBarButton buttonSeparator2;
		private System.Windows.Forms.ToolBarButton buttonHelp;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.IContainer components;
		private PictureSelectView pictureList;
		private System.Windows.Forms.ToolBarButton buttonAuto;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem selectMenu;
		private System.Windows.Forms.MenuItem deselectMenu;
		private System.Windows.Forms.MenuItem blankMenu1;
		private System.Windows.Forms.MenuItem rotateLeftMenu;
		private System.Windows.Forms.MenuItem rotateRightMenu;
		private System.Windows.Forms.MenuItem rotateAutoMenu;
		private System.Windows.Forms.MenuItem blankMenu2;
		private System.Windows.Forms.MenuItem importSettingsMenu;
		private System.Windows.Forms.MenuItem blankMenu3;
		private System.Windows.Forms.MenuItem reloadMenu;
		private System.Windows.Forms.Panel panelButtons;
		private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
		private Gardatra.Windows.Forms.TasksHeaderControl viewHeader;
		private System.Windows.Forms.MenuItem openMenu;
		private System.Windows.Forms.MenuItem propertiesMenu;

		#endregion

		#region Constructor

		public ChoosePhotosForm()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			toolbar.ButtonSize = Size.Empty;

			viewHeader.BackColor = UIColors.HeaderLeft;
			viewHeader.GradientBackColor = UIColors.HeaderRight;
			viewHeader.ForeColor = UIColors.HeaderText;
			viewHeader.DetailNameColor = UIColors.HeaderDetailName;
			viewHeader.ActiveLinkColor = UIColors.HeaderLink;
			viewHeader.DisabledLinkColor = UIColors.HeaderDisabledLink;
			viewHeader.LinkColor = UIColors.HeaderLink;
			viewHeader.VisitedLinkColor = UIColors.HeaderVisitedLink;

			// Built once here and copied for every photo that fails to load.
			invalidFileBitmap = GetStateThumbnail(Messages.Message[ResChoosePhotos.InvalidPicture]);

			// FitIn scales the default thumbnail's size into the service's thumbnail dimensions,
			// centred; the resized copy is shown until a real thumbnail arrives, and
			// GetStateThumbnail uses the same fit so message pictures match it in size.
			Gardatra.Drawing.FitData fitData = Gardatra.Drawing.ImageUtility.FitIn(Constants.DefaultThumbnail.Size, PhotoSharing.Data.ServiceConstants.ThumbnailDimensions, ContentAlignment.MiddleCenter);
			pictureList.DefaultThumbnail = new Bitmap(Constants.DefaultThumbnail, fitData.Destination.Size);
		}

		#endregion

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// invalidFileBitmap is created in the constructor and isn't part of components, so
				// it is disposed here.
				invalidFileBitmap.Dispose();

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		public PhotoSharing.Data.EditablePhotoInfoCollection Photos
		{
			get { return editablePhotos; }
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			// Hide this method so that it can't be called without the photos.

			throw new NotSupportedException("Use ShowDialog(IWin32Window owner, EditablePhotoInfoCollection editablePhotos) instead");
		}

		/// <summary>
		/// A null collection returns Abort without showing anything. Loading starts before the
		/// dialog appears, so the list is already filled when it is first shown.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, PhotoSharing.Data.EditablePhotoInfoCollection newEditablePhotos)
		{
			if (newEditablePhotos == null)
				return DialogResult.Abort;

			editablePhotos = newEditablePhotos;

			LoadThumbnails();

			return base.ShowDialog(owner);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Realign the buttons according to how the toolbar settles.

			panelButtons.Top = toolbar.Top + (toolbar.Height - panelButtons.Height) / 2;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Centred over its owner, the dialog is kept within the screen's working area, as Windows keeps it.
			Rectangle area = Screen.GetWorkingArea(this);
			// Example: in a working area 0 to 1024 wide, a 400-wide form at left 800 gives
			// Min(800, 624) = 624 and Max(0, 624) = 624, so it moves left until it fits.
			this.Location = new Point(Math.Max(area.Left, Math.Min(this.Left, area.Right - this.Width)), Math.Max(area.Top, Math.Min(this.Top, area.Bottom - this.Height)));
		}

		/// <summary>
		/// Alt+Enter and Ctrl+K, Ctrl+L and Ctrl+D are claimed as input keys so they reach
		/// OnKeyDown and aren't taken for dialog navigation; KeyPreview is on, so the form sees
		/// keys before the focused control.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			Keys keyCode = keyData & Keys.KeyCode;
			Keys modifiers = keyData & Keys.Modifiers;

			if (
				(keyCode == Keys.Enter && modifiers == Keys.Alt) ||
				((keyCode == Keys.K || keyCode == Keys.L || keyCode == Keys.D) && modifiers == Keys.Control)
				)
			{
				return true;
			}

			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Alt && e.KeyCode == Keys.Enter)
			{
				// ShowProperties does nothing unless exactly one item is selected.
				ShowProperties();

				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.A)
			{
				pictureList.BeginUpdate();
				try
				{
					// Ctrl+A selects every item, and Ctrl+Shift+A clears the selection;
					// BeginUpdate and EndUpdate batch the redraws into one.
					bool selecting = ((ModifierKeys & Keys.Shift) == 0);

					foreach (PictureViewItem item in pictureList.Items)
						item.Selected = selecting;
				}
				finally
				{
					pictureList.EndUpdate();
				}
			}
			else if (e.Control && e.KeyCode == Keys.K)
			{
				RotateItems(ImageRotation.Right);

				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.L)
			{
				RotateItems(ImageRotation.Left);

				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.D)
			{
				AutoRotateItems();

				e.Handled = true;
			}

			base.OnKeyDown(e);
		}

		protected override void OnHelpRequested(HelpEventArgs e)
		{
			ShowHelp();

			e.Handled = true;

			base.OnHelpRequested(e);
		}

		private void LoadThumbnails()
		{
			// Restarts loading from scratch: it aborts any running loader, rebuilds the items and
			// the queue, updates the header and toolbar, then starts a new loader. The whole body
			// holds threadLock, so CancelLoad and FinalizeLoadThumbnails can't change thread in
			// the middle of a restart.
			lock (threadLock)
			{
				if (thread != null)
				{
					try
					{
						// Failures from Abort are ignored; the old thread may already have ended.
						thread.Abort();
					}
					catch
					{
					}
				}

				pictureList.Items.Clear();

				// Report photos as numeric values in headers' details since we don't know
				// how many will be rejected for some reason.

				if (editablePhotos.Count == 0)
				{
					viewHeader.Title = Messages.Message[ResChoosePhotos.FolderDetailsNone];
					viewHeader.Description = string.Empty;
				}
				else
				{
					// Title-case the folder names
					string[] folderNames = new string[editablePhotos.Folders.Length];
					editablePhotos.Folders.CopyTo(folderNames, 0);
					for (int folder = 0; folder < folderNames.Length; folder++)
						folderNames[folder] = System.IO.Path.GetFileName(folderNames[folder]);

					viewHeader.Title = StringUtility.ToFirstLetterTitleCase(string.Join(", ", folderNames).ToLower());

					// The failure count isn't known yet, so "?" fills that slot; the loader
					// replaces the description with the real count when it finishes.
					viewHeader.Description = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResChoosePhotos.FolderDetails], editablePhotos.Count, "?");
				}

				lock (loadingThumbnailsLock)
				{
					loadingThumbnails = new ArrayList();

					// gdiPlus counts the GdiPlusImageFormat photos queued so far; each one is
					// inserted at that index, so they come before all other photos and keep their
					// own order. Example: formats raw, gdi, raw, gdi give the queue gdi1, gdi2,
					// raw1, raw2.
					int gdiPlus = 0;

					pictureList.BeginUpdate();
					try
					{
						foreach (PhotoSharing.Data.EditablePhotoInfo photo in editablePhotos)
						{
							PictureSelectViewItem item = new PictureSelectViewItem();
							PhotoInfo photoInfo = new PhotoInfo(photo);

							// Tag links the item to its PhotoInfo; every handler casts Tag back,
							// and the loader finds items through GetItemByTag.
							item.Tag = photoInfo;

							pictureList.Items.Add(item);

							item.Enabled = true;
							item.Checked = photoInfo.Selected;
							item.Text = StringUtility.ToFirstLetterTitleCase(System.IO.Path.GetFileName(photo.FilePath).ToLower());

							if (photo.ImageFormat is GdiPlusImageFormat)
							{
								loadingThumbnails.Insert(gdiPlus, photoInfo);
								gdiPlus++;
							}
							else
							{
								loadingThumbnails.Add(photoInfo);
							}
						}
					}
					finally
					{
						pictureList.EndUpdate();
					}
				}

				UpdateToolbar();

				// The loader posts its work with BeginInvoke, which needs a window handle, and
				// ShowDialog calls this before the form is shown, so the handle is created here.
				if (IsHandleCreated == false)
				{
					CreateHandle();
				}

				thread = new Thread(new ThreadStart(InternalLoadThumbnails));
				thread.Name = "LoadThumbnails";
				thread.Start();
			}
		}

		/// <summary>
		/// Select is enabled if any enabled selected item is unchecked, Deselect if any is checked,
		/// and the three rotate buttons if any enabled item is selected; disabled items, such as
		/// failed loads, count for nothing. A call from the loader thread is posted to the UI
		/// thread.
		/// </summary>
		private void UpdateToolbar()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new VoidDelegate(UpdateToolbar));
				return;
			}

			bool canSelect = false;
			bool canDeselect = false;
			bool canRotate = false;

			foreach (PictureSelectViewItem item in pictureList.SelectedItems)
			{
				if (item.Enabled)
				{
					if (item.Checked)
						canDeselect = true;
					else
						canSelect = true;

					canRotate = true;
				}
			}

			buttonDeselect.Enabled = canDeselect;
			buttonSelect.Enabled = canSelect;

			buttonRight.Enabled = canRotate;
			buttonLeft.Enabled = canRotate;
			buttonAuto.Enabled = canRotate;
		}

		/// <summary>
		/// Only enabled items change, and the check mark and PhotoInfo.Selected are set together to
		/// keep them in step.
		/// </summary>
		private void DeselectItems()
		{
			foreach (PictureSelectViewItem item in pictureList.SelectedItems)
			{
				if (item.Enabled)
				{
					PhotoInfo photoInfo = item.Tag as PhotoInfo;

					item.Checked = false;
					photoInfo.Selected = false;
				}
			}
		}

		private void SelectItems()
		{
			foreach (PictureSelectViewItem item in pictureList.SelectedItems)
			{
				if (item.Enabled)
				{
					PhotoInfo photoInfo = item.Tag as PhotoInfo;

					item.Checked = true;
					photoInfo.Selected = true;
				}
			}
		}

		private void ShowHelp()
		{
			try
			{
				Gardatra.Net.WebBrowser.Launch(Client.Helpers.HelpHelper.GetHelpUrl(HelpTopic.SharePhotos, HelpAnchor.ChoosePhotos));
			}
			catch
			{
			}
		}

		/// <summary>
		/// For each selected item that is loaded and enabled, applies the step from its current
		/// working rotation to the photo's DefaultRotation, both to the shown image and to the
		/// working rotation. Selected photos that are still loading are skipped and reported once.
		/// </summary>
		private void AutoRotateItems()
		{
			// Monitor a collection instead of looping through PictureView's default
			// one since it changes positions when you select items in the thumbnail pane.
			PictureViewItemCollection items = pictureList.SelectedItems;

			pictureList.BeginUpdate();
			try
			{
				bool anyLoading = false;

				foreach (PictureSelectViewItem item in items)
				{
					PhotoInfo photoInfo = item.Tag as PhotoInfo;

					if (photoInfo.Loaded)
					{
						if (item.Enabled)
						{
							// Rotate incrementally for accurate metadata.

							ImageRotation rotation = photoInfo.Photo.DefaultRotation - photoInfo.Rotation;

							SetItemImage(item, item.Image, rotation);

							photoInfo.Rotation += rotation;
						}
					}
					else
					{
						anyLoading = true;
					}
				}

				if (anyLoading)
				{
					Settings settings = Settings.Handler;

					// The notice appears only while this alert is enabled; InformationBox can
					// change alert through ref, and its negation is saved as the new setting.
					bool alert = settings.GetAlert(Settings.Alert.ThumbnailNotLoaded);

					if (alert)
					{
						InformationBox.Show(
							this,
							string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResChoosePhotos.ThumbnailNotLoadedMessage], Constants.ApplicationDisplayName),
							Constants.ApplicationDisplayName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information,
							ref alert);

						settings.SetAlert(Settings.Alert.ThumbnailNotLoaded, !alert);
					}
				}
			}
			finally
			{
				pictureList.EndUpdate();
			}
		}

		/// <summary>
		/// Same flow as AutoRotateItems but with a fixed step: each loaded, enabled item's image is
		/// turned by direction, and the working rotation adds it, so Right pressed twice adds two
		/// right steps.
		/// </summary>
		private void RotateItems(ImageRotation direction)
		{
			// Monitor a collection instead of looping through PictureView's default
			// one since it changes positions when you select items in the thumbnail pane.
			PictureViewItemCollection items = pictureList.SelectedItems;

			pictureList.BeginUpdate();
			try
			{
				bool anyLoading = false;

				foreach (PictureSelectViewItem item in items)
				{
					PhotoInfo photoInfo = item.Tag as PhotoInfo;

					if (photoInfo.Loaded)
					{
						if (item.Enabled)
						{
							SetItemImage(item, item.Image, direction);

							photoInfo.Rotation += direction;
						}
					}
					else
					{
						anyLoading = true;
					}
				}

				if (anyLoading)
				{
					Settings settings = Settings.Handler;

					bool alert = settings.GetAlert(Settings.Alert.ThumbnailNotLoaded);

					if (alert)
					{
						InformationBox.Show(
							this,
							string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResChoosePhotos.ThumbnailNotLoadedMessage], Constants.ApplicationDisplayName),
							Constants.ApplicationDisplayName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information,
							ref alert);

						settings.SetAlert(Settings.Alert.ThumbnailNotLoaded, !alert);
					}
				}
			}
			finally
			{
				pictureList.EndUpdate();
			}
		}

		private delegate void SetItemImageDelegate(PictureSelectViewItem item, Image image, ImageRotation rotation);

		/// <summary>
		/// Replaces an item's image and takes ownership of the new one. The rotation is applied to
		/// the image before it is assigned. The old image is disposed unless it is the same object,
		/// as when a rotate command passes item.Image itself. An image for an item no longer in the
		/// list, for example after a reload, is disposed instead of shown.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWay]
		private void SetItemImage(PictureSelectViewItem item, Image image, ImageRotation rotation)
		{
			// This is also called from the loading thread, so marshal to the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new SetItemImageDelegate(SetItemImage), new object[] { item, image, rotation });
				return;
			}

			// Only update items that are still in the list.
			if (pictureList.Items.Contains(item))
			{
				Image original = item.Image;

				if (rotation != ImageRotation.None)
					rotation.ApplyTo(image);

				item.Image = image;

				if (original != null && original != image)
					original.Dispose();
			}
			else
			{
				if (image != null)
					image.Dispose();
			}
		}

		/// <summary>
		/// Draws text centred on a copy of the default thumbnail at placeholder size, with lines
		/// split on '\n' and stacked; the caller owns the returned bitmap.
		/// </summary>
		private Image GetStateThumbnail(string text)
		{
			FitData data = ImageUtility.FitIn(Constants.DefaultThumbnail.Size, PhotoSharing.Data.ServiceConstants.ThumbnailDimensions, ContentAlignment.MiddleCenter);

			string[] lines = text.Split('\n');
			SizeF[] lineSizes = new SizeF[lines.Length];

			// Paint message on thumbnail
			Bitmap image = new Bitmap(Constants.DefaultThumbnail, data.Destination.Size);
			Graphics graphics = Graphics.FromImage(image);
			try
			{
				int height = 0;
				for (int line = 0; line < lines.Length; line++)
				{
					lineSizes[line] = graphics.MeasureString(lines[line], SystemInformation.MenuFont);
					height += (int)lineSizes[line].Height;
				}

				int offsetY = 0;
						
				for (int line = 0; line < lines.Length; line++)
				{
					PointF point = new PointF(
						(image.Width - lineSizes[line].Width) / 2,
						((image.Height - height) / 2) + offsetY);

					graphics.DrawString(lines[line], SystemInformation.MenuFont, SystemBrushes.WindowText, point);

					offsetY += (int)lineSizes[line].Height;
				}
			}
			finally
			{
				if (graphics != null)
					graphics.Dispose();
			}

			return image;
		}

		/// <summary>
		/// Loader thread body: runs at below-normal priority, with the app-starting cursor shown,
		/// and takes photos one at a time from the front of the queue until the queue is empty or
		/// the form is disposed.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWay]
		private void InternalLoadThumbnails()
		{
			try
			{
				// A new thread doesn't inherit the culture, so the localized messages
				// need the culture of the creating thread.
				Thread.CurrentThread.CurrentCulture = currentCulture;
				Thread.CurrentThread.CurrentUICulture = currentCulture;

				Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

				// Counts photos whose thumbnail threw; the final header description shows this
				// number.
				int fail = 0;

				PhotoInfo photoInfo;

				CursorHandler cursor = new CursorHandler(this, Cursors.AppStarting);
				try
				{
					// The queue is read under its lock because the UI thread reorders it on
					// selection changes.
					lock (loadingThumbnailsLock)
					{
						if (loadingThumbnails.Count > 0)
						{
							photoInfo = loadingThumbnails[0] as PhotoInfo;
							loadingThumbnails.RemoveAt(0);
						}
						else
						{
							photoInfo = null;
						}
					}

					// Leave this thread if loadingThumbnails is empty or we were disposed
					while (photoInfo != null && IsDisposed == false)
					{
						try
						{
							// Kept in a field so the raw progress handler knows which item to
							// paint.
							loadingItem = pictureList.GetItemByTag(photoInfo) as PictureSelectViewItem;

							ImageStorage storage = photoInfo.Photo.GetImageStorage();
							try
							{
								DigitalNegativeImageStorage digitalStorage = storage as DigitalNegativeImageStorage;

								if (digitalStorage != null)
								{
									digitalStorage.Progress += new RawOperationProgressEventHandler(DigitalNegative_OnProgress);
									digitalStorage.Configure += new RawOperationConfigureEventHandler(DigitalNegative_OnConfigure);
								}
								else
								{
									SetItemImage(loadingItem, GetStateThumbnail(Messages.Message[ResChoosePhotos.Loading]), ImageRotation.None);
								}

								// The decoded thumbnail is handed to SetItemImage along with the
								// working rotation, so a rotation chosen before loading finished
								// still shows.
								Image image = storage.GetThumbnail(pictureList.ThumbnailSize, false);

								if (digitalStorage != null)
								{
									digitalStorage.Progress -= new RawOperationProgressEventHandler(DigitalNegative_OnProgress);
									digitalStorage.Configure += new RawOperationConfigureEventHandler(DigitalNegative_OnConfigure);
								}

								SetItemImage(loadingItem, image, photoInfo.Rotation);
							}
							finally
							{
								if (storage != null)
									storage.Dispose();
							}
						}
						catch
						{
							// A failing photo is unchecked in its PhotoInfo and its item,
							// disabled, and shown with a copy of the invalid-file picture; the
							// item state is changed only if a reload hasn't removed it.
							fail++;

							photoInfo.Selected = false;
 
							SetItemImage(loadingItem, new Bitmap(invalidFileBitmap), ImageRotation.None);

							if (pictureList.Items.Contains(loadingItem))
							{
								loadingItem.Checked = false;
								loadingItem.Enabled = false;
							}
						}

						// Set after success and failure alike, so rotate commands stop skipping
						// this photo.
						photoInfo.Loaded = true;

						loadingItem = null;

						lock (loadingThumbnailsLock)
						{
							if (loadingThumbnails.Count > 0)
							{
								photoInfo = loadingThumbnails[0] as PhotoInfo;
								loadingThumbnails.RemoveAt(0);
							}
							else
							{
								photoInfo = null;
							}
						}
					}

					// Replaces the "?" from LoadThumbnails with the real failure count.
					SetHeaderDescription(string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResChoosePhotos.FolderDetails], editablePhotos.Count, fail));

					UpdateToolbar();

					Thread.CurrentThread.Priority = ThreadPriority.Normal;
				}
				finally
				{
					if (cursor != null)
						cursor.Dispose();
				}
			}
			catch (Exception exception)
			{
				// An exception that ExceptionUtility treats as cancellation ends the thread
				// without posting FinalizeLoadThumbnails; any other exception falls through to it.
				if (ExceptionUtility.IsCanceled(exception))
					return;
			}

			if (IsDisposed == false)
				BeginInvoke(new VoidDelegate(FinalizeLoadThumbnails));
		}

		/// <summary>
		/// Posts itself to the UI thread when called from the loader, then sets the header text.
		/// </summary>
		private void SetHeaderDescription(string description)
		{
			// Called from the loading thread, so marshal to the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new StringDelegate(SetHeaderDescription), new object[] { description });
				return;
			}

			viewHeader.Description = description;
		}

		/// <summary>
		/// Runs on the UI thread after the loader ends and clears thread under threadLock, so a
		/// later LoadThumbnails or CancelLoad finds nothing to abort.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWay]
		private void FinalizeLoadThumbnails()
		{
			lock (threadLock)
			{
				thread = null;
			}
		}

		private void ShowProperties()
		{
			if (pictureList.SelectedItems.Count != 1)
				return;

			PhotoInfo photoInfo = pictureList.SelectedItems.First.Tag as PhotoInfo;

			PropertyDialog.Show(this, photoInfo.Photo, System.IO.Path.GetFileName(photoInfo.Photo.FilePath));
		}

		/// <summary>
		/// Takes the thread reference and clears it inside threadLock, then aborts outside the
		/// lock, so the lock isn't held while the thread is being aborted; failures from Abort are
		/// ignored.
		/// </summary>
		private void CancelLoad()
		{
			Thread scopedThread;

			lock (threadLock)
			{
				scopedThread = thread;
				thread = null;
			}

			if (scopedThread != null)
			{
				try
				{
					scopedThread.Abort();
				}
				catch
				{
				}

			}
		}

		/// <summary>
		/// Opens the single selected photo through Process.Start with its file path; it does
		/// nothing when zero or several items are selected, and ignores any failure.
		/// </summary>
		private void OpenItem()
		{
			PhotoInfo photoInfo = null;

			lock (pictureList.SelectedItems.SyncRoot)
			{
				if (pictureList.SelectedItems.Count == 1)
					photoInfo = pictureList.SelectedItems.First.Tag as PhotoInfo;
			}

			if (photoInfo == null)
				return;

			try
			{
				System.Diagnostics.Process.Start(photoInfo.Photo.FilePath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies every item's working Selected and Rotation back to its photo; only the OK handler
		/// calls this, so Cancel leaves the collection as it was.
		/// </summary>
		private void ApplyChanges()
		{
			foreach (PictureViewItem item in pictureList.Items)
			{
				PhotoInfo photoInfo = (PhotoInfo)item.Tag;

				photoInfo.Photo.Selected = photoInfo.Selected;
				photoInfo.Photo.Rotation = photoInfo.Rotation;
			}
		}

		#region Event Handling

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// The loader is stopped first so it can't clear a Selected flag while the values are
			// being copied.
			CancelLoad();

			ApplyChanges();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			CancelLoad();
		}

		private void DigitalNegative_OnConfigure(object sender, RawOperationConfigureEventArgs e)
		{
			// PhotoHelper sets the raw decoding options for each raw thumbnail.
			PhotoHelper.ConfigureDigitalNegative(e);
		}

		/// <summary>
		/// e.Operation is the key into Messages.Message for the text of the current step.
		/// </summary>
		private void DigitalNegative_OnProgress(object sender, RawOperationProgressEventArgs e)
		{
			// Only show the message at the start of each step so it doesn't
			// appear over already loaded images.

			if (loadingItem == null || e.Progress.Current != 0)
				return;

			SetItemImage(loadingItem, GetStateThumbnail(Messages.Message[e.Operation]), ImageRotation.None);
		}

		private void pictureList_ItemCheckBoxClick(object sender, PictureViewItemMouseEventArgs e)
		{
			// The clicked item may not be among the selected ones, so its state is copied on its
			// own before those of the selection.
			PhotoInfo photoInfo = e.Item.Tag as PhotoInfo;

			// Synchronize user click with photo info.
			photoInfo.Selected = ((PictureSelectViewItem)e.Item).Checked;

			// If an item has the 'checked' state toggled, all selected items will also
			// receive this new state.
			foreach (PictureSelectViewItem item in pictureList.SelectedItems)
			{
				photoInfo = item.Tag as PhotoInfo;

				// Synchronize the photo info with the item's checked state.
				photoInfo.Selected = item.Checked;
			}

			UpdateToolbar();
		}

		/// <summary>
		/// Refreshes the toolbar, then moves selected photos that are still queued to the front so
		/// they load next. They are listed GDI+ first, and inserting each at index 0 reverses that
		/// list: selected A (GDI+) and B (other) leave the queue starting B, A.
		/// </summary>
		private void pictureList_SelectionChanged(object sender, System.EventArgs e)
		{
			UpdateToolbar();

			ArrayList selectedThumbnails = new ArrayList();
			int gdiPlus = 0;
			foreach (PictureViewItem item in pictureList.SelectedItems)
			{
				PhotoInfo photoInfo = (PhotoInfo)item.Tag;

				if (photoInfo.Format is GdiPlusImageFormat)
				{
					selectedThumbnails.Insert(gdiPlus, photoInfo);
					gdiPlus++;
				}
				else
				{
					selectedThumbnails.Add(photoInfo);
				}
			}

			lock (loadingThumbnailsLock)
			{
				foreach (PhotoInfo photoInfo in selectedThumbnails)
				{
					if (loadingThumbnails.Contains(photoInfo))
					{
						// Move the selected photos to the front of the loading queue.
						loadingThumbnails.Remove(photoInfo);
						loadingThumbnails.Insert(0, photoInfo);
					}
				}
			}
		}

		/// <summary>
		/// Each field starts as the not-available text and is replaced only when the metadata holds
		/// a usable value: a nonzero file size, a photo date other than MinValue, a valid creation
		/// date, a nonempty camera name, a nonempty size, or a known format. The seven values fill
		/// the tooltip message in the order name, created, file size, type, dimensions, taken,
		/// camera.
		/// </summary>
		private void pictureList_TooltipUpdate(object sender, PictureViewItemTooltipEventArgs e)
		{
			if (e.Item != null)
			{
				PhotoInfo photoInfo = e.Item.Tag as PhotoInfo;

				string fileName = photoInfo.FileName;
				string dateCreated = Messages.Message[ResChoosePhotos.NotAvailable];
				string photoTaken = Messages.Message[ResChoosePhotos.NotAvailable];
				string camera = Messages.Message[ResChoosePhotos.NotAvailable];
				string size = Messages.Message[ResChoosePhotos.NotAvailable];
				string type = Messages.Message[ResChoosePhotos.NotAvailable];
				string fileSize = Messages.Message[ResChoosePhotos.NotAvailable];

				if (photoInfo.FileSize != 0)
					fileSize = LightweightShell.FormatByteSize(photoInfo.FileSize);

				if (photoInfo.PhotoDate != DateTime.MinValue)
					photoTaken = photoInfo.PhotoDate.ToString("g", CultureInfo.CurrentUICulture);

				if (TimeUtility.IsDateValid(photoInfo.FileDate))
					dateCreated = photoInfo.FileDate.ToString(CultureInfo.CurrentUICulture);

				if (photoInfo.Equipment != null && photoInfo.Equipment.Length != 0)
					camera = photoInfo.Equipment;

				if (photoInfo.PhotoSize != Size.Empty)
					size = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResChoosePhotos.SizeDescription], photoInfo.PhotoSize.Width, photoInfo.PhotoSize.Height);

				if (photoInfo.Format != ImageFormat.Unknown)
					type = photoInfo.Format.Description;

				e.TooltipText = string.Format(
					CultureInfo.CurrentUICulture,
					Messages.Message[ResChoosePhotos.ThumbnailTooltip],
					fileName, dateCreated, fileSize, type, size, photoTaken, camera);
			}
		}

		private void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == buttonSelect)
			{
				SelectItems();
			}
			else if (e.Button == buttonDeselect)
			{
				DeselectItems();
			}
			else if (e.Button == buttonRight)
			{
				RotateItems(ImageRotation.Right);
			}
			else if (e.Button == buttonLeft)
			{
				RotateItems(ImageRotation.Left);
			}
			else if (e.Button == buttonAuto)
			{
				AutoRotateItems();
			}
			else if (e.Button == buttonHelp)
			{
				ShowHelp();
			}

			// Refreshed after every button, because selecting or rotating changes which buttons
			// apply.
			UpdateToolbar();
		}

		#endregion

		private void pictureList_MouseUp(object sender, MouseEventArgs e)
		{
			// On right-click, the menu entries are enabled from the current selection before it is
			// shown: Open and Properties need exactly one item, Select needs an unchecked item,
			// Deselect a checked one, and rotation at least one. The scan stops once both states
			// have been seen, and the menu opens at the click point on the list.
			if (e.Button == MouseButtons.Right)
			{
				bool itemSelected = (pictureList.SelectedItems.Count > 0);
				bool oneSelected = (pictureList.SelectedItems.Count == 1);

				openMenu.Enabled = oneSelected;
				propertiesMenu.Enabled = oneSelected;

				bool anyChecked = false;
				bool anyUnchecked = false;

				foreach (PictureSelectViewItem item in pictureList.SelectedItems)
				{
					if (item.Checked)
						anyChecked = true;
					else
						anyUnchecked = true;

					if (anyChecked && anyUnchecked)
						break;
				}

				selectMenu.DefaultItem = anyUnchecked;
				selectMenu.Enabled = anyUnchecked;

				deselectMenu.DefaultItem = anyChecked;
				deselectMenu.Enabled = anyChecked;

				rotateAutoMenu.Enabled = itemSelected;
				rotateLeftMenu.Enabled = itemSelected;
				rotateRightMenu.Enabled = itemSelected;

				contextMenu.Show((Control)sender, new Point(e.X, e.Y));
			}
		}

		private void openMenu_Click(object sender, System.EventArgs e)
		{
			OpenItem();
		}

		private void selectMenu_Click(object sender, System.EventArgs e)
		{
			SelectItems();
		}

		private void deselectMenu_Click(object sender, System.EventArgs e)
		{
			DeselectItems();
		}

		private void rotateLeftMenu_Click(object sender, System.EventArgs e)
		{
			RotateItems(Gardatra.Drawing.ImageRotation.Left);
		}

		private void rotateRightMenu_Click(object sender, System.EventArgs e)
		{
			RotateItems(Gardatra.Drawing.ImageRotation.Right);
		}

		private void rotateAutoMenu_Click(object sender, System.EventArgs e)
		{
			AutoRotateItems();
		}

		private void reloadMenu_Click(object sender, System.EventArgs e)
		{
			// Reloading builds new PhotoInfo objects from the photos, discarding working
			// selections and rotations not yet applied with OK.
			LoadThumbnails();
		}

		private void importSettingsMenu_Click(object sender, System.EventArgs e)
		{
			// Opens the settings dialog on the sharing section sheet.
			using (SettingsForm box = new SettingsForm())
				box.ShowDialog(this, typeof(SharingSectionSheet));
		}

		private void propertiesMenu_Click(object sender, System.EventArgs e)
		{
			ShowProperties();
		}

		#region Designer-generated Code ---------------------------------------------

		/// <summary>
		/// Most property values come from the form's resources so they can be localized; the
		/// context menu order follows the AddRange list, which matches each item's Index, and
		/// HelpButton routes the caption help button to OnHelpRequested.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChoosePhotosForm));
			this.toolbar = new System.Windows.Forms.ToolBar();
			this.buttonSelect = new System.Windows.Forms.ToolBarButton();
			this.buttonDeselect = new System.Windows.Forms.ToolBarButton();
			this.buttonSeparator = new System.Windows.Forms.ToolBarButton();
			this.buttonLeft = new System.Windows.Forms.ToolBarButton();
			this.buttonRight = new System.Windows.Forms.ToolBarButton();
			this.buttonAuto = new System.Windows.Forms.ToolBarButton();
			this.buttonSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.buttonHelp = new System.Windows.Forms.ToolBarButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.pictureList = new Gardatra.Windows.Forms.PictureSelectView();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.viewHeader = new Gardatra.Windows.Forms.TasksHeaderControl();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.selectMenu = new System.Windows.Forms.MenuItem();
			this.deselectMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu1 = new System.Windows.Forms.MenuItem();
			this.rotateLeftMenu = new System.Windows.Forms.MenuItem();
			this.rotateRightMenu = new System.Windows.Forms.MenuItem();
			this.rotateAutoMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
			this.reloadMenu = new System.Windows.Forms.MenuItem();
			this.importSettingsMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu3 = new System.Windows.Forms.MenuItem();
			this.propertiesMenu = new System.Windows.Forms.MenuItem();
			this.openMenu = new System.Windows.Forms.MenuItem();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolbar
			// 
			this.toolbar.AccessibleDescription = resources.GetString("toolbar.AccessibleDescription");
			this.toolbar.AccessibleName = resources.GetString("toolbar.AccessibleName");
			this.toolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolbar.Anchor")));
			this.toolbar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolbar.Appearance")));
			this.toolbar.AutoSize = ((bool)(resources.GetObject("toolbar.AutoSize")));
			this.toolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolbar.BackgroundImage")));
			this.toolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.buttonSelect,
																					   this.buttonDeselect,
																					   this.buttonSeparator,
																					   this.buttonLeft,
																					   this.buttonRight,
																					   this.buttonAuto,
																					   this.buttonSeparator2,
																					   this.buttonHelp});
			this.toolbar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolbar.ButtonSize")));
			this.toolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolbar.Dock")));
			this.toolbar.DropDownArrows = ((bool)(resources.GetObject("toolbar.DropDownArrows")));
			this.toolbar.Enabled = ((bool)(resources.GetObject("toolbar.Enabled")));
			this.toolbar.Font = ((System.Drawing.Font)(resources.GetObject("toolbar.Font")));
			this.toolbar.ImageList = this.imageList;
			this.toolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolbar.ImeMode")));
			this.toolbar.Location = ((System.Drawing.Point)(resources.GetObject("toolbar.Location")));
			this.toolbar.Name = "toolbar";
			this.toolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolbar.RightToLeft")));
			this.toolbar.ShowToolTips = ((bool)(resources.GetObject("toolbar.ShowToolTips")));
			this.toolbar.Size = ((System.Drawing.Size)(resources.GetObject("toolbar.Size")));
			this.toolbar.TabIndex = ((int)(resources.GetObject("toolbar.TabIndex")));
			this.toolbar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolbar.TextAlign")));
			this.toolTip.SetToolTip(this.toolbar, resources.GetString("toolbar.ToolTip"));
			this.toolbar.Visible = ((bool)(resources.GetObject("toolbar.Visible")));
			this.toolbar.Wrappable = ((bool)(resources.GetObject("toolbar.Wrappable")));
			this.toolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolbar_ButtonClick);
			// 
			// buttonSelect
			// 
			this.buttonSelect.Enabled = ((bool)(resources.GetObject("buttonSelect.Enabled")));
			this.buttonSelect.ImageIndex = ((int)(resources.GetObject("buttonSelect.ImageIndex")));
			this.buttonSelect.Text = resources.GetString("buttonSelect.Text");
			this.buttonSelect.ToolTipText = resources.GetString("buttonSelect.ToolTipText");
			this.buttonSelect.Visible = ((bool)(resources.GetObject("buttonSelect.Visible")));
			// 
			// buttonDeselect
			// 
			this.buttonDeselect.Enabled = ((bool)(resources.GetObject("buttonDeselect.Enabled")));
			this.buttonDeselect.ImageIndex = ((int)(resources.GetObject("buttonDeselect.ImageIndex")));
			this.buttonDeselect.Text = resources.GetString("buttonDeselect.Text");
			this.buttonDeselect.ToolTipText = resources.GetString("buttonDeselect.ToolTipText");
			this.buttonDeselect.Visible = ((bool)(resources.GetObject("buttonDeselect.Visible")));
			// 
			// buttonSeparator
			// 
			this.buttonSeparator.Enabled = ((bool)(resources.GetObject("buttonSeparator.Enabled")));
			this.buttonSeparator.ImageIndex = ((int)(resources.GetObject("buttonSeparator.ImageIndex")));
			this.buttonSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.buttonSeparator.Text = resources.GetString("buttonSeparator.Text");
			this.buttonSeparator.ToolTipText = resources.GetString("buttonSeparator.ToolTipText");
			this.buttonSeparator.Visible = ((bool)(resources.GetObject("buttonSeparator.Visible")));
			// 
			// buttonLeft
			// 
			this.buttonLeft.Enabled = ((bool)(resources.GetObject("buttonLeft.Enabled")));
			this.buttonLeft.ImageIndex = ((int)(resources.GetObject("buttonLeft.ImageIndex")));
			this.buttonLeft.Text = resources.GetString("buttonLeft.Text");
			this.buttonLeft.ToolTipText = resources.GetString("buttonLeft.ToolTipText");
			this.buttonLeft.Visible = ((bool)(resources.GetObject("buttonLeft.Visible")));
			// 
			// buttonRight
			// 
			this.buttonRight.Enabled = ((bool)(resources.GetObject("buttonRight.Enabled")));
			this.buttonRight.ImageIndex = ((int)(resources.GetObject("buttonRight.ImageIndex")));
			this.buttonRight.Text = resources.GetString("buttonRight.Text");
			this.buttonRight.ToolTipText = resources.GetString("buttonRight.ToolTipText");
			this.buttonRight.Visible = ((bool)(resources.GetObject("buttonRight.Visible")));
			// 
			// buttonAuto
			// 
			this.buttonAuto.Enabled = ((bool)(resources.GetObject("buttonAuto.Enabled")));
			this.buttonAuto.ImageIndex = ((int)(resources.GetObject("buttonAuto.ImageIndex")));
			this.buttonAuto.Text = resources.GetString("buttonAuto.Text");
			this.buttonAuto.ToolTipText = resources.GetString("buttonAuto.ToolTipText");
			this.buttonAuto.Visible = ((bool)(resources.GetObject("buttonAuto.Visible")));
			// 
			// buttonSeparator2
			// 
			this.buttonSeparator2.Enabled = ((bool)(resources.GetObject("buttonSeparator2.Enabled")));
			this.buttonSeparator2.ImageIndex = ((int)(resources.GetObject("buttonSeparator2.ImageIndex")));
			this.buttonSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.buttonSeparator2.Text = resources.GetString("buttonSeparator2.Text");
			this.buttonSeparator2.ToolTipText = resources.GetString("buttonSeparator2.ToolTipText");
			this.buttonSeparator2.Visible = ((bool)(resources.GetObject("buttonSeparator2.Visible")));
			// 
			// buttonHelp
			// 
			this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
			this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
			this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
			this.buttonHelp.ToolTipText = resources.GetString("buttonHelp.ToolTipText");
			this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureList
			// 
			this.pictureList.AccessibleDescription = resources.GetString("pictureList.AccessibleDescription");
			this.pictureList.AccessibleName = resources.GetString("pictureList.AccessibleName");
			this.pictureList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureList.Anchor")));
			this.pictureList.AutoCheck = true;
			this.pictureList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureList.BackgroundImage")));
			this.pictureList.DarkItemColor = System.Drawing.SystemColors.ControlDark;
			this.pictureList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureList.Dock")));
			this.pictureList.Enabled = ((bool)(resources.GetObject("pictureList.Enabled")));
			this.pictureList.Font = ((System.Drawing.Font)(resources.GetObject("pictureList.Font")));
			this.pictureList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureList.ImeMode")));
			this.pictureList.LightItemColor = System.Drawing.SystemColors.ControlLightLight;
			this.pictureList.Location = ((System.Drawing.Point)(resources.GetObject("pictureList.Location")));
			this.pictureList.Name = "pictureList";
			this.pictureList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureList.RightToLeft")));
			this.pictureList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.pictureList.ScrollPosition = 0;
			this.pictureList.Size = ((System.Drawing.Size)(resources.GetObject("pictureList.Size")));
			this.pictureList.TabIndex = ((int)(resources.GetObject("pictureList.TabIndex")));
			this.pictureList.Text = resources.GetString("pictureList.Text");
			this.toolTip.SetToolTip(this.pictureList, resources.GetString("pictureList.ToolTip"));
			this.pictureList.ToolTip = null;
			this.pictureList.Visible = ((bool)(resources.GetObject("pictureList.Visible")));
			this.pictureList.SelectionChanged += new System.EventHandler(this.pictureList_SelectionChanged);
			this.pictureList.ItemCheckBoxClick += new Gardatra.Windows.Forms.PictureViewItemMouseEventHandler(this.pictureList_ItemCheckBoxClick);
			this.pictureList.TooltipUpdate += new Gardatra.Windows.Forms.PictureViewItemTooltipEventHandler(this.pictureList_TooltipUpdate);
			this.pictureList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureList_MouseUp);
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = resources.GetString("buttonOk.AccessibleDescription");
			this.buttonOk.AccessibleName = resources.GetString("buttonOk.AccessibleName");
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
			this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
			this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
			this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
			this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
			this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
			this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
			this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
			this.buttonOk.TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
			this.buttonOk.Text = resources.GetString("buttonOk.Text");
			this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
			this.toolTip.SetToolTip(this.buttonOk, resources.GetString("buttonOk.ToolTip"));
			this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.AccessibleDescription = resources.GetString("panelButtons.AccessibleDescription");
			this.panelButtons.AccessibleName = resources.GetString("panelButtons.AccessibleName");
			this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelButtons.Anchor")));
			this.panelButtons.AutoScroll = ((bool)(resources.GetObject("panelButtons.AutoScroll")));
			this.panelButtons.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelButtons.AutoScrollMargin")));
			this.panelButtons.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelButtons.AutoScrollMinSize")));
			this.panelButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelButtons.BackgroundImage")));
			this.panelButtons.Controls.Add(this.buttonOk);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelButtons.Dock")));
			this.panelButtons.Enabled = ((bool)(resources.GetObject("panelButtons.Enabled")));
			this.panelButtons.Font = ((System.Drawing.Font)(resources.GetObject("panelButtons.Font")));
			this.panelButtons.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelButtons.ImeMode")));
			this.panelButtons.Location = ((System.Drawing.Point)(resources.GetObject("panelButtons.Location")));
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelButtons.RightToLeft")));
			this.panelButtons.Size = ((System.Drawing.Size)(resources.GetObject("panelButtons.Size")));
			this.panelButtons.TabIndex = ((int)(resources.GetObject("panelButtons.TabIndex")));
			this.panelButtons.Text = resources.GetString("panelButtons.Text");
			this.toolTip.SetToolTip(this.panelButtons, resources.GetString("panelButtons.ToolTip"));
			this.panelButtons.Visible = ((bool)(resources.GetObject("panelButtons.Visible")));
			// 
			// viewHeader
			// 
			this.viewHeader.AccessibleDescription = resources.GetString("viewHeader.AccessibleDescription");
			this.viewHeader.AccessibleName = resources.GetString("viewHeader.AccessibleName");
			this.viewHeader.ActiveLinkColor = System.Drawing.Color.Red;
			this.viewHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("viewHeader.Anchor")));
			this.viewHeader.AutoScroll = ((bool)(resources.GetObject("viewHeader.AutoScroll")));
			this.viewHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("viewHeader.AutoScrollMargin")));
			this.viewHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("viewHeader.AutoScrollMinSize")));
			this.viewHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.viewHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("viewHeader.BackgroundImage")));
			this.viewHeader.BitmapMenuExtender = this.bitmapMenuExtender;
			this.viewHeader.Description = null;
			this.viewHeader.DetailNameColor = System.Drawing.SystemColors.WindowText;
			this.viewHeader.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(85)), ((System.Byte)(85)));
			this.viewHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("viewHeader.Dock")));
			this.viewHeader.Enabled = ((bool)(resources.GetObject("viewHeader.Enabled")));
			this.viewHeader.Font = ((System.Drawing.Font)(resources.GetObject("viewHeader.Font")));
			this.viewHeader.GradientBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.viewHeader.Image = ((System.Drawing.Image)(resources.GetObject("viewHeader.Image")));
			this.viewHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("viewHeader.ImeMode")));
			this.viewHeader.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			this.viewHeader.Location = ((System.Drawing.Point)(resources.GetObject("viewHeader.Location")));
			this.viewHeader.Margins = new System.Drawing.Printing.Margins(4, 4, 4, 20);
			this.viewHeader.MaximumImageWidth = 0;
			this.viewHeader.MoreTasksMenu = null;
			this.viewHeader.Name = "viewHeader";
			this.viewHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("viewHeader.RightToLeft")));
			this.viewHeader.ShowImageBorder = false;
			this.viewHeader.Size = ((System.Drawing.Size)(resources.GetObject("viewHeader.Size")));
			this.viewHeader.TabIndex = ((int)(resources.GetObject("viewHeader.TabIndex")));
			this.viewHeader.Title = null;
			this.toolTip.SetToolTip(this.viewHeader, resources.GetString("viewHeader.ToolTip"));
			this.viewHeader.Visible = ((bool)(resources.GetObject("viewHeader.Visible")));
			this.viewHeader.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// selectMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.selectMenu, null);
			this.selectMenu.DefaultItem = true;
			this.selectMenu.Enabled = ((bool)(resources.GetObject("selectMenu.Enabled")));
			this.selectMenu.Index = 2;
			this.selectMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("selectMenu.Shortcut")));
			this.selectMenu.ShowShortcut = ((bool)(resources.GetObject("selectMenu.ShowShortcut")));
			this.selectMenu.Text = resources.GetString("selectMenu.Text");
			this.selectMenu.Visible = ((bool)(resources.GetObject("selectMenu.Visible")));
			this.selectMenu.Click += new System.EventHandler(this.selectMenu_Click);
			// 
			// deselectMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.deselectMenu, null);
			this.deselectMenu.Enabled = ((bool)(resources.GetObject("deselectMenu.Enabled")));
			this.deselectMenu.Index = 3;
			this.deselectMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deselectMenu.Shortcut")));
			this.deselectMenu.ShowShortcut = ((bool)(resources.GetObject("deselectMenu.ShowShortcut")));
			this.deselectMenu.Text = resources.GetString("deselectMenu.Text");
			this.deselectMenu.Visible = ((bool)(resources.GetObject("deselectMenu.Visible")));
			this.deselectMenu.Click += new System.EventHandler(this.deselectMenu_Click);
			// 
			// blankMenu1
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu1, null);
			this.blankMenu1.Enabled = ((bool)(resources.GetObject("blankMenu1.Enabled")));
			this.blankMenu1.Index = 1;
			this.blankMenu1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu1.Shortcut")));
			this.blankMenu1.ShowShortcut = ((bool)(resources.GetObject("blankMenu1.ShowShortcut")));
			this.blankMenu1.Text = resources.GetString("blankMenu1.Text");
			this.blankMenu1.Visible = ((bool)(resources.GetObject("blankMenu1.Visible")));
			// 
			// rotateLeftMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.rotateLeftMenu, null);
			this.rotateLeftMenu.Enabled = ((bool)(resources.GetObject("rotateLeftMenu.Enabled")));
			this.rotateLeftMenu.Index = 4;
			this.rotateLeftMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("rotateLeftMenu.Shortcut")));
			this.rotateLeftMenu.ShowShortcut = ((bool)(resources.GetObject("rotateLeftMenu.ShowShortcut")));
			this.rotateLeftMenu.Text = resources.GetString("rotateLeftMenu.Text");
			this.rotateLeftMenu.Visible = ((bool)(resources.GetObject("rotateLeftMenu.Visible")));
			this.rotateLeftMenu.Click += new System.EventHandler(this.rotateLeftMenu_Click);
			// 
			// rotateRightMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.rotateRightMenu, null);
			this.rotateRightMenu.Enabled = ((bool)(resources.GetObject("rotateRightMenu.Enabled")));
			this.rotateRightMenu.Index = 5;
			this.rotateRightMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("rotateRightMenu.Shortcut")));
			this.rotateRightMenu.ShowShortcut = ((bool)(resources.GetObject("rotateRightMenu.ShowShortcut")));
			this.rotateRightMenu.Text = resources.GetString("rotateRightMenu.Text");
			this.rotateRightMenu.Visible = ((bool)(resources.GetObject("rotateRightMenu.Visible")));
			this.rotateRightMenu.Click += new System.EventHandler(this.rotateRightMenu_Click);
			// 
			// rotateAutoMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.rotateAutoMenu, null);
			this.rotateAutoMenu.Enabled = ((bool)(resources.GetObject("rotateAutoMenu.Enabled")));
			this.rotateAutoMenu.Index = 6;
			this.rotateAutoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("rotateAutoMenu.Shortcut")));
			this.rotateAutoMenu.ShowShortcut = ((bool)(resources.GetObject("rotateAutoMenu.ShowShortcut")));
			this.rotateAutoMenu.Text = resources.GetString("rotateAutoMenu.Text");
			this.rotateAutoMenu.Visible = ((bool)(resources.GetObject("rotateAutoMenu.Visible")));
			this.rotateAutoMenu.Click += new System.EventHandler(this.rotateAutoMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, null);
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 7;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// reloadMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.reloadMenu, null);
			this.reloadMenu.Enabled = ((bool)(resources.GetObject("reloadMenu.Enabled")));
			this.reloadMenu.Index = 8;
			this.reloadMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("reloadMenu.Shortcut")));
			this.reloadMenu.ShowShortcut = ((bool)(resources.GetObject("reloadMenu.ShowShortcut")));
			this.reloadMenu.Text = resources.GetString("reloadMenu.Text");
			this.reloadMenu.Visible = ((bool)(resources.GetObject("reloadMenu.Visible")));
			this.reloadMenu.Click += new System.EventHandler(this.reloadMenu_Click);
			// 
			// importSettingsMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.importSettingsMenu, null);
			this.importSettingsMenu.Enabled = ((bool)(resources.GetObject("importSettingsMenu.Enabled")));
			this.importSettingsMenu.Index = 9;
			this.importSettingsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("importSettingsMenu.Shortcut")));
			this.importSettingsMenu.ShowShortcut = ((bool)(resources.GetObject("importSettingsMenu.ShowShortcut")));
			this.importSettingsMenu.Text = resources.GetString("importSettingsMenu.Text");
			this.importSettingsMenu.Visible = ((bool)(resources.GetObject("importSettingsMenu.Visible")));
			this.importSettingsMenu.Click += new System.EventHandler(this.importSettingsMenu_Click);
			// 
			// blankMenu3
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu3, null);
			this.blankMenu3.Enabled = ((bool)(resources.GetObject("blankMenu3.Enabled")));
			this.blankMenu3.Index = 10;
			this.blankMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu3.Shortcut")));
			this.blankMenu3.ShowShortcut = ((bool)(resources.GetObject("blankMenu3.ShowShortcut")));
			this.blankMenu3.Text = resources.GetString("blankMenu3.Text");
			this.blankMenu3.Visible = ((bool)(resources.GetObject("blankMenu3.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, null);
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 11;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// openMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.openMenu, null);
			this.openMenu.Enabled = ((bool)(resources.GetObject("openMenu.Enabled")));
			this.openMenu.Index = 0;
			this.openMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("openMenu.Shortcut")));
			this.openMenu.ShowShortcut = ((bool)(resources.GetObject("openMenu.ShowShortcut")));
			this.openMenu.Text = resources.GetString("openMenu.Text");
			this.openMenu.Visible = ((bool)(resources.GetObject("openMenu.Visible")));
			this.openMenu.Click += new System.EventHandler(this.openMenu_Click);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.openMenu,
																						this.blankMenu1,
																						this.selectMenu,
																						this.deselectMenu,
																						this.rotateLeftMenu,
																						this.rotateRightMenu,
																						this.rotateAutoMenu,
																						this.blankMenu2,
																						this.reloadMenu,
																						this.importSettingsMenu,
																						this.blankMenu3,
																						this.propertiesMenu});
			this.contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu.RightToLeft")));
			// 
			// ChoosePhotosForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.pictureList);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.viewHeader);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ChoosePhotosForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
