/*
 * Converts the source-file record of one photo while a database is converted, using the photo's
 * UniqueName entry from the converter. An entry with an overrule path is treated as a locally
 * shared file and recorded as an EditedPhotoInfo. Otherwise, a matching downloaded file is checked
 * by hash and renamed to the source naming scheme, and the result is recorded as an
 * UpdatedPhotoInfo. The caller-supplied lists collect these results. The shared sourceFiles map
 * loses each entry a photo claims, so later converters cannot reuse it. Each branch writes one
 * element to the synchronizer's conversion log, always closed in a finally.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Xml;

	using Gardatra.Binary;
	using Gardatra.Collections;
	using Gardatra.Drawing;
	using Gardatra.IO;

	/// <summary>
	/// Conversion logic for EditablePhoto/SourcePhoto table conversion.
	/// </summary>
	internal class SourceConverter
	{
		public Synchronizer synchronizer;

		private DatabaseConverter converter;
		private Submission submission;
		private IPhotoInfo photoInfo;
		/// <summary>
		/// Filled here with EditedPhotoInfo entries; the list is owned by the caller.
		/// </summary>
		private ArrayList editablePhotos;
		private ArrayList updatedSourcePhotos;
		/// <summary>
		/// Maps a safe short file name to the extension of a downloaded file still awaiting a
		/// photo.
		/// </summary>
		private NameValueCollection sourceFiles;

		private Context context;

		#region Constructor

		public SourceConverter(Synchronizer synchronizer, Submission submission, IPhotoInfo photoInfo, NameValueCollection sourceFiles, ArrayList editablePhotos, ArrayList updatePhotos)
		{
			this.synchronizer = synchronizer;

			this.converter = this.synchronizer.Converter;
			this.submission = submission;
			this.photoInfo = photoInfo;
			this.editablePhotos = editablePhotos;
			this.updatedSourcePhotos = updatePhotos;
			this.sourceFiles = sourceFiles;

			this.context = Context.Current;
		}

		#endregion

		#region Conversion methods

		public void Convert()
		{
			UniqueName uniqueName = this.converter.GetUniqueName(DatabaseConverter.DownloadId, photoInfo.PhotoId);

			if (uniqueName == null)
				return;

			// A non-empty overrule takes precedence. The downloaded-file branch runs only while
			// unclaimed files remain, and a photo without a UniqueName entry is skipped.
			if (uniqueName.Overrule != null && uniqueName.Overrule.Length > 0)
				ConvertLocallyShared(uniqueName);
			else if (this.sourceFiles.Count > 0)
				ConvertDownloadedSource(uniqueName);
		}

		private void ConvertLocallyShared(UniqueName sourceUniqueName)
		{
			synchronizer.ConvertLogBeginElement("sharedsource");

			try
			{
				if (this.submission is EditableSubmission)
				{
					EditableSubmission editableSubmission = this.submission as EditableSubmission;

					// The submission is marked locally shared before any file checks, so this
					// happens even if a later step throws.
					if (!editableSubmission.IsLocallyShared)
						editableSubmission.SetLocallyShared(true);
				}

				string file = sourceUniqueName.Overrule;
				HashCode hashCode = sourceUniqueName.HashCode;
				DateTime lastWriteTime = DateTime.MinValue;
				// The format is guessed from the extension first and taken from the file contents
				// only when the extension is unknown and the file exists.
				ImageFormat format = ImageFormat.FromExtension(Path.GetExtension(file));

				synchronizer.ConvertLogAttribute("file", file);

				try
				{
					FileInfo info = new FileInfo(file);
					synchronizer.ConvertLogAttribute("exists", XmlConvert.ToString(info.Exists));
					
					if (info.Exists)
					{
						// The stored hash is used when present; only an empty one triggers hashing
						// the file.
						if (hashCode == HashCode.Empty)
						{
							hashCode = HashCode.FromFile(file);
							synchronizer.ConvertLogAttribute("hash", "fromfile");
						}

						lastWriteTime = info.LastWriteTimeUtc;
						if (format == ImageFormat.Unknown) format = ImageFormat.FromFile(file);
					}
				}
				finally
				{
					// The entry is added even if reading the file info or hashing throws. In that
					// case it carries the values gathered so far, such as MinValue for a missing
					// write time, and the exception then reaches the outer catch.
					editablePhotos.Add(new EditedPhotoInfo(photoInfo, file, hashCode, lastWriteTime, format));
				}

				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(true));
			}
			catch
			{
				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(false));
				throw;
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}

		/// <summary>
		/// Wraps ResolveSourceConflictHint so it can be passed to Context.Invoke together with its
		/// arguments. The boxed result is cast back to int.
		/// </summary>
		delegate int ResolveSourceConflictHintDelegate(Submission submission, Guid photoId, DateTime date);

		private void ConvertDownloadedSource(UniqueName sourceUniqueName)
		{
			string shortFile = Gardatra.IO.File.GetSafeFileName(sourceUniqueName.Name, "Unknown");
			string extension = this.sourceFiles[shortFile];

			// A name not in the map means no downloaded file waits for this photo, or another
			// photo already claimed it. Nothing is logged then.
			if (extension == null)
				return;

			synchronizer.ConvertLogBeginElement("downloadedsource");

			try
			{
				synchronizer.ConvertLogAttribute("uniquename", shortFile);

				string downloadedFile = Path.Combine(context.Settings.SourceDownloadPath, shortFile + extension);
				HashCode hashCode = HashCode.FromFile(downloadedFile);
				synchronizer.ConvertLogAttribute("valid", XmlConvert.ToString(hashCode == sourceUniqueName.HashCode));

				// On a hash mismatch the method returns before removing the map entry, so the file
				// stays where it is and remains unclaimed.
				if (hashCode != sourceUniqueName.HashCode)
					return;

				// The entry is removed only after the hash matched, claiming the file for this
				// photo.
				sourceFiles.Remove(shortFile);

				int conflictHint = (int)context.Invoke(new ResolveSourceConflictHintDelegate(PhotoHelper.ResolveSourceConflictHint), submission, photoInfo.PhotoId, photoInfo.Date);
				StringBuilder builder = new StringBuilder(context.Settings.SourceDownloadPath, PathUtility.MaximumPathLength);
				builder.Append(Path.DirectorySeparatorChar);
				PhotoHelper.BuildSourceFileName(builder, extension, conflictHint, this.submission, this.photoInfo.Date);
				string newFile = builder.ToString();

				synchronizer.ConvertLogAttribute("source", Path.GetFileName(downloadedFile));
				synchronizer.ConvertLogAttribute("target", Path.GetFileName(newFile));

				// The names are compared case-insensitively, so a file already carrying its target
				// name is not moved onto itself. A move onto an existing different file throws,
				// which is logged as a failure and rethrown.
				if (string.Compare(downloadedFile, newFile, true, CultureInfo.InvariantCulture) != 0)
					System.IO.File.Move(downloadedFile, newFile);

				// Format and write time are read from the file at its new location.
				ImageFormat format = ImageFormat.FromFile(newFile);
				DateTime lastWriteTime = new FileInfo(newFile).LastWriteTimeUtc;

				this.updatedSourcePhotos.Add(new UpdatedPhotoInfo(this.photoInfo, hashCode, lastWriteTime, format, conflictHint));

				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(true));
			}
			catch
			{
				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(false));
				throw;
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}

		#endregion
	}
}
