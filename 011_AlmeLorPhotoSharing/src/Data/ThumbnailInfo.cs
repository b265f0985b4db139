/*
 * Pairs a photo id with a stream holding that photo's thumbnail bytes; the Id seen by ided
 * collections is the photo id.
 */
using System;
using System.IO;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	internal class ThumbnailInfo : IIded
	{
		public ThumbnailInfo(Guid photoId, Stream thumbnailStream)
		{
			this.photoId = photoId;
			this.thumbnailStream = thumbnailStream;
		}

		public Guid PhotoId
		{
			get { return this.photoId; }
		}

		public Stream ThumbnailStream
		{
			get { return this.thumbnailStream; }
		}
		
		Guid IIded.Id
		{
			get { return this.PhotoId; }
		}

		private Guid photoId;
		private Stream thumbnailStream;
	}
}
