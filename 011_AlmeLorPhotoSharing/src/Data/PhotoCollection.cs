/*
 * A photo collection keyed by photo id that can also produce a copy sorted by date.
 */
using System;
using System.Collections;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class PhotoCollection : IdedCollectionBase, IItemThumbnailProviderCollection
	{
		internal PhotoCollection()
		{}
		
		/// <summary>
		/// Each element is cast to Photo, so any other element type throws.
		/// </summary>
		public PhotoCollection(ICollection collection)
		{
			foreach(Photo photo in collection)
				InnerList.Add(photo);
		}

		internal void Add(Photo photo)
		{
			InnerList.Add(photo);
		}


		internal void AddRange(PhotoCollection photos)
		{
			foreach(Photo photo in photos)
				InnerList.Add(photo);
		}


		public Photo this[Guid id]
		{
			get
			{
				return (Photo) InnerList[id];
			}
		}


		/// <summary>
		/// Sorts a copy, leaving this collection's order unchanged.
		/// </summary>
		internal SortedPhotoCollection SortByDate(bool sortAscending)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList(InnerList);
			list.Sort(new DateComparer(sortAscending));

			return new SortedPhotoCollection(list);
		}


		class DateComparer : System.Collections.IComparer
		{
			int sortAscendingFactor;

			public DateComparer(bool sortAscending)
			{
				if (sortAscending)
					sortAscendingFactor = 1;
				else
					sortAscendingFactor = -1;
			}
			public int Compare(object x, object y)
			{
				Photo photo1 = (Photo)x;
				Photo photo2 = (Photo)y;

				// With descending order the factor is -1, so a later date comes first. Photos with
				// equal dates are ordered by id, reversed the same way, which gives a fixed order.
				int result = sortAscendingFactor * DateTime.Compare(photo1.Date, photo2.Date);

				if (result == 0)
					result = sortAscendingFactor * Gardatra.GuidUtility.Compare(photo1.PhotoId, photo2.PhotoId);

				return result;
			}
		}
	}
}
