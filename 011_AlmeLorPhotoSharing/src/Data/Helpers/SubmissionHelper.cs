/*
 * Keeps each submission consistent across the user storage tables, the session list and its
 * author's and event's collections, and builds the folder and thumbnail names it is shown under.
 * Creating, deleting and moving a submission each update all of these stores, so the in-memory
 * collections and the table rows stay in step. A folder name is the formatted begin date and the
 * raw event name, with a " (n)" suffix when the conflict hint exceeds 1;
 * ResolveSubmissionConflictHint chooses n by scanning the author's submissions sorted by date and
 * hint. The photo adders and mergers number photos that share a date in the same way. Source-file
 * availability may be checked on a background delegate, and the result is posted back through
 * Context.Current.BeginInvoke.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.Text;

using Gardatra;
using Gardatra.Binary;
using Gardatra.Collections;
using Gardatra.IO;
using Gardatra.Net;
using Gardatra.AlmeLor;
using Gardatra.AlmeLor.P2P;

using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.P2P;

using Path = System.IO.Path;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Static-only helper; the private constructor below keeps it from being instantiated.
	/// </summary>
	internal sealed class SubmissionHelper : Helper
	{
		#region Constant and static fields

		/// <summary>
		/// Day-only pattern shared by the folder-name format and the comparer below, so two values
		/// on the same day give the same folder prefix.
		/// </summary>
		private const String SubmissionDateFormat = "yyyy-MM-dd";
		/// <summary>
		/// Comparer built on the same day-level format; ResolveSubmissionConflictHint uses it to
		/// find submissions whose begin day equals the candidate's.
		/// </summary>
		public static readonly DateComparer SubmissionDateComparer = new DateComparer(SubmissionDateFormat);

		/// <summary>
		/// Suffix added to a folder name for the second and later clashes; hint 3 gives " (3)".
		/// </summary>
		private const String SubmissionConflictFormat = " ({0})";
		/// <summary>
		/// Composite format: argument 0 is the date written with the day pattern, then a space,
		/// then argument 1, the raw event name, so an event named "Trip" yields "&lt;day&gt; Trip".
		/// </summary>
		private const String SubmissionDirectoryNameFormat = "{0:" + SubmissionDateFormat + "} {1}";

		/// <summary>
		/// Orders submissions by begin time, then by conflict hint; GetSortedArray and therefore
		/// the conflict-hint scan depend on this order.
		/// </summary>
		private static readonly SubmissionComparer submissionComparer = new SubmissionComparer();

		#endregion // Constant and static fields

		#region Constructors

		private SubmissionHelper()
		{
		}

		#endregion // Constructors

		#region Methods

		/// <summary>
		/// True only when the thumbnail is available and every photo has its display image; a
		/// submission with a thumbnail and no photos counts as loaded.
		/// </summary>
		public static bool IsSubmissionLoaded(Submission submission)
		{
			if (!submission.IsThumbnailAvailable)
			{
				return false;
			}
			foreach (Photo photo in submission.GetPhotos())
			{
				if (!photo.IsDisplayAvailable)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Appends author folder, a directory separator, then the event folder name with any
		/// conflict suffix, all into the caller's builder.
		/// </summary>
		public static void BuildDisplayFolderPath(StringBuilder builder, IAuthor author, String eventRawName, DateTime eventDate, Int32 conflictHint)
		{
			ContactHelper.BuildAuthorDisplayFolderPath(builder, author);
			builder.Append(Path.DirectorySeparatorChar);
			BuildDisplayFolderName(builder, eventRawName, eventDate, conflictHint);
		}
		/// <summary>
		/// Uses the submission's stored DisplayFolderName instead of rebuilding it from event name,
		/// date and hint.
		/// </summary>
		public static void BuildDisplayFolderPath(StringBuilder builder, Submission submission)
		{
			ContactHelper.BuildAuthorDisplayFolderPath(builder, submission.Author);
			builder.Append(Path.DirectorySeparatorChar);
			builder.Append(submission.DisplayFolderName);
		}

		public static void BuildThumbnailFileName(StringBuilder builder, Submission submission)
		{
			BuildThumbnailFileName(builder, submission.Event.RawName, submission.Date.Begin);
		}

		public static void BuildThumbnailFileName(StringBuilder builder, String eventRawName, DateTime eventDate)
		{
			BuildRawDisplayFolderName(builder, eventRawName, eventDate);
			// Unlike BuildDisplayFolderName, no conflict suffix is appended, so the thumbnail name
			// depends only on the raw event name and the begin date.
			builder.Append(".thumbs");
		}

		public static void BuildDisplayFolderName(StringBuilder builder, String eventRawName, DateTime eventDate, Int32 conflictHint)
		{
			BuildRawDisplayFolderName(builder, eventRawName, eventDate);
			// Hint 1 is the first submission of that name and day and gets no suffix; hint 2 gives
			// " (2)". Zero or negative values also add nothing.
			if (conflictHint > 1)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, SubmissionConflictFormat, conflictHint);
			}
		}

		private static void BuildRawDisplayFolderName(StringBuilder builder, String eventRawName, DateTime eventDate)
		{
			// InvariantCulture keeps the date digits and separators independent of the user's
			// regional settings.
			builder.AppendFormat(CultureInfo.InvariantCulture, SubmissionDirectoryNameFormat, eventDate, eventRawName);
		}

		/// <summary>
		/// Reconciles the LastChange stored in the thumbnail file with the submission's. Returns
		/// true when they already match, or when they differ by exactly the local UTC offset, in
		/// which case the file value is overwritten with the submission's and modified is set. Any
		/// other difference returns false and leaves the file untouched. The file is opened for
		/// writing even when nothing changes.
		/// </summary>
		public static Boolean FixThumbnailFileDate(Submission submission, String sourceThumbnailsFilePath, out Boolean modified)
		{
			Boolean success = false;
			modified = false;

			using (ThumbnailStorage thumbnailStorage = ThumbnailStorage.OpenWrite(sourceThumbnailsFilePath))
			{
				if (thumbnailStorage.LastChange != submission.LastChange)
				{
					TimeZone timeZone = TimeZone.CurrentTimeZone;
					// Daylight rules for the year of the submission's change; a zero Delta means
					// this time zone has no daylight saving that year.
					DaylightTime daylightTime = timeZone.GetDaylightChanges(submission.LastChange.Year);
					if (daylightTime.Delta == TimeSpan.Zero)
					{
						// The computer doesn't observe Daylight savings.
						if (timeZone.ToUniversalTime(submission.LastChange) == thumbnailStorage.LastChange)
						{
							thumbnailStorage.LastChange = submission.LastChange;
							success = true;
							modified = true;
						}
					}
					else if (thumbnailStorage.LastChange + timeZone.GetUtcOffset(daylightTime.Start + TimeSpan.FromDays(1d)) == submission.LastChange)
					{
						thumbnailStorage.LastChange = submission.LastChange;
						success = true;
						modified = true;
					}
					else if (thumbnailStorage.LastChange + timeZone.GetUtcOffset(daylightTime.End + TimeSpan.FromDays(1d)) == submission.LastChange)
					{
						thumbnailStorage.LastChange = submission.LastChange;
						success = true;
						modified = true;
					}
				}
				else
				{
					// Already equal: reported as success, but modified stays false because nothing
					// was written.
					success = true;
				}
			}

			return success;
		}

		/// <summary>
		/// Passes a hint of -1 so the overload below resolves the hint from the author's existing
		/// submissions.
		/// </summary>
		public static EditableSubmission CreateEditableSubmission(
			Guid submissionId,
			Guid eventId,
			String eventName,
			TimeRange eventDate,
			Guid authorId,
			DateTime lastChange,
			DateTime accessRightsChange,
			Boolean loaded,
			SubmissionFlags flags,
			bool sourcesAvailable,
			Boolean isLocallyShared)
		{
			return CreateEditableSubmission(submissionId, eventId, eventName, eventDate, authorId, lastChange, accessRightsChange, loaded, -1, flags, sourcesAvailable, isLocallyShared);
		}
		public static EditableSubmission CreateEditableSubmission(
			Guid submissionId,
			Guid eventId,
			String eventName,
			TimeRange eventDate,
			Guid authorId,
			DateTime lastChange,
			DateTime accessRightsChange,
			Boolean loaded,
			Int32 conflictHint,
			SubmissionFlags flags,
			Boolean sourcesAvailable,
			Boolean isLocallyShared)
		{
			// The author must already be in the contact list; the indexer is looked up by id.
			IAuthor author = Helper.ContactList.Authors[authorId];
			// A negative hint means none is known yet and it is computed now; a caller that
			// already has a hint, such as one loaded from storage, keeps it.
			if (conflictHint < 0)
			{
				conflictHint = ResolveSubmissionConflictHint(author, EventHelper.GetRawName(eventName), eventDate.Begin, null);
			}
			Event evnt = EventHelper.CreateEvent(eventId, eventName, eventDate);
			EditableSubmission submission = new EditableSubmission(
				submissionId, evnt, author, true, lastChange, accessRightsChange, DateTime.MinValue, DateTime.Now, loaded, conflictHint, 0, DateTime.MinValue, flags, sourcesAvailable, isLocallyShared);
			// Registers the new submission in four places: the submissions table, the session
			// list, the author's collection and the event's collection. DeleteSubmission and
			// MoveSubmission remove it from the same set.
			Helper.UserStorage.SubmissionsTable.AddSubmission(submission);
			Helper.Session.Submissions.Add(submission);
			author.Submissions.Add(submission);
			evnt.Submissions.Add(submission);
			return submission;
		}

		/// <summary>
		/// Non-editable counterpart of CreateEditableSubmission: the same registration steps,
		/// without source-availability or local-sharing flags.
		/// </summary>
		public static Submission CreateSubmission(
			Guid submissionId,
			Guid eventId,
			String eventName,
			TimeRange eventDate,
			Guid authorId,
			DateTime lastChange,
			DateTime lastAccessRightsChange,
			Boolean loaded,
			Int32 conflictHint,
			SubmissionFlags flags)
		{
			Event evnt = EventHelper.CreateEvent(eventId, eventName, eventDate);
			IAuthor author = Helper.ContactList.Authors[authorId];
			if (conflictHint < 0)
			{
				conflictHint = ResolveSubmissionConflictHint(author, EventHelper.GetRawName(eventName), eventDate.Begin, null);
			}
			Submission submission = new Submission(
				submissionId, evnt, author, true, lastChange, lastAccessRightsChange, DateTime.MinValue, DateTime.Now, loaded, conflictHint, 0, DateTime.MinValue, flags);
			Helper.UserStorage.SubmissionsTable.AddSubmission(submission);
			Helper.Session.Submissions.Add(submission);
			author.Submissions.Add(submission);
			evnt.Submissions.Add(submission);
			return submission;
		}

		/// <summary>
		/// Starts at hint 1 and walks the author's submissions in date-then-hint order, skipping
		/// earlier days and stopping at the first later day. Each same-day submission whose raw
		/// folder name matches, ignoring case, and whose hint equals the current candidate bumps
		/// the candidate by one. Example: same-day, same-name submissions with hints 1 then 2 give
		/// 3; hints 1 and 3 give 2, reusing the gap. ignoreSubmission is skipped so a submission
		/// being moved does not clash with itself.
		/// </summary>
		public static int ResolveSubmissionConflictHint(IAuthor author, string eventName, DateTime eventDate, Submission ignoreSubmission)
		{
			int conflictHint = 1;
			Submission[] submissions = GetSortedArray(author.Submissions);
			StringBuilder stringBuilder = new StringBuilder();
			// The candidate's name is built once; the builder is then cleared and reused for each
			// compared submission.
			SubmissionHelper.BuildRawDisplayFolderName(stringBuilder, eventName, eventDate);
			string displayFolderName = stringBuilder.ToString();
			foreach (Submission submission in submissions)
			{
				int cmp = SubmissionHelper.SubmissionDateComparer.Compare(submission.Date.Begin.Date, eventDate.Date);
				// Negative means an earlier day and is skipped; positive means the sorted array
				// has passed the day, so nothing later can clash.
				if (cmp >= 0)
				{
					if (cmp > 0)
					{
						break;
					}
					stringBuilder.Length = 0;
					SubmissionHelper.BuildRawDisplayFolderName(stringBuilder, EventHelper.GetRawName(submission.Name), submission.Date.Begin);
					string submissionDisplayFolderName = stringBuilder.ToString();
					// The comparison ignores case, so names differing only in letter case count as
					// the same folder name.
					if (!object.ReferenceEquals(submission, ignoreSubmission) && String.Compare(submissionDisplayFolderName, displayFolderName, true) == 0 && conflictHint == submission.ConflictHint)
					{
						conflictHint++;
					}
				}
			}
			return conflictHint;
		}

		/// <summary>
		/// -1 makes the overload below resolve the conflict hint.
		/// </summary>
		public static Submission CreateSubmission(SubmissionInfo submissionInfo)
		{
			return SubmissionHelper.CreateSubmission(submissionInfo, -1);
		}
		public static Submission CreateSubmission(SubmissionInfo submissionInfo, Int32 conflictHint)
		{
			// An EditableSubmissionInfo produces an EditableSubmission carrying its
			// source-availability and local-sharing flags; any other info produces a plain
			// Submission.
			EditableSubmissionInfo editableSubmissionInfo = submissionInfo as EditableSubmissionInfo;
			if (editableSubmissionInfo != null)
			{
				return SubmissionHelper.CreateEditableSubmission(
					editableSubmissionInfo.SubmissionId,
					editableSubmissionInfo.EventId,
					editableSubmissionInfo.EventName,
					editableSubmissionInfo.EventDate,
					editableSubmissionInfo.AuthorId,
					editableSubmissionInfo.LastChange,
					editableSubmissionInfo.LastAccessRightsChange,
					editableSubmissionInfo.Loaded,
					conflictHint,
					editableSubmissionInfo.Flags,
					editableSubmissionInfo.SourceFilesAvailable,
					editableSubmissionInfo.IsLocallyShared);
			}
			else
			{
				return SubmissionHelper.CreateSubmission(
					submissionInfo.SubmissionId,
					submissionInfo.EventId,
					submissionInfo.EventName,
					submissionInfo.EventDate,
					submissionInfo.AuthorId,
					submissionInfo.LastChange,
					submissionInfo.LastAccessRightsChange,
					submissionInfo.Loaded,
					conflictHint,
					submissionInfo.Flags);
			}
		}

		/// <summary>
		/// Sorts a copy, so the collection's own order is unchanged.
		/// </summary>
		public static Submission[] GetSortedArray(SubmissionCollection submissions)
		{
			Submission[] arr = new Submission[submissions.Count];
			submissions.CopyTo(arr, 0);
			Array.Sort(arr, submissionComparer);
			return arr;
		}
		
		/// <summary>
		/// Raises the invalidate-storage notification first, then removes the folder, photos,
		/// access rights (editable submissions only), table rows, collection memberships, the event
		/// if it is no longer needed, and availability rows inside one transaction over
		/// DataStorage. Complete is the last step, so it is not reached if any earlier step throws.
		/// </summary>
		public static void DeleteSubmission(Submission submission)
		{
			submission.NotifyInvalidateStorage(EventArgs.Empty);

			using (Transaction transaction = new Transaction(Helper.DataStorage))
			{
				// DeletePhotos tries the folder again afterwards, but only if it still exists and
				// with errors ignored.
				Folder.DeleteRecursive(submission.DisplayFolderPath);

				DeletePhotos(submission);

				EditableSubmission es = submission as EditableSubmission;
				if (es != null)
				{
					Helper.UserStorage.AccessRightsTable.RemoveSubmission(es.SubmissionId);
				}
				Helper.UserStorage.SubmissionsTable.RemoveSubmission(submission);
				Helper.Session.Submissions.Remove(submission);
				submission.Author.Submissions.Remove(submission);
				submission.Event.Submissions.Remove(submission);
				// Runs after the submission has left the event's collection, so the event is
				// evaluated without it.
				EventHelper.DeleteEventIfNeeded(submission.Event);

				Helper.DataStorage.SubmissionAvailabilitiesTable.RemoveSubmission(submission.SubmissionId);

				transaction.Complete();
			}
		}

		/// <summary>
		/// Sorts the photos by date using a parallel key array, then numbers runs of equal dates 1,
		/// 2, 3 and writes each photo to both the photos table and the editable photos table.
		/// Example: dates A, A, B give hints 1, 2, 1.
		/// </summary>
		public static void SetEditablePhotos(EditableSubmission submission, EditablePhotoInfoCollection photos)
		{
			EditablePhotoInfo[] photoArray = new EditablePhotoInfo[photos.Count];
			photos.CopyTo(photoArray, 0);
			DateTime[] keys = new DateTime[photoArray.Length];
			for (int i = 0; i < photoArray.Length; i++)
			{
				EditablePhotoInfo photo = photoArray[i];
				keys[i] = photo.Date;
			}
			// Array.Sort with a keys array reorders photoArray in step with the dates.
			Array.Sort(keys, photoArray);

			Photo previousPhoto = null;
			for (int i = 0; i < photoArray.Length; i++)
			{
				EditablePhotoInfo photo = photoArray[i];
				int conflictHint = 1;
				if (previousPhoto != null && PhotoHelper.PhotoDateComparer.AreEqual(previousPhoto.Date, photo.Date))
				{
					conflictHint = previousPhoto.ConflictHint + 1;
				}
				Photo newPhoto = new Photo(photo.PhotoId, submission, photo.Date, photo.DisplayHash, photo.LastDisplayWriteTime, conflictHint);

				Helper.UserStorage.PhotosTable.AddPhoto(newPhoto);
				Helper.UserStorage.EditablePhotosTable.AddPhoto(photo);
				previousPhoto = newPhoto;
			}
			submission.ResetPhotoCount();
		}

		/// <summary>
		/// Deletions run before additions; AddPhotos reads the submission's current photos from the
		/// table, so removed photos are no longer there when new hints are chosen.
		/// </summary>
		public static void UpdatePhotos(Submission submission, PhotoCollection removedPhotos, ICollection addedPhotos, ICollection renamedPhotos)
		{
			DeletePhotos(removedPhotos);
			RenameEditablePhotos(renamedPhotos);
			AddPhotos(submission, addedPhotos);
			submission.ResetPhotoCount();
		}

		/// <summary>
		/// Same date-run numbering as SetEditablePhotos, but the sort comes from
		/// PhotoInfoCollection.Sort, and rows get an empty display hash and DateTime.MinValue as
		/// write time.
		/// </summary>
		public static void SetPhotos(Submission submission, PhotoInfoCollection photoInfos)
		{
			PhotoInfoCollection sortedPhotoInfos = photoInfos.Sort(true);
			Photo previousPhoto = null;
			foreach(IPhotoInfo photoInfo in sortedPhotoInfos)
			{
				int conflictHint = 1;
				if (previousPhoto != null && PhotoHelper.PhotoDateComparer.AreEqual(previousPhoto.Date, photoInfo.Date))
				{
					conflictHint = previousPhoto.ConflictHint + 1;
				}
				Photo photo = new Photo(photoInfo.PhotoId, submission, photoInfo.Date, HashCode.Empty, DateTime.MinValue, conflictHint);
				Helper.UserStorage.PhotosTable.AddPhoto(photo);
				previousPhoto = photo;
			}
			submission.ResetPhotoCount();
		}

		/// <summary>
		/// Loads submissions from the table and links each one into its event's and author's
		/// collections; the session list is not touched here.
		/// </summary>
		public static SubmissionCollection GetSubmissions(UserStorage storage, EventCollection events, AuthorCollection authors)
		{
			SubmissionCollection submissions = storage.SubmissionsTable.GetSubmissions(events, authors, storage);
			foreach (Submission submission in submissions)
			{
				submission.Event.Submissions.Add(submission);
				submission.Author.Submissions.Add(submission);
			}
			return submissions;
		}

		/// <summary>
		/// This and the three setters below write the table first, then update the in-memory
		/// object.
		/// </summary>
		public static void SetSubmissionLastChange(Submission submission, DateTime lastChange)
		{
			Helper.UserStorage.SubmissionsTable.UpdateLastChange(submission, lastChange);
			submission.SetLastChange(lastChange);
		}

		public static void SetSubmissionFlags(Submission submission, SubmissionFlags flags)
		{
			Helper.UserStorage.SubmissionsTable.UpdateFlags(submission, flags);
			submission.SetFlags(flags);
		}

		public static void SetSubmissionLastAccessRightsChange(Submission submission, DateTime lastAccessRightsChange)
		{
			Helper.UserStorage.SubmissionsTable.UpdateLastAccessRightsChange(submission, lastAccessRightsChange);
			submission.SetAccessRightsLastChange(lastAccessRightsChange);
		}

		public static void SetSubmissionLastAccess(Submission submission, DateTime lastAccess)
		{
			Helper.UserStorage.SubmissionsTable.UpdateLastAccess(submission, lastAccess);
			submission.SetLastAccess(lastAccess);
		}

		/// <summary>
		/// Null or empty is a no-op; every item must be an EditablePhotoInfo, or the cast in the
		/// foreach throws.
		/// </summary>
		private static void RenameEditablePhotos(ICollection renamedPhotos)
		{
			if (renamedPhotos == null || renamedPhotos.Count == 0)
			{
				return;
			}

			foreach (EditablePhotoInfo renamedPhoto in renamedPhotos)
			{
				Helper.UserStorage.EditablePhotosTable.UpdateFilePath(renamedPhoto.PhotoId, renamedPhoto.UsedFilePath);
			}
		}

		/// <summary>
		/// Removes all photo rows, then the display folder if present; failures deleting the folder
		/// are swallowed.
		/// </summary>
		private static void DeletePhotos(Submission submission)
		{
			PhotoCollection photos = submission.GetPhotos();
			DeletePhotos(photos);
			String path = submission.DisplayFolderPath;
			if (Folder.Exists(path))
			{
				try
				{
					Folder.DeleteRecursive(path);
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// For each photo: aborts any pending source download, then removes its rows from the
		/// photos table, the editable photos table and the data storage's source photos table.
		/// </summary>
		private static void DeletePhotos(PhotoCollection removedPhotos)
		{
			if (removedPhotos == null || removedPhotos.Count == 0)
			{
				return;
			}

			NeedManager needs = Context.Current.Session.Needs;
			foreach (Photo photo in removedPhotos)
			{
				needs.AbortSourceDownload(photo.PhotoId);
				Helper.UserStorage.PhotosTable.RemovePhoto(photo.PhotoId);
				Helper.UserStorage.EditablePhotosTable.RemovePhoto(photo.PhotoId);
				Context.Current.DataStorage.SourcePhotosTable.RemovePhoto(photo.PhotoId);
			}
		}

		/// <summary>
		/// Adds new photos while continuing the hint sequences of photos already stored. Existing
		/// photos are sorted by date then hint, new ones by date, and one forward-only index walks
		/// the existing array as the new photos advance. Photos already present are skipped.
		/// Example: existing photos on day D with hints 1 and 2, plus one new photo on D, give the
		/// new photo hint 3.
		/// </summary>
		public static void AddPhotos(Submission submission, ICollection addedPhotoCollection)
		{
			if (addedPhotoCollection == null || addedPhotoCollection.Count == 0)
			{
				return;
			}
			PhotoCollection photos = GetSubmissionPhotos(submission);

			Photo[] photoArray = new Photo[photos.Count];
			photos.CopyTo(photoArray, 0);
			Array.Sort(photoArray, new PhotoComparer());

			IPhotoInfo[] newPhotos = new IPhotoInfo[addedPhotoCollection.Count];
			DateTime[] keys = new DateTime[addedPhotoCollection.Count];
			addedPhotoCollection.CopyTo(newPhotos, 0);
			for (int i = 0; i < newPhotos.Length; i++)
			{
				keys[i] = newPhotos[i].Date;
			}
			Array.Sort(keys, newPhotos);

			int index = 0;
			Photo previousPhoto = null;
			int conflictHint = 1;
			for (int i = 0; i < newPhotos.Length; i++)
			{
				IPhotoInfo photo = newPhotos[i];
				// The running hint restarts whenever the date changes from the previously added
				// photo.
				if (previousPhoto == null || !PhotoHelper.PhotoDateComparer.AreEqual(previousPhoto.Date, photo.Date))
				{
					conflictHint = 1;
				}
				if (photos.Contains(photo))
				{
					continue;
				}

				Photo databasePhoto = null;
				// Moves the index to the first existing photo not earlier than this one;
				// databasePhoto ends null when every existing photo is earlier.
				for(; index < photoArray.Length; index++)
				{
					databasePhoto = photoArray[index];
					if (PhotoHelper.PhotoDateComparer.Compare(databasePhoto.Date, photo.Date) >= 0)
					{
						break;
					}
					databasePhoto = null;
				}
				if (databasePhoto != null && PhotoHelper.PhotoDateComparer.AreEqual(databasePhoto.Date, photo.Date))
				{
					// Steps past existing same-date photos whose hint equals the running one.
					// Example: existing hints 1 and 2 on D with a running hint of 1 move the index
					// two places and leave the hint at 3.
					while (index < photoArray.Length && photoArray[index].ConflictHint == conflictHint && PhotoHelper.PhotoDateComparer.AreEqual(photoArray[index].Date, photo.Date))
					{
						index++;
						conflictHint++;
					}
				}
				else if (previousPhoto != null && PhotoHelper.PhotoDateComparer.AreEqual(previousPhoto.Date, photo.Date))
				{
					conflictHint = previousPhoto.ConflictHint + 1;
				}
				else
				{
					conflictHint = 1;
				}

				Photo newPhoto;
				// An editable info also gets its editable photos row and keeps its display hash
				// and write time.
				EditablePhotoInfo editablePhoto = photo as EditablePhotoInfo;
				if (editablePhoto != null)
				{
					newPhoto = new Photo(editablePhoto.PhotoId, submission, editablePhoto.Date, editablePhoto.DisplayHash, editablePhoto.LastDisplayWriteTime, conflictHint);
					Helper.UserStorage.EditablePhotosTable.AddPhoto(editablePhoto);
				}
				else
				{
					newPhoto = new Photo(photo.PhotoId, submission, photo.Date, HashCode.Empty, DateTime.MinValue, conflictHint);
				}
				Helper.UserStorage.PhotosTable.AddPhoto(newPhoto);
				// Carried forward so that a following photo of the same date continues the
				// existing-photo walk from the next number.
				conflictHint++;
				previousPhoto = newPhoto;
			}
		}

		public static PhotoCollection GetSubmissionPhotos(Submission submission)
		{
			return Helper.UserStorage.PhotosTable.GetSubmissionPhotos(submission);
		}

		public static Photo GetSubmissionPhoto(Guid photoId)
		{
			return Helper.UserStorage.PhotosTable.GetPhoto(photoId);
		}

		public static Boolean GetSubmissionHasPhotos(Submission submission)
		{
			return Helper.UserStorage.PhotosTable.GetSubmissionHasPhotos(submission);
		}

		/// <summary>
		/// Collects the distinct directories of the submission's editable photo files in first-seen
		/// order; duplicates are detected with an exact, case-sensitive match.
		/// </summary>
		public static String[] GetSourceFolders(EditableSubmission editableSubmission)
		{
			StringCollection fileNames = Helper.UserStorage.EditablePhotosTable.GetSubmissionPhotoFileNames(editableSubmission);
			StringCollection directories = new StringCollection();
			foreach (String fileName in fileNames)
			{
				String directory = Path.GetDirectoryName(fileName);
				if (!directories.Contains(directory))
				{
					directories.Add(directory);
				}
			}
			String[] arr = new String[directories.Count];
			directories.CopyTo(arr, 0);
			return arr;
		}

		/// <summary>
		/// Works in two modes. With a sourceSubmission, that submission is moved to info's event;
		/// with none, a new submission created from info replaces destinationSubmission, which must
		/// then be non-null, as must newPhotos. Any destination is unregistered, its access rights,
		/// photos, sources and availability rows move to the surviving submission, and the conflict
		/// hint is recomputed excluding the survivor.
		/// </summary>
		public static Submission MoveSubmission(Submission sourceSubmission, Submission destinationSubmission, SubmissionInfo info, PhotoInfoCollection newPhotos)
		{
			Boolean movingSubmission = sourceSubmission != null;
			if (sourceSubmission != null)
			{
				Helper.UserStorage.SubmissionsTable.ChangeSubmissionEvent(sourceSubmission, info.EventId);
				SetSubmissionLastChange(sourceSubmission, info.LastChange);
			}

			if (movingSubmission == false)
			{
				// Iterates over a copy so that photos already in the destination can be removed
				// from newPhotos during the loop.
				PhotoInfoCollection photoInfos = new PhotoInfoCollection(newPhotos);
				PhotoCollection photos = destinationSubmission.GetPhotos();
				foreach (IPhotoInfo photoInfo in photoInfos)
				{
					if (photos.Contains(photoInfo.PhotoId))
					{
						newPhotos.Remove(photoInfo);
					}
				}
			}

			if (destinationSubmission != null)
			{
				Helper.UserStorage.SubmissionsTable.RemoveSubmission(destinationSubmission);
				destinationSubmission.Author.Submissions.Remove(destinationSubmission);
				destinationSubmission.Event.Submissions.Remove(destinationSubmission);

				Helper.Session.Submissions.Remove(destinationSubmission);
			}

			if (sourceSubmission == null)
			{
				// The new submission inherits the destination's conflict hint rather than
				// resolving a fresh one.
				sourceSubmission = SubmissionHelper.CreateSubmission(info, destinationSubmission.ConflictHint);
			}

			if (destinationSubmission != null)
			{
				if (destinationSubmission is EditableSubmission)
				{
					// When the destination is editable, sourceSubmission must be editable too, or
					// this cast throws.
					AccessRightsHelper.ChangeSubmission((EditableSubmission)destinationSubmission, (EditableSubmission)sourceSubmission);
				}

				if (!movingSubmission && newPhotos.Count > 0)
				{
					SubmissionHelper.AddPhotos(sourceSubmission, newPhotos);
					// The newly added photos have no thumbnails or display images yet, so those
					// load-state bits are cleared.
					sourceSubmission.SetLoadState(sourceSubmission.LoadState & ~(LoadState.Thumbnails | LoadState.Display), true);
				}

				// Runs after AddPhotos, so the added photos are renumbered together with the rest.
				MergePhotos(sourceSubmission, destinationSubmission);
				MergeSources(sourceSubmission, destinationSubmission);
			}

			if (movingSubmission)
			{
				// Detaches from the old event and deletes that event if it is no longer needed,
				// before rejoining the new event below.
				sourceSubmission.Event.Submissions.Remove(sourceSubmission);
				EventHelper.DeleteEventIfNeeded(sourceSubmission.Event);
			}
			IAuthor author = Context.Current.Session.ContactList.Authors[info.AuthorId];
			// Passing sourceSubmission as the ignored submission keeps its own old hint from
			// counting as a clash.
			int conflictHint = SubmissionHelper.ResolveSubmissionConflictHint(author, EventHelper.GetRawName(info.EventName), info.EventDate.Begin, sourceSubmission);
			Event evt = EventHelper.CreateEvent(info.EventId, info.EventName, info.EventDate);
			if (movingSubmission)
			{
				evt.Submissions.Add(sourceSubmission);
				sourceSubmission.Move(evt, conflictHint);
				Helper.UserStorage.SubmissionsTable.UpdateConflictHint(sourceSubmission, conflictHint);
			}

			if (destinationSubmission != null)
			{
				// Availability rows keyed by the destination's id are moved to the surviving
				// submission's id.
				Helper.DataStorage.SubmissionAvailabilitiesTable.MoveSubmission(destinationSubmission.SubmissionId, sourceSubmission.SubmissionId);
			}
			return sourceSubmission;
		}

		/// <summary>
		/// Pools both submissions' photos, sorts them by date, and reassigns each to
		/// sourceSubmission with a fresh hint per date run. A running counter is used because the
		/// stored hints are the old, overlapping ones. Example: source D(1), destination D(1) and
		/// E(1) become D 1, D 2, E 1.
		/// </summary>
		private static void MergePhotos(Submission sourceSubmission, Submission destinationSubmission)
		{
			ArrayList list = new ArrayList();
			PhotoCollection sourcePhotos = GetSubmissionPhotos(sourceSubmission);
			PhotoCollection destinationPhotos = GetSubmissionPhotos(destinationSubmission);
			foreach (Photo photo in sourcePhotos)
			{
				PhotoInfo photoInfo = new PhotoInfo();
				photoInfo.PhotoId = photo.PhotoId;
				photoInfo.Date = photo.Date;
				list.Add(photoInfo);
			}
			foreach (Photo photo in destinationPhotos)
			{
				PhotoInfo photoInfo = new PhotoInfo();
				photoInfo.PhotoId = photo.PhotoId;
				photoInfo.Date = photo.Date;
				list.Add(photoInfo);
			}
			PhotoInfo[] photoInfos = (PhotoInfo[])list.ToArray(typeof(PhotoInfo));
			DateTime[] dates = new DateTime[photoInfos.Length];
			for (int i = 0; i < photoInfos.Length; i++)
			{
				PhotoInfo photo = photoInfos[i];
				dates[i] = photo.Date;
			}
			Array.Sort(dates, photoInfos);
			Photo previousPhoto = null;
			Int32 conflictHint = 1;
			foreach (PhotoInfo photoInfo in photoInfos)
			{
				if (previousPhoto != null && PhotoHelper.PhotoDateComparer.AreEqual(previousPhoto.Date, photoInfo.Date))
				{
					conflictHint++;
				}
				else
				{
					conflictHint = 1;
				}
				// Looked up in the source first, then the destination; the photo is kept only so
				// the next item can compare dates with it.
				Photo photo = sourcePhotos[photoInfo.PhotoId];
				if (photo == null)
				{
					photo = destinationPhotos[photoInfo.PhotoId];
				}

				Helper.UserStorage.PhotosTable.ChangePhotoSubmission(photoInfo.PhotoId, sourceSubmission.SubmissionId, conflictHint);
				previousPhoto = photo;
			}
		}

		/// <summary>
		/// Renumbers source-file hints for photos whose source is referenced and not locally
		/// shared, pooled from both submissions and sorted by date. Each hint is the previous
		/// photo's ConflictHint plus one, as held on the photo object when the collections were
		/// read.
		/// </summary>
		private static void MergeSources(Submission sourceSubmission, Submission destinationSubmission)
		{
			ArrayList list = new ArrayList();
			PhotoCollection sourcePhotos = GetSubmissionPhotos(sourceSubmission);
			PhotoCollection destinationPhotos = GetSubmissionPhotos(destinationSubmission);
			foreach (Photo photo in sourcePhotos)
			{
				if (photo.IsSourceReferenced && !photo.IsLocallyShared)
				{
					PhotoInfo photoInfo = new PhotoInfo();
					photoInfo.PhotoId = photo.PhotoId;
					photoInfo.Date = photo.Date;
					list.Add(photoInfo);
				}
			}
			foreach (Photo photo in destinationPhotos)
			{
				if (photo.IsSourceReferenced && !photo.IsLocallyShared)
				{
					PhotoInfo photoInfo = new PhotoInfo();
					photoInfo.PhotoId = photo.PhotoId;
					photoInfo.Date = photo.Date;
					list.Add(photoInfo);
				}
			}
			PhotoInfo[] photoInfos = (PhotoInfo[])list.ToArray(typeof(PhotoInfo));
			DateTime[] dates = new DateTime[photoInfos.Length];
			for (int i = 0; i < photoInfos.Length; i++)
			{
				PhotoInfo photo = photoInfos[i];
				dates[i] = photo.Date;
			}
			Array.Sort(dates, photoInfos);
			Photo previousPhoto = null;
			foreach (PhotoInfo photoInfo in photoInfos)
			{
				int conflictHint = 1;
				if (previousPhoto != null && PhotoHelper.PhotoDateComparer.AreEqual(previousPhoto.Date, photoInfo.Date))
				{
					conflictHint = previousPhoto.ConflictHint + 1;
				}
				Photo photo = sourcePhotos[photoInfo.PhotoId];
				if (photo == null)
				{
					photo = destinationPhotos[photoInfo.PhotoId];
				}

				Helper.DataStorage.SourcePhotosTable.UpdateConflictHint(photoInfo.PhotoId, conflictHint);
				previousPhoto = photo;
			}
		}

		/// <summary>
		/// Showing calls Needs.SetSubmissionNeeded with false and stores the flag. Hiding, under a
		/// LoadStateLock, deletes display files and the folder of non-editable submissions, clears
		/// the thumbnail and display load bits, and stores the flag; editable submissions keep
		/// their files. The change notification is raised for either branch when notify is set.
		/// </summary>
		public static void SetVisible(Submission submission, Boolean value, Boolean notify)
		{
			if (value)
			{
				Context.Current.Session.Needs.SetSubmissionNeeded(submission, false);
				Context.Current.Session.UserStorage.SubmissionsTable.UpdateSubmissionVisible(submission, value);
			}
			else
			{
				String path;
				LoadStateLock submissionLock = new LoadStateLock(submission);
				try
				{
					path = submission.DisplayFolderPath;
					if (!(submission is EditableSubmission) && Folder.Exists(path))
					{
						foreach (Photo photo in submission.GetPhotos())
						{
							File.Delete(photo.DisplayFilePath, true);
						}
						// The folder is removed only if nothing remains apart from files matching
						// these names and patterns.
						Folder.DeleteIfEmpty(path, new String[] { "thumbs.db", "desktop.ini", "*.loading", "*.thumbs" });
						submission.SetLoadState(submission.LoadState & ~(LoadState.Thumbnails | LoadState.Display), false);
					}

					Context.Current.Session.UserStorage.SubmissionsTable.UpdateSubmissionVisible(submission, value);
				}
				finally
				{
					if (submissionLock != null)
					{
						submissionLock.Dispose();
					}
				}
			}

			if (notify)
			{
				Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(submission, ItemAction.Modify, ChangeReason.LocalRequest));
			}
		}

		/// <summary>
		/// Only the table is updated here; the submission object is not changed.
		/// </summary>
		public static void SetLoaded(Submission submission, Boolean loaded, DateTime localCreationDate, Boolean notify)
		{
			Context.Current.Session.UserStorage.SubmissionsTable.UpdateSubmissionLoaded(submission, loaded, localCreationDate);

			if (notify)
			{
				Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(submission, ItemAction.Modify, ChangeReason.LocalRequest));
			}
		}

		/// <summary>
		/// Builds the announcement for a new submission: event data, change stamps, flags and every
		/// photo's id and date, plus a servant description for each contact, other than the current
		/// user, that the access rights grant and that has a known servant.
		/// </summary>
		public static MsgNewSubmission CreateNewSubmissionMessage(EditableSubmission submission)
		{
			PeerManager peerManager = P2PContext.Current.PeerManager;

			MsgNewSubmission result = new MsgNewSubmission();
			Event evt = submission.Event;
			result.EventName = evt.Name;
			result.EventId = evt.EventId;
			result.EventDate = evt.Date.Begin;
			// The calendar days after the begin's day are sent.
			result.EventLength = (evt.Date.End.Date - evt.Date.Begin.Date).Days;
			result.LastChange = submission.LastChange;
			result.SubmissionId = submission.SubmissionId;
			result.LastAccessRightsChange = submission.LastAccessRightsChange;
			result.Flags = submission.Flags;
			foreach (Photo photo in submission.GetPhotos())
			{
				PhotoDescription photoDescription = new PhotoDescription();
				photoDescription.PhotoId = photo.PhotoId;
				photoDescription.Date = photo.Date;
				result.Photos.Add(photoDescription);
			}

			ArrayList servants = new ArrayList();

			AccessRights rights = AccessRightsHelper.GetSubmissionAccessRights(submission);
			foreach (Contact contact in Context.Current.Session.ContactList.Contacts)
			{
				if (rights.IsIdentityGranted(contact) && contact.IsCurrentUser == false)
				{
					Servant servant = peerManager.GetServant(contact.UserId);
					if (servant != null)
					{
						// An exception while reading a servant's endpoint or status skips that
						// servant instead of failing the whole message.
						try
						{
							ServantDescription servantDescription = new ServantDescription();
							servantDescription.ServantId = servant.UserId;
							servantDescription.Address = servant.EndPoint.Address;
							servantDescription.Port = servant.EndPoint.Port;
							servantDescription.Status = servant.Status;
							servants.Add(servant);
							result.Servants.Add(servantDescription);
						}
						catch
						{ }
					}
				}
			}
			return result;
		}

		public static void SetSubmissionSizeOnDisk(Guid submissionId, Int32 sizeOnDisk, DateTime lastWriteTime)
		{
			Helper.UserStorage.SubmissionsTable.UpdateSizeOnDisk(submissionId, sizeOnDisk, lastWriteTime);
		}

		/// <summary>
		/// Returns the photo count as the total, with either all or none of it counted as visible.
		/// </summary>
		public static VisibilitySummary GetPhotoSummary(Submission submission)
		{
			if (submission.Visible)
			{
				return new VisibilitySummary(submission.PhotoCount, submission.PhotoCount);
			}
			else
			{
				return new VisibilitySummary(submission.PhotoCount, 0);
			}
		}

		/// <summary>
		/// Marks the sources unavailable and notifies, without checking any files.
		/// </summary>
		public static void SetSourceFilesNotAvailable(EditableSubmission editableSubmission)
		{
			SubmissionHelper.UpdateSourceFilesAvailableCallback(editableSubmission, false, true);
		}
		/// <summary>
		/// When the stored file names don't match the photo count, the sources are treated as
		/// unavailable. On fixed or RAM drives, or when forced, file existence is checked on the
		/// caller's thread; otherwise the check runs through the delegate's BeginInvoke, and that
		/// path always notifies, whatever notify says.
		/// </summary>
		public static void UpdateSourceFilesAvailable(EditableSubmission editableSubmission, Boolean forceSynchronous, Boolean notify)
		{
			StringCollection photoFileNames = Helper.UserStorage.EditablePhotosTable.GetSubmissionPhotoFileNames(editableSubmission);
			if (photoFileNames.Count != editableSubmission.PhotoCount)
			{
				UpdateSourceFilesAvailableCallback(editableSubmission, false, notify);
				return;
			}
			if (forceSynchronous || editableSubmission.DriveType == DriveType.Fixed || editableSubmission.DriveType == DriveType.RamDisk)
			{
				bool available = SubmissionHelper.GetSourceFilesAvailable(photoFileNames);
				UpdateSourceFilesAvailableCallback(editableSubmission, available, notify);
			}
			else
			{
				// Returns at once; the existence check and the update happen later, on another
				// thread.
				new AsyncUpdateSourceFilesAvailableDelegate(AsyncUpdateSourceFilesAvailable).BeginInvoke(editableSubmission, photoFileNames, null, null);
			}
		}

		private delegate void AsyncUpdateSourceFilesAvailableDelegate(EditableSubmission editableSubmission, StringCollection photoFileNames);
		/// <summary>
		/// Runs off the caller's thread, so the result is posted back through
		/// Context.Current.BeginInvoke instead of being applied here.
		/// </summary>
		[OneWay]
		private static void AsyncUpdateSourceFilesAvailable(EditableSubmission editableSubmission, StringCollection photoFileNames)
		{
			bool available = SubmissionHelper.GetSourceFilesAvailable(photoFileNames);
			Context.Current.BeginInvoke(new UpdateSourceFilesAvailableCallbackDelegate(SubmissionHelper.UpdateSourceFilesAvailableCallback), editableSubmission, available, true);
		}

		private delegate void UpdateSourceFilesAvailableCallbackDelegate(EditableSubmission editableSubmission, Boolean available, Boolean notify);
		/// <summary>
		/// Writes only on an actual change, table first and then the object; the notification is
		/// posted through Context.Current.BeginInvoke rather than raised directly.
		/// </summary>
		[OneWay]
		private static void UpdateSourceFilesAvailableCallback(EditableSubmission editableSubmission, Boolean available, Boolean notify)
		{
			if (available != editableSubmission.SourceFilesAvailable)
			{
				Helper.UserStorage.SubmissionsTable.UpdateSourcesAvailable(editableSubmission, available);
				editableSubmission.SetSourceFilesAvailable(available);
				if (notify)
				{
					Context.Current.BeginInvoke(new SubmissionEventArgsDelegate(Context.Current.NotifySubmissionChanged), new SubmissionEventArgs(editableSubmission, ItemAction.Modify, ChangeReason.LocalRequest));
				}
			}
		}

		private delegate void SubmissionEventArgsDelegate(SubmissionEventArgs e);

		/// <summary>
		/// True only if every listed file exists; an empty list returns true.
		/// </summary>
		private static Boolean GetSourceFilesAvailable(StringCollection photoFileNames)
		{
			foreach (String photoFileName in photoFileNames)
			{
				if (!File.Exists(photoFileName))
				{
					return false;
				}
			}
			return true;
		}

		public static Boolean IsLocallyShared(EditableSubmission submission)
		{
			return Helper.UserStorage.EditablePhotosTable.IsLocallyShared(submission.SubmissionId);
		}
		#endregion // Methods

		/// <summary>
		/// Orders by begin time, then by hint difference; ResolveSubmissionConflictHint relies on
		/// the date order for its early break.
		/// </summary>
		private class SubmissionComparer : IComparer
		{
			#region Methods

			public int Compare(Object x, Object y)
			{
				Submission sx = (Submission)x;
				Submission sy = (Submission)y;
				int diff = DateTime.Compare(sx.Date.Begin, sy.Date.Begin);
				if (diff != 0)
				{
					return diff;
				}
				return sx.ConflictHint - sy.ConflictHint;
			}

			#endregion Methods
		}

		/// <summary>
		/// Orders by date, then by the sign of the hint difference; AddPhotos relies on this order
		/// for its forward-only scan of existing photos.
		/// </summary>
		private class PhotoComparer : IComparer
		{
			#region Methods

			public Int32 Compare(Object x, Object y)
			{
				Photo px = (Photo)x;
				Photo py = (Photo)y;

				Int32 diff = DateTime.Compare(px.Date, py.Date);
				if (diff == 0)
				{
					diff = Math.Sign(px.ConflictHint - py.ConflictHint);
				}
				return diff;
			}

			#endregion // Methods
		}
	}
}
