/*
 * Static helpers for photos. They build thumbnails, squeeze a thumbnail as JPEG under a byte
 * limit, and compose source and display file names and paths from the event raw name, the photo
 * time and an optional conflict suffix. They also read and update per-photo rows in the source,
 * editable and display tables. File names carry the photo time only to the second, so
 * ResolveSourceConflictHint and AllocateSource give photos that share a second distinct numeric
 * hints, and BuildSourceFileName turns those hints into a suffix. GetDisplayInfo checks a display
 * file against its stored hash, and re-hashes only when the file's write time changed.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using Gardatra;
	using Gardatra.Binary;
	using Gardatra.Drawing;
	using Gardatra.IO;

	/// <summary>
	/// Provides methods to manage <see cref="Photo"/> instances.
	/// </summary>
	internal sealed class PhotoHelper : Helper
	{
		// private contructor to prevent external instances
		private PhotoHelper()
		{
		}

		/// <summary>
		/// The same timestamp pattern used in PhotoFileNameFormat. Two dates that DateComparer
		/// calls equal under it would therefore give the same file name timestamp: two-digit year,
		/// one-second resolution.
		/// </summary>
		private const string PhotoDateFormat = "yy-MM-dd HH-mm-ss";

		#region File name operations

		/// <summary>
		/// Event raw name followed by the photo timestamp in square brackets. Both display and
		/// source names start with this, before any suffix or extension.
		/// </summary>
		private const string PhotoFileNameFormat = "{0} [{1:yy-MM-dd HH-mm-ss}]";
		/// <summary>
		/// Conflict suffix, a space and the hint padded to three digits. For example, hint 2 gives
		/// " 002" and hint 15 gives " 015".
		/// </summary>
		private const string PhotoConflictFormat = " {0:d3}";

		#endregion

		#region Create Thumbnail

		/// <summary>
		/// Divisor for the smoothing kernel below. It equals the sum of the weights, 1 + 4 + 1 = 6.
		/// </summary>
		private const int prepareThumbnailFilterDiv = 6;
		/// <summary>
		/// Used as the number of pixels by which the draw rectangle is grown on every side when
		/// scaling.
		/// </summary>
		private const int prepareThumbnailFilterCenter = 1;

		/// <summary>
		/// Weights of the separable smoothing kernel passed to Filters.SeparableFilter for both
		/// directions. The center counts for 4 of 6.
		/// </summary>
		private static short[] prepareThumbnailFilter = new short[] { 1, 4, 1 };

		/// <summary>
		/// Creates a thumbnail by specified size from the given source bitmap.
		/// </summary>
		/// <param name="source">Source bitmap to create thumbnail from.</param>
		/// <param name="size">Thjumbnail image size.</param>
		/// <param name="forDisplay">If true, decorated thumbnail image is returned
		/// and the image may have a background color.</param>
		/// <returns>Result thumbnail image.</returns>
		/// <remarks>If the given size mismatch to the source image aspect
		/// the resul thumbnail may not be valued to the given size.
		/// The decorated thumbnail (created in <c>forDisplay</c> = true case) has
		/// exactly the given size, a white background and a black border.
		/// The plain one (created for <c>forDisplay</c> = false) is
		/// bitmap for further resizing.
		/// This routine check if the plain image has incorrect aspect
		/// compared to the size given as arguments to this function
		/// it changes height with the width.</remarks>
		public static Bitmap CreateThumbnail(Bitmap source, Size size, bool forDisplay)
		{
			Bitmap thumbnail;

			// The display branch returns a bitmap of exactly the requested size. The plain branch
			// returns a bitmap sized to the fitted rectangle, with no background or border.
			if (forDisplay)
			{
				thumbnail = new Bitmap(size.Width, size.Height);

				using (Graphics graphics = Graphics.FromImage(thumbnail))
				{
					// ImageUtility.FitIn places the source size inside the thumbnail, centered. A
					// zero-width or zero-height result is reported as an out-of-range size.
					FitData fit = ImageUtility.FitIn(source.Size, thumbnail.Size, ContentAlignment.MiddleCenter);

					if (fit.Destination.Width == 0 || fit.Destination.Height == 0)
						throw new ArgumentOutOfRangeException("size");

					// The white fill covers the whole bitmap first, so any margin left by the
					// fitted image stays white.
					using (SolidBrush brush = new SolidBrush(Color.White))
						graphics.FillRectangle(brush, new Rectangle(0, 0, size.Width, size.Height));

					#region Scale image

					Rectangle frame = fit.Destination;
					// Growing the rectangle by one pixel on each side draws the image slightly
					// past the fitted area. For example, 100x75 at (0,12) becomes 102x77 at
					// (-1,11).
					frame.Inflate(prepareThumbnailFilterCenter, prepareThumbnailFilterCenter);

					Bitmap black = new Bitmap(frame.Width, frame.Width);

					try
					{
						graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
						graphics.DrawImage(source, frame);
						graphics.DrawImageUnscaled(black, prepareThumbnailFilterCenter, prepareThumbnailFilterCenter);
					}
					finally
					{
						if (black != null) black.Dispose();
					}

					#endregion

					// The border is drawn last so it sits on top of the image. Its rectangle ends
					// at size minus one, so the right and bottom lines stay inside the bitmap.
					graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, size.Width - 1, size.Height - 1));
				}

				return thumbnail;
			}
			else
			{
				// A portrait source with a landscape target swaps the target's width and height
				// and recurses. After the swap the target is no longer landscape, so the recursion
				// happens at most once.
				if (source.Size.Height > source.Size.Width && size.Height < size.Width)
					return CreateThumbnail(source, new Size(size.Height, size.Width), forDisplay);

				// TopLeft alignment puts the fitted image at the origin, and the bitmap is then
				// made just as large as the fitted rectangle.
				FitData fit = ImageUtility.FitIn(source.Size, size, ContentAlignment.TopLeft);
				thumbnail = new Bitmap(fit.Destination.Width, fit.Destination.Height);

				if (fit.Destination.Width == 0 || fit.Destination.Height == 0)
					throw new ArgumentOutOfRangeException("size");

				using (Graphics graphics = Graphics.FromImage(thumbnail))
				{
					#region Scale image

					Rectangle frame = fit.Destination;
					frame.Inflate(prepareThumbnailFilterCenter, prepareThumbnailFilterCenter);

					Bitmap black = new Bitmap(frame.Width, frame.Width);

					try
					{
						graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
						graphics.DrawImage(source, frame);
						graphics.DrawImageUnscaled(black, prepareThumbnailFilterCenter, prepareThumbnailFilterCenter);
					}
					finally
					{
						if (black != null) black.Dispose();
					}

					#endregion
				}

				return thumbnail;
			}
		}

		/// <summary>
		/// Smooths the bitmap in place with the 1-4-1 kernel horizontally and vertically. Since the
		/// weights sum to the divisor, an even area keeps its value: three neighbours of 120 give
		/// (120 + 480 + 120) / 6 = 120.
		/// </summary>
		public static void OptimizeThumbnail(Bitmap source)
		{
			Filters.SeparableFilter(source, prepareThumbnailFilter, prepareThumbnailFilterDiv, prepareThumbnailFilter, prepareThumbnailFilterDiv, 1, 1);
		}

		/// <summary>
		/// Binary search over JPEG quality 1 to 100 for the largest quality whose output fits in
		/// maxSize bytes. The search starts from the caller's hint.
		/// </summary>
		public static Stream CompressThumbnail(Image source, ref int initialQuality, int maxSize)
		{
			// try use hinted quality

			int minimumQuality = 1;
			int maximumQuality = 100;

			// maxSize is only the initial capacity here; the stream still grows if an encoding is
			// larger.
			Stream stream = new MemoryStream(maxSize);

			ImageUtility.SaveJpeg(stream, source, initialQuality);

			// The first save at the hinted quality narrows the range. Under the limit, the search
			// goes upward from just below the hint. Exactly at the limit, the range collapses to
			// the hint. Over the limit, the hint becomes the upper bound and the lower bound stays
			// 1.
			if (stream.Length < maxSize)
				minimumQuality = initialQuality - 1;
			else if (stream.Length == maxSize)
			{
				minimumQuality = initialQuality;
				maximumQuality = initialQuality;
			}
			else
				maximumQuality = initialQuality;

			int currentQuality = (maximumQuality + minimumQuality) / 2;
			// The loop ends once the midpoint equals the lower bound, that is, when the bounds are
			// at most one apart, or when a save hits maxSize exactly. Example: hint 80 fits, so
			// the range is 79..100 and the tries are 89, then 84 or 94, and so on.
			while (currentQuality != minimumQuality)
			{
				stream.SetLength(0);
				ImageUtility.SaveJpeg(stream, source, currentQuality);
				if (stream.Length == maxSize) break;

				if (stream.Length < maxSize) minimumQuality = currentQuality;
				else maximumQuality = currentQuality;

				currentQuality = (minimumQuality + maximumQuality) / 2;
			}

			// If the last attempt was too large, the stream is re-encoded at the final quality,
			// which is the lower bound. If even quality 1 exceeds maxSize, the returned stream is
			// still larger than maxSize.
			if (stream.Length > maxSize)
			{
				stream.SetLength(0);
				ImageUtility.SaveJpeg(stream, source, currentQuality);
			}

			// The quality actually used is written back through the ref parameter, so a caller
			// that passes it again starts the next search there.
			initialQuality = currentQuality;
			return stream;
		}

		#endregion

		#region Methods: Open/Save, Import/Export

		/// <summary>
		/// Returns false and appends nothing when the source table has no row for the photo.
		/// Otherwise it appends the name built from the stored format id and conflict hint.
		/// </summary>
		public static bool BuildSourceFileName(StringBuilder builder, Photo photo)
		{
			int conflictHint;
			int formatId;
			if (Context.Current.DataStorage.SourcePhotosTable.GetSourcePhotoInfo(photo.PhotoId, out formatId, out conflictHint))
			{
				Submission submission = photo.Submission;
				DateTime date = photo.Date;
				BuildSourceFileName(builder, formatId, conflictHint, submission, date);
				return true;
			}

			return false;
		}

		/// <summary>
		/// The suffix is added only for hints above 1. The first photo of a given second, with hint
		/// 1, has no suffix. The extension is appended as given.
		/// </summary>
		public static void BuildSourceFileName(StringBuilder builder, string extension, int conflictHint, Submission submission, DateTime date)
		{
			BuildRawFileNameWithoutExtension(builder, submission, date);
			if (conflictHint > 1) builder.AppendFormat(CultureInfo.InvariantCulture, PhotoConflictFormat, conflictHint);
			builder.Append(extension);
		}

		public static void BuildSourceFileName(StringBuilder builder, int formatId, int conflictHint, Submission submission, DateTime date)
		{
			string extension;
			ImageFormat format = ImageFormat.FromFormatId(formatId);

			// An unknown format id yields a name with no extension at all.
			if (format == ImageFormat.Unknown)
				extension = string.Empty;
			else
				extension = format.DefaultExtension;

			BuildSourceFileName(builder, extension, conflictHint, submission, date);
		}

		/// <summary>
		/// Only locally shared photos are accepted. Any other photo throws before the table is
		/// touched. Reload then refreshes the photo object from the updated row.
		/// </summary>
		public static void SetEditableFilePath(Photo photo, string sourceFilePath)
		{
			if (photo.IsLocallyShared)
				UserStorage.EditablePhotosTable.UpdateFilePath(photo.PhotoId, sourceFilePath);
			else
				throw new ArgumentException();

			photo.Reload();
		}

		/// <summary>
		/// Here the check is on the submission type rather than the locally-shared flag. Both the
		/// path and the hash are stored in one update.
		/// </summary>
		public static void SetEditableFilePath(Photo photo, string sourceFilePath, HashCode hashCode)
		{
			if (photo.Submission is EditableSubmission)
				UserStorage.EditablePhotosTable.UpdatePhotoSource(photo.PhotoId, sourceFilePath, hashCode);
			else
				throw new ArgumentException();

			photo.Reload();
		}

		/// <summary>
		/// Editable submissions keep the full path in their table. For all other submissions, the
		/// path is composed as the download folder plus the source file name, and the result is
		/// null when no source row exists.
		/// </summary>
		public static string GetSourceFilePath(Photo photo)
		{
			if (photo.Submission is EditableSubmission)
			{
				return UserStorage.EditablePhotosTable.GetFilePath(photo);
			}
			else
			{
				StringBuilder builder = new StringBuilder(Context.Current.Settings.SourceDownloadPath, PathUtility.MaximumPathLength);
				builder.Append(Path.DirectorySeparatorChar);
				if (PhotoHelper.BuildSourceFileName(builder, photo))
					return builder.ToString();
				else
					return null;
			}
		}

		public static void GetSourceInfo(Photo photo, out string sourceFilePath, out bool referenced, out bool available)
		{
			sourceFilePath = PhotoHelper.GetSourceFilePath(photo);
			// A photo counts as referenced when a non-empty path came back; availability is
			// checked separately on disk.
			referenced = ((sourceFilePath != null) && (sourceFilePath.Length > 0));
			available = Gardatra.IO.File.Exists(sourceFilePath);
		}

		#endregion

		#region Methods: Resize, display files

		public static void BuildDisplayFileName(StringBuilder builder, Photo photo)
		{
			BuildDisplayFileName(builder, photo.Submission, photo.Date, photo.ConflictHint);
		}

		public static void BuildDisplayFileName(StringBuilder builder, Submission submission, DateTime date, int conflictHint)
		{
			// Display names always end in the JPEG extension, regardless of the source format.
			builder.AppendFormat(CultureInfo.InvariantCulture, PhotoFileNameFormat, submission.Event.RawName, date);
			if (conflictHint > 1) builder.AppendFormat(CultureInfo.InvariantCulture, PhotoConflictFormat, conflictHint);
			builder.AppendFormat(ImageFormat.Jpeg.DefaultExtension);
		}

		public static void BuildRawFileNameWithoutExtension(StringBuilder builder, Submission submission, DateTime date)
		{
			builder.AppendFormat(CultureInfo.InvariantCulture, PhotoFileNameFormat, submission.Event.RawName, date);
		}

		public static string GetDisplayFilePath(Photo photo)
		{
			StringBuilder builder = new StringBuilder(PathUtility.MaximumPathLength);
			BuildDisplayFilePath(builder, photo);
			return builder.ToString();
		}

		/// <summary>
		/// The folder comes from SubmissionHelper, followed by a separator and the display file
		/// name, all appended to the caller's builder.
		/// </summary>
		public static void BuildDisplayFilePath(StringBuilder builder, Photo photo)
		{
			SubmissionHelper.BuildDisplayFolderPath(builder, photo.Submission);
			builder.Append(Path.DirectorySeparatorChar);
			PhotoHelper.BuildDisplayFileName(builder, photo.Submission, photo.Date, photo.ConflictHint);
		}

		public static readonly DateComparer PhotoDateComparer = new DateComparer(PhotoDateFormat);

		/// <summary>
		/// The path is computed outside the try, so errors there propagate. Any exception inside
		/// the try leaves available false.
		/// </summary>
		public static void GetDisplayInfo(Photo photo, out string displayFilePath, out bool available)
		{
			displayFilePath = PhotoHelper.GetDisplayFilePath(photo);
			available = false;

			try
			{
				if (Gardatra.IO.File.Exists(displayFilePath))
				{
					FileInfo info = new FileInfo(displayFilePath);
					DateTime lastWriteTime = info.LastWriteTimeUtc;

					HashCode hashCode = UserStorage.PhotosTable.GetPhotoHashCode(photo);

					// When the current user is the author and no hash is stored, the file is
					// trusted as-is. Its hash and write time are computed, then saved both to the
					// table and to the photo object.
					if (photo.Author.IsCurrentUser && hashCode.IsEmpty)
					{
						hashCode = HashCode.FromFile(displayFilePath);

						UserStorage.PhotosTable.UpdatePhotoHashCode(photo.PhotoId, hashCode, lastWriteTime);
						photo.SetLastDisplayWriteTime(lastWriteTime);
						photo.SetDisplayHashCode(hashCode);

						available = true;
					}
					else
					{
						// Re-hashing happens only if a hash is stored and the write time is not a
						// valid file time or differs from the one last recorded. Otherwise,
						// including the case of an empty hash for another author's photo, the file
						// counts as available without reading it.
						if (!hashCode.IsEmpty && (!TimeUtility.IsValidFileTime(lastWriteTime) || lastWriteTime != photo.LastDisplayWriteTime))
						{
							HashCode realHashCode = HashCode.FromFile(displayFilePath);

							// On a hash mismatch, available stays false and nothing is updated. On
							// a match, only the new write time is stored, so the next check can
							// skip hashing.
							if (realHashCode == hashCode)
							{
								available = true;
								photo.SetLastDisplayWriteTime(lastWriteTime);
								UserStorage.PhotosTable.UpdateLastDisplayWriteTime(photo);
							}
						}
						else
							available = true;
					}
				}
			}
			catch { }
		}

		#endregion

		#region History logic

		/// <summary>
		/// This changes only the stored path. It neither moves a file nor reloads the photo, unlike
		/// SetEditableFilePath.
		/// </summary>
		public static void RenameEditablePhoto(Photo photo, string fileName)
		{
			UserStorage.EditablePhotosTable.UpdateFilePath(photo.PhotoId, fileName);
		}

		public static void DeleteDisplayFile(Photo removedPhoto)
		{
			string displayFilePath = removedPhoto.DisplayFilePath;
			Gardatra.IO.File.Delete(displayFilePath, true);
		}

		#endregion

		#region Helper methods: Button On/Off condition

		/// <summary>
		/// Thumbnails of a submission live in one storage file at ThumbnailsPath. A missing file or
		/// any failure opening or reading it gives false.
		/// </summary>
		public static bool IsThumbnailAvailable(Photo photo)
		{
			try
			{
				string path = photo.Submission.ThumbnailsPath;

				if (Gardatra.IO.File.Exists(path))
				{
					using (ThumbnailStorage storage = ThumbnailStorage.Open(path))
						return storage.Contains(photo.PhotoId);
				}
			}
			catch { }

			return false;
		}

		#endregion

		#region Update Logic Facade

		/// <summary>
		/// The Update methods below write through to three tables. The editable-photos table holds
		/// editable files, the source-photos table holds downloaded sources, and the photos table
		/// holds display files. The Photo and Guid overloads update the same row.
		/// </summary>
		public static void UpdateEditableHashCode(Photo photo, HashCode hashCode, DateTime lastWriteTime)
		{
			UserStorage.EditablePhotosTable.UpdatePhotoHashCode(photo.PhotoId, hashCode, lastWriteTime);
		}

		public static void UpdateEditableHashCode(Guid photoId, HashCode hashCode, DateTime lastWriteTime)
		{
			UserStorage.EditablePhotosTable.UpdatePhotoHashCode(photoId, hashCode, lastWriteTime);
		}

		public static void UpdateSourceHashCode(Guid photoId, HashCode hashCode, DateTime lastWriteTime)
		{
			Context.Current.DataStorage.SourcePhotosTable.UpdateSourceHashCode(photoId, hashCode, lastWriteTime);
		}

		public static void UpdateSourceFormatId(Guid photoId, int formatId)
		{
			Context.Current.DataStorage.SourcePhotosTable.UpdateSourceFormatId(photoId, formatId);
		}

		public static void RemoveSourceInfo(Guid photoId)
		{
			Context.Current.DataStorage.SourcePhotosTable.DeleteSourceInfo(photoId);
		}

		public static void UpdateDisplayHashCode(Photo photo, HashCode hashCode, DateTime lastWriteTime)
		{
			UserStorage.PhotosTable.UpdatePhotoHashCode(photo.PhotoId, hashCode, lastWriteTime);
		}

		public static void UpdateDisplayHashCode(Guid photoId, HashCode hashCode, DateTime lastWriteTime)
		{
			UserStorage.PhotosTable.UpdatePhotoHashCode(photoId, hashCode, lastWriteTime);
		}

		#endregion

		public static HashCode GetEditableFileHashCode(Photo photo, out DateTime lastWriteTime)
		{
			return UserStorage.EditablePhotosTable.GetPhotoHashCode(photo, out lastWriteTime);
		}

		public static int GetEditableFileImageFormat(Photo photo)
		{
			return UserStorage.EditablePhotosTable.GetPhotoImageFormat(photo);
		}

		public static int GetSourceImageFormat(Guid photoId)
		{
			return DataStorage.SourcePhotosTable.GetSourcePhotoFormatId(photoId);
		}

		/// <summary>
		/// The conflict hint is resolved and a source row added only when the photo has none yet.
		/// An existing row keeps its hint, and the stored format id is ignored.
		/// </summary>
		public static void AllocateSource(Photo photo)
		{
			int dummy;
			int conflictHint;

			if (!DataStorage.SourcePhotosTable.GetSourcePhotoInfo(photo.PhotoId, out dummy, out conflictHint))
			{
				conflictHint = ResolveSourceConflictHint(photo.Submission, photo.PhotoId, photo.Date);
				DataStorage.SourcePhotosTable.AddSourcePhotoInfo(photo.PhotoId, conflictHint);
			}
		}

		/// <summary>
		/// Returns one more than the highest hint among other photos in the matched submissions
		/// that have a source row and the same timestamp to the second, or 1 if there are none.
		/// Example: matching photos with hints 1 and 2 give 3.
		/// </summary>
		public static int ResolveSourceConflictHint(Submission submission, Guid photoId, DateTime photoDate)
		{
			ArrayList otherSubmissions = new ArrayList();

			// Submissions are gathered from every session event whose Name equals the given
			// submission's Name.
			foreach (Event evt in Context.Current.Session.Events)
			{
				if (evt.Name == submission.Name)
				{
					foreach (Submission psbm in evt.Submissions)
						otherSubmissions.Add(psbm);
				}
			}

			DateComparer comparer = new DateComparer(PhotoDateFormat);

			int conflictHint = 1;
			foreach (Submission psbm in otherSubmissions)
			{
				PhotoCollection photos = psbm.GetPhotos();

				foreach (Photo photo in photos)
				{
					int newHint;
					int dummy;

					// The photo itself is excluded by id, so re-resolving an already allocated
					// photo does not count its own hint.
					if (photo.PhotoId != photoId && comparer.AreEqual(photo.Date, photoDate) && DataStorage.SourcePhotosTable.GetSourcePhotoInfo(photo.PhotoId, out dummy, out newHint))
					{
						newHint += 1;
						if (newHint > conflictHint) conflictHint = newHint;
					}
				}
			}

			return conflictHint;
		}

		#region Source request related

		public static void RemoveSourceRequest(SourceRequest request)
		{
			UserStorage.SourceRequestsTable.RemoveRequest(request);
			DateTime hashCodeLastWriteTime;

			// The source row is removed along with the request only while no source hash is
			// recorded. Rows for sources that already have a hash are kept.
			if (DataStorage.SourcePhotosTable.GetSourcePhotoHashCode(request.PhotoId, out hashCodeLastWriteTime).IsEmpty)
				DataStorage.SourcePhotosTable.DeleteSourceInfo(request.PhotoId);
		}

		public static SourceRequestCollection GetSourceRequests(NeedManager needManager)
		{
			return UserStorage.SourceRequestsTable.GetRequests(needManager);
		}

		public static void UpdateSourceRequestState(SourceRequest request)
		{
			UserStorage.SourceRequestsTable.UpdateSourceRequestState(request);
		}

		public static void UpdateSourceRequestDate(SourceRequest request)
		{
			UserStorage.SourceRequestsTable.UpdateSourceRequestDate(request);
		}

		public static HashCode GetSourceHashCode(Photo photo, out DateTime lastWriteAccess)
		{
			return DataStorage.SourcePhotosTable.GetSourcePhotoHashCode(photo, out lastWriteAccess);
		}

		#endregion

		#region Editable Photo Helper

		public static bool GetLocallyShared(Photo photo)
		{
			return UserStorage.EditablePhotosTable.IsLocallyShared(photo);
		}

		public static Guid GetEditablePhotoId(EditableSubmission submission, string filePath)
		{
			return UserStorage.EditablePhotosTable.GetPhoto(submission, filePath);
		}

		public static Guid GetEditablePhotoId(EditableSubmission submission, HashCode hashCode)
		{
			return UserStorage.EditablePhotosTable.GetPhoto(submission, hashCode);
		}

		#endregion
    }

    /// <summary>
    /// Compares dates through a format string, so dates that format identically count as equal even
    /// if their ticks differ.
    /// </summary>
    internal class DateComparer : IComparer
    {
        private string formatString;

        public DateComparer(string formatString)
        {
            this.formatString = formatString;
        }

        public bool AreEqual(DateTime date1, DateTime date2)
        {
            // Both dates are formatted with the same pattern and the strings compared. With the
            // photo pattern, 10:15:30.2 and 10:15:30.9 are equal.
            return (date1.ToString(this.formatString) == date2.ToString(this.formatString));
        }

        public int Compare(object x, object y)
        {
            DateTime date1 = (DateTime)x;
            DateTime date2 = (DateTime)y;

            // Equality at the format's resolution wins first. Only dates that format differently
            // fall through to a full DateTime comparison. Both arguments must be boxed DateTime
            // values, or the casts throw.
            if (AreEqual(date1, date2))
                return 0;

            return DateTime.Compare(date1, date2);
        }
    }
}
