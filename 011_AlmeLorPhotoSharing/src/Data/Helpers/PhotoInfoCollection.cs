/*
 * Typed list of IPhotoInfo entries built on CollectionBase. Entries go straight into InnerList,
 * and OnValidate only guards the IList calls inherited from CollectionBase. Sort returns a new
 * collection ordered by Date, ascending or descending, and leaves the original order untouched.
 */
using System;
using System.Collections;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Collection of <see cref="IPhotoInfo"/>.
	/// </summary>
	internal class PhotoInfoCollection : CollectionBase
	{
		#region Constructors

		/// <summary>
		/// Each source item is cast to IPhotoInfo by the foreach, so an item of another type throws
		/// InvalidCastException.
		/// </summary>
		public PhotoInfoCollection(ICollection source)
		{
			foreach (IPhotoInfo info in source)
				InnerList.Add(info);
		}

		public PhotoInfoCollection()
		{
		}

		#endregion

		#region Operations

		public void Add(IPhotoInfo photoInfo)
		{
			InnerList.Add(photoInfo);
		}

		public void Remove(IPhotoInfo photoInfo)
		{
			InnerList.Remove(photoInfo);
		}

		public IPhotoInfo this[int index]
		{
			get
			{
				return (IPhotoInfo)InnerList[index];
			}
		}

		public bool Contains(IPhotoInfo photoInfo)
		{
			return InnerList.Contains(photoInfo);
		}

		public int IndexOf(IPhotoInfo photoInfo)
		{
			return InnerList.IndexOf(photoInfo);
		}

		protected override void OnValidate(object value)
		{
			// CollectionBase calls this for inserts and sets made through its IList interface. The
			// typed Add here writes to InnerList directly and is not routed through it.
			if (!(value is IPhotoInfo)) throw new ArgumentException();
		}

		#endregion

		#region Sort

		#region PhotoInfoComparer

		private class PhotoInfoComparer : IComparer
		{
			private int ascendingFactor;

			public PhotoInfoComparer(bool ascending)
			{
				if (ascending) this.ascendingFactor = 1;
				else this.ascendingFactor = -1;
			}

			public int Compare(object x, object y)
			{
				PhotoInfo pi1 = x as PhotoInfo;
				PhotoInfo pi2 = y as PhotoInfo;

				// Entries that are not PhotoInfo, such as other IPhotoInfo implementations,
				// compare equal to everything, so their position after sorting is unspecified.
				if (pi1 == null || pi2 == null)
					return 0;

				// A factor of -1 reverses the sign of DateTime.Compare, giving newest-first order.
				return ascendingFactor * DateTime.Compare(pi1.Date, pi2.Date);
			}
		}

		#endregion

		public PhotoInfoCollection Sort(bool ascending)
		{
			PhotoInfoCollection sorted = new PhotoInfoCollection(this);
			// ArrayList.Sort is not stable, so entries with equal dates may come out in any order.
			sorted.InnerList.Sort(new PhotoInfoComparer(ascending));
			return sorted;
		}

		#endregion
	}
}
