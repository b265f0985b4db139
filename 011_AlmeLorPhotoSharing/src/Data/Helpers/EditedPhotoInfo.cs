/*
 * An immutable record of an edited photo: the photo info it belongs to, the file path, a hash, the
 * last write time and the image format. Every value is set once in the constructor without checks
 * and exposed through read-only properties.
 */
#region Using directives

using System;
using Gardatra.Drawing;
using Gardatra.Binary;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for EditedPhotoInfo.
	/// </summary>
	internal class EditedPhotoInfo
	{
		private IPhotoInfo photoInfo;
		private string path;
		private HashCode hashCode;
		private DateTime lastWriteTime;
		private ImageFormat format;

		public EditedPhotoInfo(IPhotoInfo photoInfo, string path, HashCode hashCode, DateTime lastWriteTime, ImageFormat format)
		{
			this.photoInfo = photoInfo;
			this.path = path;
			this.hashCode = hashCode;
			this.lastWriteTime = lastWriteTime;
			this.format = format;
		}

		public IPhotoInfo PhotoInfo
		{
			get { return this.photoInfo; }
		}

		public string Path
		{
			get { return this.path; }
		}

		public HashCode HashCode
		{
			get { return this.hashCode; }
		}

		public DateTime LastWriteTime
		{
			get { return this.lastWriteTime; }
		}

		public ImageFormat Format
		{
			get { return this.format; }
		}
	}
}
