using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Runtime.CompilerServices;

using Gardatra;
using Gardatra.IO;
using Gardatra.Diagnostics;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.Binary;

using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.Collections;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.P2P;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Die Klasse <c>Submission</c> repräsentiert einen Photobeitrag. Er besteht aus einem Ereignis
	/// und einer bestimmten Menge an Bildern.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Innerhalb der Photobeiträge (der Ereignis-Ordner) wird für jeden der Beiträge
	/// ein Thumbnail gehalten.
	/// </para>
	/// <para>
	/// Für mehrere Beiträge mit dem gleichen Namen/Datum wird diese Zahl als Konfliktzähler
	/// geführt <see cref="ConflictHint"/>. Bei Konflikten wird
	/// an den physikalischen Ordnernamen die Zahl <c>ConflictHint</c> angehängt.
	/// </para>
	/// </remarks>
	public class Submission : IPhotoContainer, IItemThumbnailProvider, IIded
	{
		private Guid submissionId;
		private Event evnt;
		private IAuthor author;
		private bool visible;

		private DateTime lastWriteTime;

		private DateTime lastChange;
		private DateTime lastAccess;
		private DateTime localCreationDate;
		private DateTime lastAccessRightsChange;

		private LoadState loadState;

		/// <summary>
		/// Minus one means not yet loaded from the photos table; ResetPhotoCount restores it.
		/// </summary>
		private int photoCount = -1;
		private int conflictHint;

		private int sizeOnDisk;
		private SizeState sizeState;

		private SubmissionFlags flags;

		private string displayFolderName = null;

		private object thumbnailsLock = new object();

		#region Konstruktion

		internal Submission(
			Guid submissionId,
			Event evnt,
			IAuthor author,
			bool visible,
			DateTime lastChange,
			DateTime lastAccessRightsChange,
			DateTime lastAccess,
			DateTime localCreationDate,
			bool loaded,
			int conflictHint,
			int sizeOnDisk,
			DateTime lastWriteTime,
			SubmissionFlags flags)
		{
			this.submissionId = submissionId;
			this.evnt = evnt;
			this.author = author;
			this.visible = visible;
			this.lastChange = lastChange;
			this.lastAccessRightsChange = lastAccessRightsChange;
			this.lastAccess = lastAccess;
			this.localCreationDate = localCreationDate;

			if (loaded)
				this.loadState = LoadState.Loaded;
			else
				this.loadState = LoadState.None;

			this.conflictHint = conflictHint;

			this.sizeOnDisk = sizeOnDisk;
			// A zero size counts as never measured, so it is Unknown rather than an empty
			// submission.
			if (sizeOnDisk == 0)
				this.sizeState = Data.SizeState.Unknown;
			else
				this.sizeState = Data.SizeState.FromCache;

			this.lastWriteTime = lastWriteTime;

			this.flags = flags;
		}

		#endregion

		#region Eigenschaften

		public DateTime LastWriteTime
		{
			get { return lastWriteTime; }
		}

		public int DownloadedPhotoCount
		{
			get
			{
				// Only the load bits are compared, so a Locked flag does not hide a loaded state.
				if ((loadState & LoadState.LoadStateMask) == LoadState.Loaded)
					return PhotoCount;

				return Context.Current.Session.Needs.GetSubmissionDownloadedPhotoCount(this.SubmissionId);
			}
		}

		public int PhotoCount
		{
			get
			{
				if (photoCount < 0)
				{
					// The table query runs through Context.Current.Invoke when the caller is on
					// another thread, so the count is loaded on the thread Context requires.
					if (Context.Current.InvokeRequired)
					{
						photoCount = (int)Context.Current.Invoke(new GetSubmissionPhotoCountDelegate(Context.Current.Session.UserStorage.PhotosTable.GetSubmissionPhotoCount), new object[] { this });
					}
					else
					{
						photoCount = Context.Current.Session.UserStorage.PhotosTable.GetSubmissionPhotoCount(this);
					}
				}

				return photoCount;
			}
		}

		public string Name
		{
			get { return evnt.Name; }
		}

		public TimeRange Date
		{
			get { return evnt.Date; }
		}

		public bool Visible
		{
			get { return visible; }
			set { SetVisible(value, true); }
		}

		public LoadState LoadState
		{
			get { return loadState; }
		}

		public Guid SubmissionId
		{
			get { return submissionId; }
		}

		public Event Event
		{
			get { return evnt; }
		}

		public IAuthor Author
		{
			get { return author; }
		}

		public DateTime LastChange
		{
			get { return lastChange; }
		}

		public DateTime LastAccess
		{
			get { return lastAccess; }
		}

		public DateTime LocalCreationDate
		{
			get { return localCreationDate; }
		}

		public int ConflictHint
		{
			get { return conflictHint; }
		}

		Guid IIded.Id
		{
			get { return this.SubmissionId; }
		}

		public string DisplayFolderPath
		{
			get
			{
				// The capacity is only a starting size for the builder; it does not cap the path
				// length.
				StringBuilder path = new StringBuilder(Context.Current.Settings.MaximumDisplayFolderPathLength);
				SubmissionHelper.BuildDisplayFolderPath(path, this);
				return path.ToString();
			}
		}

		public bool IsThumbnailAvailable
		{
			get
			{
				return Gardatra.IO.File.Exists(ThumbnailsPath);
			}
		}

		public string ThumbnailsPath
		{
			get
			{
				StringBuilder path = new StringBuilder(260);
				SubmissionHelper.BuildDisplayFolderPath(path, this);
				path.Append(System.IO.Path.DirectorySeparatorChar);
				SubmissionHelper.BuildThumbnailFileName(path, this.Event.RawName, Date.Begin);
				return path.ToString();
			}
		}

		public bool CanClean
		{
			get { return !Author.IsCurrentUser; }
		}

		public bool Seen
		{
			// DateTime.MinValue means never seen, which MarkAsNotSeen sets on purpose.
			get { return lastAccess != DateTime.MinValue; }
		}

		public SubmissionFlags Flags
		{
			get { return flags; }
		}

		public DateTime LastAccessRightsChange
		{
			get { return lastAccessRightsChange; }
		}

		#endregion

		#region Methoden

		public void UpdateLoadState()
		{
			UpdateLoadState(false);
		}

		public System.Drawing.Image GetThumbnail(ThumbnailContext context, bool forceReload)
		{
			return context.GetThumbnail(this, forceReload);
		}

		public System.Drawing.Image GetThumbnail(bool forceReload)
		{
			// With no thumbnail file, null is returned without creating a ThumbnailContext.
			if (!Gardatra.IO.File.Exists(this.ThumbnailsPath))
				return null;

			using (ThumbnailContext context = new ThumbnailContext())
			{
				return GetThumbnail(context, forceReload);
			}
		}

		/// <summary>
		/// Geladene <see cref="Photo">Photos</see> des <c>Submission</c>-Objektes holen.
		/// </summary>
		/// <returns>Eine Liste mit <see cref="Photo"/>-Objekten.</returns>
		public PhotoCollection GetPhotos()
		{
			return SubmissionHelper.GetSubmissionPhotos(this);
		}

		/// <summary>
		/// Liefert ein <see cref="Photo"/> aus der Submission anhand seiner <see cref="Guid">Id</see>.
		/// </summary>
		/// <param name="photoId">Die Id des <see cref="Photo"/>, wie sie von <see cref="Photo.PhotoId"/> geliefert wird.</param>
		/// <returns>Ein <see cref="Photo"/>-Objekt, wenn es gefunden wurde, sonst <c>null</c></returns>
		public Photo GetPhoto(System.Guid photoId)
		{
			return SubmissionHelper.GetSubmissionPhoto(photoId);
		}

		/// <summary>
		/// Liefert die <see cref="Photo"/>'s eines <see cref="Submission"/> sortiert.
		/// </summary>
		/// <param name="sortAscending">
		/// <c>true</c>, wenn aufsteigend, <c>false</c> wenn absteigend sortiert werden sollen.
		/// </param>
		/// <returns>
		/// Eine mit <see cref="PhotoCollection.SortByDate"/> sortierte Fotoliste.
		/// </returns>
		public SortedPhotoCollection GetSortedPhotos(bool sortAscending)
		{
			return GetPhotos().SortByDate(sortAscending);
		}

		/// <summary>
		/// Statistische Auswertung der verfügbaren Photos.
		/// </summary>
		public VisibilitySummary GetPhotoSummary()
		{
			return SubmissionHelper.GetPhotoSummary(this);
		}

		public GetThumbnailsController GetThumbnails()
		{
			return new GetThumbnailsController(this);
		}

		/// <summary>
		/// Gleichheitsvergleich
		/// </summary>
		public bool IsSame(Submission submission)
		{
			// ist unica
			if (this.submissionId != submission.submissionId)
				return false;

			// ist selbe Kategorie
			if (this.Event.EventId != submission.Event.EventId)
				return false;

			// ist selber Author
			if (this.author.Id != submission.author.Id)
				return false;

			// ist selbes änderungsdatum
			return lastChange == submission.lastChange;
		}

		#endregion

		internal bool IsPhotoCountLoaded
		{
			get { return (photoCount >= 0); }
		}

		internal void ResetPhotoCount()
		{
			photoCount = -1;
			sizeState = SizeState.Unknown;
		}

		internal int SizeOnDisk
		{
			get { return sizeOnDisk; }
		}

		internal SizeState SizeState
		{
			get { return sizeState; }
		}

		internal void SetVisible(bool value, bool notify)
		{
			// Only a real change is stored and passed on, so repeated sets cause no extra
			// notifications.
			if (value != this.visible)
			{
				this.visible = value;
				SubmissionHelper.SetVisible(this, value, notify);
			}
		}

		internal void SetLoadState(LoadState value, bool notify)
		{
			if (value != this.loadState)
			{
				// The local creation date is reset on every load-state change; the new state is
				// stored before the helper is told, so its change handlers read the new state.
				localCreationDate = DateTime.Now;
				this.loadState = value;
				SubmissionHelper.SetLoaded(this, (value & LoadState.LoadStateMask) == LoadState.Loaded, localCreationDate, notify);
			}
		}

		internal void Move(Event newEvent, int newConflictHint)
		{
			this.evnt = newEvent;
			this.conflictHint = newConflictHint;
			// Clearing the cached folder name makes it rebuild from the new event and conflict
			// hint on next read.
			this.displayFolderName = null;

			ResetPhotoCount();
		}

		internal void SetLastAccess(DateTime value)
		{
			this.lastAccess = value;
		}

		internal void SetLastChange(DateTime value)
		{
			this.lastChange = value;
		}

		internal void RemoveByRemoteUser()
		{
			// The load state stays locked while files are deleted, so UpdateLoadState makes no
			// change during the delete; the notification is sent after the lock is released.
			using (new LoadStateLock(this))
			{
				SubmissionHelper.DeleteSubmission(this);
			}
			
			Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(this, ItemAction.Delete, ChangeReason.RemoteRequest));
		}

		internal void Clean(bool includingThumbnails)
		{
			// Thumbnail löschen.
			if (includingThumbnails)
				Gardatra.IO.File.Delete(this.ThumbnailsPath, true);

			// Photos löschen.
			foreach (Photo photo in GetPhotos())
				Gardatra.IO.File.Delete(photo.DisplayFilePath, true);
		}

		internal void UpdateSizeOnDisk(SizeState state, int newSizeOnDisk, DateTime newLastWriteTime)
		{
			this.sizeState = state;
			// The new state is always stored, but the size is written only for Checked or Partial
			// measurements.
			if (sizeState != SizeState.Checked && sizeState != SizeState.Partial)
				return;
			
			// Unchanged size and write time skip the store write.
			if (newSizeOnDisk == sizeOnDisk && newLastWriteTime == lastWriteTime)
				return;
		
			this.sizeOnDisk = newSizeOnDisk;
			this.lastWriteTime = newLastWriteTime;

			SubmissionHelper.SetSubmissionSizeOnDisk(submissionId, newSizeOnDisk, newLastWriteTime);
		}

		internal void SetAccessRightsLastChange(DateTime value)
		{
			lastAccessRightsChange = value;
		}

		internal void SetFlags(SubmissionFlags value)
		{
			flags = value;
		}

		internal void UpdateLoadState(bool notify)
		{
			// While Locked, the load state is frozen and disk checks are skipped.
			if ((loadState & LoadState.Locked) == LoadState.Locked)
				return;

			bool loaded = SubmissionHelper.IsSubmissionLoaded(this);

			// A loadState holding extra flags is never equal to Loaded, so it is rewritten to
			// plain Loaded or None here.
			if ((this.loadState == LoadState.Loaded) != loaded)
			{
				if (loaded)
					SetLoadState(LoadState.Loaded, notify);
				else
					SetLoadState(LoadState.None, notify);
			}
		}

		internal string DisplayFolderName
		{
			get
			{
				if (displayFolderName == null)
				{
					StringBuilder name = new StringBuilder();

					SubmissionHelper.BuildDisplayFolderName(name, this.Event.RawName, Date.Begin, ConflictHint);

					displayFolderName = name.ToString();
				}

				return displayFolderName;
			}
		}

		internal object ThumbnailsLock
		{
			get { return thumbnailsLock; }
		}

		#region Invalidate

		// delegates
		private delegate int GetSubmissionPhotoCountDelegate(Submission submission);

		internal void NotifyInvalidateStorage(System.EventArgs e)
		{
			OnInvalidateStorage(e);
		}

		// events
		// from Submission
		internal event System.EventHandler InvalidateStorage;
		protected virtual void OnInvalidateStorage(System.EventArgs e)
		{
			if (InvalidateStorage != null)
				InvalidateStorage(this, e);
		}

		#endregion

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Markiert das Objekt als benötigt.
		/// </summary>
		public void Need()
		{
			Context.Current.Session.Needs.SetSubmissionNeeded(this, true);
		}

		/// <summary>
		/// Markiert das Objekt als gesehen.
		/// </summary>
		public void MarkAsSeen()
		{
			SubmissionHelper.SetSubmissionLastAccess(this, DateTime.Now);
		}

		/// <summary>
		/// Markiert das Objekt als noch nicht gesehen.
		/// </summary>
		public void MarkAsNotSeen()
		{
			SubmissionHelper.SetSubmissionLastAccess(this, DateTime.MinValue);
		}
	}
}
