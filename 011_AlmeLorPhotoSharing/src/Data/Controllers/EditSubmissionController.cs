/*
 * Builds a new photo submission or edits an existing one. It first scans chosen files and folders
 * into EditablePhotoInfo entries, then matches them against the stored photos by path, source
 * write time and content hash. Apply runs four stages in a fixed order: PrepareCreate,
 * CreateFiles, CreateRemote and CreateLocal. Together they prepare ids and a temporary folder,
 * write display images and thumbnails there, publish the change through the service controller,
 * and commit it to local storage before moving the folder into place. State flows between the
 * stages through instance fields, chiefly the photo lists, documentIdSuffix and the canceled flag.
 * ResetController runs after every apply.
 */
namespace AlmeLor.PhotoSharing.Data.Controllers
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Threading;
	using System.Security;
	using System.Xml;
	using System.Text;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Runtime.Remoting.Messaging;
	using System.Collections;

	using Gardatra;
	using Gardatra.IO;
	using Gardatra.Collections;
	using Gardatra.Binary;
	using Gardatra.Data;
	using Gardatra.Drawing;
	using Gardatra.Drawing.Metadata;
	using Gardatra.Drawing.Raw;
	using Gardatra.Security;
	using Gardatra.Security.Licensing;
	using Gardatra.AlmeLor;

	using AlmeLor.PhotoSharing.Data.Helpers;
	using AlmeLor.PhotoSharing.Data.DataAccess;
	using AlmeLor.PhotoSharing.Configuration;

	/// <summary>
	/// Whether EditedSubmission (passed to the base constructor) is null decides the mode. When it
	/// is null, the controller creates a submission, and its options and sources can be changed
	/// freely. When it is set, the controller edits that submission, and sources can only be
	/// reselected in Repair mode.
	/// </summary>
	public sealed class EditSubmissionController: BaseSubmissionController
	{
		/// <summary>
		/// Photos of the submission being matched against, keyed by photo id. This is null until
		/// InitializePhotos, SynchronizePhotos or PrepareCreate fills it, and LoadFolders sets it
		/// back to null whenever the sources are rescanned.
		/// </summary>
		private PhotoCollection existingPhotos;
		/// <summary>
		/// Starts as a copy of existingPhotos when editing, or empty otherwise. Each photo that
		/// SynchronizePhotos keeps is taken out. Whatever remains is deleted remotely by
		/// CreateRemote and locally by CreateLocal. It is null until a prepare step runs, which is
		/// why RemovedPhotoCount checks it.
		/// </summary>
		private PhotoCollection removedPhotos;
		private AccessRightsController accessRightsController;
		private AddCamerasController addCameraController;
		private EditableSubmission submission;
		/// <summary>
		/// Taken on the existing submission inside CreateLocal and held until ResetController
		/// disposes it after the apply finishes.
		/// </summary>
		private LoadStateLock submissionStateLock;
		/// <summary>
		/// Set by PrepareCreate through GetDocumentIdSuffix on each apply. GetHashCode combines it
		/// with a photo id into the document id that is written into display metadata and compared
		/// when deciding whether a stored display is stale. Before the first apply it is null, and
		/// the id is then hashed alone.
		/// </summary>
		private string documentIdSuffix;
		/// <summary>
		/// Both images exist only while CreateFiles runs: they are loaded at its start, drawn by
		/// CreateDisplayPhoto, and disposed and cleared in its finally block.
		/// </summary>
		private Image watermarkImage;
		private Image licenseImage;
		/// <summary>
		/// Set by Cancel and cleared at the start of Apply and BeginApply. Scan, match and create
		/// loops poll it and abort the current thread when it is set, so a cancel takes effect at
		/// the next check rather than at once.
		/// </summary>
		private bool canceled;

		/// <summary>
		/// Built once, when the type is first used, and shared read-only by every instance.
		/// </summary>
		private static readonly ReadOnlyStringCollection ignoredExtensions = LoadIgnoredExtensions();

		internal EditSubmissionController(EditSubmissionOptions options)
			: this(null, options)
		{
		}

		/// <summary>
		/// The options field initializer runs before this constructor body, so the assignment here
		/// replaces that default completely. Callers who want AutoRotate or UseJpegIfPresent must
		/// include those flags in options themselves.
		/// </summary>
		internal EditSubmissionController(EditableSubmission editedSubmission, EditSubmissionOptions options)
			: base(editedSubmission)
		{
			this.accessRightsController = new AccessRightsController(editedSubmission);
			this.addCameraController = new AddCamerasController(Context.Current.Session.User);
			this.options = options;

			// When editing without PostponeInitialization, the submission's source folders are
			// scanned and matched right here, on the constructing thread. With that flag, nothing
			// is loaded until BeginInitialize is called.
			if (editedSubmission != null && (options & EditSubmissionOptions.PostponeInitialization) == 0)
			{
				this.Initialize(editedSubmission.SourceFolders, false);
			}
		}

		/// <summary>
		/// Only the value the field holds before the constructor body runs; both constructors
		/// overwrite it with their options argument.
		/// </summary>
		private EditSubmissionOptions options = EditSubmissionOptions.AutoRotate | EditSubmissionOptions.UseJpegIfPresent;
		private ReadOnlyStringCollection folders = new ReadOnlyStringCollection();
		private EditablePhotoInfoCollection photos = new EditablePhotoInfoCollection();
		private EditablePhotoInfoCollection addedPhotos = new EditablePhotoInfoCollection();
		private EditablePhotoInfoCollection renamedPhotos = new EditablePhotoInfoCollection();
		private WatermarkOptions watermarkOptions = new WatermarkOptions();
		private LicenseOptions licenseOptions = new LicenseOptions();

		public static ReadOnlyStringCollection IgnoredExtensions
		{
			get {return ignoredExtensions;}
		}

		/// <summary>
		/// These option setters are allowed only while creating a new submission, because
		/// LoadFolders reads the flags when it builds each photo. Once EditedSubmission is set, the
		/// setters throw.
		/// </summary>
		public bool AutoRotate
		{
			get {return this.HasOption(EditSubmissionOptions.AutoRotate);}
			// For validation.
			set {if (this.EditedSubmission != null) throw new InvalidOperationException(); this.SetOption(EditSubmissionOptions.AutoRotate, value);}
		}

		public bool UseJpegIfPresent
		{
			get {return this.HasOption(EditSubmissionOptions.UseJpegIfPresent);}
			// For validation.
			set {if (this.EditedSubmission != null) throw new InvalidOperationException(); this.SetOption(EditSubmissionOptions.UseJpegIfPresent, value);}
		}

		public bool GenerateJpegFromRaw
		{
			get {return this.HasOption(EditSubmissionOptions.GenerateJpegFromRaw);}
			// For validation.
			set {if (this.EditedSubmission != null) throw new InvalidOperationException(); this.SetOption(EditSubmissionOptions.GenerateJpegFromRaw, value);}
		}

		/// <summary>
		/// Only the constructor's options can turn this on; it has no setter. It allows reselecting
		/// sources for an edited submission and enables RepairOrphanPhotos.
		/// </summary>
		public bool Repair
		{
			get {return this.HasOption(EditSubmissionOptions.Repair);}
		}

		public int PhotoCount
		{
			get {return this.photos.Count;}
		}

		public override ReadOnlyStringCollection Folders
		{
			get {return this.folders;}
		}

		public override TimeRange DefaultTimeRange
		{
			get {return this.SelectedTimeRange;}
		}

		/// <summary>
		/// Takes the smallest and largest Date among the selected photos only. For example,
		/// selected photos with times t2, t1 and t3, where t1 &lt; t2 &lt; t3, give the range
		/// t1..t3. With nothing selected, the loop never runs and the range is
		/// DateTime.MaxValue..DateTime.MinValue, so its start lies after its end.
		/// </summary>
		public TimeRange SelectedTimeRange
		{
			get
			{
				DateTime minTime = DateTime.MaxValue;
				DateTime maxTime = DateTime.MinValue;
				foreach (EditablePhotoInfo editablePhoto in this.photos)
				{
					if (editablePhoto.Selected)
					{
						if (editablePhoto.Date < minTime) minTime = editablePhoto.Date;
						if (editablePhoto.Date > maxTime) maxTime = editablePhoto.Date;
					}
				}
				return new TimeRange(minTime, maxTime);
			}
		}

		/// <summary>
		/// Recounted by a full pass over photos on every call, so it stays correct after any
		/// Selected change without separate bookkeeping.
		/// </summary>
		public override int SelectedPhotoCount
		{
			get
			{
				int result = 0;
				foreach (EditablePhotoInfo editablePhoto in this.photos)
				{
					if (editablePhoto.Selected) result++;
				}
				return result;
			}
		}

		public EditablePhotoInfoCollection Photos
		{
			get {return this.photos;}
		}

		public AccessRightsController AccessRights
		{
			get {return this.accessRightsController;}
		}

		public int AddedPhotoCount
		{
			get
			{
				if (this.addedPhotos != null) return this.addedPhotos.Count;
				return 0;
			}
		}

		public int RemovedPhotoCount
		{
			get
			{
				if (this.removedPhotos != null) return this.removedPhotos.Count;
				return 0;
			}
		}

		public int RenamedPhotoCount
		{
			get
			{
				if (this.renamedPhotos != null) return this.renamedPhotos.Count;
				return 0;
			}
		}

		public WatermarkOptions WatermarkOptions
		{
			get {return this.watermarkOptions;}
			set {this.watermarkOptions = value;}
		}

		public LicenseOptions LicenseOptions
		{
			get {return this.licenseOptions;}
			set {this.licenseOptions = value;}
		}

		/// <summary>
		/// Valid only for an edit constructed with PostponeInitialization; otherwise it throws. The
		/// folder scan (AsyncInitialize) is the async method of the BaseAsyncResult, and the photo
		/// matching (SyncInitialize) is its sync callback.
		/// </summary>
		public IAsyncResult BeginInitialize(AsyncCallback callback, object state)
		{
			if (this.EditedSubmission == null || (this.options & EditSubmissionOptions.PostponeInitialization) == 0)
			{
				throw new InvalidOperationException();
			}

			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(this.AsyncInitialize), new AsyncCallback(this.SyncInitialize), callback, state);
			result.BeginInvoke();
			return result;
		}

		/// <summary>
		/// Expects the object returned by BeginInitialize and leaves completion and any rethrow to
		/// its EndInvoke.
		/// </summary>
		public void EndInitialize(IAsyncResult ar)
		{
			BaseAsyncResult result = ar as BaseAsyncResult;
			result.EndInvoke();
		}

		public void Close()
		{
			if (this.accessRightsController != null) this.accessRightsController.Close();
		}

		/// <summary>
		/// Reselecting sources is refused when editing outside Repair mode. Otherwise the single
		/// folder goes through Initialize, which discards the previous scan completely.
		/// </summary>
		public void SelectFolder(string folderPath, bool includeSubFolders)
		{
			if (this.EditedSubmission != null && !this.Repair) throw new InvalidOperationException();
			this.Initialize(new ReadOnlyStringCollection(new string[]{folderPath}), includeSubFolders);
		}

		public void SelectFilesAndFolders(ReadOnlyStringCollection filesAndFolders, bool includeSubFolders)
		{
			if (this.EditedSubmission != null && !this.Repair) throw new InvalidOperationException();
			this.Initialize(filesAndFolders, includeSubFolders);
		}

		/// <summary>
		/// Rescans with no sources. The result is an empty folder list, an empty default
		/// destination name and no photos.
		/// </summary>
		public void Clear()
		{
			this.Initialize(new ReadOnlyStringCollection(), false);
		}

		/// <summary>
		/// Returns a new collection on each call. Callers can therefore change Selected on its
		/// entries while iterating without disturbing the loop, but later selection changes are not
		/// reflected in it.
		/// </summary>
		public EditablePhotoInfoCollection GetSelectedPhotos()
		{
			EditablePhotoInfoCollection selectedPhotos = new EditablePhotoInfoCollection();
			foreach (EditablePhotoInfo editablePhoto in this.photos)
			{
				if (editablePhoto.Selected)
				{
					selectedPhotos.Add(editablePhoto);
				}
			}
			return selectedPhotos;
		}

		public void Cancel()
		{
			this.canceled = true;
		}

		/// <summary>
		/// Runs the whole apply synchronously and returns the resulting submission. It raises the
		/// progress events of every stage on the way.
		/// </summary>
		public Submission Apply()
		{
			Guid sharedEventId;
			Guid sharedSubmissionId;
			string submissionPath;
			string submissionTemporaryPath;
			EditableSubmission existingSubmission;
			string thumbnailTemporaryPath;
			ThumbnailInfoCollection thumbnailInfos;
			EditablePhotoInfoCollection selectedPhotos;
			DateTime lastChange;
			EditableSubmission newSubmission;
			ItemAction action;
			IAsyncResult ar;

			this.canceled = false;
			// When no marshalling is needed, all four stages run inline here. Otherwise the call
			// goes through BeginApply and EndApply and blocks until they finish.
			if (!Context.Current.InvokeRequired)
			{
				try
				{
					// The order is required. PrepareCreate fixes the submission and event ids,
					// matches photos and prepares the temporary folder. CreateFiles fills that
					// folder. CreateRemote publishes and may change sharedEventId through ref.
					// CreateLocal commits and moves the folder into place. Each of the first three
					// stages deletes the temporary folder if it fails, and CreateLocal deletes it
					// only when it fails itself.
					existingSubmission = this.PrepareCreate(out sharedSubmissionId, out sharedEventId, out submissionPath, out submissionTemporaryPath);
					selectedPhotos = this.CreateFiles(submissionTemporaryPath, out thumbnailInfos, out thumbnailTemporaryPath);
					this.CreateRemote(existingSubmission, sharedSubmissionId, ref sharedEventId, thumbnailTemporaryPath, thumbnailInfos, out lastChange);
					newSubmission = this.CreateLocal(existingSubmission, sharedSubmissionId, sharedEventId, lastChange, selectedPhotos, submissionPath, submissionTemporaryPath);
					if (existingSubmission != null)
						action = ItemAction.Modify;
					else
						action = ItemAction.Add;
					this.NotifySubmissionChanged(newSubmission, action, this.accessRightsController);
					return newSubmission;
				}
				finally
				{
					// Runs on success and on failure alike, so the state lock is released and the
					// controllers are rebuilt even when a stage throws.
					this.ResetController();
				}
			}
			else
			{
				ar = this.BeginApply(null, null);
				return this.EndApply(ar);
			}
		}

		/// <summary>
		/// AsyncCreate does the preparation, file creation and publishing. CreateCallback then runs
		/// CreateLocal with the values that AsyncCreate left on the EditSubmissionAsyncResult.
		/// </summary>
		public IAsyncResult BeginApply(AsyncCallback callback, object state)
		{
			this.canceled = false;
			AsyncCallback asyncMethod = new AsyncCallback(this.AsyncCreate);
			EditSubmissionAsyncResult result = new EditSubmissionAsyncResult(asyncMethod, new AsyncCallback(this.CreateCallback), callback, state);
			return result.BeginInvoke();
		}

		/// <summary>
		/// Must receive the result from BeginApply; any other IAsyncResult makes the cast throw
		/// InvalidCastException before EndInvoke.
		/// </summary>
		public Submission EndApply(IAsyncResult asyncResult)
		{
			EditSubmissionAsyncResult result;
			ItemAction action;

			try
			{
				result = (EditSubmissionAsyncResult)asyncResult;
				result.EndInvoke();
				if (result.ExistingSubmission != null)
					action = ItemAction.Modify;
				else
					action = ItemAction.Add;
				// The notification is only queued with BeginInvoke and not waited for. The reset
				// in the finally block is run through Invoke and completes before this method
				// returns.
				Context.Current.BeginInvoke(new NotifySubmissionDelegate(this.NotifySubmissionChanged), new object[]{result.Submission, action, this.accessRightsController});
				return result.Submission;
			}
			finally
			{
				Context.Current.Invoke(new ThreadStart(this.ResetController), new object[0]);
			}
		}

		public event EventHandler InformationGathering;
		public event EventHandler InformationGathered;
		public event RawOperationConfigureEventHandler FileConfigure;
		public event EditablePhotoInfoPositionEventHandler FileLoaded;
		public event EditablePhotoInfoPositionEventHandler FileCreating;
		public event EditablePhotoInfoPositionEventHandler FileInvalid;
		public event EditablePhotoInfoPositionEventHandler FileCreated;
		public event EventHandler EventPublishing;
		public event EventHandler EventPublished;
		public event EventHandler DatabaseUpdating;
		public event EventHandler DatabaseUpdated;
		public event EditablePhotoInfoEventHandler SourceModifying;
		public event EditablePhotoInfoEventHandler SourceNotModified;
		public event EditablePhotoInfoEventHandler SourceModified;
		public event EventHandler Finished;

		/// <summary>
		/// Ignored when editing. When a destination event is set, the current rights controller is
		/// closed and replaced by a blank one.
		/// </summary>
		protected internal override void OnDestinationNameChanged()
		{
			if (this.EditedSubmission != null) return;
			if (this.DestinationEvent != null)
			{
				this.Close();
				this.accessRightsController = new AccessRightsController();
			}
		}

		/// <summary>
		/// Ignored when editing. If the user already has a submission in the newly chosen event,
		/// rights are loaded from it. If that event holds no submission by this user, the current
		/// controller is kept. Clearing the event gives a blank controller.
		/// </summary>
		protected internal override void OnDestinationEventChanged()
		{
			if (this.EditedSubmission != null) return;
			if (this.DestinationEvent != null)
			{
				EditableSubmission existingSubmission = (EditableSubmission)this.DestinationEvent.Submissions[Context.Current.Session.User];
				if (existingSubmission != null)
				{
					this.Close();
					this.accessRightsController = new AccessRightsController(existingSubmission);
				}
			}
			else
			{
				this.Close();
				this.accessRightsController = new AccessRightsController();
			}
		}

		/// <summary>
		/// Each raiser invokes its handlers synchronously on the calling thread. Stages that run
		/// inside the async method therefore raise their events off the context thread.
		/// </summary>
		private void OnInformationGathering(EventArgs e)
		{
			if (this.InformationGathering != null) this.InformationGathering(this, e);
		}

		private void OnInformationGathered(EventArgs e)
		{
			if (this.InformationGathered != null) this.InformationGathered(this, e);
		}

		private void OnFileConfigure(RawOperationConfigureEventArgs e)
		{
			if (this.FileConfigure != null) this.FileConfigure(this, e);
		}

		private void OnFileLoaded(EditablePhotoInfoPositionEventArgs e)
		{
			if (this.FileLoaded != null) this.FileLoaded(this, e);
		}

		private void OnFileCreating(EditablePhotoInfoPositionEventArgs e)
		{
			if (this.FileCreating != null) this.FileCreating(this, e);
		}

		private void OnFileInvalid(EditablePhotoInfoPositionEventArgs e)
		{
			if (this.FileInvalid != null) this.FileInvalid(this, e);
		}

		private void OnFileCreated(EditablePhotoInfoPositionEventArgs e)
		{
			if (this.FileCreated != null) this.FileCreated(this, e);
		}

		private void OnEventPublishing(EventArgs e)
		{
			if (this.EventPublishing != null) this.EventPublishing(this, e);
		}

		private void OnEventPublished(EventArgs e)
		{
			if (this.EventPublished != null) this.EventPublished(this, e);
		}

		private void OnDatabaseUpdating(EventArgs e)
		{
			if (this.DatabaseUpdating != null) this.DatabaseUpdating(this, e);
		}

		private void OnDatabaseUpdated(EventArgs e)
		{
			if (this.DatabaseUpdated != null) this.DatabaseUpdated(this, e);
		}

		private void OnSourceModifying(EditablePhotoInfoEventArgs e)
		{
			if (this.SourceModifying != null) this.SourceModifying(this, e);
		}

		private void OnSourceNotModified(EditablePhotoInfoEventArgs e)
		{
			if (this.SourceNotModified != null) this.SourceNotModified(this, e);
		}

		private void OnSourceModified(EditablePhotoInfoEventArgs e)
		{
			if (this.SourceModified != null) this.SourceModified(this, e);
		}

		private void OnFinished(EventArgs e)
		{
			if (this.Finished != null) this.Finished(this, e);
		}

		/// <summary>
		/// True only when every bit of option is set, so a combined flag value requires all of its
		/// parts.
		/// </summary>
		private bool HasOption(EditSubmissionOptions option)
		{
			return (this.options & option) == option;
		}

		/// <summary>
		/// Clears the bits by going through int, so the enum's bitwise complement is never needed.
		/// </summary>
		private void SetOption(EditSubmissionOptions option, bool value)
		{
			if (value)
			{
				this.options |= option;
			}
			else
			{
				this.options = (EditSubmissionOptions)((int)this.options & ~(int)option);
			}
		}

		/// <summary>
		/// Lowercase, dot-prefixed extensions that LoadFolders skips before it probes the file
		/// contents. LoadFolders lowercases each extension first, so the match is effectively
		/// case-insensitive; for example, ".ZIP" is skipped.
		/// </summary>
		private static ReadOnlyStringCollection LoadIgnoredExtensions()
		{
			ReadOnlyStringCollection result = new ReadOnlyStringCollection(new string[]{
				".aac", ".ai", ".aif", ".aiff", ".arc", ".asf", ".asmx", ".asp", ".aspx", ".avi",
				".bak", ".bat", ".bin", ".bps", ".bz", ".bz2", ".cab", ".calb", ".cbl", ".cbr",
				".cer", ".cgi", ".cif", ".cob", ".com", ".cpp", ".css", ".csv", ".db", ".db2",
				".dbk", ".dbx", ".dll", ".dmg", ".doc", ".dot", ".dsk", ".dv", ".dwn", ".eml",
				".env", ".eps", ".eqn", ".err", ".exd", ".exe", ".fdf", ".ffa", ".ffl", ".ffo",
				".ffx", ".fnt", ".fon", ".fpt", ".frm", ".gam", ".gid", ".gp4", ".gz", ".hh",
				".hhh", ".hlp", ".hqx", ".htm", ".html", ".idf", ".idx", ".img", ".indd", ".ini",
				".ipf", ".ivf", ".jar", ".js", ".kext", ".kys", ".lib", ".lit", ".lnk", ".log",
				".lzh", ".m4a", ".mac", ".max", ".mdb", ".mdi", ".mid", ".midi", ".mim", ".mime",
				".moov", ".mov", ".mp3", ".mp4", ".mpeg", ".mpg", ".mpp", ".mpu", ".msg", ".n64",
				".nch", ".ns2", ".ns3", ".ns4", ".nt", ".ocx", ".ods", ".oeb", ".olb", ".old",
				".ori", ".otf", ".p65", ".pab", ".pdf", ".pfc", ".php", ".pl", ".pm5", ".pm6",
				".pmd", ".pps", ".ppt", ".prb", ".ps", ".pst", ".pub", ".pwl", ".qic", ".qt",
				".qxd", ".qxl", ".qxp", ".qxt", ".ra", ".ram", ".rar", ".rcd", ".rm", ".rmr",
				".rtf", ".sca", ".sea", ".sig", ".sit", ".smi", ".spo", ".sps", ".sql", ".suit",
				".sw", ".swf", ".swp", ".sys", ".tar", ".tmb", ".tmp", ".ttf", ".txt", ".unx",
				".url", ".uu", ".uue", ".vb", ".vbs", ".vcd", ".vsd", ".vxd", ".wav", ".wk1",
				".wks", ".wma", ".wmf", ".wmv", ".wpd", ".wpf", ".wpm", ".wpt", ".xls", ".xlt",
				".xlw", ".xml", ".y", ".ymg", ".yps", ".yz", ".z", ".z1", ".zap", ".zip"});
			return result;
		}

		/// <summary>
		/// Closes the rights controller and releases the load-state lock. If an apply produced a
		/// submission, the rights and camera controllers are rebuilt for it, and submission is
		/// cleared so that a repeated call does not rebuild them again.
		/// </summary>
		private void ResetController()
		{
			this.Close();
			if (this.submissionStateLock != null)
			{
				this.submissionStateLock.Dispose();
				this.submissionStateLock = null;
			}
			if (this.submission != null)
			{
				this.accessRightsController = new AccessRightsController(this.submission);
				this.addCameraController = new AddCamerasController(Context.Current.Session.User);
				this.submission = null;
			}
		}

		/// <summary>
		/// Scans the edited submission's source folders, without their subfolders, as the
		/// background part of BeginInitialize.
		/// </summary>
		private void AsyncInitialize(IAsyncResult ar)
		{
			this.InitializeFolders(this.EditedEditableSubmission.SourceFolders, false);
		}

		/// <summary>
		/// Photo matching is skipped when the scan found no photos, because there is nothing to
		/// pair with the stored ones.
		/// </summary>
		private void SyncInitialize(IAsyncResult ar)
		{
			if (this.photos.Count != 0 && this.EditedEditableSubmission != null)
			{
				this.InitializePhotos(this.EditedEditableSubmission);
			}
		}

		/// <summary>
		/// Turns the requested paths into the folder list and a list of files to deselect. It then
		/// derives the default destination name, reloads all photos and applies the deselection.
		/// </summary>
		private void InitializeFolders(ReadOnlyStringCollection filesAndFolders, bool includeSubFolders)
		{
			this.ResetDestination();

			ArrayList folders = new ArrayList();
			ArrayList excludeFiles = new ArrayList();

			// A folder path adds that folder, plus its direct subfolders when includeSubFolders is
			// set; deeper levels are not walked. A file path adds its folder once and marks every
			// other file there, and in its direct subfolders, for exclusion. For example, picking
			// a.jpg and then b.jpg from one folder adds the folder once, excludes everything but
			// a.jpg, and then removes b.jpg from the exclusion list.
			foreach (string path in filesAndFolders)
			{
				string lowerCasePath = path.ToLower(CultureInfo.CurrentUICulture);
				// Cancellation is honored between paths by aborting the current thread.
				if (this.canceled) Thread.CurrentThread.Abort();
				if (Folder.Exists(path))
				{
					folders.Add(path);
					if (includeSubFolders)
					{
						string[] subFolders = Directory.GetDirectories(path);
						foreach (string subFolder in subFolders)
						{
							folders.Add(subFolder);
						}
					}
				}
				else if (Gardatra.IO.File.Exists(path))
				{
					string folder = Path.GetDirectoryName(path);
					if (!folders.Contains(folder))
					{
						folders.Add(folder);
						string[] files = Directory.GetFiles(folder);
						foreach (string file in files)
						{
							// Compares ignoring case, so the chosen file itself is never excluded,
							// whatever casing the caller used.
							if (String.Compare(file, lowerCasePath, true) != 0) excludeFiles.Add(file.ToLower());
						}
						if (includeSubFolders)
						{
							string[] subFolders = Directory.GetDirectories(folder);
							foreach (string subFolder in subFolders)
							{
								folders.Add(subFolder);
								files = Directory.GetFiles(subFolder);
								foreach (string file in files)
								{
									excludeFiles.Add(file.ToLower());
								}
							}
						}
					}
					else if (excludeFiles.Contains(lowerCasePath))
					{
						excludeFiles.Remove(lowerCasePath);
					}
				}
			}

			// The default destination name comes from the last segment of the first folder.
			// Because GetFileNameWithoutExtension is used, a dot in that segment cuts it short;
			// for example, a folder named Holiday.Rome yields Holiday before title-casing.
			this.folders = new ReadOnlyStringCollection(folders);
			if (this.folders.Count != 0)
			{
				this.SetDefaultDestinationName(StringUtility.ToFirstLetterTitleCase(Path.GetFileNameWithoutExtension(this.folders[0])));
			}
			else
			{
				this.SetDefaultDestinationName(string.Empty);
			}

			// LoadFolders clears and rebuilds photos, so ExcludeFiles has to run after it to act
			// on the new entries.
			this.LoadFolders();
			this.ExcludeFiles(excludeFiles);
		}

		/// <summary>
		/// Scans the sources and, when editing and photos were found, matches them against the
		/// stored submission through Context.Current.Invoke.
		/// </summary>
		private void Initialize(ReadOnlyStringCollection filesAndFolders, bool includeSubFolders)
		{
			this.InitializeFolders(filesAndFolders, includeSubFolders);

			if (this.photos.Count != 0 && this.EditedEditableSubmission != null)
			{
				Context.Current.Invoke(new InitializePhotosDelegate(this.InitializePhotos), new object[]{this.EditedEditableSubmission});
			}
		}

		/// <summary>
		/// Only deselects. Paths are lowercased on both sides, so matching ignores case; photos
		/// whose paths are not in the list keep their current Selected value.
		/// </summary>
		private void ExcludeFiles(ArrayList excludeFiles)
		{
			foreach (EditablePhotoInfo photo in this.photos)
			{
				string file = photo.FilePath.ToLower();
				if (excludeFiles.Contains(file))
				{
					photo.Selected = false;
				}
			}
		}

		/// <summary>
		/// First clears every list derived from an earlier scan, then runs two passes. The first
		/// collects candidate files by extension and recognized format. The second builds an
		/// EditablePhotoInfo for each candidate and raises FileLoaded.
		/// </summary>
		private void LoadFolders()
		{
			this.ResetTimeRange();
			this.photos.Clear();
			this.addedPhotos.Clear();
			this.renamedPhotos.Clear();
			this.existingPhotos = null;
			this.removedPhotos = null;

			System.Collections.Specialized.StringCollection files = new System.Collections.Specialized.StringCollection();
			foreach (string folder in this.folders)
			{
				try
				{
					string[] folderFiles = Directory.GetFiles(folder);
					foreach (string file in folderFiles)
					{
						if (this.canceled) Thread.CurrentThread.Abort();
						try
						{
							string extension = Path.GetExtension(file).ToLower();
							// The cheap extension check comes first, so ImageFormat.FromFile only
							// opens files whose extension is not ignored. An Unknown format drops
							// the file.
							if (!IgnoredExtensions.Contains(extension) && ImageFormat.FromFile(file) != ImageFormat.Unknown)
							{
								files.Add(file);
							}
						}
						catch (Exception e)
						{
							// An error other than those IsCanceled recognizes only skips this
							// file. The outer catch does the same for a folder that cannot be
							// listed.
							if (ExceptionUtility.IsCanceled(e)) throw;
						}
					}
				}
				catch (Exception e)
				{
					if (ExceptionUtility.IsCanceled(e)) throw;
				}
			}

			int count = files.Count;
			for (int i = 0; i != count; i++)
			{
				if (this.canceled) Thread.CurrentThread.Abort();
				try
				{
					// UseJpegIfPresent only applies to new submissions or in Repair mode; a plain
					// edit always passes false. AutoRotate and GenerateJpegFromRaw are passed as
					// set.
					EditablePhotoInfo editablePhoto = new EditablePhotoInfo(files[i], this.AutoRotate, (this.EditedSubmission == null || this.Repair) && this.UseJpegIfPresent, this.GenerateJpegFromRaw);
					this.photos.Add(editablePhoto);
					// The position is the index among candidate files, so FileLoaded can report
					// gaps when entries fail to load, while count stays the number of candidates.
					this.OnFileLoaded(new EditablePhotoInfoPositionEventArgs(editablePhoto, i, count));
				}
				catch (Exception e)
				{
					if (ExceptionUtility.IsCanceled(e)) throw;
				}
			}
		}

		/// <summary>
		/// Sets Selected, PhotoId, Modified and Rotation on each selected photo by pairing it with
		/// a stored photo. It looks first by path with an unchanged write time, then by content
		/// hash. It changes no submission data; SynchronizePhotos later turns the same decisions
		/// into the added, removed and renamed lists.
		/// </summary>
		private void InitializePhotos(EditableSubmission existingSubmission)
		{
			this.existingPhotos = existingSubmission.GetPhotos();
			foreach (EditablePhotoInfo photo in this.GetSelectedPhotos())
			{
				if (this.canceled) Thread.CurrentThread.Abort();
				Guid photoIdByPath = PhotoHelper.GetEditablePhotoId(existingSubmission, photo.FilePath);
				Guid photoIdByHash;
				
				Guid resultPhotoId = Guid.Empty;
				// A path match is accepted only when the stored source write time equals the
				// file's current one. Otherwise the photo is looked up by hash, so an edited file
				// is never taken as its old self by path alone.
				if (photoIdByPath != Guid.Empty)
				{
					DateTime existingPhotoTime = this.existingPhotos[photoIdByPath].LastSourceWriteTime;
					if (existingPhotoTime == photo.LastWriteTime)
					{
						resultPhotoId = photoIdByPath;
					}
				}

				if (resultPhotoId == Guid.Empty)
				{
					photoIdByHash = PhotoHelper.GetEditablePhotoId(existingSubmission, photo.Hash);
					resultPhotoId = photoIdByHash;
				}

				// Neither path nor hash is known to the submission, so the file is new. It is
				// deselected, and editing starts with only the submission's existing photos
				// selected.
				if (resultPhotoId == Guid.Empty && photoIdByPath == Guid.Empty)
				{
					photo.Selected = false;
				}
				else
				{
					// The path is known but the write time changed and the content is unknown. The
					// file was changed in place, so it keeps the stored id and stays selected.
					if (resultPhotoId == Guid.Empty && photoIdByPath != Guid.Empty)
					{
						photo.PhotoId = photoIdByPath;
						photo.Selected = true;
					}
					else if (resultPhotoId != Guid.Empty && photoIdByPath == Guid.Empty)
					{
						// Found only by hash, so the file was moved or renamed. It keeps the
						// stored id only when content, display availability and rotation all
						// match; otherwise it is marked Modified, leaving its id as it was.
						photo.Selected = true;
						
						Photo photoByHash = this.existingPhotos[resultPhotoId];
						if (!photoByHash.IsSame(photo) || 
							!photoByHash.IsDisplayAvailable ||
							photo.Rotation != photo.DefaultRotation)
						{
							photo.Modified = true;
						}
						else
						{
							photo.PhotoId = resultPhotoId;
						}
					}
					else if (resultPhotoId == photoIdByPath)
					{
						// Path, write time and id all agree. The remaining question is whether the
						// stored display image still reflects the current watermark and license
						// settings.
						photo.PhotoId = photoIdByPath;
						photo.Selected = true;
						Boolean modified = false;
						Photo photoById = this.existingPhotos[photoIdByPath];
						if (!photoById.IsSame(photo) || 
							!photoById.IsDisplayAvailable ||
							photo.Rotation != photo.DefaultRotation)
						{
							modified = true;
						}
						else
						{
							try
							{
								// The stored display's WatermarkCredit decides staleness. A
								// missing credit is stale when a watermark or a license is now
								// enabled. A license for another SourceId, a DocumentId that
								// differs from the hash of the id plus the current suffix, or
								// differing Creative Commons fields also make it stale.
								using (ImageStorage imageStorage = ImageStorage.FromFile(photoById.DisplayFilePath))
								{
									ExifProperty displayWatermarkCredit = imageStorage.ExifProperties[ExtendedIfdPropertyTag.WatermarkCredit];
									if (displayWatermarkCredit == null)
									{
										modified = this.watermarkOptions.Enabled || this.licenseOptions.Enabled;
									}
									else
									{
										ILicense license = LicenseHelper.FromXmp(displayWatermarkCredit.Value as XmlDocument);
										if (license != null && license.SourceId != photoIdByPath.ToString("N"))
										{
											modified = true;
										}
										else
										{
											HashCode displayDocumentId = this.GetHashCode(photoIdByPath, this.documentIdSuffix);
											HashCode licenseDocumentId;
											if (license != null)
											{
												licenseDocumentId = new HashCode(license.DocumentId);
											}
											else
											{
												licenseDocumentId = HashCode.Empty;
											}
											if (displayDocumentId != licenseDocumentId)
											{
												modified = true;
											}
											else
											{
												CreativeCommonsLicense displayLicense = license as CreativeCommonsLicense;
												CreativeCommonsLicense optionsLicense = this.licenseOptions.License as CreativeCommonsLicense;
												if (displayLicense != null && optionsLicense != null)
												{
													modified = (displayLicense.Author != optionsLicense.Author ||
														displayLicense.CopyrightNotice != optionsLicense.CopyrightNotice ||
														displayLicense.NonCommercial != optionsLicense.NonCommercial ||
														displayLicense.Derivative != optionsLicense.Derivative);
												}
												else if (displayLicense == null && optionsLicense == null)
												{
													modified = false;
												}
												else
												{
													modified = true;
												}
											}
										}
									}
								}
							}
							catch (Exception e)
							{
								modified = true;
								if (ExceptionUtility.IsCanceled(e)) throw;
							}
						}
						// Copies the compensating rotation recorded in the display's maker note
						// into the photo's Rotation. If the note cannot be read, the photo is
						// marked Modified instead.
						try
						{
							if (Gardatra.IO.File.Exists(photoById.DisplayFilePath))
							{
								AlmeLorMakerNote info = AlmeLorMakerNote.FromFile(photoById.DisplayFilePath);
								photo.Rotation = info.CompensationRotation;
							}
						}
						catch
						{
							modified = true;
						}
						photo.Modified = modified;
					}
					else
					{
						// Path and hash lead to two different stored photos. The file is kept
						// selected and treated as changed.
						photo.Selected = true;
						photo.Modified = true;
					}
				}
			}
			// In Repair mode, a selected count that differs from the stored photo count triggers
			// the orphan heuristics.
			if (this.Repair)
			{
				if (this.SelectedPhotoCount != existingSubmission.PhotoCount)
				{
					this.RepairOrphanPhotos(existingSubmission);
				}
			}
		}

		/// <summary>
		/// Best-effort reselection of source files for stored photos that the path and hash
		/// matching missed. Every exception is swallowed, so a repair step can only select more
		/// files, or switch to the JPEG twin, and never fails the scan.
		/// </summary>
		private void RepairOrphanPhotos(EditableSubmission existingSubmission)
		{
			Hashtable orphanPhotos;
			string orphanFileName;
			EditablePhotoInfo orphanPhoto;
			string displayFileName;

			if (existingSubmission.IsLocallyShared)
			{
				try
				{
					// For locally shared submissions, each scanned file whose name, without
					// folder, equals a stored photo's referenced source file name is selected.
					// Names are compared case-insensitively through the invariant provider and
					// comparer.
					orphanPhotos = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);
					foreach (Photo photo in this.existingPhotos)
					{
						if (photo.IsSourceReferenced)
						{
							orphanFileName = Path.GetFileName(photo.SourceFilePath);
							if (!orphanPhotos.Contains(orphanFileName))
							{
								orphanPhotos.Add(orphanFileName, null);
							}
						}
					}
					foreach (EditablePhotoInfo photo in this.photos)
					{
						if (orphanPhotos.Contains(Path.GetFileName(photo.UsedFilePath)))
						{
							photo.Selected = true;
						}
					}
				}
				catch {}
			}
			try
			{
				if (this.SelectedPhotoCount != existingSubmission.PhotoCount)
				{
					// Second pass, run only when the counts still differ. It collects the
					// ImageDescription of each stored display image; CreateDisplayPhoto writes the
					// used file's base name there when the source has none. A scanned file whose
					// base name matches one of these is selected.
					orphanPhotos = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);
					foreach (Photo photo in this.existingPhotos)
					{
						try
						{
							if (photo.IsDisplayAvailable)
							{
								using (ImageStorage displayImageStorage = ImageStorage.FromFile(photo.DisplayFilePath))
								{
									ExifProperty exifProperty = displayImageStorage.ExifProperties[IfdPropertyTag.ImageDescription];
									if (exifProperty != null)
									{
										string displayPath = exifProperty.Value as string;
										if (displayPath != null && !orphanPhotos.Contains(displayPath))
										{
											orphanPhotos.Add(displayPath, null);
										}
									}
								}
							}
						}
						catch {}
					}
					foreach (EditablePhotoInfo photo in this.photos)
					{
						displayFileName = Path.GetFileNameWithoutExtension(photo.UsedFilePath);
						if (orphanPhotos.Contains(displayFileName))
						{
							// The value slot, null at first, records the file chosen for a name.
							// For example, if shot.raw is seen first it is selected; if shot.jpg
							// comes later, shot.raw is deselected and the JPEG takes its place. A
							// later non-JPEG never replaces an earlier pick.
							orphanPhoto = orphanPhotos[displayFileName] as EditablePhotoInfo;
							if (orphanPhoto == null)
							{
								photo.Selected = true;
								orphanPhotos[displayFileName] = photo;
							}
							else if (orphanPhoto.ImageFormat != ImageFormat.Jpeg && photo.ImageFormat == ImageFormat.Jpeg)
							{
								orphanPhoto.Selected = false;
								photo.Selected = true;
								orphanPhotos[displayFileName] = photo;
							}
						}
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Gives every photo with an empty id a fresh id while keeping the collection's ids in
		/// order. Each run of empty ids, between indexes i and j, receives random ids that lie
		/// strictly between its neighbors, sorted before they are assigned. For example, ids A,
		/// empty, empty, B with A &lt; B give two new ids between A and B at positions 1 and 2.
		/// </summary>
		private void GeneratePhotoId(EditablePhotoInfoCollection newPhotos)
		{
			int i = 0;
			while (i != newPhotos.Count)
			{
				if (this.canceled) Thread.CurrentThread.Abort();
				while (i < newPhotos.Count && newPhotos[i].PhotoId != Guid.Empty)
				{
					i++;
				}
				Guid minId;
				// The lower bound is the id before the run, or Guid.Empty when the run starts at
				// index 0. When i has moved past the end, no empty ids remain and the loop stops.
				if (i > 0 && i < newPhotos.Count)
				{
					minId = newPhotos[i - 1].PhotoId;
				}
				else if (i == 0)
				{
					minId = Guid.Empty;
				}
				else
				{
					break;
				}
				int j;
				for (j = i + 1; j < newPhotos.Count && newPhotos[j].PhotoId == Guid.Empty; j++) {}
				Guid maxId;
				if (j < newPhotos.Count)
				{
					maxId = newPhotos[j].PhotoId;
				}
				else
				{
					// With no id after the run, the upper bound is the largest Guid, every field
					// at its maximum, so any id above minId fits.
					maxId = new Guid(uint.MaxValue, ushort.MaxValue, ushort.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
				}
				Guid[] guids = new Guid[j - i];
				for (int counter = 0; counter < guids.Length; counter ++)
				{
					while (guids[counter] == Guid.Empty)
					{
						Guid guid = Guid.NewGuid();
						// When the bounds are not increasing, any new id is accepted. Otherwise
						// new ids are drawn again until one falls strictly between minId and
						// maxId.
						if (GuidUtility.Compare(minId, maxId) >= 0 || GuidUtility.Compare(guid, minId) > 0 && GuidUtility.Compare(guid, maxId) < 0)
						{
							guids[counter] = guid;
						}
					}
				}
				Array.Sort(guids);
				for (int k = 0; k < guids.Length; k++)
				{
					newPhotos[i + k].PhotoId = guids[k];
				}
			}
		}

		/// <summary>
		/// Encodes every active watermark as base64 image hash, alignment and fit mode, joined by
		/// '|'. The license badge always counts as Stretch. Descriptors are sorted by hash, so the
		/// order in which options were set does not matter, and the entries are concatenated with
		/// no separator between them. With no watermark the suffix is empty. Any change to image,
		/// alignment or fit mode changes every photo's document id.
		/// </summary>
		private string GetDocumentIdSuffix()
		{
			ArrayList watermarkDescriptors = new ArrayList();
			if (this.watermarkOptions.Enabled)
			{
				watermarkDescriptors.Add(new WatermarkDescriptor(HashCode.FromFile(this.watermarkOptions.FileName), this.watermarkOptions.Alignment, this.watermarkOptions.FitMode));
			}
			if (this.licenseOptions.Enabled && this.licenseOptions.Watermark)
			{
				using (Stream watermarkStream = LicenseHelper.SomeRightsReservedStream)
				{
					watermarkDescriptors.Add(new WatermarkDescriptor(HashCode.FromStream(watermarkStream), this.licenseOptions.WatermarkAlignment, WatermarkFitMode.Stretch));
				}
			}
			watermarkDescriptors.Sort();
			string result = string.Empty;
			foreach (WatermarkDescriptor watermarkDescriptor in watermarkDescriptors)
			{
				result += watermarkDescriptor.HashCode.Base64Value + "|" + watermarkDescriptor.Alignment.ToString() + "|" + watermarkDescriptor.FitMode.ToString();
			}
			return result;
		}

		/// <summary>
		/// Sorting key for GetDocumentIdSuffix. CompareTo looks at the hash only, and a
		/// non-descriptor compares as smaller than this one.
		/// </summary>
		private class WatermarkDescriptor: IComparable
		{
			public WatermarkDescriptor(HashCode hashCode, ContentAlignment alignment, WatermarkFitMode fitMode)
			{
				this.hashCode = hashCode;
				this.alignment = alignment;
				this.fitMode = fitMode;
			}

			public HashCode HashCode
			{
				get {return this.hashCode;}
			}

			public ContentAlignment Alignment
			{
				get {return this.alignment;}
			}

			public WatermarkFitMode FitMode
			{
				get {return this.fitMode;}
			}

			public int CompareTo(object obj)
			{
				WatermarkDescriptor other = obj as WatermarkDescriptor;
				if (other == null) return 1;
				return this.hashCode.CompareTo(other.hashCode);
			}

			private HashCode hashCode;
			private ContentAlignment alignment;
			private WatermarkFitMode fitMode;
		}

		/// <summary>
		/// Carries ids, paths, the selection and lastChange from PrepareCreateCallback and
		/// AsyncCreate to CreateCallback, and carries the final Submission to EndApply.
		/// </summary>
		private class EditSubmissionAsyncResult: BaseAsyncResult
		{
			public EditSubmissionAsyncResult(AsyncCallback asyncMethod, AsyncCallback syncMethodCallback, AsyncCallback callback, object state)
				: base(asyncMethod, syncMethodCallback, callback, state)
			{
			}

			public Submission Submission
			{
				get {return this.submission;}
				set {this.submission = value;}
			}

			public EditableSubmission ExistingSubmission
			{
				get {return this.existingSubmission;}
				set {this.existingSubmission = value;}
			}

			public Guid SubmissionId
			{
				get {return this.submissionId;}
				set {this.submissionId = value;}
			}

			public Guid EventId
			{
				get {return this.eventId;}
				set {this.eventId = value;}
			}

			public EditablePhotoInfoCollection SelectedPhotos
			{
				get {return this.selectedPhotos;}
				set {this.selectedPhotos = value;}
			}

			public string SubmissionPath
			{
				get {return this.submissionPath;}
				set {this.submissionPath = value;}
			}

			public string SubmissionTemporaryPath
			{
				get {return this.submissionTemporaryPath;}
				// Trailing separators are trimmed, so a value ending in tmp\ is stored as ending
				// in tmp.
				set {this.submissionTemporaryPath = value.TrimEnd(new char[]{Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar});}
			}

			public DateTime LastChange
			{
				get {return this.lastChange;}
				set {this.lastChange = value;}
			}

			private Submission submission;
			private EditableSubmission existingSubmission;
			private Guid submissionId;
			private Guid eventId;
			private EditablePhotoInfoCollection selectedPhotos;
			private string submissionPath;
			private string submissionTemporaryPath;
			private DateTime lastChange;
		}

		/// <summary>
		/// Lets Initialize run InitializePhotos through Context.Current.Invoke.
		/// </summary>
		private delegate void InitializePhotosDelegate(EditableSubmission submission);

		/// <summary>
		/// Lets EndApply queue NotifySubmissionChanged through Context.Current.BeginInvoke.
		/// </summary>
		private delegate void NotifySubmissionDelegate(EditableSubmission submission, ItemAction action, AccessRightsController accessRights);

		/// <summary>
		/// Hashes the 32-digit "N" form of the id, followed by '|' and the suffix when the suffix
		/// is non-empty. StreamWriter writes UTF-8. The stream is flushed and rewound before
		/// hashing, or the hash would cover an empty read. The result must equal the DocumentId
		/// that AddLicenseMetadata stores for a display to count as current.
		/// </summary>
		private HashCode GetHashCode(Guid sourceId, string suffix)
		{
			using (MemoryStream matchStream = new MemoryStream())
			{
				StreamWriter writer = new StreamWriter(matchStream);
				writer.Write(sourceId.ToString("N"));
				if (suffix != null && suffix.Length != 0)
				{
					writer.Write("|");
					writer.Write(suffix);
				}
				writer.Flush();
				matchStream.Position = 0;
				return HashCode.FromStream(matchStream);
			}
		}

		/// <summary>
		/// Repeats the matching of InitializePhotos for the final selection and records the
		/// outcome. Kept photos leave removedPhotos, moved but unchanged ones go to renamedPhotos,
		/// and new or changed ones go to addedPhotos with empty ids, which GeneratePhotoId fills
		/// later.
		/// </summary>
		private void SynchronizePhotos(EditableSubmission existingSubmission)
		{
			if (this.existingPhotos == null)
			{
				this.existingPhotos = existingSubmission.GetPhotos();
			}
			// A controller opened on a submission schedules every stored photo for removal unless
			// it is kept. When the user only targets an event that already holds their submission,
			// nothing is scheduled for removal, so the selection is merged into it.
			if (this.EditedSubmission != null)
			{
				this.removedPhotos = new PhotoCollection(this.existingPhotos);
			}
			else
			{
				this.removedPhotos = new PhotoCollection();
			}
			this.addedPhotos.Clear();
			this.renamedPhotos.Clear();
			
			foreach (EditablePhotoInfo photo in this.GetSelectedPhotos())
			{
				Boolean noremove = false;
				Guid existingId = PhotoHelper.GetEditablePhotoId(existingSubmission, photo.FilePath);
				Guid resultId = Guid.Empty;
				if (existingId != Guid.Empty)
				{
					DateTime existingTime = this.existingPhotos[existingId].LastSourceWriteTime;
					if (existingTime == photo.LastWriteTime)
					{
						resultId = existingId;
					}
				}
				
				if (resultId == Guid.Empty)
				{
					resultId = PhotoHelper.GetEditablePhotoId(existingSubmission, photo.Hash);
				}

				if (resultId == Guid.Empty && existingId == Guid.Empty)
				{
					this.addedPhotos.Add(photo);
					photo.Modified = true;
				}
				else
				{
					// The path is known but the file changed and its hash is unknown, so it is
					// added as a new photo. noremove only skips the removal step; since PhotoId is
					// cleared anyway, the old stored photo stays in removedPhotos.
					if (resultId == Guid.Empty && existingId != Guid.Empty)
					{
						noremove = true;
						this.addedPhotos.Add(photo);
						photo.PhotoId = Guid.Empty;
						photo.Modified = true;
					}
					else if (resultId != Guid.Empty && existingId == Guid.Empty)
					{
						// Found only by hash: unchanged content becomes a rename that keeps the
						// stored id. Otherwise the file is re-added without an id.
						Photo photoById = this.existingPhotos[resultId];
						if (!photoById.IsSame(photo) || !photoById.IsDisplayAvailable || photo.Rotation != photo.DefaultRotation)
						{
							noremove = true;
							this.addedPhotos.Add(photo);
							photo.PhotoId = Guid.Empty;
							photo.Modified = true;
						}
						else
						{
							photo.PhotoId = resultId;
							this.renamedPhotos.Add(photo);
						}
					}
					else if (resultId == existingId)
					{
						Boolean modified = false;
						Photo photoById = this.existingPhotos[resultId];

						// Rotation is compared with the compensation stored in the display's maker
						// note. The default rotation is used when no display file exists, and an
						// unreadable note marks the photo modified.
						ImageRotation compRotation = photo.DefaultRotation;
						try
						{
							if (Gardatra.IO.File.Exists(photoById.DisplayFilePath))
							{
								AlmeLorMakerNote info = AlmeLorMakerNote.FromFile(photoById.DisplayFilePath);
								compRotation = info.CompensationRotation;
							}
						}
						catch
						{
							modified = true;
						}

						if (!photoById.IsSame(photo) || !photoById.IsDisplayAvailable || photo.Rotation != compRotation)
						{
							modified = true;
						}
						else
						{
							try
							{
								using (ImageStorage imageStorage = ImageStorage.FromFile(photoById.DisplayFilePath))
								{
									ExifProperty displayWatermarkCredit = imageStorage.ExifProperties[ExtendedIfdPropertyTag.WatermarkCredit];
									if (displayWatermarkCredit == null)
									{
										// The |= keeps a modified flag already set by a maker-note
										// failure. Here the options license only counts while
										// license options are enabled, which InitializePhotos does
										// not check.
										modified |= this.watermarkOptions.Enabled || this.licenseOptions.Enabled;
									}
									else
									{
										ILicense license = LicenseHelper.FromXmp(displayWatermarkCredit.Value as XmlDocument);
										if (license != null && license.SourceId != existingId.ToString("N"))
										{
											modified = true;
										}
										else
										{
											HashCode displayDocumentId = this.GetHashCode(resultId, this.documentIdSuffix);
											HashCode licenseDocumentId;
											if (license != null)
											{
												licenseDocumentId = new HashCode(license.DocumentId);
											}
											else
											{
												licenseDocumentId = HashCode.Empty;
											}
											if (displayDocumentId != licenseDocumentId)
											{
												modified = true;
											}
											else
											{
												CreativeCommonsLicense displayLicense = license as CreativeCommonsLicense;
												CreativeCommonsLicense optionsLicense;
												if (this.licenseOptions.Enabled)
												{
													optionsLicense = this.licenseOptions.License as CreativeCommonsLicense;
												}
												else
												{
													optionsLicense = null;
												}
												if (displayLicense != null && optionsLicense != null)
												{
													modified |= (displayLicense.Author != optionsLicense.Author ||
														displayLicense.CopyrightNotice != optionsLicense.CopyrightNotice ||
														displayLicense.NonCommercial != optionsLicense.NonCommercial ||
														displayLicense.Derivative != optionsLicense.Derivative);
												}
												else if (displayLicense != null || optionsLicense != null)
												{
													modified = true;
												}
											}
										}
									}
								}
							}
							catch (Exception e)
							{
								modified = true;
								if (ExceptionUtility.IsCanceled(e)) throw;
							}
						}
						// A stale photo is re-added under a new id, and its old copy stays
						// scheduled for removal. A current photo keeps its path id and is taken
						// out of removedPhotos below.
						if (modified)
						{
							noremove = true;
							this.addedPhotos.Add(photo);
							photo.PhotoId = Guid.Empty;
							photo.Modified = true;
						}
						else
						{
							photo.PhotoId = existingId;
						}
					}
					else
					{
						// Path and hash lead to different stored photos, so the file is added as
						// new. Because it keeps its current PhotoId, the photo under that id is
						// still taken out of removedPhotos.
						this.addedPhotos.Add(photo);
						photo.Modified = true;
					}
				}
				// Only photos that end up with a stored id and were not re-added protect that id
				// from deletion.
				if (!noremove && photo.PhotoId != Guid.Empty)
				{
					this.removedPhotos.Remove(photo.PhotoId);
				}
			}
		}

		/// <summary>
		/// Forwards the raw storage's Configure callback to FileConfigure subscribers, so they take
		/// part in raw decoding in CreateJpegFromRaw and CreateDisplayPhoto.
		/// </summary>
		private void DigitalNegative_OnConfigure(object sender, RawOperationConfigureEventArgs e)
		{
			this.OnFileConfigure(e);
		}

		/// <summary>
		/// PrepareCreate is marshalled through Context.Current.Invoke, and file creation and
		/// publishing then run on this thread. The event id is copied back because CreateRemote may
		/// replace it for a new event.
		/// </summary>
		private void AsyncCreate(IAsyncResult asyncResult)
		{
			EditSubmissionAsyncResult result = (EditSubmissionAsyncResult)asyncResult;
			Context.Current.Invoke(new AsyncCallback(this.PrepareCreateCallback), new object[]{result});
			ThumbnailInfoCollection thumbnailInfos;
			string thumbnailTemporaryPath;
			result.SelectedPhotos = this.CreateFiles(result.SubmissionTemporaryPath, out thumbnailInfos, out thumbnailTemporaryPath);
			Guid eventId = result.EventId;
			DateTime lastChange;
			this.CreateRemote(result.ExistingSubmission, result.SubmissionId, ref eventId, thumbnailTemporaryPath, thumbnailInfos, out lastChange);
			result.EventId = eventId;
			result.LastChange = lastChange;
		}

		/// <summary>
		/// Final local stage of the async path, fed only from values stored on the result object.
		/// </summary>
		private void CreateCallback(IAsyncResult asyncResult)
		{
			EditSubmissionAsyncResult result = (EditSubmissionAsyncResult)asyncResult;
			result.Submission = this.CreateLocal(result.ExistingSubmission, result.SubmissionId, result.EventId, result.LastChange, result.SelectedPhotos, result.SubmissionPath, result.SubmissionTemporaryPath);
		}

		private void PrepareCreateCallback(IAsyncResult asyncResult)
		{
			EditSubmissionAsyncResult result = (EditSubmissionAsyncResult)asyncResult;
			Guid submissionId;
			Guid eventId;
			string submissionPath;
			string submissionTemporaryPath;
			result.ExistingSubmission = this.PrepareCreate(out submissionId, out eventId, out submissionPath, out submissionTemporaryPath);
			result.EventId = eventId;
			result.SubmissionId = submissionId;
			result.SubmissionPath = submissionPath;
			result.SubmissionTemporaryPath = submissionTemporaryPath;
		}

		/// <summary>
		/// Fixes the target ids, matches or adds the selected photos, assigns the missing ids and
		/// prepares the temporary folder. It returns the user's existing submission in the
		/// destination event, or null when a new one will be created.
		/// </summary>
		private EditableSubmission PrepareCreate(out Guid submissionId, out Guid eventId, out string submissionPath, out string submissionTemporaryPath)
		{
			submissionTemporaryPath = null;
			try
			{
				this.OnInformationGathering(EventArgs.Empty);
				// Must come before SynchronizePhotos, which compares stored document ids against
				// this suffix.
				this.documentIdSuffix = this.GetDocumentIdSuffix();

				IAuthor author = Context.Current.Session.User;
				EditableSubmission existingSubmission;
				if (this.DestinationEvent != null)
				{
					eventId = this.DestinationEvent.EventId;
					existingSubmission = this.DestinationEvent.Submissions[author] as EditableSubmission;
				}
				else
				{
					// Without a destination event, a new event id is generated here;
					// CreateSubmission may still replace it through its ref argument.
					eventId = Guid.NewGuid();
					existingSubmission = null;
				}
				if (existingSubmission != null)
				{
					submissionId = existingSubmission.SubmissionId;
					this.SynchronizePhotos(existingSubmission);
					this.GeneratePhotoId(this.GetSelectedPhotos());
					submissionPath = existingSubmission.DisplayFolderPath;
					// Existing displays are copied into the temporary folder, so unchanged photos
					// keep their files and only changed ones are rewritten. If the display folder
					// is missing, both folders are created empty.
					submissionTemporaryPath = Folder.GetTemporaryFolderPath(submissionPath, "tmp");
					if (Folder.Exists(submissionPath))
					{
						Folder.Copy(submissionPath, submissionTemporaryPath);
					}
					else
					{
						Directory.CreateDirectory(submissionPath);
						Directory.CreateDirectory(submissionTemporaryPath);
					}
				}
				else
				{
					// For a new submission every selected photo counts as added and modified, so
					// each gets a display image and a new id.
					submissionId = Guid.NewGuid();
					this.existingPhotos = new PhotoCollection();
					this.removedPhotos = new PhotoCollection();
					this.addedPhotos.Clear();
					EditablePhotoInfoCollection selectedPhotos = this.GetSelectedPhotos();
					foreach (EditablePhotoInfo photo in selectedPhotos)
					{
						photo.Modified = true;
						this.addedPhotos.Add(photo);
					}
					this.GeneratePhotoId(selectedPhotos);
					submissionPath = null;
					StringBuilder folderPath = new StringBuilder(260);
					// The display folder path is built from the author, destination name and start
					// date, and the temporary folder is created beside that path.
					SubmissionHelper.BuildDisplayFolderPath(folderPath, author, EventHelper.GetRawName(this.DestinationName), this.DestinationDate.Begin, 1);
					submissionTemporaryPath = Folder.CreateTemporaryFolder(folderPath.ToString(), "tmp");
				}
				this.accessRightsController.Prepare();
				return existingSubmission;
			}
			catch
			{
				// On any failure the temporary folder is deleted, and the original exception is
				// rethrown. Cleanup errors are ignored unless they are cancellations.
				if (Folder.Exists(submissionTemporaryPath))
				{
					try
					{
						Folder.DeleteRecursive(submissionTemporaryPath);
					}
					catch (Exception e)
					{
						if (ExceptionUtility.IsCanceled(e)) throw;
					}
				}
				throw;
			}
			finally
			{
				// Raised whether preparation succeeded or not, so listeners can always pair it
				// with InformationGathering.
				this.OnInformationGathered(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Writes the display images of modified photos into the temporary folder and collects one
		/// thumbnail per successful photo, plus carried-over thumbnails of existing photos. It
		/// returns the selection without the photos that failed.
		/// </summary>
		private EditablePhotoInfoCollection CreateFiles(string submissionTemporaryPath, out ThumbnailInfoCollection thumbnailInfos, out string thumbnailTemporaryPath)
		{
			ThumbnailStorage existingThumbnailStorage = null;
			try
			{
				EditablePhotoInfoCollection selectedPhotos = this.GetSelectedPhotos();
				StringBuilder thumbnailStorageFileName = new StringBuilder(submissionTemporaryPath, 260);
				thumbnailStorageFileName.Append(Path.DirectorySeparatorChar);
				SubmissionHelper.BuildThumbnailFileName(thumbnailStorageFileName, EventHelper.GetRawName(this.DestinationName), this.DestinationDate.Begin);
				thumbnailTemporaryPath = thumbnailStorageFileName.ToString();
				thumbnailInfos = new ThumbnailInfoCollection();
				
				// Passed by ref to CompressThumbnail, so whatever quality it settles on is where
				// the next photo's compression starts.
				int thumbnailCompressionQuality = 100;
				// After PrepareCreate copied the display folder, an earlier thumbnail store can
				// sit at this path; unchanged photos reuse their thumbnails from it.
				if (Gardatra.IO.File.Exists(thumbnailTemporaryPath))
				{
					existingThumbnailStorage = ThumbnailStorage.Open(thumbnailTemporaryPath);
				}

				EditablePhotoInfoCollection badPhotos = new EditablePhotoInfoCollection();

				this.watermarkImage = null;
				this.licenseImage = null;
				try
				{
					if (this.watermarkOptions.Enabled)
					{
						this.watermarkImage = Image.FromFile(this.watermarkOptions.FileName);
					}
					if (this.licenseOptions.Enabled && this.licenseOptions.Watermark)
					{
						this.licenseImage = LicenseHelper.SomeRightsReservedImage;
					}
					bool useCameraDatabase = (Context.Current.Session.AccountInfo.Flags & UserFlags.ReceiveCameraDrops) != 0;
					PhotoCollection newExistingPhotos;
					if (this.EditedSubmission == null)
					{
						newExistingPhotos = new PhotoCollection(this.existingPhotos);
					}
					else
					{
						newExistingPhotos = new PhotoCollection();
					}
					foreach (EditablePhotoInfo photo in selectedPhotos)
					{
						newExistingPhotos.Remove(photo.PhotoId);
						if (this.canceled) Thread.CurrentThread.Abort();
						Image displayImage = null;
						this.OnFileCreating(new EditablePhotoInfoPositionEventArgs(photo, selectedPhotos.IndexOf(photo), selectedPhotos.Count));
						try
						{
							// A differing used path means a JPEG must first be generated from the
							// raw source at that path.
							if (photo.UsedFilePath != photo.FilePath)
							{
								this.CreateJpegFromRaw(photo);
							}
							FileInfo usedFile = new FileInfo(photo.UsedFilePath);
							photo.LastWriteTime = usedFile.LastWriteTimeUtc;
							// Only modified photos get a new display, named after the "N" form of
							// the id with a JPEG extension. CreateFiles reuses the returned image
							// for the thumbnail and disposes it.
							if (photo.Modified)
							{
								displayImage = this.CreateDisplayPhoto(photo, Path.Combine(submissionTemporaryPath, photo.PhotoId.ToString("N") + ImageFormat.Jpeg.DefaultExtension));
							}
							Stream thumbnailStream;
							// An unmodified photo with a stored thumbnail reuses it. The stream is
							// cloned because the store is disposed when this method ends.
							if (existingThumbnailStorage != null && existingThumbnailStorage.Contains(photo.PhotoId) && !photo.Modified)
							{
								using (Stream tempStream = existingThumbnailStorage.GetThumbnailStream(photo.PhotoId))
								{
									thumbnailStream = StreamUtility.Clone(tempStream);
								}
							}
							else
							{
								// Without a fresh display, the thumbnail is rendered from the used
								// image with the photo's rotation applied.
								if (displayImage == null)
								{
									using (ImageStorage imageStorage = photo.GetUsedImageStorage())
									{
										displayImage = ImageUtility.CopyBitmap(imageStorage.Image, false);
										photo.Rotation.ApplyTo(displayImage, false);
									}
								}
								using (Bitmap thumbnailImage = PhotoHelper.CreateThumbnail((Bitmap)displayImage, ServiceConstants.ThumbnailDimensions, false))
								{
									MetadataUtility.Clear(thumbnailImage);
									thumbnailStream = PhotoHelper.CompressThumbnail(thumbnailImage, ref thumbnailCompressionQuality, 2 * 1024);
								}
							}

							ThumbnailInfo thumbnailInfo = new ThumbnailInfo(photo.PhotoId, thumbnailStream);
							thumbnailInfos.Add(thumbnailInfo);

							if (displayImage != null)
							{
								// Cameras are collected only from freshly rendered images, and
								// only for accounts with the ReceiveCameraDrops flag.
								if (useCameraDatabase)
								{
									Camera camera = Camera.FromExifProperties(ExifPropertyCollection.FromImage(displayImage));
									if (camera != null)
									{
										this.addCameraController.AddCamera(camera);
									}
								}
							}
							this.OnFileCreated(new EditablePhotoInfoPositionEventArgs(photo, selectedPhotos.IndexOf(photo), selectedPhotos.Count));
						}
						catch (Exception e)
						{
							// A failed photo is deselected, removed from the added list and later
							// from the returned selection. A cancellation rethrows before
							// FileInvalid is raised.
							photo.Selected = false;
							badPhotos.Add(photo);
							this.addedPhotos.Remove(photo);
							if (ExceptionUtility.IsCanceled(e)) throw;
							this.OnFileInvalid(new EditablePhotoInfoPositionEventArgs(photo, selectedPhotos.IndexOf(photo), selectedPhotos.Count));
						}
						finally
						{
							if (displayImage != null) displayImage.Dispose();
						}
					}
					// Existing photos whose thumbnail is stored but was not produced above keep
					// that thumbnail, so the new store covers photos left untouched.
					foreach (Photo photo in this.existingPhotos)
					{
						if (existingThumbnailStorage != null && existingThumbnailStorage.Contains(photo.PhotoId) && !thumbnailInfos.Contains(photo.PhotoId))
						{
							Stream thumbnailStream;
							using (Stream tempStream = existingThumbnailStorage.GetThumbnailStream(photo.PhotoId))
							{
								thumbnailStream = StreamUtility.Clone(tempStream);
							}
							ThumbnailInfo thumbnailInfo = new ThumbnailInfo(photo.PhotoId, thumbnailStream);
							thumbnailInfos.Add(thumbnailInfo);
						}
					}
				}
				finally
				{
					if (this.watermarkImage != null)
					{
						this.watermarkImage.Dispose();
						this.watermarkImage = null;
					}
					if (this.licenseImage != null)
					{
						this.licenseImage.Dispose();
						this.licenseImage = null;
					}
				}

				foreach (EditablePhotoInfo photo in badPhotos)
				{
					selectedPhotos.Remove(photo);
				}

				// An apply that would add, remove and rename nothing throws
				// InvalidPhotoCountException. The catch below then deletes the temporary folder.
				if (this.addedPhotos.Count == 0 && this.removedPhotos.Count == 0 && this.renamedPhotos.Count == 0)
				{
					throw new InvalidPhotoCountException(0);
				}

				return selectedPhotos;
			}
			catch
			{
				// Disposes the store early and nulls it, so the finally block does not dispose it
				// a second time.
				if (existingThumbnailStorage != null)
				{
					try
					{
						existingThumbnailStorage.Dispose();
						existingThumbnailStorage = null;
					}
					catch {}
				}
				if (Folder.Exists(submissionTemporaryPath))
				{
					try
					{
						Folder.DeleteRecursive(submissionTemporaryPath);
					}
					catch (Exception e)
					{
						if (ExceptionUtility.IsCanceled(e)) throw;
					}
				}
				throw;
			}
			finally
			{
				if (existingThumbnailStorage != null)
				{
					existingThumbnailStorage.Dispose();
				}
			}
		}

		/// <summary>
		/// Publishes the change through the service controller. It writes the thumbnail store,
		/// sends snapshots of the added and removed lists, and then applies the access rights and
		/// any collected cameras. On failure, the folder holding the thumbnail file, which is the
		/// temporary folder, is deleted.
		/// </summary>
		private void CreateRemote(EditableSubmission existingSubmission, Guid submissionId, ref Guid eventId, string thumbnailTemporaryPath, ThumbnailInfoCollection thumbnailInfos, out DateTime lastChange)
		{
			this.OnEventPublishing(EventArgs.Empty);
			try
			{
				using (ThumbnailStorage thumbnailStorage = ThumbnailStorage.Create(thumbnailTemporaryPath, submissionId, thumbnailInfos))
				{
					foreach (ThumbnailInfo thumbnailInfo in thumbnailInfos)
					{
						// The store has been created from the streams at this point, so the
						// per-photo streams are closed before the remote call.
						thumbnailInfo.ThumbnailStream.Close();
					}

					PhotoCollection localRemovedPhotos = new PhotoCollection();
					foreach (Photo photo in this.removedPhotos)
					{
						localRemovedPhotos.Add(photo);
					}
					EditablePhotoInfoCollection localAddedPhotos = new EditablePhotoInfoCollection();
					foreach (EditablePhotoInfo photo in this.addedPhotos)
					{
						localAddedPhotos.Add(photo);
					}

					Context context = Context.Current;
					if (existingSubmission != null)
					{
						lastChange = context.ServiceController.ModifySubmission(existingSubmission.SubmissionId, localAddedPhotos, localRemovedPhotos, thumbnailStorage);
					}
					else
					{
						// The last boolean tells the service whether the event is new; eventId may
						// be replaced by the service. The rights controller learns the submission
						// id before ApplyRemote runs.
						lastChange = context.ServiceController.CreateSubmission(ref eventId, this.DestinationName, this.DestinationDate, this.DestinationEvent == null, submissionId, localAddedPhotos, localRemovedPhotos, thumbnailStorage);
						this.accessRightsController.SetSubmissionId(submissionId);
					}
					// Cancellation is checked after publishing and before rights and cameras are
					// applied remotely.
					if (this.canceled) Thread.CurrentThread.Abort();
					this.accessRightsController.ApplyRemote();
					thumbnailStorage.LastChange = lastChange;
					if ((context.Session.AccountInfo.Flags & UserFlags.ReceiveCameraDrops) != 0)
					{
						this.addCameraController.Apply();
					}
				}
			}
			catch
			{
				string path = Path.GetDirectoryName(thumbnailTemporaryPath);
				if (Folder.Exists(path))
				{
					try
					{
						Folder.DeleteRecursive(path);
					}
					catch (Exception e)
					{
						if (ExceptionUtility.IsCanceled(e)) throw;
					}
				}
				throw;
			}
			finally
			{
				this.OnEventPublished(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Commits the published change to local storage inside one transaction. It creates or
		/// updates the submission, deletes removed displays, rewrites changed sources, and renames
		/// new displays to their final names. Complete is the last step, so a failure anywhere
		/// before it leaves the transaction uncommitted.
		/// </summary>
		private EditableSubmission CreateLocal(EditableSubmission existingSubmission, Guid submissionId, Guid eventId, DateTime lastChange, EditablePhotoInfoCollection selectedPhotos, string submissionPath, string submissionTemporaryPath)
		{
			DataStorage storage = Context.Current.DataStorage;
			try
			{
				using (Transaction transaction = new Transaction(storage))
				{
					IAuthor author = Context.Current.Session.User;
					string targetPath = null;

					if (existingSubmission != null)
					{
						// Held until ResetController, after the apply has returned or failed.
						this.submissionStateLock = new LoadStateLock(existingSubmission);
					}
					this.OnDatabaseUpdating(EventArgs.Empty);
					if (existingSubmission == null)
					{
						this.submission = SubmissionHelper.CreateEditableSubmission(submissionId, eventId, this.DestinationName, this.DestinationDate, author.Id, lastChange, this.accessRightsController.LastChange, true, this.accessRightsController.Flags, true, true);
						SubmissionHelper.SetEditablePhotos(this.submission, selectedPhotos);
					}
					else
					{
						this.submission = existingSubmission;
						SubmissionHelper.SetSubmissionLastChange(this.submission, lastChange);
						SubmissionHelper.SetSubmissionLastAccessRightsChange(this.submission, this.accessRightsController.LastChange);
						SubmissionHelper.UpdatePhotos(this.submission, this.removedPhotos, this.addedPhotos, this.renamedPhotos);
					}
					this.submission.ResetInformation();
					this.submission.SetLocallyShared(true);
					this.submission.SetSourceFilesAvailable(true);
					// Only a new submission needs a target folder taken from its own
					// DisplayFolderPath; an edit reuses the path from PrepareCreate.
					if (submissionPath == null)
					{
						targetPath = this.submission.DisplayFolderPath;
					}
					this.OnDatabaseUpdated(EventArgs.Empty);
					// The display files of removed photos are deleted from the temporary copy, so
					// they vanish when the folder is swapped in.
					foreach (Photo photo in this.removedPhotos)
					{
						StringBuilder displayFileName = new StringBuilder(submissionTemporaryPath, 260);
						displayFileName.Append(Path.DirectorySeparatorChar);
						PhotoHelper.BuildDisplayFileName(displayFileName, photo);
						Gardatra.IO.File.Delete(displayFileName.ToString(), true);
					}

					PhotoCollection photos = this.submission.GetPhotos();
					// For each modified photo that the submission holds, the source is updated
					// first, because a compensation rotation rewrites the display. The display is
					// then moved from its id-based temporary name to the name built for the stored
					// photo.
					foreach (EditablePhotoInfo photoInfo in selectedPhotos)
					{
						Photo photo = photos[photoInfo.PhotoId];
						if (photo != null && photoInfo.Modified)
						{
							this.UpdateSourcePhoto(photoInfo, photo);
							StringBuilder displayFileName = new StringBuilder(Path.GetDirectoryName(photoInfo.DisplayFilePath), 260);
							displayFileName.Append(Path.DirectorySeparatorChar);
							PhotoHelper.BuildDisplayFileName(displayFileName, photo);
							string newDisplayFileName = displayFileName.ToString();
							System.IO.File.Move(photoInfo.DisplayFilePath, newDisplayFileName);
						}
					}

					if (existingSubmission == null)
					{
						this.accessRightsController.SetSubmission(this.submission);
					}
					this.accessRightsController.ApplyLocal();
					// The folder swap runs before Complete, so a failed move also prevents the
					// database commit.
					EditSubmissionController.UpdateSubmissionFiles(submissionTemporaryPath, submissionPath, targetPath);
					transaction.Complete();
					return this.submission;
				}
			}
			catch
			{
				if (Folder.Exists(submissionTemporaryPath))
				{
					try
					{
						Folder.DeleteRecursive(submissionTemporaryPath);
					}
					catch (Exception e)
					{
						if (ExceptionUtility.IsCanceled(e)) throw;
					}
				}
				throw;
			}
			finally
			{
				// Raised on success and failure alike.
				this.OnFinished(EventArgs.Empty);
			}
		}

		/// <summary>
		/// For an edit, the current folder is moved to a backup, and the temporary folder takes its
		/// place. If that move fails, the backup is restored; after a successful move the backup is
		/// deleted on a best-effort basis. For a new submission, whatever sits at the target is
		/// deleted first, then the temporary folder is moved there.
		/// </summary>
		private static void UpdateSubmissionFiles(string submissionTemporaryPath, string submissionPath, string targetPath)
		{
			if (submissionPath != null)
			{
				string backupPath = Folder.GetTemporaryFolderPath(submissionPath, ".old");
				if (Folder.Exists(submissionPath))
				{
					Directory.Move(submissionPath, backupPath);
				}

				try
				{
					Directory.Move(submissionTemporaryPath, submissionPath);
				}
				catch
				{
					if (Folder.Exists(backupPath) && !Folder.Exists(submissionPath))
					{
						Directory.Move(backupPath, submissionPath);
					}
					throw;
				}
				try
				{
					Folder.DeleteRecursive(backupPath);
				}
				catch (Exception e)
				{
					if (ExceptionUtility.IsCanceled(e)) throw;
				}
			}
			else
			{
				if (Folder.Exists(targetPath))
				{
					try
					{
						Folder.DeleteRecursive(targetPath);
					}
					catch (Exception e)
					{
						if (ExceptionUtility.IsCanceled(e)) throw;
					}
				}
				Directory.Move(submissionTemporaryPath, targetPath);
			}
		}

		/// <summary>
		/// Writes a JPEG from the raw file to UsedFilePath. It prefers the embedded JPEG preview
		/// when its size is within 5% of the raw dimensions and decodes the raw image otherwise.
		/// For example, a 4000x3000 raw accepts widths from 3800 to 4200 and heights from 2850 to
		/// 3150, so a 160x120 preview is rejected.
		/// </summary>
		private void CreateJpegFromRaw(EditablePhotoInfo editablePhoto)
		{
			using (DigitalNegativeImageStorage dni = (DigitalNegativeImageStorage)ImageStorage.FromFile(editablePhoto.FilePath))
			{
				dni.Configure += new RawOperationConfigureEventHandler(this.DigitalNegative_OnConfigure);
				ExifProperty jpegOffset = dni.ExifProperties[IfdPropertyTag.JpegInterchangeFormat];
				ExifProperty jpegLength = dni.ExifProperties[IfdPropertyTag.JpegInterchangeFormatLength];
				// -1 means no embedded JPEG was found. The tag values are read as uint and cast to
				// int.
				int jpegOffsetValue = -1;
				int jpegLengthValue = -1;
				if (jpegOffset != null && jpegLength != null)
				{
					jpegOffsetValue = (int)(uint)jpegOffset.Value;
					jpegLengthValue = (int)(uint)jpegLength.Value;
				}
				Image image = null;
				FileStream inputStream = null;
				StreamView thumbnailView = null;
				try
				{
					if (jpegOffsetValue >= 0 && jpegLengthValue >= 0)
					{
						inputStream = new FileStream(editablePhoto.FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
						thumbnailView = new StreamView(inputStream, jpegOffsetValue, jpegLengthValue);
						try
						{
							image = Image.FromStream(thumbnailView);
							if (image.Width < (int)(0.95f * dni.Width) || image.Width > (int)(1.05f * dni.Width) || image.Height < (int)(0.95f * dni.Height) || image.Height > (int)(1.05f * dni.Height))
							{
								image.Dispose();
								image = null;
							}
						}
						catch {}
					}
					if (image == null)
					{
						image = new Bitmap(dni.Image);
					}
					Settings settings = Context.Current.Settings;
					// Only allowed metadata is copied; description and orientation are then copied
					// explicitly whether or not the filter kept them.
					Gardatra.Drawing.Metadata.MetadataUtility.Copy(dni.ExifProperties, image, settings.AllowedMetadataCategories, settings.ExcludedMetadataTags);
					if (dni.ExifProperties.Contains(IfdPropertyTag.ImageDescription))
						image.SetPropertyItem(MetadataUtility.Convert(dni.ExifProperties[IfdPropertyTag.ImageDescription]));
					if (dni.ExifProperties.Contains(IfdPropertyTag.Orientation))
						image.SetPropertyItem(MetadataUtility.Convert(dni.ExifProperties[IfdPropertyTag.Orientation]));
					ImageFormat.Jpeg.Save(image, editablePhoto.UsedFilePath);
				}
				finally
				{
					if (image != null)
					{
						image.Dispose();
					}
					if (thumbnailView != null)
					{
						thumbnailView.Close();
					}
					if (inputStream != null)
					{
						inputStream.Close();
					}
				}
				dni.Configure -= new RawOperationConfigureEventHandler(this.DigitalNegative_OnConfigure);
			}
		}

		/// <summary>
		/// Writes a display JPEG for the photo to temporaryFileName, records its path, hash and
		/// write time on photoInfo, and returns the in-memory display image, which the caller
		/// disposes.
		/// </summary>
		private Image CreateDisplayPhoto(EditablePhotoInfo photoInfo, string temporaryFileName)
		{
			using (ImageStorage imageStorage = photoInfo.GetUsedImageStorage())
			{
				DigitalNegativeImageStorage dni = imageStorage as DigitalNegativeImageStorage;
				if (dni != null)
				{
					dni.Configure += new RawOperationConfigureEventHandler(this.DigitalNegative_OnConfigure);
				}
				Settings settings = Context.Current.Settings;
				Size desiredDisplaySize = settings.DisplayImageSize;
				bool copyFile = false;
				// The file is copied as is only when it is a JPEG, needs no rotation, fits the
				// display size, gets no watermark or license badge, and weighs at most twice
				// DisplayImageMeanWeight. For example, a mean weight of 300000 bytes lets files up
				// to 600000 bytes through.
				if (imageStorage.ImageFormat == ImageFormat.Jpeg && photoInfo.Rotation == ImageRotation.None)
				{
					if (imageStorage.Bounds.Width <= desiredDisplaySize.Width && imageStorage.Bounds.Height <= desiredDisplaySize.Height)
					{
						if (!this.watermarkOptions.Enabled)
						{
							if (!this.licenseOptions.Enabled || !this.licenseOptions.Watermark)
							{
								FileInfo usedFileInfo = new FileInfo(photoInfo.UsedFilePath);
								if (usedFileInfo.Length <= settings.DisplayImageMeanWeight * 2)
								{
									copyFile = true;
								}
							}
						}
					}
				}
				Image displayImage;
				if (copyFile)
				{
					displayImage = new Bitmap(imageStorage.Image);
				}
				else
				{
					Size usedImageSize = imageStorage.Image.Size;
					Rectangle displayRectangle = new Rectangle(Point.Empty, ImageUtility.Calibrate(usedImageSize, desiredDisplaySize));
					displayImage = new Bitmap(displayRectangle.Width, displayRectangle.Height);
					using (Graphics graphics = Graphics.FromImage(displayImage))
					{
						// Bicubic interpolation is used when the target does not exceed the source
						// in either dimension, that is, when shrinking; bilinear is used when
						// enlarging.
						if (displayRectangle.Width <= imageStorage.Width && displayRectangle.Height <= imageStorage.Height)
						{
							graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
						}
						else
						{
							graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
						}
						graphics.DrawImage(imageStorage.Image, displayRectangle, new Rectangle(Point.Empty, usedImageSize), GraphicsUnit.Pixel);
					}
					photoInfo.Rotation.ApplyTo(displayImage, false);
				}
				try
				{
					Gardatra.Drawing.Metadata.MetadataUtility.Copy(imageStorage.Image, displayImage, settings.AllowedMetadataCategories, settings.ExcludedMetadataTags);
					// Writes the used file's base name as ImageDescription when the source has
					// none; RepairOrphanPhotos matches displays to sources through this value.
					// Metadata errors are ignored unless they are cancellations.
					if (!imageStorage.ExifProperties.Contains(IfdPropertyTag.ImageDescription))
					{
						displayImage.SetPropertyItem(Gardatra.Drawing.Metadata.MetadataUtility.Create(IfdPropertyTag.ImageDescription, Path.GetFileNameWithoutExtension(photoInfo.UsedFilePath)));
					}
					this.AddLicenseMetadata(photoInfo, displayImage, false);
				}
				catch (Exception e)
				{
					if (ExceptionUtility.IsCanceled(e)) throw;
				}

				if (copyFile)
				{
					ImageUtility.SaveJpegWithTransformation(displayImage, temporaryFileName, RotateFlipType.RotateNoneFlipNone);
				}
				else
				{
					using (Image bmp = ImageUtility.CopyBitmap(displayImage, true))
					{
						using (Graphics graphics = Graphics.FromImage(bmp))
						{
							Rectangle displayBounds = new Rectangle(Point.Empty, displayImage.Size);
							if (this.watermarkOptions.Enabled)
							{
								FitData watermarkData;
								if (this.watermarkOptions.FitMode == WatermarkFitMode.Stretch)
								{
									watermarkData = ImageUtility.FitIn(this.watermarkImage.Size, displayBounds, this.watermarkOptions.Alignment);
								}
								else
								{
									watermarkData = ImageUtility.CropIn(this.watermarkImage.Size, displayBounds, this.watermarkOptions.Alignment);
								}
								graphics.DrawImage(this.watermarkImage, watermarkData.Destination, 0, 0, this.watermarkImage.Width, this.watermarkImage.Height, GraphicsUnit.Pixel);
							}
							if (this.licenseOptions.Enabled && this.licenseOptions.Watermark)
							{
								Rectangle licenseBounds = displayBounds;
								// The license badge is fitted into the display bounds shrunk by 5
								// pixels on every side.
								licenseBounds.Inflate(-5, -5);
								FitData licenseData = ImageUtility.FitIn(this.licenseImage.Size, licenseBounds, this.licenseOptions.WatermarkAlignment);
								graphics.DrawImage(this.licenseImage, licenseData.Destination, 0, 0, this.licenseImage.Width, this.licenseImage.Height, GraphicsUnit.Pixel);
							}
						}
						ImageUtility.SaveJpeg(temporaryFileName, bmp, settings.DisplayImageQuality);
					}
				}
				photoInfo.DisplayFilePath = temporaryFileName;
				photoInfo.DisplayHash = HashCode.FromFile(temporaryFileName);
				photoInfo.LastDisplayWriteTime = (new FileInfo(temporaryFileName)).LastWriteTimeUtc;
				if (dni != null)
				{
					dni.Configure -= new RawOperationConfigureEventHandler(this.DigitalNegative_OnConfigure);
				}

				return displayImage;
			}
		}

		private void AddLicenseMetadata(EditablePhotoInfo photoInfo, Image targetImage, bool isSource)
		{
			string sourceId;
			string documentId;
			if (isSource)
			{
				sourceId = photoInfo.PhotoId.ToString("N");
				documentId = null;
			}
			else
			{
				sourceId = photoInfo.PhotoId.ToString("N");
				documentId = this.GetHashCode(photoInfo.PhotoId, this.documentIdSuffix).Base64Value;
			}

			ILicense license;
			CreativeCommonsLicense creativeLicenseOptions = this.licenseOptions.License as CreativeCommonsLicense;
			if (this.licenseOptions.Enabled && creativeLicenseOptions != null)
			{
				string author;
				if (this.licenseOptions.IncludeEmailAddress)
				{
					// With IncludeEmailAddress set, only the license's author text gets the
					// account email; the Artist tag below always holds the plain author.
					author = UrlUtility.FormatEmailAddress(creativeLicenseOptions.Author, Context.Current.Session.User.AccountInfo.Email);
				}
				else
				{
					author = creativeLicenseOptions.Author;
				}

				// Make sure non-ASCII characters are stored in the specified byte format.
				targetImage.SetPropertyItem(MetadataUtility.Create(IfdPropertyTag.Copyright, StringUtility.Simplify(creativeLicenseOptions.CopyrightNotice, SimplifyOptions.RemoveAccents | SimplifyOptions.ExpandLigatures) + '\0'));
				targetImage.SetPropertyItem(MetadataUtility.Create(IfdPropertyTag.Artist, creativeLicenseOptions.Author));

				license = new CreativeCommonsLicense(author, creativeLicenseOptions.NonCommercial, creativeLicenseOptions.Derivative, creativeLicenseOptions.CopyrightDate, creativeLicenseOptions.CopyrightNotice, sourceId, documentId);
			}
			else
			{
				license = new GenericLicense(sourceId, documentId);
			}

			targetImage.SetPropertyItem(MetadataUtility.Create(ExtendedIfdPropertyTag.WatermarkCredit, IfdPropertyType.Byte, System.Text.Encoding.Unicode.GetBytes(license.ToXmp())));
		}

		/// <summary>
		/// Compares the used file's own license with the current options. A missing or non-Creative
		/// Commons credit counts as different only while licensing is enabled. A Creative Commons
		/// credit with non-Creative Commons options is always different; otherwise the four license
		/// fields decide.
		/// </summary>
		private bool IsSourceLicenseDifferent(EditablePhotoInfo photoInfo)
		{
			using (ImageStorage imageStorage = ImageStorage.FromFile(photoInfo.UsedFilePath))
			{
				ExifProperty displayWatermarkCredit = imageStorage.ExifProperties[ExtendedIfdPropertyTag.WatermarkCredit];
				if (displayWatermarkCredit == null)
				{
					return this.licenseOptions.Enabled;
				}

				CreativeCommonsLicense displayLicense = LicenseHelper.FromXmp(displayWatermarkCredit.Value as XmlDocument) as CreativeCommonsLicense;
				CreativeCommonsLicense licenseOptions = this.licenseOptions.License as CreativeCommonsLicense;
				if (displayLicense == null)
				{
					return this.licenseOptions.Enabled;
				}
				else
				{
					if (licenseOptions == null)
					{
						return true;
					}
					return (displayLicense.Author != licenseOptions.Author ||
						displayLicense.CopyrightNotice != licenseOptions.CopyrightNotice ||
						displayLicense.NonCommercial != licenseOptions.NonCommercial ||
						displayLicense.Derivative != licenseOptions.Derivative);
				}
			}
		}

		/// <summary>
		/// Tries to write the rotation and license into the source file itself. When that is not
		/// allowed or fails while a rotation is pending, the rotation is recorded as compensation
		/// in the display instead, so the stored image still shows the right way up.
		/// </summary>
		private void UpdateSourcePhoto(EditablePhotoInfo photoInfo, Photo photo)
		{
			if (photoInfo.Rotation == ImageRotation.None && !this.IsSourceLicenseDifferent(photoInfo))
			{
				return;
			}

			bool succeeded;
			// Without write access to the source folder the source is left alone, whatever
			// SourceImageRotationType says.
			if ((Folder.GetAccessRights(Path.GetDirectoryName(photoInfo.UsedFilePath)) & Gardatra.IO.AccessRights.Write) == 0)
			{
				succeeded = false;
			}
			else
			{
				switch (Context.Current.Settings.SourceImageRotationType)
				{
					case SourceImageRotationType.Always:
						using (ImageStorage imageStorage = photoInfo.GetUsedImageStorage())
						{
							succeeded = !imageStorage.ImageFormat.ReadOnly;
						}
						break;

					// Under OnlyIfLossless a rotation additionally needs the format to rotate
					// losslessly at this image size; a license-only change needs a writable format
					// alone.
					case SourceImageRotationType.OnlyIfLossless:
						using (ImageStorage imageStorage = photoInfo.GetUsedImageStorage())
						{
							succeeded = !imageStorage.ImageFormat.ReadOnly;
							if (photoInfo.Rotation != ImageRotation.None)
							{
								succeeded = succeeded && imageStorage.ImageFormat.IsLossless(imageStorage.Bounds.Size);
							}
						}
						break;

					case SourceImageRotationType.Never:
					default:
						succeeded = false;
						break;
				}
			}

			if (succeeded)
			{
				// Afterwards the source's write time and stored hash are refreshed, so a later
				// edit matches this file by path and unchanged write time.
				succeeded = this.ModifySourcePhoto(photoInfo);
				FileInfo fileInfo = new FileInfo(photoInfo.UsedFilePath);
				photoInfo.LastWriteTime = fileInfo.LastWriteTimeUtc;
				PhotoHelper.UpdateEditableHashCode(photo, HashCode.FromFile(photoInfo.UsedFilePath), photoInfo.LastWriteTime);
			}

			if (!succeeded && photoInfo.Rotation != ImageRotation.None)
			{
				photoInfo.CompensationRotation = photoInfo.Rotation;
				this.ApplyCompensationRotation(photoInfo);
				FileInfo fileInfo = new FileInfo(photoInfo.DisplayFilePath);
				PhotoHelper.UpdateDisplayHashCode(photo, HashCode.FromFile(photoInfo.DisplayFilePath), fileInfo.LastWriteTimeUtc);
			}
		}

		/// <summary>
		/// Rewrites the source through a .old backup and a .new temporary file. It loads from the
		/// backup, adds the source license and description, applies the rotation, writes the .new
		/// file, and then replaces the original. It returns true on success. On failure it returns
		/// true only when no rotation was needed, so the caller compensates any rotation that was
		/// not written.
		/// </summary>
		private bool ModifySourcePhoto(EditablePhotoInfo photoInfo)
		{
			string fileName = photoInfo.UsedFilePath;
			string backupFile = Gardatra.IO.File.GetTemporaryFilePath(fileName, ".old", TemporaryFileOptions.PathOnly);
			string tempFile = Gardatra.IO.File.GetTemporaryFilePath(fileName, ".new", TemporaryFileOptions.PathOnly);
			string originalFile = fileName;
			
			this.OnSourceModifying(new EditablePhotoInfoEventArgs(photoInfo));
			try
			{
				System.IO.File.Copy(fileName, backupFile);
			}
			catch (Exception e)
			{
				if (ExceptionUtility.IsCanceled(e)) throw;
				if (photoInfo.Rotation != ImageRotation.None)
				{
					this.OnSourceNotModified(new EditablePhotoInfoEventArgs(photoInfo));
				}
				else
				{
					this.OnSourceModified(new EditablePhotoInfoEventArgs(photoInfo));
				}
				// Without a backup nothing is touched. SourceNotModified is raised when a rotation
				// was lost, SourceModified otherwise.
				return photoInfo.Rotation == ImageRotation.None;
			}


			try
			{
				using (ImageStorage imageStorage = ImageStorage.FromFile(backupFile))
				{
					Image sourceImage = imageStorage.Image;
					this.AddLicenseMetadata(photoInfo, sourceImage, true);

					if (!imageStorage.ExifProperties.Contains(IfdPropertyTag.ImageDescription))
					{
						sourceImage.SetPropertyItem(MetadataUtility.Create(IfdPropertyTag.ImageDescription, Path.GetFileNameWithoutExtension(fileName)));
					}
					if (photoInfo.Rotation == ImageRotation.None)
					{
						sourceImage.Save(tempFile);
					}
					else if (imageStorage.ImageFormat == ImageFormat.Jpeg)
					{
						// For JPEG, the combined orientation is stored first and the pixels are
						// then transformed by the photo's rotation on save.
						ImageRotation rotation = ImageRotation.FromImage(sourceImage) + photoInfo.Rotation;
						rotation.SaveTo(sourceImage);
						ImageUtility.SaveJpegWithTransformation(sourceImage, tempFile, photoInfo.Rotation.RotateFlipType);
					}
					else
					{
						photoInfo.Rotation.ApplyTo(sourceImage);
						imageStorage.ImageFormat.Save(sourceImage, tempFile);
					}
				}
				System.IO.File.Delete(originalFile);
				System.IO.File.Move(tempFile, originalFile);
				Gardatra.IO.File.Delete(backupFile, true);
				this.OnSourceModified(new EditablePhotoInfoEventArgs(photoInfo));
				return true;
			}
			catch (Exception e)
			{
				try
				{
					// Rollback restores the backup only when the original is already gone;
					// otherwise the original is intact and the backup is just deleted.
					if (!Gardatra.IO.File.Exists(originalFile) && Gardatra.IO.File.Exists(backupFile))
					{
						System.IO.File.Move(backupFile, originalFile);
					}
					else
					{
						Gardatra.IO.File.Delete(backupFile, true);
					}
				}
				catch (Exception e1)
				{
					if (ExceptionUtility.IsCanceled(e1)) throw;
				}
				try
				{
					Gardatra.IO.File.Delete(tempFile, true);
				}
				catch (Exception e2)
				{
					if (ExceptionUtility.IsCanceled(e2)) throw;
				}
				if (ExceptionUtility.IsCanceled(e)) throw;
				if (photoInfo.Rotation != ImageRotation.None)
				{
					this.OnSourceNotModified(new EditablePhotoInfoEventArgs(photoInfo));
				}
				else
				{
					this.OnSourceModified(new EditablePhotoInfoEventArgs(photoInfo));
				}
				return photoInfo.Rotation == ImageRotation.None;
			}
		}

		/// <summary>
		/// Stores photoInfo.CompensationRotation in the display's maker note and drops its
		/// Orientation tag. InitializePhotos and SynchronizePhotos later read this value back into
		/// Rotation. The file is swapped through .old and .new files, and the finally block
		/// restores the backup if the display went missing. It returns false on any
		/// non-cancellation error.
		/// </summary>
		private bool ApplyCompensationRotation(EditablePhotoInfo photoInfo)
		{
			string backupFile = Gardatra.IO.File.GetTemporaryFilePath(photoInfo.DisplayFilePath, ".old", TemporaryFileOptions.PathOnly);
			string tempFile = Gardatra.IO.File.GetTemporaryFilePath(photoInfo.DisplayFilePath, ".new", TemporaryFileOptions.PathOnly);

			try
			{
				ImageFormat imageFormat = ImageFormat.FromFile(photoInfo.DisplayFilePath);
				using (Image image = imageFormat.Load(photoInfo.DisplayFilePath, false))
				{
					AlmeLorMakerNote info = new AlmeLorMakerNote();
					info.CompensationRotation = photoInfo.CompensationRotation;
					image.SetPropertyItem(MetadataUtility.Create(IfdPropertyTag.MakerNote, IfdPropertyType.Undefined, info.GetBuffer()));
					MetadataUtility.Remove(image, IfdPropertyTag.Orientation);

					imageFormat.Save(image, tempFile);
				}
				System.IO.File.Move(photoInfo.DisplayFilePath, backupFile);
				System.IO.File.Move(tempFile, photoInfo.DisplayFilePath);
				return true;
			}
			catch (Exception e)
			{
				if (ExceptionUtility.IsCanceled(e)) throw;
				return false;
			}
			finally
			{
				if (!Gardatra.IO.File.Exists(photoInfo.DisplayFilePath) && Gardatra.IO.File.Exists(backupFile))
				{
					System.IO.File.Move(backupFile, photoInfo.DisplayFilePath);
				}
				Gardatra.IO.File.Delete(backupFile, true);
				Gardatra.IO.File.Delete(tempFile, true);
			}
		}

		/// <summary>
		/// Called directly at the end of Apply and queued through Context.Current.BeginInvoke from
		/// EndApply. The rights controller is told after the context.
		/// </summary>
		[OneWay]
		private void NotifySubmissionChanged(EditableSubmission editedSubmission, ItemAction action, AccessRightsController accessRights)
		{
			// Do the events first so that event listeners are notified about the submission (and any referenced submissions!) as early as possible.
			Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(editedSubmission, action, ChangeReason.LocalRequest));
			accessRights.NotifySubmissionChanged(true);
		}
	}
}
