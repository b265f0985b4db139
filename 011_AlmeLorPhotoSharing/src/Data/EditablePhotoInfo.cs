/*
 * Holds one local image file being prepared for sharing: its path, date, rotation, selection state
 * and lazily computed hashes and format. The constructor opens the image once to read its rotation
 * and date. For raw images it may point the used file at a JPEG beside it that does not exist yet,
 * and it deselects the photo when a JPEG sibling already exists. Members marked internal carry
 * display-file and modification state that other code sets. The fields hold the values behind
 * those members.
 */
using System;
using System.IO;

using Gardatra.Collections;
using Gardatra.Binary;

using Gardatra.Drawing;

using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data
{
	public class EditablePhotoInfo : IPhotoInfo, IIded
	{
		private string fileName;
		/// <summary>
		/// Starts as the source path and changes only in the raw-image branch of the constructor.
		/// </summary>
		private string usedFileName;
		private DateTime date;
		private ImageRotation rotation;
		private ImageRotation nativeRotation;
		private bool useNativeRotation;
		private System.Guid photoId;
		private ImageFormat imageFormat = null;
		private ImageRotation compensationRotation = ImageRotation.None;

		private HashCode hash;
		private DateTime lastWriteTime;
		private HashCode usedHash;

		private bool modified;

		private HashCode displayHash;
		private string displayFileName;
		private DateTime lastDisplayWriteTime;

		private bool selected = true;

		public EditablePhotoInfo(string fileName, bool useNativeRotation, bool useJpegIfPresent, bool generateJpegFromRaw)
		{
			this.fileName = fileName;
			this.usedFileName = fileName;
			this.photoId = Guid.Empty;

			FileInfo info = new FileInfo(fileName);
			lastWriteTime = info.LastWriteTimeUtc;

			using (ImageStorage storage = ImageStorage.FromFile(fileName))
			{
				// The opposite of the stored orientation is kept as the native rotation; the
				// initial rotation is that value only when useNativeRotation is true, else None,
				// the same choice DefaultRotation makes.
				nativeRotation = ImageRotation.FromStorage(storage).Opposite;
				this.useNativeRotation = useNativeRotation;
				if (useNativeRotation)
					rotation = nativeRotation;
				else
					rotation = ImageRotation.None;

				try
				{
					// Any failure to read the date falls back to local current time, so Date
					// always has a value, unlike lastWriteTime, which is UTC.
					date = ImageUtility.GetImageDate(storage);
				}
				catch
				{
					date = DateTime.Now;
				}

				if (storage is DigitalNegativeImageStorage)
				{
					if (generateJpegFromRaw)
					{
						// For a raw file such as dir/img.raw this is dir/img with the JPEG default
						// extension.
						string jpgFileName = Path.ChangeExtension(fileName, ImageFormat.Jpeg.DefaultExtension);
						if (!File.Exists(jpgFileName))
						{
							// The used file switches to the JPEG path only while no file exists
							// there; an existing file keeps the raw source as the used file.
							usedFileName = jpgFileName;
						}
					}

					// Any supported JPEG extension found beside the raw file makes the photo start
					// unselected.
					if (useJpegIfPresent)
					{
						foreach (string extension in ImageFormat.Jpeg.SupportedExtensions)
						{
							if (File.Exists(Path.ChangeExtension(fileName, extension)))
							{
								selected = false;
								break;
							}
						}
					}
				}
			}
		}

		public string FilePath
		{
			get { return fileName; }
		}

		public DateTime Date
		{
			get { return date; }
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

		public ImageRotation NativeRotation
		{
			get { return nativeRotation; }
		}

		public ImageRotation DefaultRotation
		{
			get
			{
				if (useNativeRotation)
					return nativeRotation;
				else
					return ImageRotation.None;
			}
		}

		public System.Guid PhotoId
		{
			get { return photoId; }
			set { photoId = value; }
		}

		public ImageFormat ImageFormat
		{
			get
			{
				// Read from the file on first use and cached afterwards.
				if (imageFormat == null)
					imageFormat = ImageFormat.FromFile(fileName);

				return imageFormat;
			}
		}

		public DateTime LastDisplayWriteTime
		{
			get { return lastDisplayWriteTime; }
			set { lastDisplayWriteTime = value; }
		}

		public DateTime LastWriteTime
		{
			get { return lastWriteTime; }
			set { lastWriteTime = value; }
		}

		public ImageStorage GetImageStorage()
		{
			return ImageStorage.FromFile(fileName);
		}

		internal HashCode Hash
		{
			get
			{
				// Hashed from the file on first read, then cached, so later changes to the file
				// are not reflected.
				if (hash == HashCode.Empty)
					hash = HashCode.FromFile(fileName);

				return hash;
			}
		}

		internal HashCode UsedHash
		{
			get
			{
				// Stays Empty while the used file does not exist, and every read checks again
				// until it appears.
				if (usedHash == HashCode.Empty)
				{
					if (File.Exists(usedFileName))
						usedHash = HashCode.FromFile(usedFileName);
				}

				return usedHash;
			}
		}

		/// <summary>
		/// Guid.Empty until PhotoId is assigned.
		/// </summary>
		System.Guid IIded.Id
		{
			get { return PhotoId; }
		}

		internal ImageRotation CompensationRotation
		{
			get { return compensationRotation; }
			set { compensationRotation = value; }
		}

		internal HashCode DisplayHash
		{
			get { return displayHash; }
			set { displayHash = value; }
		}

		internal string DisplayFilePath
		{
			get { return displayFileName; }
			set { displayFileName = value; }
		}

		internal string UsedFilePath
		{
			get { return usedFileName; }
		}

		internal bool Modified
		{
			get { return modified; }
			set { modified = value; }
		}

		internal ImageStorage GetUsedImageStorage()
		{
			return ImageStorage.FromFile(usedFileName);
		}

		internal ImageFormat UsedImageFormat
		{
			get
			{
				// The paths differ only in the raw-to-JPEG case, so the JPEG format is reported
				// without reading the used file.
				if (usedFileName != fileName)
					return ImageFormat.Jpeg;

				return this.ImageFormat;
			}
		}
	}
}
