/*
 * Holds photo descriptions, each a photo identifier with a date, in an ordered list typed to
 * PhotoDescription. The list's constructor is internal, so only this assembly creates one, and
 * every method passes straight to InnerList.
 */
using System;
using System.Collections;

using Gardatra.Net;

namespace Gardatra.AlmeLor.P2P
{
	public class PhotoDescription
	{
		private Guid photoId;
		private DateTime date;

		public Guid PhotoId
		{
			get { return this.photoId; }
			set { this.photoId = value; }
		}
		public DateTime Date
		{
			get { return this.date; }
			set { this.date = value; }
		}
	}

	public class PhotoDescriptionCollection : CollectionBase
	{
		/// <summary>
		/// Internal only!
		/// </summary>
		internal PhotoDescriptionCollection()
		{ }

		public void Add(PhotoDescription photo)
		{
			InnerList.Add(photo);
		}
		public void Remove(PhotoDescription photo)
		{
			InnerList.Remove(photo);
		}
		public void Insert(int index, PhotoDescription photo)
		{
			InnerList.Insert(index, photo);
		}
		public int IndexOf(PhotoDescription photo)
		{
			return InnerList.IndexOf(photo);
		}
		/// <summary>
		/// Contains, IndexOf and Remove match by reference, since PhotoDescription does not
		/// override Equals; Remove does nothing if the item is absent.
		/// </summary>
		public bool Contains(PhotoDescription photo)
		{
			return InnerList.Contains(photo);
		}
		public void CopyTo(PhotoDescription[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}
		public PhotoDescription this [int index]
		{
			get { return (PhotoDescription)InnerList[index]; }
			set { InnerList[index] = value; }
		}
	}
}
