/*
 * Read-only collection of ThumbnailInfo items indexed by photo id, filled only through the
 * internal Add and AddRange; AddRange appends each item of the other collection in order.
 */
using System;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	internal class ThumbnailInfoCollection : IdedReadOnlyCollectionBase
	{
		public ThumbnailInfoCollection()
		{
		}

		internal void Add(ThumbnailInfo thumbnailInfo)
		{
			this.InnerList.Add(thumbnailInfo);
		}

		internal void AddRange(ThumbnailInfoCollection thumbnailInfoCollection)
		{
			foreach (ThumbnailInfo thumbnailInfo in thumbnailInfoCollection)
			{
				this.Add(thumbnailInfo);
			}
		}

		public ThumbnailInfo this[Guid id]
		{
			get { return (ThumbnailInfo)this.InnerList[id]; }
		}
	}
}
