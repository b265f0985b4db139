/*
 * Read-only list of EditablePhotoInfo objects in insertion order, with two cached summaries: the
 * distinct folders of the photos and the date range they span. The internal Add, Remove and Clear
 * methods change the list and then drop both caches so they are rebuilt on the next read.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;

using Gardatra;

namespace AlmeLor.PhotoSharing.Data
{
	public class EditablePhotoInfoCollection : ReadOnlyCollectionBase
	{
		TimeRange timeRange = TimeRange.Empty;

		string[] folders;

		internal EditablePhotoInfoCollection()
		{
		}

		public EditablePhotoInfo this[int index]
		{
			get { return (EditablePhotoInfo)InnerList[index]; }
		}

		public int IndexOf(EditablePhotoInfo photoInfo)
		{
			return InnerList.IndexOf(photoInfo);
		}

		public bool Contains(EditablePhotoInfo photoInfo)
		{
			return InnerList.Contains(photoInfo);
		}

		public void CopyTo(EditablePhotoInfo[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}

		public string[] Folders
		{
			get
			{
				// Folder names are lowercased and kept once each, in order of first appearance;
				// for example, C:\A\x.jpg and c:\a\y.jpg give one entry.
				if (folders == null)
				{
					// Hier kann kein sortiertes Dictionary verwendent werden,
					// da sonst der Index des PhotoInfos in der Collection verfälscht wird.
					StringCollection list = new StringCollection();
					foreach (EditablePhotoInfo photo in this)
					{
						string folder = Path.GetDirectoryName(photo.FilePath).ToLower();
						if (!list.Contains(folder))
						{
							list.Add(folder);
						}
					}

					folders = new string[list.Count];
					list.CopyTo(folders, 0);
				}

				return folders;
			}
		}

		/// <summary>
		/// From the earliest to the latest photo date; cached like Folders.
		/// </summary>
		public TimeRange TimeRange
		{
			get
			{
				// An empty collection yields the range from DateTime.MaxValue to
				// DateTime.MinValue.
				if (timeRange == TimeRange.Empty)
				{
					DateTime minTime = DateTime.MaxValue;
					DateTime maxTime = DateTime.MinValue;
					foreach (EditablePhotoInfo photo in this)
					{
						if (photo.Date < minTime) minTime = photo.Date;
						if (photo.Date > maxTime) maxTime = photo.Date;
					}
					timeRange = new TimeRange(minTime, maxTime);
				}

				return timeRange;
			}
		}

		internal void Add(EditablePhotoInfo photo)
		{
			InnerList.Add(photo);

			Reset();
		}

		internal void Remove(EditablePhotoInfo photoInfo)
		{
			InnerList.Remove(photoInfo);

			Reset();
		}

		internal void Clear()
		{
			InnerList.Clear();

			Reset();
		}

		/// <summary>
		/// Every mutating method calls this, so neither cache can outlive a change to the list.
		/// </summary>
		private void Reset()
		{
			timeRange = TimeRange.Empty;
			folders = null;
		}
	}
}
