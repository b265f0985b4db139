/*
 * Represents one photo of a submission and loads most of its file data lazily. Each property that
 * needs file data passes its PhotoInformationParts flags to LoadInformation. LoadInformation loads
 * only the flags not yet in informationPartsLoaded and then adds them to it, so later reads return
 * cached values until Reload clears the set. Display information covers the display file path, its
 * availability and the license read from it. Source information covers the source path,
 * availability, hash, write time, validity, image format and download state.
 */
using System;
using System.Drawing;
using System.IO;
using Gardatra.Binary;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;
using Gardatra.Security.Licensing;
using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data
{
	public class Photo : IItemThumbnailProvider, IIded
	{
		#region Fields

		Guid photoId;
		Submission submission;
		DateTime date;
		HashCode displayHash;
		DateTime lastDisplayWriteTime = DateTime.MinValue;
		int conflictHint;
		IAuthor author;
		Event evnt;
		/// <summary>
		/// Flags of the information already loaded; Reload resets it so every part is read again on
		/// next access.
		/// </summary>
		PhotoInformationParts informationPartsLoaded = PhotoInformationParts.None;
		string displayFilePath;
		bool displayFileAvailable;
		ILicense license;

		string sourceFilePath;
		bool isLocallyShared;
		bool sourceFileAvailable;
		bool sourceFileReferenced;
		bool isSourceDownloading;
		HashCode sourceHash;
		DateTime lastSourceWriteTime;
		ImageFormat sourceImageFormat;
		bool sourceFileValid;

		#endregion Fields


		#region Construction

		internal Photo(Guid photoId, Submission submission, DateTime date, HashCode displayHash,
										DateTime lastDisplayWriteTime, int conflictHint)
		{
			this.photoId = photoId;
			this.submission = submission;
			this.date = date;
			this.displayHash = displayHash;
			this.lastDisplayWriteTime = lastDisplayWriteTime;
			
			this.conflictHint = conflictHint;
		}
		#endregion Construction
		
		
		#region Properties

		public ILicense License
		{
			get
			{
				LoadInformation(PhotoInformationParts.License);
				return license;
			}
		}
		
		
		public bool Visible
		{
			get
			{
				return submission.Visible;
			}
		}
		
		
		/// <summary>
		/// Event and Author are taken from the submission on first use and cached.
		/// </summary>
		public Event Event
		{
			get
			{
				if(evnt == null)
					evnt = submission.Event;

				return evnt;
			}
		}


		public IAuthor Author
		{
			get
			{
				if(author == null)
					author = submission.Author;

				return author;
			}
		}

		Guid Gardatra.Collections.IIded.Id
		{
			get
			{
				return PhotoId;
			}
		}


		public Guid PhotoId
		{
			get
			{
				return photoId;
			}
		}


		public Submission Submission
		{
			get
			{
				return submission;
			}
		}


		public DateTime Date
		{
			get
			{
				return date;
			}
		}


		public HashCode DisplayHash
		{
			get
			{
				// For the current user's photos an empty hash first triggers loading of the
				// display information.
				if (submission.Author.IsCurrentUser &&
					displayHash.IsEmpty)
				{
					LoadInformation(PhotoInformationParts.DisplayAvailable);
				}

				return displayHash;
			}
		}

		
		public DateTime LastDisplayWriteTime
		{
			get
			{
				return lastDisplayWriteTime;
			}
		}


		public int ConflictHint
		{
			get
			{
				return conflictHint;
			}
		}


		public string SourceFilePath
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source);
				return sourceFilePath;
			}
		}
		
		
		public bool IsLocallyShared
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source);
				return isLocallyShared;
			}
		}


		public bool IsSourceReferenced
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source);
				return sourceFileReferenced;
			}
		}


		public bool IsSourceAvailable
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source);
				return sourceFileAvailable;
			}
		}


		public bool IsSourceValid
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source | PhotoInformationParts.SourceValid);
				return sourceFileValid;
			}
		}


		public bool IsSourceDownloading
		{
			get
			{
				LoadInformation(PhotoInformationParts.SourceIsDownloading);
				return isSourceDownloading;
			}
		}


		public string DisplayFilePath
		{
			get
			{
				LoadInformation(PhotoInformationParts.DisplayFilePath);
				return displayFilePath;
			}
		}


		public bool IsDisplayAvailable
		{
			get
			{
				LoadInformation(PhotoInformationParts.DisplayAvailable);
				return displayFileAvailable;
			}
		}


		public HashCode SourceHash
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source);
				return sourceHash;
			}
		}
		
		
		public DateTime LastSourceWriteTime
		{
			get
			{
				LoadInformation(PhotoInformationParts.Source);
				return lastSourceWriteTime;
			}
		}


		public ImageFormat SourceImageFormat
		{
			get
			{
				LoadInformation(PhotoInformationParts.SourceImageFormat);
				return sourceImageFormat;
			}
		}


		/// <summary>
		/// A watermark is assumed when the display file's license document id hashes differently
		/// from GetEmptyHashCode for this photo. A missing license property or any failure gives
		/// false.
		/// </summary>
		public bool HasWatermark
		{
			get
			{
				if (!IsDisplayAvailable)
					return false;
				
				try
				{
					using (ImageStorage imageStorage = ImageStorage.FromFile(DisplayFilePath))
					{
						if (!imageStorage.ExifProperties.Contains(IfdPropertyTag.LicenseXmp))
							return false;

						ILicense displayLicense = LicenseHelper.FromXmp(((IfdProperty) imageStorage.ExifProperties[IfdPropertyTag.LicenseXmp]).Value as System.Xml.XmlDocument);
						HashCode displayLicenseDocumentHash = new HashCode(displayLicense.DocumentId);

						HashCode emptyWatermarkDocumentHash = GetEmptyHashCode(PhotoId);
				
						return displayLicenseDocumentHash != emptyWatermarkDocumentHash;
					}
				}
				catch
				{
					return false;
				}
			}
		}


		#endregion Properties


		#region Methods

		public Image GetThumbnail(ThumbnailContext context, bool forceReload)
		{
			return context.GetThumbnail(submission, this, forceReload);
		}


		public Image GetThumbnail(bool forceReload)
		{
			using(ThumbnailContext context = new ThumbnailContext())
				return GetThumbnail(context, forceReload);
		}
		

		/// <summary>
		/// Matches when the date, the editable file's hash and the editable file's image format id
		/// all agree with photoInfo.
		/// </summary>
		public bool IsSame(EditablePhotoInfo photoInfo)
		{
			DateTime lastWriteTime;
			
			return
				date == photoInfo.Date &&
				photoInfo.Hash == Helpers.PhotoHelper.GetEditableFileHashCode(this, out lastWriteTime) &&
				photoInfo.ImageFormat.FormatId == Helpers.PhotoHelper.GetEditableFileImageFormat(this);
		}


		public Controllers.ChangePhotoSourceController ChangeSource()
		{
			return new Controllers.ChangePhotoSourceController(this);
		}


		public void Reload()
		{
			informationPartsLoaded = PhotoInformationParts.None;
		}


		/// <summary>
		/// Hashes the photo id written as 32 hex digits without hyphens. The stream is rewound so
		/// the hash covers everything written.
		/// </summary>
		static HashCode GetEmptyHashCode(Guid photoId)
		{
			using(MemoryStream stream = new MemoryStream())
			{
				StreamWriter writer = new StreamWriter(stream);
				writer.Write(photoId.ToString("N"));
				writer.Flush();

				stream.Position = 0;

				return HashCode.FromStream(stream);
			}
		}


		void LoadInformation(PhotoInformationParts parts)
		{
			// Example: a request for Source and SourceValid after Source was loaded leaves only
			// SourceValid to load.
			PhotoInformationParts partsToLoad = parts & ~informationPartsLoaded;

			if ((partsToLoad & PhotoInformationParts.DisplayAvailable) != 0)
			{
				Helpers.PhotoHelper.GetDisplayInfo(this, out displayFilePath, out displayFileAvailable);
				// Loading display availability also marks the Display flags as loaded.
				parts |= PhotoInformationParts.Display;
			}
			
			if ((partsToLoad & PhotoInformationParts.DisplayFilePath) != 0)
				displayFilePath = Helpers.PhotoHelper.GetDisplayFilePath(this);

			if ((partsToLoad & PhotoInformationParts.License) != 0)
			{
				// The license is read from the display file, so display availability is fetched
				// first unless this call already covers it.
				if ((parts & PhotoInformationParts.DisplayAvailable) == 0)
				{
					Helpers.PhotoHelper.GetDisplayInfo(this, out displayFilePath, out displayFileAvailable);
					parts |= PhotoInformationParts.Display;
				}

				// Cleared first so a missing property or a failed read leaves no license.
				this.license = null;

				if (displayFileAvailable)
				{
					try
					{
						using (ImageStorage imageStorage = ImageStorage.FromFile(displayFilePath))
						{
							ExifProperty licenseProperty = imageStorage.ExifProperties[IfdPropertyTag.LicenseXmp];

							if (licenseProperty != null)
								this.license = LicenseHelper.FromXmp(((IfdProperty) licenseProperty).Value as System.Xml.XmlDocument);
						}
					}
					catch
					{
					}
				}
			}
			
			if ((partsToLoad & PhotoInformationParts.Source) != 0)
			{
				Helpers.PhotoHelper.GetSourceInfo(this, out sourceFilePath, out sourceFileReferenced, out sourceFileAvailable);
				sourceHash = default(HashCode);

				// For the current user's photos the hash comes from the editable file; any other
				// case, or an empty result, falls back to the source hash.
				if (Author.IsCurrentUser)
				{
					sourceHash = Helpers.PhotoHelper.GetEditableFileHashCode(this, out lastSourceWriteTime);
					isLocallyShared = Helpers.PhotoHelper.GetLocallyShared(this);
				}

				if (sourceHash.IsEmpty)
					sourceHash = Helpers.PhotoHelper.GetSourceHashCode(this, out lastSourceWriteTime);

				EditableSubmission editableSubmission = submission as EditableSubmission;

				// A missing source file marks the whole editable submission as lacking source
				// files.
				if (!sourceFileAvailable && editableSubmission != null && editableSubmission.SourceFilesAvailable)
					Helpers.SubmissionHelper.SetSourceFilesNotAvailable(editableSubmission);
			}
			
			// This block relies on the Source block above having filled the path, availability,
			// hash and write time. IsSourceValid requests both parts for that reason.
			if ((partsToLoad & PhotoInformationParts.SourceValid) != 0)
			{
				try
				{
					if (sourceFileAvailable)
					{
						FileInfo sourceFileInfo = new FileInfo(sourceFilePath);
						DateTime lastWriteTimeUtc = sourceFileInfo.LastWriteTimeUtc;

						// A valid write time equal to the recorded one is trusted without hashing;
						// otherwise the file is hashed and compared with sourceHash.
						if (Gardatra.TimeUtility.IsValidFileTime(lastWriteTimeUtc) &&
							lastWriteTimeUtc == lastSourceWriteTime)
						{
							sourceFileValid = true;
						}
						else
						{
							HashCode photoHash = HashCode.FromFile(sourceFilePath);
							sourceFileValid = photoHash == sourceHash;
						}
					}
					else
					{
						sourceFileValid = false;
					}
				}
				catch
				{}
			}

			if ((partsToLoad & PhotoInformationParts.SourceImageFormat) != 0)
			{
				int imageFormatId;

				// Locally shared photos of an editable submission take their format from the
				// editable file; others look it up by photo id.
				if (submission is EditableSubmission && Helpers.PhotoHelper.GetLocallyShared(this))
					imageFormatId = Helpers.PhotoHelper.GetEditableFileImageFormat(this);
				else
					imageFormatId = Helpers.PhotoHelper.GetSourceImageFormat(photoId);

				sourceImageFormat = ImageFormat.FromFormatId(imageFormatId);
			}

			if ((partsToLoad & PhotoInformationParts.SourceIsDownloading) != 0)
			{
				SourceRequest sourceRequest = Context.Current.Session.Needs.SourceRequests[photoId];
				// Downloading means a source request exists and has not finished. The result stays
				// cached until Reload.
				isSourceDownloading = sourceRequest != null && sourceRequest.Downloaded == false;
			}

			// Marks the requested parts, plus any added above, as loaded. An exception outside the
			// guarded blocks skips this, so those parts are retried next time.
			informationPartsLoaded |= parts;
		}


		internal void SetLastDisplayWriteTime(DateTime time)
		{
			lastDisplayWriteTime = time;
		}


		internal void SetDisplayHashCode(HashCode hashCode)
		{
			this.displayHash = hashCode;
		}
		
		/// <summary>
		/// Registers with the session that this photo's source is needed, passing the print flag
		/// through.
		/// </summary>
		public void Need(bool print)
		{
			Context.Current.Session.Needs.SetSourceNeeded(this, print);
		}
		#endregion Methods
	}
}
