/*
 * A wizard step that lets the user pick a photo folder, or shows a locked or edit-submission
 * state, then loads the photos through the edit-submission controller on a background thread and
 * previews the selected ones one thumbnail at a time. OnUpdateControls reads the controller and
 * flags from the wizard state bag. It picks the folders (the controller's existing ones, else the
 * saved last folder, else its default) and passes them to SetFolders, which decides whether
 * UpdateFolder must rescan. Worker threads send their results back to the UI thread with
 * BeginInvoke. The single thread field, guarded by threadLock, means each new load or thumbnail
 * request aborts and joins the running worker first. While loading is true the selected-photo
 * count reads as zero, so navigation, description and validation wait for the load; OnNext
 * validates and saves the folder and option settings.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Configuration;
using AlmeLor.Client;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using DriveType = Gardatra.IO.DriveType;

namespace AlmeLor.Client.Wizards
{
	public class WizardChooseSubmissionFolderControl : WizardStandardControl
	{
		/// <summary>
		/// Delegates used only to marshal calls back onto the UI thread through BeginInvoke.
		/// </summary>
		private delegate void CancelDelegate(Wizard wizard);
		private delegate void FinalizeUpdateFolderDelegate(bool success, bool folderMatch);
		private delegate void SetThumbnailImageDelegate(Image image);
		
		/// <summary>
		/// ForceReload makes SetFolders treat the folders as changed; AlreadyLoaded lets it skip
		/// rescanning and finalize directly when nothing changed.
		/// </summary>
		[Flags]
		private enum LoadingOptions
		{
			None = 0,
			ForceReload = 1,
			AlreadyLoaded = 2
		}
		
		/// <summary>
		/// Wheel delta left over below one notch, carried to the next wheel event.
		/// </summary>
		private int mouseWheelDelta;
		private bool reverseWheelDirection;

		/// <summary>
		/// Index into selectedPhotos of the shown thumbnail; written under threadLock because the
		/// thumbnail worker reads it.
		/// </summary>
		private int currentImage;

		/// <summary>
		/// Starts as an empty collection rather than null so the first SetFolders can compare
		/// counts.
		/// </summary>
		private ReadOnlyStringCollection folders = new ReadOnlyStringCollection(new string[0]);
		private bool includeSubFolders;
		private bool locked;

		/// <summary>
		/// True until the first folder load finishes, so GetSelectedPhotoCount reports zero before
		/// any photos exist.
		/// </summary>
		private bool loading = true;

		private EditSubmissionController editSubmissionController;
		private EditablePhotoInfoCollection selectedPhotos;

		private object threadLock = new object();
		/// <summary>
		/// When still true after a load in locked or repair mode, FinalizeUpdateFolder opens the
		/// photo chooser; ChoosePhotos clears it.
		/// </summary>
		private bool choosePhotosBefore = true;
		/// <summary>
		/// The one running worker (folder load or thumbnail), replaced under threadLock and cleared
		/// by the Finalize methods.
		/// </summary>
		private Thread thread;

		/// <summary>
		/// False while a modal dialog from this control is open; balloon tips are suppressed then.
		/// </summary>
		private bool topMost = true;

		private System.Windows.Forms.Label labelEnd;
		private System.Windows.Forms.Label labelBegin;
		private System.Windows.Forms.Label labelCount;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Label labelFolderTitle;
		private Gardatra.Windows.Forms.Themes.ThemeButton buttonSelect;
		private System.Windows.Forms.TextBox textFolder;
		private System.Windows.Forms.Panel panelChooseFolder;
		private System.Windows.Forms.Panel panelEditSubmission;
		private AlmeLor.Client.Controls.WaitingControl waitingControl;
		private System.Windows.Forms.LinkLabel linkEditPhotos;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.BalloonTip balloonTip;
		private System.Windows.Forms.Panel panelLockedSubmission;
		private System.Windows.Forms.Label labelLockedSubmission;
		private System.Windows.Forms.GroupBox folderGroup;
		private System.Windows.Forms.Label labelEditSubmission;
		private System.Windows.Forms.GroupBox photosGroup;
		private System.Windows.Forms.CheckBox stampLicenseCheck;
		private Gardatra.Windows.Forms.CustomValidator folderValidator;
		private AlmeLor.Client.Controls.ThumbnailBox pictureThumbnail;
		private System.ComponentModel.IContainer components = null;

		public WizardChooseSubmissionFolderControl() : this(null)
		{
		}

		public WizardChooseSubmissionFolderControl(System.ComponentModel.IContainer container) : base(container)
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			// Runs after InitializeComponent because it sets values on child controls that must
			// already exist.
			Initialize();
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

		#region EventHandling

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// The wheel delta is accumulated and split into whole notches. With a scroll delta of
			// 120, a leftover 60 plus a new 120 gives 1 click and keeps 60; -60 plus -120 gives -1
			// and keeps -60.
			int clicks = Math.DivRem(mouseWheelDelta + e.Delta, SystemInformation.MouseWheelScrollDelta, out mouseWheelDelta);
			if (reverseWheelDirection)
			{
				clicks *= -1;
			}
			if (clicks != 0)
			{
				// The CurrentImage setter clamps the result to the valid range, so overshooting
				// stops at the first or last photo.
				CurrentImage += clicks;
			}

			base.OnMouseWheel (e);
		}

		protected override void OnCanceled(EventArgs e)
		{
			base.OnCanceled(e);

			// The field is detached under the lock so a later Finalize call finds null and does
			// not join it again; Abort and Join run outside the lock, and their exceptions are
			// ignored.
			Thread thread;
			lock (threadLock)
			{
				thread = this.thread;
				this.thread = null;
			}

			if (thread != null)
			{
				try
				{
					thread.Abort();
					thread.Join();
				}
				catch {}
			}
		}

		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext (e);
			
			// The OR keeps any cancel already set by the base class.
			e.Cancel |= !validator.Validate();
			
			if (!e.Cancel)
			{
				Settings settings = Settings.Handler;
				// The folder and subfolder choice are remembered only when no existing submission
				// is shown; IncludeSubFolders is not saved when locked, because the user could not
				// change it.
				if (editSubmissionController.EditedSubmission == null)
				{
					settings["LastSubmissionFolder"] = folders[0];
					if (!locked)
					{
						settings.SetBoolValue("IncludeSubFolders", includeSubFolders);
					}
				}
				settings.SetBoolValue("AdvancedSharing", stampLicenseCheck.Checked);
			}
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls (e);
			
			waitingControl.ProgressBarVisible = false;

			editSubmissionController = (EditSubmissionController)e.StateBag["Controller"];
			if (e.StateBag.Contains("AdvancedSharing"))
			{
				stampLicenseCheck.Checked = (bool)e.StateBag["AdvancedSharing"];
			}

			// The variable is true when the controller has no edited submission. With a
			// submission, the step is locked unless Repair is set; without one, it takes "Locked"
			// from the state bag, defaulting to false.
			bool editing = editSubmissionController.EditedSubmission == null;
			if (!editing)
			{
				locked = !editSubmissionController.Repair;
			}
			else if (e.StateBag.Contains("Locked"))
			{
				locked = (bool)e.StateBag["Locked"];
			}
			else
			{
				locked = false;
			}
			if (locked)
			{
				includeSubFolders = false;
			}
			
			panelChooseFolder.Visible = !locked;
			// A locked step with no edited submission shows panelLockedSubmission; a locked step
			// with a submission shows panelEditSubmission.
			panelLockedSubmission.Visible = (locked) && (editing);
			panelEditSubmission.Visible = (locked) && (!editing);

			if (!locked)
			{
				// When unlocked, the chooser stays armed only for a repair that already has
				// selected photos; this runs before AutoSelectPhotos can change the selection.
				if ((!editSubmissionController.Repair) || (editSubmissionController.SelectedPhotoCount == 0))
				{
					choosePhotosBefore = false;
				}
			}

			// AutoSelectPhotos returns true when it had to select everything; the negation becomes
			// folderMatch, and false later triggers the folder-mismatch balloon in repair mode.
			bool folderMatch = !AutoSelectPhotos();
			LoadingOptions options = LoadingOptions.None;
			ReadOnlyStringCollection folders;
			// Only controller folders that still exist are kept; if any survive, they count as
			// already loaded.
			if (editSubmissionController.Folders.Count > 0)
			{
				ArrayList tempFolders = new ArrayList();
				foreach (string f in editSubmissionController.Folders)
				{
					if (Folder.Exists(f))
					{
						tempFolders.Add(f);
					}
				}
				if (tempFolders.Count > 0)
				{
					folders = new ReadOnlyStringCollection(tempFolders);
					options = LoadingOptions.AlreadyLoaded;
				}
				else
				{
					folders = null;
				}
			}
			else
			{
				folders = null;
			}

			// Fallback: the saved last folder, or the setting's default value when the saved
			// folder no longer exists, loaded with a forced rescan.
			if (folders == null)
			{
				Settings settings = Settings.Handler;
				string folder = settings["LastSubmissionFolder"];
				if (!Folder.Exists(folder))
				{
					folder = settings.GetDefaultValue("LastSubmissionFolder");
				}
				folders = new ReadOnlyStringCollection(new string[] {folder});
				options = LoadingOptions.ForceReload;
			}

			// A new, unlocked submission is cut to its first folder and always rescanned.
			if ((!locked) && (editSubmissionController.EditedSubmission == null) && (folders.Count > 0))
			{
				folders = new ReadOnlyStringCollection(new string[] {folders[0]});
				options = LoadingOptions.ForceReload;
			}
			SetFolders(folders, includeSubFolders, options);

			// BeginInvoke on the delegate runs CheckFolderInformation on a thread-pool thread,
			// which waits for a parent form before marshalling back to the UI thread.
			new BoolDelegate(CheckFolderInformation).BeginInvoke(folderMatch, null, null);
		}

		private bool AutoSelectPhotos()
		{
			// Only in repair mode, when photos exist but none is selected, are all photos
			// selected; the result reports whether that happened.
			if ((editSubmissionController.Repair) && (editSubmissionController.PhotoCount > 0) && (editSubmissionController.SelectedPhotoCount == 0))
			{
				foreach (EditablePhotoInfo photoInfo in editSubmissionController.Photos)
				{
					photoInfo.Selected = true;
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag (e);

			// Hands the controller and the checkbox state to later steps through the state bag.
			e.StateBag["Controller"] = editSubmissionController;
			e.StateBag["AdvancedSharing"] = stampLicenseCheck.Checked;
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public override string Title
		{
			get
			{
				return base.Title;
			}
			set
			{
				base.Title = value;
			}
		}

		[Browsable(false)]
		public override string Description
		{
			get
			{
				return base.Description;
			}
			set
			{
				base.Description = value;
			}
		}

		[Browsable(false)]
		public override Color TitleColor
		{
			get
			{
				return base.TitleColor;
			}
			set
			{
				base.TitleColor = value;
			}
		}

		[Browsable(false)]
		public override Color DescriptionColor
		{
			get
			{
				return base.DescriptionColor;
			}
			set
			{
				base.DescriptionColor = value;
			}
		}

		private int CurrentImage
		{
			get
			{
				return currentImage;
			}
			set
			{
				// Clamps to 0..count-1. With 5 photos, 7 becomes 4 and -1 becomes 0; with 0 photos
				// the value ends as 0. An unchanged index returns early, so callers that need a
				// redraw call RefreshThumbnail themselves.
				int newCurrentImage = value;
				int photoCount = GetSelectedPhotoCount();
				if (newCurrentImage >= photoCount)
				{
					newCurrentImage = photoCount - 1;
				}
				if (newCurrentImage < 0)
				{
					newCurrentImage = 0;
				}
				
				if (newCurrentImage == currentImage)
				{
					return;
				}
				
				lock (threadLock)
				{
					currentImage = newCurrentImage;
				}
				
				RefreshThumbnail();
			}
		}

		#endregion
		
		/// <summary>
		/// Aborts and joins any running worker while holding the lock, shows the loading
		/// placeholder, then starts a fresh thumbnail worker.
		/// </summary>
		private void RefreshThumbnail()
		{
			lock(threadLock)
			{
				if (thread != null)
				{
					try
					{
						thread.Abort();
						thread.Join();
					}
					catch {}
				}
				
				SetThumbnailImage(GetStateThumbnail(Messages.Message[ResWizardEventFolder.Loading]));
				thread = new Thread(new ThreadStart(InternalUpdateThumbnail));
				thread.Name = "RefreshThumbnail";
				thread.Start();
			}
		}

		/// <summary>
		/// Reads the wheel, subfolder and checkbox settings. CreateHandle lets BeginInvoke work
		/// before the control is shown. Any exception here is swallowed.
		/// </summary>
		private void Initialize()
		{
			try
			{
				DefaultTitle = Messages.Message[ResWizardEventFolder.Title];
				UIHelper.SetLinkArea(linkEditPhotos);

				Settings settings = Settings.Handler;
				reverseWheelDirection = settings.GetBoolValue("ReverseWheelDirection");
				includeSubFolders = settings.GetBoolValue("IncludeSubFolders");
				stampLicenseCheck.Checked = settings.GetBoolValue("AdvancedSharing"); 

				CreateHandle();
			}
			catch {}
		}

		[OneWay]
		private void SetProgress(float value)
		{
			waitingControl.ProgressBarPosition = value;
		}

		/// <summary>
		/// While loading, the Next wizard button is removed and the edit link disabled. The
		/// progress bar is reset to 0 and made visible once loading ends.
		/// </summary>
		[OneWay]
		private void SetLoading(bool value)
		{
			loading = value;

			waitingControl.Visible = value;
			linkEditPhotos.Enabled = !value;
			waitingControl.ProgressBarPosition = 0;
			if (!value)
			{
				waitingControl.ProgressBarVisible = true;
			}

			if (Wizard != null)
			{
				if (value)
				{
					Wizard.Buttons &= ~WizardButtons.Next;
				}
				else
				{
					Wizard.Buttons |= WizardButtons.Next;
				}
			}

			UpdateThumbnailsButtons();
			UpdateDescription();
		}

		private Image GetStateThumbnail(string text)
		{
			// Scales the default thumbnail to fit the thumbnail box and draws the text centred on
			// it in the menu font.
			FitData fitData = ImageUtility.FitIn(Constants.DefaultThumbnail.Size, GetThumbnailSize(), ContentAlignment.MiddleCenter);

			Bitmap image = new Bitmap(Constants.DefaultThumbnail, fitData.Destination.Size);
			using (Graphics graphics = Graphics.FromImage(image))
			{
				SizeF textSize = graphics.MeasureString(text, SystemInformation.MenuFont);
				PointF point = new PointF((image.Width - textSize.Width) / 2f, (image.Height - textSize.Height) / 2f);
				graphics.DrawString(text, SystemInformation.MenuFont, SystemBrushes.WindowText, point);
			}

			return image;
		}

		/// <summary>
		/// Clearing CurrentStep is how this control ends the wizard when the locked-mode chooser is
		/// dismissed.
		/// </summary>
		private void Cancel(Wizard wizard)
		{
			wizard.CurrentStep = null;
		}

		private void SetFolders(ReadOnlyStringCollection newFolders, bool newIncludeSubFolders, LoadingOptions options)
		{
			// folderMatch here means "reload needed". It is true when ForceReload is set or the
			// subfolder flag or count differs; otherwise it is true if any new folder is missing
			// from the current ones. found is inverted: it turns false on a match. For example,
			// old {C:\A} and new {c:\a} compare equal ignoring case, so no reload is needed.
			bool folderMatch = ((options & LoadingOptions.ForceReload) == LoadingOptions.ForceReload);
			if (newIncludeSubFolders != includeSubFolders || newFolders.Count != folders.Count)
			{
				folderMatch = true;
			}
			else
			{
				for (int i = 0; !folderMatch && i < newFolders.Count; i++)
				{
					bool found = true;
					for (int j = 0; j < folders.Count; j++)
					{
						if (String.Compare(folders[j], newFolders[i], true) == 0)
						{
							found = false;
							break;
						}
					}
					folderMatch |= found;
				}
			}

			linkEditPhotos.LinkVisited = false;
			if (newFolders.Count == 0)
			{
				textFolder.Text = String.Empty;
			}
			else if (newFolders.Count == 1)
			{
				textFolder.Text = StringUtility.ToFirstLetterTitleCase(newFolders[0]);
			}
			else
			{
				textFolder.Text = StringUtility.ToFirstLetterTitleCase(newFolders[0]) + Messages.Message[ResWizardEventFolder.MultipleFoldersSuffix];
			}

			includeSubFolders = newIncludeSubFolders;
			folders = newFolders;

			// Nothing can be marshalled once disposed, and CreateHandle ensures BeginInvoke has a
			// window handle.
			if (IsDisposed)
			{
				return;
			}
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			// LoadingOptions.None always rescans. The shortcut applies only to AlreadyLoaded with
			// identical folders and finalizes asynchronously, reporting success and a match.
			if ((folderMatch) || ((options & LoadingOptions.AlreadyLoaded) == 0))
			{
				UpdateFolder();
			}
			else
			{
				BeginInvoke(new FinalizeUpdateFolderDelegate(FinalizeUpdateFolder), new object[] {true, true});
			}
		}

		private void UpdateFolder()
		{
			lock(threadLock)
			{
				if (thread != null)
				{
					try
					{
						thread.Abort();
						thread.Join();
					}
					catch {}
				}

				// SetLoading(true) runs on the calling thread before the worker starts, so the UI
				// is already in its loading state when the worker reads loading.
				SetLoading(true);
				
				if (!IsHandleCreated)
				{
					CreateHandle();
				}
				thread = new Thread(new ThreadStart(InternalUpdateFolder));
				thread.Name = "UpdateFolder";
				thread.Start();
			}
		}

		[OneWay]
		private void InternalUpdateFolder()
		{
			bool success = true;
			bool folderMatch = true;

			try
			{
				using (new CursorHandler(this, Cursors.AppStarting))
				{
					// Only unlocked steps rescan the folders. FileLoaded is hooked just for this
					// call to drive the progress bar and is unhooked in finally, even on failure.
					if (!locked)
					{
						editSubmissionController.FileLoaded += new EditablePhotoInfoPositionEventHandler(controller_FileLoaded);
						try
						{
							editSubmissionController.SelectFilesAndFolders(folders, includeSubFolders);
							folderMatch = !AutoSelectPhotos();
						}
						finally
						{
							editSubmissionController.FileLoaded -= new EditablePhotoInfoPositionEventHandler(controller_FileLoaded);
						}
					}
					selectedPhotos = editSubmissionController.GetSelectedPhotos();
				}
			}
			catch (Exception ex)
			{
				// When ExceptionUtility.IsCanceled recognises the exception, the method returns
				// without finalizing. UnauthorizedAccessException sets success to false; other
				// exceptions are ignored and finalize as a success.
				if (ExceptionUtility.IsCanceled(ex))
				{
					return;
				}
				else if (ex is UnauthorizedAccessException)
				{
					success = false;
				}
			}
			catch
			{
			}

			if (!IsDisposed)
			{
				// Marshals the outcome to the UI thread unless the control is already disposed.
				BeginInvoke(new FinalizeUpdateFolderDelegate(FinalizeUpdateFolder), new object[] {success, folderMatch});
			}
		}

		[OneWay]
		private void FinalizeUpdateFolder(bool success, bool folderMatch)
		{
			Thread thread;
			lock (threadLock)
			{
				thread = this.thread;
				this.thread = null;
			}

			if (thread != null)
			{
				try
				{
					thread.Join();
				}
				catch {}
			}

			// Reads the folders back from the controller, since they may differ from the ones
			// requested.
			ReadOnlyStringCollection folders = editSubmissionController.Folders;
			if (folders.Count == 0)
			{
				textFolder.Text = String.Empty;
			}
			else if (folders.Count == 1)
			{
				textFolder.Text = StringUtility.ToFirstLetterTitleCase(folders[0]);
			}
			else
			{
				textFolder.Text = StringUtility.ToFirstLetterTitleCase(folders[0]) + Messages.Message[ResWizardEventFolder.MultipleFoldersSuffix];
			}

			if (!success && ParentForm != null && topMost)
			{
				balloonTip.Show(textFolder, Messages.Message[ResWizardEventFolder.AccessDenied], Messages.Message[ResWizardEventFolder.NoPicture], SystemIcons.Warning, ContentAlignment.BottomLeft);
			}

			UpdateDescription();
			// Setting 0 may leave the index unchanged and skip the setter's refresh, so
			// RefreshThumbnail is called explicitly.
			CurrentImage = 0;
			RefreshThumbnail();
			SetLoading(false);
			linkEditPhotos.Enabled = editSubmissionController.Photos.Count != 0;

			// In locked or repair mode the chooser opens once after loading. If it is not
			// confirmed outside repair mode, the wizard is cancelled through a posted call, and
			// the folder check is skipped.
			if ((choosePhotosBefore) && ((locked) || (editSubmissionController.Repair)))
			{
				if ((!ChoosePhotos()) && (!IsDisposed) && (!editSubmissionController.Repair))
				{
					BeginInvoke(new CancelDelegate(Cancel), Wizard);
				}
				return;
			}

			CheckFolderInformation(folderMatch);
		}

		/// <summary>
		/// MaxValue and MinValue act as "no range" markers, so while loading or with no selection
		/// both labels show the not-available text. The count label shows the total and the
		/// selected number.
		/// </summary>
		private void UpdateDescription()
		{
			int photoCount = GetSelectedPhotoCount();
			DateTime beginTime = DateTime.MaxValue;
			DateTime endTime = DateTime.MinValue;
			if (!loading)
			{
				if (selectedPhotos != null)
				{
					beginTime = selectedPhotos.TimeRange.Begin;
					endTime = selectedPhotos.TimeRange.End;
				}
				else
				{
					beginTime = DateTime.MaxValue;
					endTime = DateTime.MinValue;
				}
			}

			if (editSubmissionController.PhotoCount == 0)
			{
				labelCount.Text = Messages.Message[ResWizardEventFolder.DescriptionNoPicture];
			}
			else
			{
				labelCount.Text = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventFolder.DescriptionPictureCount], editSubmissionController.PhotoCount, photoCount);
			}
			
			if (beginTime == DateTime.MaxValue || endTime == DateTime.MinValue)
			{
				labelBegin.Text = Messages.Message[ResWizardEventFolder.DescriptionFirstPictureNA];
				labelEnd.Text = Messages.Message[ResWizardEventFolder.DescriptionLastPictureNA];
			}
			else
			{
				labelBegin.Text = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventFolder.DescriptionFirstPicture], beginTime);
				labelEnd.Text = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventFolder.DescriptionLastPicture], endTime);
			}
		}

		private void UpdateThumbnailsButtons()
		{
			buttonPrevious.Enabled = !loading && CurrentImage > 0;
			buttonNext.Enabled = !loading && CurrentImage < GetSelectedPhotoCount() - 1;
		}
		
		private int GetSelectedPhotoCount()
		{
			// Zero while loading or before any load, which also keeps navigation and validation at
			// zero.
			return loading || selectedPhotos == null ? 0 : selectedPhotos.Count;
		}

		[OneWay]
		private void InternalUpdateThumbnail()
		{
			try
			{
				using (new CursorHandler(this, Cursors.AppStarting, Cursors.Arrow))
				{
					int photoCount = GetSelectedPhotoCount();
					if (photoCount == 0)
					{
						SetThumbnailImage(GetStateThumbnail(Messages.Message[ResWizardEventFolder.InvalidPicture]));
					}
					else
					{
						// Runs on the worker thread. An unreadable photo or any non-cancel error
						// shows the invalid placeholder instead of a thumbnail.
						EditablePhotoInfo photoInfo = selectedPhotos[CurrentImage];
						using (ImageStorage imageStorage = photoInfo.GetImageStorage())
						{
							DigitalNegativeImageStorage digitalNegativeImageStorage = imageStorage as DigitalNegativeImageStorage;
							if (digitalNegativeImageStorage != null)
							{
								// The raw-format configure handler is attached only for this
								// thumbnail request and removed in finally.
								digitalNegativeImageStorage.Configure += new Gardatra.Drawing.Raw.RawOperationConfigureEventHandler(digitalNegative_OnConfigure);
							}

							try
							{
								Size requestedSize = GetThumbnailSize();
								Size size;
								// For left or right rotation the requested width and height are
								// swapped, so the rotated result fits the box. A 160x120 box
								// requests 120x160, which becomes 160x120 after rotation.
								if (photoInfo.Rotation == ImageRotation.Left || photoInfo.Rotation == ImageRotation.Right)
								{
									size = new Size(requestedSize.Height, requestedSize.Width);
								}
								else
								{
									size = requestedSize;
								}

								Image thumbnail = imageStorage.GetThumbnail(size, false);
								photoInfo.Rotation.ApplyTo(thumbnail);
								SetThumbnailImage(thumbnail);
							}
							finally
							{
								if (digitalNegativeImageStorage != null)
								{
									digitalNegativeImageStorage.Configure -= new Gardatra.Drawing.Raw.RawOperationConfigureEventHandler(digitalNegative_OnConfigure);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (!ExceptionUtility.IsCanceled(ex))
				{
					SetThumbnailImage(GetStateThumbnail(Messages.Message[ResWizardEventFolder.InvalidPicture]));
				}
				else
				{
					// A cancelled worker returns without posting FinalizeUpdateThumbnail, leaving
					// the field for whoever aborted it.
					return;
				}
			}

			if (!IsDisposed)
			{
				BeginInvoke(new VoidDelegate(FinalizeUpdateThumbnail));
			}
		}

		[OneWay]
		private void FinalizeUpdateThumbnail()
		{
			Thread thread;
			lock (threadLock)
			{
				thread = this.thread;
				this.thread = null;
			}

			if (thread != null)
			{
				try
				{
					thread.Join();
				}
				catch {}
			}
		}
		
		private Size GetThumbnailSize()
		{
			Size size;
			// Locks pictureThumbnail because the worker reads BestSize while the UI thread may be
			// swapping the image under the same lock.
			lock (pictureThumbnail)
			{
				size = pictureThumbnail.BestSize;
			}
			return size;
		}

		[OneWay]
		private void SetThumbnailImage(Image image)
		{
			// Calls from a worker are re-posted to the UI thread. The replaced image is disposed
			// after the swap, unless it is the same object.
			if (this.InvokeRequired && !this.IsDisposed)
			{
				this.BeginInvoke(new SetThumbnailImageDelegate(SetThumbnailImage), new object[] {image});
				return;
			}
			
			Image old;
			lock (pictureThumbnail)
			{
				old = pictureThumbnail.Image;
				pictureThumbnail.Image = image;
				pictureThumbnail.Refresh();
			}
			if (old != null && old != image)
			{
				old.Dispose();
			}
			UpdateThumbnailsButtons();
		}

		/// <summary>
		/// Opens the photo chooser and keeps the preview on the same photo if it is still selected.
		/// Otherwise it searches the controller's full list forward for the next selected photo,
		/// then backward. For P0..P4 with P2 shown and deselected, P3 unselected and P4 selected,
		/// P4 is chosen. It returns whether the dialog was confirmed.
		/// </summary>
		private bool ChoosePhotos()
		{
			using (CursorHandler cursorHandler = new CursorHandler(this, Cursors.AppStarting))
			{
				using (ChoosePhotosForm dialog = new ChoosePhotosForm())
				{
					EditablePhotoInfo selectedPhotoInfo;
					if (selectedPhotos != null && CurrentImage >= 0 && CurrentImage < selectedPhotos.Count)
					{
						selectedPhotoInfo = selectedPhotos[CurrentImage];
					}
					else
					{
						selectedPhotoInfo = null;
					}

					EditablePhotoInfoCollection photos = editSubmissionController.Photos;
					cursorHandler.Reset();
					// topMost is false only while the dialog is open, which suppresses balloon
					// tips from this control.
					topMost = false;
					bool result;
					try
					{
						result = dialog.ShowDialog(this, photos) == DialogResult.OK;
					}
					finally
					{
						topMost = true;
					}
					selectedPhotos = editSubmissionController.GetSelectedPhotos();
					
					int newCurrentImage;
					
					if (selectedPhotoInfo != null)
					{
						if (selectedPhotos.Contains(selectedPhotoInfo))
						{
							newCurrentImage = selectedPhotos.IndexOf(selectedPhotoInfo);
						}
						else
						{
							int index = editSubmissionController.Photos.IndexOf(selectedPhotoInfo);
							newCurrentImage = index;
							for (; !selectedPhotoInfo.Selected && index < editSubmissionController.Photos.Count - 1; index++, selectedPhotoInfo = editSubmissionController.Photos[index]);
							if (!selectedPhotoInfo.Selected)
							{
								index = newCurrentImage;
								for (; !selectedPhotoInfo.Selected && index > 0; selectedPhotoInfo = editSubmissionController.Photos[index])
								{
									index--;
								}
							}
							if (selectedPhotoInfo.Selected)
							{
								newCurrentImage = selectedPhotos.IndexOf(selectedPhotoInfo);	
							}
							else
							{
								// -1 means no selected photo remains; the CurrentImage setter
								// clamps it to 0.
								newCurrentImage = -1;
							}
						}
					}
					else if (selectedPhotos.Count != 0)
					{
						newCurrentImage = 0;
					}
					else
					{
						newCurrentImage = -1;
					}

					UpdateDescription();
					// An unchanged index would make the setter return early, so the thumbnail is
					// refreshed directly to pick up selection changes.
					if (CurrentImage != newCurrentImage)
					{
						CurrentImage = newCurrentImage;
					}
					else
					{
						RefreshThumbnail();
					}

					choosePhotosBefore = false;

					return result;
				}
			}
		}
		
		private void digitalNegative_OnConfigure(object sender, Gardatra.Drawing.Raw.RawOperationConfigureEventArgs e)
		{
			PhotoHelper.ConfigureDigitalNegative(e);
		}

		private void controller_FileLoaded(object sender, EditablePhotoInfoPositionEventArgs e)
		{
			// Position is zero-based, so the 50th of 100 files (Position 49) reports 0.5.
			BeginInvoke(new FloatDelegate(SetProgress), (float)(e.Position + 1) / (float)e.TotalCount);
		}

		private void folderValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// Validation fails when no photo is selected or more than 1000 are.
			int photoCount = GetSelectedPhotoCount();
			if (photoCount == 0)
			{
				folderValidator.Text = Messages.Message[ResWizardEventFolder.FolderIsEmpty];
				e.IsValid = false;
			}
			else if (photoCount > 1000)
			{
				folderValidator.Text = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardEventFolder.PhotoCountExceeded], 1000);
				e.IsValid = false;
			}
		}

		[OneWay]
		private void CheckFolderInformation(bool folderMatchEvent)
		{
			// Off the UI thread, this polls every 100 ms until the control has a parent form or is
			// disposed, then re-posts itself.
			if (this.InvokeRequired)
			{
				while (ParentForm == null && !IsDisposed)
				{
					Thread.Sleep(100);
				}
				
				this.BeginInvoke(new BoolDelegate(CheckFolderInformation), folderMatchEvent);
				return;
			}
			
			// No balloon is shown without a form or while a modal dialog of this control is open.
			if (this.ParentForm == null || !this.topMost)
			{
				return;
			}

			switch (GetMinimumDriveType())
			{
				case DriveType.RamDisk:
				case DriveType.Removable:
				case DriveType.CDRom:
				case DriveType.Remote:
					balloonTip.Show(textFolder, Messages.Message[ResWizardEventFolder.DriveRemovable], Messages.Message[ResWizardEventFolder.DriveInformation], SystemIcons.Information, ContentAlignment.BottomLeft);
					break;
				case DriveType.Unknown:
				case DriveType.NoRootDir:
					balloonTip.Show(textFolder, Messages.Message[ResWizardEventFolder.DriveUnknown], Messages.Message[ResWizardEventFolder.DriveInformation], SystemIcons.Information, ContentAlignment.BottomLeft);
					break;
				default:
					// On ordinary drives, only a repair whose photos had to be auto-selected shows
					// the mismatch balloon.
					if ((editSubmissionController.Repair) && (!folderMatchEvent))
					{
						balloonTip.Show(textFolder, Messages.Message[ResWizardEventFolder.FolderDoNotMatchDescription], Messages.Message[ResWizardEventFolder.FolderDoNotMatchTitle], SystemIcons.Information, ContentAlignment.BottomLeft);
					}
					break;
			}
		}

		private Gardatra.IO.DriveType GetMinimumDriveType()
		{
			// Ranks the distinct drive roots of the folders and returns the highest: Unknown, then
			// Removable, CDRom, Remote, RamDisk, Fixed, NoRootDir. For example, a fixed C: and a
			// removable E: give Removable. Lookup errors and an empty folder list give NoRootDir,
			// which the caller reports as an unknown drive.
			DriveType minimumDriveType = DriveType.NoRootDir;
			StringCollection analyzedDrive = new StringCollection();
			foreach (string folder in folders)
			{
				string drive = Path.GetPathRoot(folder).ToLower();
				
				if (analyzedDrive.Contains(drive))
				{
					continue;
				}
				
				analyzedDrive.Add(drive);
			}

			foreach (string drive in analyzedDrive)
			{
				DriveType newDriveType;
				try
				{
					newDriveType = Drive.GetDriveType(drive);
				}
				catch
				{
					newDriveType = DriveType.NoRootDir;
				}
				switch (newDriveType)
				{
					// Unknown replaces anything, and no later case overrides it, so one unknown
					// drive decides the result.
					case DriveType.Unknown:
						minimumDriveType = newDriveType;
						break;
					case DriveType.Removable:
						switch (minimumDriveType)
						{
							case DriveType.NoRootDir:
							case DriveType.CDRom:
							case DriveType.Fixed:
							case DriveType.Remote:
							case DriveType.RamDisk:
								minimumDriveType = newDriveType;
								break;
						}
						break;
					case DriveType.CDRom:
						switch (minimumDriveType)
						{
							case DriveType.NoRootDir:
							case DriveType.Fixed:
							case DriveType.Remote:
							case DriveType.RamDisk:
								minimumDriveType = newDriveType;
								break;
						}
						break;
					case DriveType.Remote:
						switch (minimumDriveType)
						{
							case DriveType.NoRootDir:
							case DriveType.Fixed:
							case DriveType.RamDisk:
								minimumDriveType = newDriveType;
								break;
						}
						break;
					case DriveType.RamDisk:
						switch (minimumDriveType)
						{
							case DriveType.NoRootDir:
							case DriveType.Fixed:
								minimumDriveType = newDriveType;
								break;
						}
						break;
					case DriveType.Fixed:
						switch (minimumDriveType)
						{
							case DriveType.NoRootDir:
								minimumDriveType = newDriveType;
								break;
						}
						break;
				}
			}
			return minimumDriveType;
		}

		#region Events
		#region Child controls
		private void buttonPrevious_Click(object sender, System.EventArgs e)
		{
			// The setter clamps, so the button handlers need no range checks.
			CurrentImage--;
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			CurrentImage++;
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			using (PictureBrowseFolderDialog dialog = new PictureBrowseFolderDialog())
			{
				// Seeds the dialog with the current choice. LoadingOptions.None makes SetFolders
				// rescan whenever the dialog is confirmed.
				dialog.IncludeSubFolders = includeSubFolders;
				if (folders.Count > 0)
				{
					dialog.SelectedPath = folders[0];
				}
				topMost = false;
				try
				{
					if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
					{
						waitingControl.ProgressBarVisible = true;
						SetFolders(new ReadOnlyStringCollection(new string[] {dialog.SelectedPath}), dialog.IncludeSubFolders, LoadingOptions.None);
					}
				}
				finally
				{
					topMost = true;
				}
			}
		}

		private void linkEditPhotos_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ChoosePhotos();
			linkEditPhotos.LinkVisited = true;
		}

		private void textFolder_MouseHover(object sender, EventArgs e)
		{
			if (ParentForm == null || !topMost)
			{
				return;
			}
			
			ReadOnlyStringCollection folders = editSubmissionController.Folders;
			if (folders.Count > 1)
			{
				string folderList = String.Empty;
				foreach (string folder in folders)
				{
					// Builds one line per folder, indented by five no-break spaces, with spaces
					// turned into no-break spaces so the balloon does not wrap inside a path. It
					// is shown only for more than one folder.
					folderList += '\n' + new String('\x0A0', 5) + StringUtility.ToFirstLetterTitleCase(folder).Replace(' ', '\x0A0');
				}
				string text = String.Format(Messages.Message[ResWizardEventFolder.MultipleFoldersDescription], folderList);
				balloonTip.Show(textFolder, text, Messages.Message[ResWizardEventFolder.MultipleFoldersTitle], SystemIcons.Information, ContentAlignment.BottomLeft);
			}
		}

		private void textFolder_MouseLeave(object sender, EventArgs e)
		{
			// Hides the balloon only if it belongs to textFolder, leaving other controls' balloons
			// alone.
			if (balloonTip.CurrentControl == textFolder)
			{
				balloonTip.Hide();
			}
		}
		#endregion
		#endregion
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseSubmissionFolderControl));
			this.labelEnd = new System.Windows.Forms.Label();
			this.labelBegin = new System.Windows.Forms.Label();
			this.labelCount = new System.Windows.Forms.Label();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.labelFolderTitle = new System.Windows.Forms.Label();
			this.buttonSelect = new Gardatra.Windows.Forms.Themes.ThemeButton();
			this.textFolder = new System.Windows.Forms.TextBox();
			this.panelChooseFolder = new System.Windows.Forms.Panel();
			this.panelEditSubmission = new System.Windows.Forms.Panel();
			this.labelEditSubmission = new System.Windows.Forms.Label();
			this.linkEditPhotos = new System.Windows.Forms.LinkLabel();
			this.waitingControl = new AlmeLor.Client.Controls.WaitingControl(this.components);
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.folderValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
			this.panelLockedSubmission = new System.Windows.Forms.Panel();
			this.labelLockedSubmission = new System.Windows.Forms.Label();
			this.folderGroup = new System.Windows.Forms.GroupBox();
			this.photosGroup = new System.Windows.Forms.GroupBox();
			this.pictureThumbnail = new AlmeLor.Client.Controls.ThumbnailBox();
			this.stampLicenseCheck = new System.Windows.Forms.CheckBox();
			this.panelChooseFolder.SuspendLayout();
			this.panelEditSubmission.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.folderValidator)).BeginInit();
			this.panelLockedSubmission.SuspendLayout();
			this.folderGroup.SuspendLayout();
			this.photosGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelEnd
			// 
			this.labelEnd.AccessibleDescription = resources.GetString("labelEnd.AccessibleDescription");
			this.labelEnd.AccessibleName = resources.GetString("labelEnd.AccessibleName");
			this.labelEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEnd.Anchor")));
			this.labelEnd.AutoSize = ((bool)(resources.GetObject("labelEnd.AutoSize")));
			this.labelEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEnd.Dock")));
			this.labelEnd.Enabled = ((bool)(resources.GetObject("labelEnd.Enabled")));
			this.labelEnd.Font = ((System.Drawing.Font)(resources.GetObject("labelEnd.Font")));
			this.labelEnd.Image = ((System.Drawing.Image)(resources.GetObject("labelEnd.Image")));
			this.labelEnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEnd.ImageAlign")));
			this.labelEnd.ImageIndex = ((int)(resources.GetObject("labelEnd.ImageIndex")));
			this.labelEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEnd.ImeMode")));
			this.labelEnd.Location = ((System.Drawing.Point)(resources.GetObject("labelEnd.Location")));
			this.labelEnd.Name = "labelEnd";
			this.labelEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEnd.RightToLeft")));
			this.labelEnd.Size = ((System.Drawing.Size)(resources.GetObject("labelEnd.Size")));
			this.labelEnd.TabIndex = ((int)(resources.GetObject("labelEnd.TabIndex")));
			this.labelEnd.Text = resources.GetString("labelEnd.Text");
			this.labelEnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEnd.TextAlign")));
			this.labelEnd.UseMnemonic = false;
			this.labelEnd.Visible = ((bool)(resources.GetObject("labelEnd.Visible")));
			// 
			// labelBegin
			// 
			this.labelBegin.AccessibleDescription = resources.GetString("labelBegin.AccessibleDescription");
			this.labelBegin.AccessibleName = resources.GetString("labelBegin.AccessibleName");
			this.labelBegin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelBegin.Anchor")));
			this.labelBegin.AutoSize = ((bool)(resources.GetObject("labelBegin.AutoSize")));
			this.labelBegin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelBegin.Dock")));
			this.labelBegin.Enabled = ((bool)(resources.GetObject("labelBegin.Enabled")));
			this.labelBegin.Font = ((System.Drawing.Font)(resources.GetObject("labelBegin.Font")));
			this.labelBegin.Image = ((System.Drawing.Image)(resources.GetObject("labelBegin.Image")));
			this.labelBegin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBegin.ImageAlign")));
			this.labelBegin.ImageIndex = ((int)(resources.GetObject("labelBegin.ImageIndex")));
			this.labelBegin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelBegin.ImeMode")));
			this.labelBegin.Location = ((System.Drawing.Point)(resources.GetObject("labelBegin.Location")));
			this.labelBegin.Name = "labelBegin";
			this.labelBegin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelBegin.RightToLeft")));
			this.labelBegin.Size = ((System.Drawing.Size)(resources.GetObject("labelBegin.Size")));
			this.labelBegin.TabIndex = ((int)(resources.GetObject("labelBegin.TabIndex")));
			this.labelBegin.Text = resources.GetString("labelBegin.Text");
			this.labelBegin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBegin.TextAlign")));
			this.labelBegin.UseMnemonic = false;
			this.labelBegin.Visible = ((bool)(resources.GetObject("labelBegin.Visible")));
			// 
			// labelCount
			// 
			this.labelCount.AccessibleDescription = resources.GetString("labelCount.AccessibleDescription");
			this.labelCount.AccessibleName = resources.GetString("labelCount.AccessibleName");
			this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCount.Anchor")));
			this.labelCount.AutoSize = ((bool)(resources.GetObject("labelCount.AutoSize")));
			this.labelCount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCount.Dock")));
			this.labelCount.Enabled = ((bool)(resources.GetObject("labelCount.Enabled")));
			this.labelCount.Font = ((System.Drawing.Font)(resources.GetObject("labelCount.Font")));
			this.labelCount.Image = ((System.Drawing.Image)(resources.GetObject("labelCount.Image")));
			this.labelCount.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCount.ImageAlign")));
			this.labelCount.ImageIndex = ((int)(resources.GetObject("labelCount.ImageIndex")));
			this.labelCount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCount.ImeMode")));
			this.labelCount.Location = ((System.Drawing.Point)(resources.GetObject("labelCount.Location")));
			this.labelCount.Name = "labelCount";
			this.labelCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCount.RightToLeft")));
			this.labelCount.Size = ((System.Drawing.Size)(resources.GetObject("labelCount.Size")));
			this.labelCount.TabIndex = ((int)(resources.GetObject("labelCount.TabIndex")));
			this.labelCount.Text = resources.GetString("labelCount.Text");
			this.labelCount.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCount.TextAlign")));
			this.labelCount.UseMnemonic = false;
			this.labelCount.Visible = ((bool)(resources.GetObject("labelCount.Visible")));
			// 
			// buttonNext
			// 
			this.buttonNext.AccessibleDescription = resources.GetString("buttonNext.AccessibleDescription");
			this.buttonNext.AccessibleName = resources.GetString("buttonNext.AccessibleName");
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonNext.Anchor")));
			this.buttonNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNext.BackgroundImage")));
			this.buttonNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonNext.Dock")));
			this.buttonNext.Enabled = ((bool)(resources.GetObject("buttonNext.Enabled")));
			this.buttonNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonNext.FlatStyle")));
			this.buttonNext.Font = ((System.Drawing.Font)(resources.GetObject("buttonNext.Font")));
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.ImageAlign")));
			this.buttonNext.ImageIndex = ((int)(resources.GetObject("buttonNext.ImageIndex")));
			this.buttonNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonNext.ImeMode")));
			this.buttonNext.Location = ((System.Drawing.Point)(resources.GetObject("buttonNext.Location")));
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonNext.RightToLeft")));
			this.buttonNext.Size = ((System.Drawing.Size)(resources.GetObject("buttonNext.Size")));
			this.buttonNext.TabIndex = ((int)(resources.GetObject("buttonNext.TabIndex")));
			this.buttonNext.Text = resources.GetString("buttonNext.Text");
			this.buttonNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.TextAlign")));
			this.buttonNext.Visible = ((bool)(resources.GetObject("buttonNext.Visible")));
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.AccessibleDescription = resources.GetString("buttonPrevious.AccessibleDescription");
			this.buttonPrevious.AccessibleName = resources.GetString("buttonPrevious.AccessibleName");
			this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonPrevious.Anchor")));
			this.buttonPrevious.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPrevious.BackgroundImage")));
			this.buttonPrevious.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonPrevious.Dock")));
			this.buttonPrevious.Enabled = ((bool)(resources.GetObject("buttonPrevious.Enabled")));
			this.buttonPrevious.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonPrevious.FlatStyle")));
			this.buttonPrevious.Font = ((System.Drawing.Font)(resources.GetObject("buttonPrevious.Font")));
			this.buttonPrevious.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevious.Image")));
			this.buttonPrevious.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPrevious.ImageAlign")));
			this.buttonPrevious.ImageIndex = ((int)(resources.GetObject("buttonPrevious.ImageIndex")));
			this.buttonPrevious.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonPrevious.ImeMode")));
			this.buttonPrevious.Location = ((System.Drawing.Point)(resources.GetObject("buttonPrevious.Location")));
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonPrevious.RightToLeft")));
			this.buttonPrevious.Size = ((System.Drawing.Size)(resources.GetObject("buttonPrevious.Size")));
			this.buttonPrevious.TabIndex = ((int)(resources.GetObject("buttonPrevious.TabIndex")));
			this.buttonPrevious.Text = resources.GetString("buttonPrevious.Text");
			this.buttonPrevious.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPrevious.TextAlign")));
			this.buttonPrevious.Visible = ((bool)(resources.GetObject("buttonPrevious.Visible")));
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			// 
			// labelFolderTitle
			// 
			this.labelFolderTitle.AccessibleDescription = resources.GetString("labelFolderTitle.AccessibleDescription");
			this.labelFolderTitle.AccessibleName = resources.GetString("labelFolderTitle.AccessibleName");
			this.labelFolderTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFolderTitle.Anchor")));
			this.labelFolderTitle.AutoSize = ((bool)(resources.GetObject("labelFolderTitle.AutoSize")));
			this.labelFolderTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFolderTitle.Dock")));
			this.labelFolderTitle.Enabled = ((bool)(resources.GetObject("labelFolderTitle.Enabled")));
			this.labelFolderTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFolderTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelFolderTitle.Font")));
			this.labelFolderTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelFolderTitle.Image")));
			this.labelFolderTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFolderTitle.ImageAlign")));
			this.labelFolderTitle.ImageIndex = ((int)(resources.GetObject("labelFolderTitle.ImageIndex")));
			this.labelFolderTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFolderTitle.ImeMode")));
			this.labelFolderTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelFolderTitle.Location")));
			this.labelFolderTitle.Name = "labelFolderTitle";
			this.labelFolderTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFolderTitle.RightToLeft")));
			this.labelFolderTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelFolderTitle.Size")));
			this.labelFolderTitle.TabIndex = ((int)(resources.GetObject("labelFolderTitle.TabIndex")));
			this.labelFolderTitle.Text = resources.GetString("labelFolderTitle.Text");
			this.labelFolderTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFolderTitle.TextAlign")));
			this.labelFolderTitle.UseMnemonic = false;
			this.labelFolderTitle.Visible = ((bool)(resources.GetObject("labelFolderTitle.Visible")));
			// 
			// buttonSelect
			// 
			this.buttonSelect.AccessibleDescription = resources.GetString("buttonSelect.AccessibleDescription");
			this.buttonSelect.AccessibleName = resources.GetString("buttonSelect.AccessibleName");
			this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSelect.Anchor")));
			this.buttonSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelect.BackgroundImage")));
			this.buttonSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSelect.Dock")));
			this.buttonSelect.Enabled = ((bool)(resources.GetObject("buttonSelect.Enabled")));
			this.buttonSelect.Font = ((System.Drawing.Font)(resources.GetObject("buttonSelect.Font")));
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelect.ImageAlign")));
			this.buttonSelect.ImageIndex = ((int)(resources.GetObject("buttonSelect.ImageIndex")));
			this.buttonSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSelect.ImeMode")));
			this.buttonSelect.Location = ((System.Drawing.Point)(resources.GetObject("buttonSelect.Location")));
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSelect.RightToLeft")));
			this.buttonSelect.Size = ((System.Drawing.Size)(resources.GetObject("buttonSelect.Size")));
			this.buttonSelect.TabIndex = ((int)(resources.GetObject("buttonSelect.TabIndex")));
			this.buttonSelect.Text = resources.GetString("buttonSelect.Text");
			this.buttonSelect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelect.TextAlign")));
			this.buttonSelect.Visible = ((bool)(resources.GetObject("buttonSelect.Visible")));
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// textFolder
			// 
			this.textFolder.AccessibleDescription = resources.GetString("textFolder.AccessibleDescription");
			this.textFolder.AccessibleName = resources.GetString("textFolder.AccessibleName");
			this.textFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textFolder.Anchor")));
			this.textFolder.AutoSize = ((bool)(resources.GetObject("textFolder.AutoSize")));
			this.textFolder.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textFolder.BackgroundImage")));
			this.textFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textFolder.Dock")));
			this.textFolder.Enabled = ((bool)(resources.GetObject("textFolder.Enabled")));
			this.textFolder.Font = ((System.Drawing.Font)(resources.GetObject("textFolder.Font")));
			this.textFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textFolder.ImeMode")));
			this.textFolder.Location = ((System.Drawing.Point)(resources.GetObject("textFolder.Location")));
			this.textFolder.MaxLength = ((int)(resources.GetObject("textFolder.MaxLength")));
			this.textFolder.Multiline = ((bool)(resources.GetObject("textFolder.Multiline")));
			this.textFolder.Name = "textFolder";
			this.textFolder.PasswordChar = ((char)(resources.GetObject("textFolder.PasswordChar")));
			this.textFolder.ReadOnly = true;
			this.textFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textFolder.RightToLeft")));
			this.textFolder.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textFolder.ScrollBars")));
			this.textFolder.Size = ((System.Drawing.Size)(resources.GetObject("textFolder.Size")));
			this.textFolder.TabIndex = ((int)(resources.GetObject("textFolder.TabIndex")));
			this.textFolder.TabStop = false;
			this.textFolder.Text = resources.GetString("textFolder.Text");
			this.textFolder.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textFolder.TextAlign")));
			this.textFolder.Visible = ((bool)(resources.GetObject("textFolder.Visible")));
			this.textFolder.WordWrap = ((bool)(resources.GetObject("textFolder.WordWrap")));
			this.textFolder.MouseLeave += new System.EventHandler(this.textFolder_MouseLeave);
			this.textFolder.MouseHover += new System.EventHandler(this.textFolder_MouseHover);
			// 
			// panelChooseFolder
			// 
			this.panelChooseFolder.AccessibleDescription = resources.GetString("panelChooseFolder.AccessibleDescription");
			this.panelChooseFolder.AccessibleName = resources.GetString("panelChooseFolder.AccessibleName");
			this.panelChooseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelChooseFolder.Anchor")));
			this.panelChooseFolder.AutoScroll = ((bool)(resources.GetObject("panelChooseFolder.AutoScroll")));
			this.panelChooseFolder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelChooseFolder.AutoScrollMargin")));
			this.panelChooseFolder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelChooseFolder.AutoScrollMinSize")));
			this.panelChooseFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelChooseFolder.BackgroundImage")));
			this.panelChooseFolder.Controls.Add(this.buttonSelect);
			this.panelChooseFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelChooseFolder.Dock")));
			this.panelChooseFolder.Enabled = ((bool)(resources.GetObject("panelChooseFolder.Enabled")));
			this.panelChooseFolder.Font = ((System.Drawing.Font)(resources.GetObject("panelChooseFolder.Font")));
			this.panelChooseFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelChooseFolder.ImeMode")));
			this.panelChooseFolder.Location = ((System.Drawing.Point)(resources.GetObject("panelChooseFolder.Location")));
			this.panelChooseFolder.Name = "panelChooseFolder";
			this.panelChooseFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelChooseFolder.RightToLeft")));
			this.panelChooseFolder.Size = ((System.Drawing.Size)(resources.GetObject("panelChooseFolder.Size")));
			this.panelChooseFolder.TabIndex = ((int)(resources.GetObject("panelChooseFolder.TabIndex")));
			this.panelChooseFolder.Text = resources.GetString("panelChooseFolder.Text");
			this.panelChooseFolder.Visible = ((bool)(resources.GetObject("panelChooseFolder.Visible")));
			// 
			// panelEditSubmission
			// 
			this.panelEditSubmission.AccessibleDescription = resources.GetString("panelEditSubmission.AccessibleDescription");
			this.panelEditSubmission.AccessibleName = resources.GetString("panelEditSubmission.AccessibleName");
			this.panelEditSubmission.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEditSubmission.Anchor")));
			this.panelEditSubmission.AutoScroll = ((bool)(resources.GetObject("panelEditSubmission.AutoScroll")));
			this.panelEditSubmission.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEditSubmission.AutoScrollMargin")));
			this.panelEditSubmission.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEditSubmission.AutoScrollMinSize")));
			this.panelEditSubmission.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEditSubmission.BackgroundImage")));
			this.panelEditSubmission.Controls.Add(this.labelEditSubmission);
			this.panelEditSubmission.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEditSubmission.Dock")));
			this.panelEditSubmission.Enabled = ((bool)(resources.GetObject("panelEditSubmission.Enabled")));
			this.panelEditSubmission.Font = ((System.Drawing.Font)(resources.GetObject("panelEditSubmission.Font")));
			this.panelEditSubmission.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEditSubmission.ImeMode")));
			this.panelEditSubmission.Location = ((System.Drawing.Point)(resources.GetObject("panelEditSubmission.Location")));
			this.panelEditSubmission.Name = "panelEditSubmission";
			this.panelEditSubmission.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEditSubmission.RightToLeft")));
			this.panelEditSubmission.Size = ((System.Drawing.Size)(resources.GetObject("panelEditSubmission.Size")));
			this.panelEditSubmission.TabIndex = ((int)(resources.GetObject("panelEditSubmission.TabIndex")));
			this.panelEditSubmission.Text = resources.GetString("panelEditSubmission.Text");
			this.panelEditSubmission.Visible = ((bool)(resources.GetObject("panelEditSubmission.Visible")));
			// 
			// labelEditSubmission
			// 
			this.labelEditSubmission.AccessibleDescription = resources.GetString("labelEditSubmission.AccessibleDescription");
			this.labelEditSubmission.AccessibleName = resources.GetString("labelEditSubmission.AccessibleName");
			this.labelEditSubmission.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEditSubmission.Anchor")));
			this.labelEditSubmission.AutoSize = ((bool)(resources.GetObject("labelEditSubmission.AutoSize")));
			this.labelEditSubmission.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEditSubmission.Dock")));
			this.labelEditSubmission.Enabled = ((bool)(resources.GetObject("labelEditSubmission.Enabled")));
			this.labelEditSubmission.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEditSubmission.Font = ((System.Drawing.Font)(resources.GetObject("labelEditSubmission.Font")));
			this.labelEditSubmission.ForeColor = System.Drawing.Color.Teal;
			this.labelEditSubmission.Image = ((System.Drawing.Image)(resources.GetObject("labelEditSubmission.Image")));
			this.labelEditSubmission.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEditSubmission.ImageAlign")));
			this.labelEditSubmission.ImageIndex = ((int)(resources.GetObject("labelEditSubmission.ImageIndex")));
			this.labelEditSubmission.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEditSubmission.ImeMode")));
			this.labelEditSubmission.Location = ((System.Drawing.Point)(resources.GetObject("labelEditSubmission.Location")));
			this.labelEditSubmission.Name = "labelEditSubmission";
			this.labelEditSubmission.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEditSubmission.RightToLeft")));
			this.labelEditSubmission.Size = ((System.Drawing.Size)(resources.GetObject("labelEditSubmission.Size")));
			this.labelEditSubmission.TabIndex = ((int)(resources.GetObject("labelEditSubmission.TabIndex")));
			this.labelEditSubmission.Text = resources.GetString("labelEditSubmission.Text");
			this.labelEditSubmission.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEditSubmission.TextAlign")));
			this.labelEditSubmission.UseMnemonic = false;
			this.labelEditSubmission.Visible = ((bool)(resources.GetObject("labelEditSubmission.Visible")));
			// 
			// linkEditPhotos
			// 
			this.linkEditPhotos.AccessibleDescription = resources.GetString("linkEditPhotos.AccessibleDescription");
			this.linkEditPhotos.AccessibleName = resources.GetString("linkEditPhotos.AccessibleName");
			this.linkEditPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkEditPhotos.Anchor")));
			this.linkEditPhotos.AutoSize = ((bool)(resources.GetObject("linkEditPhotos.AutoSize")));
			this.linkEditPhotos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkEditPhotos.Dock")));
			this.linkEditPhotos.Enabled = ((bool)(resources.GetObject("linkEditPhotos.Enabled")));
			this.linkEditPhotos.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkEditPhotos.Font = ((System.Drawing.Font)(resources.GetObject("linkEditPhotos.Font")));
			this.linkEditPhotos.Image = ((System.Drawing.Image)(resources.GetObject("linkEditPhotos.Image")));
			this.linkEditPhotos.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkEditPhotos.ImageAlign")));
			this.linkEditPhotos.ImageIndex = ((int)(resources.GetObject("linkEditPhotos.ImageIndex")));
			this.linkEditPhotos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkEditPhotos.ImeMode")));
			this.linkEditPhotos.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkEditPhotos.LinkArea")));
			this.linkEditPhotos.Location = ((System.Drawing.Point)(resources.GetObject("linkEditPhotos.Location")));
			this.linkEditPhotos.Name = "linkEditPhotos";
			this.linkEditPhotos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkEditPhotos.RightToLeft")));
			this.linkEditPhotos.Size = ((System.Drawing.Size)(resources.GetObject("linkEditPhotos.Size")));
			this.linkEditPhotos.TabIndex = ((int)(resources.GetObject("linkEditPhotos.TabIndex")));
			this.linkEditPhotos.TabStop = true;
			this.linkEditPhotos.Text = resources.GetString("linkEditPhotos.Text");
			this.linkEditPhotos.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkEditPhotos.TextAlign")));
			this.linkEditPhotos.UseMnemonic = false;
			this.linkEditPhotos.Visible = ((bool)(resources.GetObject("linkEditPhotos.Visible")));
			this.linkEditPhotos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEditPhotos_LinkClicked);
			// 
			// waitingControl
			// 
			this.waitingControl.AccessibleDescription = resources.GetString("waitingControl.AccessibleDescription");
			this.waitingControl.AccessibleName = resources.GetString("waitingControl.AccessibleName");
			this.waitingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("waitingControl.Anchor")));
			this.waitingControl.BackColor = System.Drawing.SystemColors.Control;
			this.waitingControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("waitingControl.BackgroundImage")));
			this.waitingControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("waitingControl.Dock")));
			this.waitingControl.Enabled = ((bool)(resources.GetObject("waitingControl.Enabled")));
			this.waitingControl.Font = ((System.Drawing.Font)(resources.GetObject("waitingControl.Font")));
			this.waitingControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("waitingControl.ImeMode")));
			this.waitingControl.Location = ((System.Drawing.Point)(resources.GetObject("waitingControl.Location")));
			this.waitingControl.Name = "waitingControl";
			this.waitingControl.PictureVisible = false;
			this.waitingControl.ProgressBarPosition = 0F;
			this.waitingControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("waitingControl.RightToLeft")));
			this.waitingControl.Size = ((System.Drawing.Size)(resources.GetObject("waitingControl.Size")));
			this.waitingControl.TabIndex = ((int)(resources.GetObject("waitingControl.TabIndex")));
			this.waitingControl.Text = resources.GetString("waitingControl.Text");
			this.waitingControl.Visible = ((bool)(resources.GetObject("waitingControl.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// folderValidator
			// 
			this.folderValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.folderValidator.ControlToValidate = this.textFolder;
			this.folderValidator.Text = resources.GetString("folderValidator.Text");
			this.folderValidator.Title = resources.GetString("folderValidator.Title");
			this.folderValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.folderValidator_Validating);
			// 
			// panelLockedSubmission
			// 
			this.panelLockedSubmission.AccessibleDescription = resources.GetString("panelLockedSubmission.AccessibleDescription");
			this.panelLockedSubmission.AccessibleName = resources.GetString("panelLockedSubmission.AccessibleName");
			this.panelLockedSubmission.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelLockedSubmission.Anchor")));
			this.panelLockedSubmission.AutoScroll = ((bool)(resources.GetObject("panelLockedSubmission.AutoScroll")));
			this.panelLockedSubmission.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelLockedSubmission.AutoScrollMargin")));
			this.panelLockedSubmission.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelLockedSubmission.AutoScrollMinSize")));
			this.panelLockedSubmission.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLockedSubmission.BackgroundImage")));
			this.panelLockedSubmission.Controls.Add(this.labelLockedSubmission);
			this.panelLockedSubmission.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelLockedSubmission.Dock")));
			this.panelLockedSubmission.Enabled = ((bool)(resources.GetObject("panelLockedSubmission.Enabled")));
			this.panelLockedSubmission.Font = ((System.Drawing.Font)(resources.GetObject("panelLockedSubmission.Font")));
			this.panelLockedSubmission.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelLockedSubmission.ImeMode")));
			this.panelLockedSubmission.Location = ((System.Drawing.Point)(resources.GetObject("panelLockedSubmission.Location")));
			this.panelLockedSubmission.Name = "panelLockedSubmission";
			this.panelLockedSubmission.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelLockedSubmission.RightToLeft")));
			this.panelLockedSubmission.Size = ((System.Drawing.Size)(resources.GetObject("panelLockedSubmission.Size")));
			this.panelLockedSubmission.TabIndex = ((int)(resources.GetObject("panelLockedSubmission.TabIndex")));
			this.panelLockedSubmission.Text = resources.GetString("panelLockedSubmission.Text");
			this.panelLockedSubmission.Visible = ((bool)(resources.GetObject("panelLockedSubmission.Visible")));
			// 
			// labelLockedSubmission
			// 
			this.labelLockedSubmission.AccessibleDescription = resources.GetString("labelLockedSubmission.AccessibleDescription");
			this.labelLockedSubmission.AccessibleName = resources.GetString("labelLockedSubmission.AccessibleName");
			this.labelLockedSubmission.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLockedSubmission.Anchor")));
			this.labelLockedSubmission.AutoSize = ((bool)(resources.GetObject("labelLockedSubmission.AutoSize")));
			this.labelLockedSubmission.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLockedSubmission.Dock")));
			this.labelLockedSubmission.Enabled = ((bool)(resources.GetObject("labelLockedSubmission.Enabled")));
			this.labelLockedSubmission.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLockedSubmission.Font = ((System.Drawing.Font)(resources.GetObject("labelLockedSubmission.Font")));
			this.labelLockedSubmission.ForeColor = System.Drawing.Color.Teal;
			this.labelLockedSubmission.Image = ((System.Drawing.Image)(resources.GetObject("labelLockedSubmission.Image")));
			this.labelLockedSubmission.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLockedSubmission.ImageAlign")));
			this.labelLockedSubmission.ImageIndex = ((int)(resources.GetObject("labelLockedSubmission.ImageIndex")));
			this.labelLockedSubmission.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLockedSubmission.ImeMode")));
			this.labelLockedSubmission.Location = ((System.Drawing.Point)(resources.GetObject("labelLockedSubmission.Location")));
			this.labelLockedSubmission.Name = "labelLockedSubmission";
			this.labelLockedSubmission.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLockedSubmission.RightToLeft")));
			this.labelLockedSubmission.Size = ((System.Drawing.Size)(resources.GetObject("labelLockedSubmission.Size")));
			this.labelLockedSubmission.TabIndex = ((int)(resources.GetObject("labelLockedSubmission.TabIndex")));
			this.labelLockedSubmission.Text = resources.GetString("labelLockedSubmission.Text");
			this.labelLockedSubmission.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLockedSubmission.TextAlign")));
			this.labelLockedSubmission.UseMnemonic = false;
			this.labelLockedSubmission.Visible = ((bool)(resources.GetObject("labelLockedSubmission.Visible")));
			// 
			// folderGroup
			// 
			this.folderGroup.AccessibleDescription = resources.GetString("folderGroup.AccessibleDescription");
			this.folderGroup.AccessibleName = resources.GetString("folderGroup.AccessibleName");
			this.folderGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("folderGroup.Anchor")));
			this.folderGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("folderGroup.BackgroundImage")));
			this.folderGroup.Controls.Add(this.panelChooseFolder);
			this.folderGroup.Controls.Add(this.panelLockedSubmission);
			this.folderGroup.Controls.Add(this.textFolder);
			this.folderGroup.Controls.Add(this.labelFolderTitle);
			this.folderGroup.Controls.Add(this.panelEditSubmission);
			this.folderGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("folderGroup.Dock")));
			this.folderGroup.Enabled = ((bool)(resources.GetObject("folderGroup.Enabled")));
			this.folderGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.folderGroup.Font = ((System.Drawing.Font)(resources.GetObject("folderGroup.Font")));
			this.folderGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("folderGroup.ImeMode")));
			this.folderGroup.Location = ((System.Drawing.Point)(resources.GetObject("folderGroup.Location")));
			this.folderGroup.Name = "folderGroup";
			this.folderGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("folderGroup.RightToLeft")));
			this.folderGroup.Size = ((System.Drawing.Size)(resources.GetObject("folderGroup.Size")));
			this.folderGroup.TabIndex = ((int)(resources.GetObject("folderGroup.TabIndex")));
			this.folderGroup.TabStop = false;
			this.folderGroup.Text = resources.GetString("folderGroup.Text");
			this.folderGroup.Visible = ((bool)(resources.GetObject("folderGroup.Visible")));
			// 
			// photosGroup
			// 
			this.photosGroup.AccessibleDescription = resources.GetString("photosGroup.AccessibleDescription");
			this.photosGroup.AccessibleName = resources.GetString("photosGroup.AccessibleName");
			this.photosGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("photosGroup.Anchor")));
			this.photosGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("photosGroup.BackgroundImage")));
			this.photosGroup.Controls.Add(this.waitingControl);
			this.photosGroup.Controls.Add(this.pictureThumbnail);
			this.photosGroup.Controls.Add(this.linkEditPhotos);
			this.photosGroup.Controls.Add(this.labelCount);
			this.photosGroup.Controls.Add(this.labelBegin);
			this.photosGroup.Controls.Add(this.labelEnd);
			this.photosGroup.Controls.Add(this.buttonNext);
			this.photosGroup.Controls.Add(this.buttonPrevious);
			this.photosGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("photosGroup.Dock")));
			this.photosGroup.Enabled = ((bool)(resources.GetObject("photosGroup.Enabled")));
			this.photosGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.photosGroup.Font = ((System.Drawing.Font)(resources.GetObject("photosGroup.Font")));
			this.photosGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("photosGroup.ImeMode")));
			this.photosGroup.Location = ((System.Drawing.Point)(resources.GetObject("photosGroup.Location")));
			this.photosGroup.Name = "photosGroup";
			this.photosGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("photosGroup.RightToLeft")));
			this.photosGroup.Size = ((System.Drawing.Size)(resources.GetObject("photosGroup.Size")));
			this.photosGroup.TabIndex = ((int)(resources.GetObject("photosGroup.TabIndex")));
			this.photosGroup.TabStop = false;
			this.photosGroup.Text = resources.GetString("photosGroup.Text");
			this.photosGroup.Visible = ((bool)(resources.GetObject("photosGroup.Visible")));
			// 
			// pictureThumbnail
			// 
			this.pictureThumbnail.AccessibleDescription = resources.GetString("pictureThumbnail.AccessibleDescription");
			this.pictureThumbnail.AccessibleName = resources.GetString("pictureThumbnail.AccessibleName");
			this.pictureThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureThumbnail.Anchor")));
			this.pictureThumbnail.AutoScroll = ((bool)(resources.GetObject("pictureThumbnail.AutoScroll")));
			this.pictureThumbnail.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pictureThumbnail.AutoScrollMargin")));
			this.pictureThumbnail.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pictureThumbnail.AutoScrollMinSize")));
			this.pictureThumbnail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureThumbnail.BackgroundImage")));
			this.pictureThumbnail.BorderColor = System.Drawing.SystemColors.Control;
			this.pictureThumbnail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureThumbnail.Dock")));
			this.pictureThumbnail.Enabled = ((bool)(resources.GetObject("pictureThumbnail.Enabled")));
			this.pictureThumbnail.Font = ((System.Drawing.Font)(resources.GetObject("pictureThumbnail.Font")));
			this.pictureThumbnail.Image = null;
			this.pictureThumbnail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureThumbnail.ImeMode")));
			this.pictureThumbnail.Location = ((System.Drawing.Point)(resources.GetObject("pictureThumbnail.Location")));
			this.pictureThumbnail.Margin = 3;
			this.pictureThumbnail.Name = "pictureThumbnail";
			this.pictureThumbnail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureThumbnail.RightToLeft")));
			this.pictureThumbnail.Size = ((System.Drawing.Size)(resources.GetObject("pictureThumbnail.Size")));
			this.pictureThumbnail.TabIndex = ((int)(resources.GetObject("pictureThumbnail.TabIndex")));
			this.pictureThumbnail.Visible = ((bool)(resources.GetObject("pictureThumbnail.Visible")));
			// 
			// stampLicenseCheck
			// 
			this.stampLicenseCheck.AccessibleDescription = resources.GetString("stampLicenseCheck.AccessibleDescription");
			this.stampLicenseCheck.AccessibleName = resources.GetString("stampLicenseCheck.AccessibleName");
			this.stampLicenseCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stampLicenseCheck.Anchor")));
			this.stampLicenseCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stampLicenseCheck.Appearance")));
			this.stampLicenseCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stampLicenseCheck.BackgroundImage")));
			this.stampLicenseCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampLicenseCheck.CheckAlign")));
			this.stampLicenseCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stampLicenseCheck.Dock")));
			this.stampLicenseCheck.Enabled = ((bool)(resources.GetObject("stampLicenseCheck.Enabled")));
			this.stampLicenseCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stampLicenseCheck.FlatStyle")));
			this.stampLicenseCheck.Font = ((System.Drawing.Font)(resources.GetObject("stampLicenseCheck.Font")));
			this.stampLicenseCheck.Image = ((System.Drawing.Image)(resources.GetObject("stampLicenseCheck.Image")));
			this.stampLicenseCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampLicenseCheck.ImageAlign")));
			this.stampLicenseCheck.ImageIndex = ((int)(resources.GetObject("stampLicenseCheck.ImageIndex")));
			this.stampLicenseCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stampLicenseCheck.ImeMode")));
			this.stampLicenseCheck.Location = ((System.Drawing.Point)(resources.GetObject("stampLicenseCheck.Location")));
			this.stampLicenseCheck.Name = "stampLicenseCheck";
			this.stampLicenseCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stampLicenseCheck.RightToLeft")));
			this.stampLicenseCheck.Size = ((System.Drawing.Size)(resources.GetObject("stampLicenseCheck.Size")));
			this.stampLicenseCheck.TabIndex = ((int)(resources.GetObject("stampLicenseCheck.TabIndex")));
			this.stampLicenseCheck.Text = resources.GetString("stampLicenseCheck.Text");
			this.stampLicenseCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampLicenseCheck.TextAlign")));
			this.stampLicenseCheck.Visible = ((bool)(resources.GetObject("stampLicenseCheck.Visible")));
			// 
			// WizardChooseSubmissionFolderControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.stampLicenseCheck);
			this.Controls.Add(this.photosGroup);
			this.Controls.Add(this.folderGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChooseSubmissionFolderControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.folderGroup, 0);
			this.Controls.SetChildIndex(this.photosGroup, 0);
			this.Controls.SetChildIndex(this.stampLicenseCheck, 0);
			this.panelChooseFolder.ResumeLayout(false);
			this.panelEditSubmission.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.folderValidator)).EndInit();
			this.panelLockedSubmission.ResumeLayout(false);
			this.folderGroup.ResumeLayout(false);
			this.photosGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
