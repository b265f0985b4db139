/*
 * Bundles a photo with values captured together: its hash code, last write time and image format,
 * plus an integer hint. All are set once in the constructor and exposed read-only, so the set
 * cannot drift apart after creation.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers {
	using System;

	using Gardatra.Binary;
	using Gardatra.Collections;
	using Gardatra.Drawing;

	internal class UpdatedPhotoInfo {
		#region Fields

		private IPhotoInfo photoInfo;
		private HashCode hashCode;
		private DateTime lastWriteTime;
		private ImageFormat format;
		/// <summary>
		/// Stored as given; nothing in this class checks or interprets its range.
		/// </summary>
		private int sourceConflictHint;

		#endregion

		#region Constructors

		/// <summary>
		/// No argument is validated, so a null photoInfo is kept and returned as is.
		/// </summary>
		public UpdatedPhotoInfo(IPhotoInfo photoInfo, HashCode hashCode, DateTime lastWriteTime, ImageFormat format, int sourceConflictHint) {
			this.photoInfo = photoInfo;
			this.hashCode = hashCode;
			this.lastWriteTime = lastWriteTime;
			this.format = format;
			this.sourceConflictHint = sourceConflictHint;
		}

		#endregion

		#region Properties

		public IPhotoInfo PhotoInfo {
			get { return photoInfo; }
		}

		public HashCode HashCode {
			get { return hashCode; }
		}

		public DateTime LastWriteTime {
			get { return lastWriteTime; }
		}

		public ImageFormat Format {
			get { return format; }
		}

		public int SourceConflictHint {
			get { return sourceConflictHint; }
		}

		#endregion
	}
}
