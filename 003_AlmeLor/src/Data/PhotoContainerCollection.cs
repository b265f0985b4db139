/*
 * Collection of photo containers (events and submissions) keyed by Guid, with aggregate queries
 * over visibility, load and seen state, photo counts and authors. Aggregates walk every container
 * on each read and nothing is cached. Sorting works on a copy ordered by PhotoContainerComparer,
 * and AddAuthors lets groups such as EventGroup collect distinct authors.
 */
using System;
using System.Collections;
using Gardatra;
using Gardatra.Collections;
using AlmeLor;
using AlmeLor.PhotoSharing.Data;
using SubmissionLoadState = AlmeLor.PhotoSharing.Data.LoadState;

namespace AlmeLor.Data
{

	public class PhotoContainerCollection : IdedCollectionBase, IItemThumbnailProviderCollection, IInternalPhotoContainerGroup
	{
		#region Constructors

		public PhotoContainerCollection()
		{
		}

		public PhotoContainerCollection(ICollection collection)
		{
			foreach (IPhotoContainer photoCollection in collection)
				base.InnerList.Add(photoCollection);
		}

		#endregion



		#region Public Properties

		public IPhotoContainer this[Guid id]
			{get{return (IPhotoContainer)base.InnerList[id];}}

		/// <summary>
		/// True if any container is visible; an empty collection is not visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				foreach (IPhotoContainer photoContainer in this)
					if (photoContainer.Visible)
						return true;
				return false;
			}
		}

		public bool Loaded
		{
			get
			{
				// True if any container has any bit set inside LoadStateMask.
				foreach (IPhotoContainer eventContainer in this)
					if ((eventContainer.LoadState & SubmissionLoadState.LoadStateMask) != 0)
						return true;
				return false;
			}
		}

		public bool Seen
		{
			get
			{
				// True only if every container is seen; an empty collection counts as seen.
				foreach (IPhotoContainer photoContainer in this)
					if (!photoContainer.Seen)
						return false;
				return true;
			}
		}

		public bool MarkableAsSeen
		{
			get
			{
				// True when some submission, alone or inside an event, is by another user, fully
				// loaded and unseen; null submissions in an event are skipped.
				foreach (IPhotoContainer container in this)
				{
					Submission submission = container as Submission;
					Event ev = container as Event;

					if (submission != null)
					{
						if (!submission.Author.IsCurrentUser && SubmissionLoadState.Loaded == (submission.LoadState & SubmissionLoadState.LoadStateMask) && !submission.Seen)
							return true;
					}
					else if (ev != null)
					{
						foreach (Submission s in ev.Submissions)
							if (s != null && !s.Author.IsCurrentUser && SubmissionLoadState.Loaded == (s.LoadState & SubmissionLoadState.LoadStateMask) && !s.Seen)
								return true;
					}
				}
				return false;
			}
		}


		public int PhotoCount
		{
			get
			{
				int count = 0;
				foreach (IPhotoContainer container in this)
					count += container.PhotoCount;
				return count;
			}
		}

		public int EventCount
		{
			// Counts every container, whether event or submission.
			get{return Count;}
		}

		#endregion



		#region Public Methods

		public void CopyTo(IPhotoContainer[] array, int index)
			{((ICollection)this).CopyTo(array, index);}

		// Adds the specified event to the collection
		public void Add(IPhotoContainer photoContainer)
			{this.InnerList.Add(photoContainer);}

		// Adds the specified submissions to the collection
		public void AddRange(PhotoContainerCollection collection)
		{
			// Neither Add nor AddRange checks for duplicates.
			foreach (IPhotoContainer photoContainer in collection)
				this.InnerList.Add(photoContainer);
		}

		public void Remove(IPhotoContainer photoContainer)
			{InnerList.Remove(photoContainer);}

		// Checks to see if the specified event already exists in
		// the collection
		public bool Contains(IPhotoContainer photoContainer)
			{return this.InnerList.Contains(photoContainer);}

		// Checks to see if the submission or the event of the specified
		// photo already exists in the collection
		public bool Contains(Photo photo)
		{
			// A photo counts if either its submission or its event is in the collection.
			return this.Contains(photo.Submission) || this.Contains(photo.Event);
		}

		public VisibilitySummary GetPhotoContainerSummary()
		{
			int visibleCount = 0;
			foreach (IPhotoContainer photoCollection in this)
				if (photoCollection.Visible)
					++visibleCount;
			// Totals count containers, not photos; GetPhotoSummary below sums photo counts per
			// container.
			return new VisibilitySummary(this.Count, visibleCount);
		}

		public VisibilitySummary GetPhotoSummary()
		{
			int visibleCount = 0;
			int totalCount = 0;
			foreach (IPhotoContainer photoCollection in this)
			{
				VisibilitySummary summary = photoCollection.GetPhotoSummary();
				visibleCount += summary.VisibleCount;
				totalCount   += summary.TotalCount;
			}
			return new VisibilitySummary(totalCount, visibleCount);
		}

		public SortedPhotoContainerCollection GetSortedPhotoContainers(bool sortAscending)
		{
			// Sorts a copy, so this collection's own order is untouched.
			ArrayList containers = new ArrayList(this);
			containers.Sort(new PhotoContainerComparer(sortAscending));
			return new SortedPhotoContainerCollection(containers);
		}

		void IInternalPhotoContainerGroup.AddAuthors(System.Collections.ArrayList authorList)
		{
			foreach (IPhotoContainer container in this)
			{
				Submission submission = container as Submission;
				Event ev              = container as Event;

				if (ev != null)
				{
					// Authors are deduplicated with ArrayList.Contains, which scans the list
					// comparing by Equals; entries already in authorList are kept.
					foreach (Submission s in ev.Submissions)
						if (!authorList.Contains(s.Author))
							authorList.Add(s.Author);
				}
				else if (submission != null && !authorList.Contains(submission.Author))
					authorList.Add(submission.Author);
			}
		}
		#endregion



		#region Inner Classes

		internal class PhotoContainerComparer : IComparer
		{
			/// <summary>
			/// 1 keeps ascending order; -1 flips the sign of every comparison, reversing all three
			/// keys at once.
			/// </summary>
			private int sortAscendingFactor;

			public PhotoContainerComparer(bool sortAscending)
			{
				if (sortAscending)
					this.sortAscendingFactor =  1;
				else
					this.sortAscendingFactor = -1;
			}

			public int Compare(object x, object y)
			{
				IPhotoContainer containerX = (IPhotoContainer)x;
				IPhotoContainer containerY = (IPhotoContainer)y;

				// Order by start date, then end date, then Id. Ascending, A starting before B
				// gives a negative delta so A comes first; descending multiplies by -1 so B comes
				// first. The Id tie-break gives distinct containers a fixed order, as
				// ArrayList.Sort is not stable.
				int delta = sortAscendingFactor * DateTime.Compare(containerX.Date.Begin, containerY.Date.Begin);
				if (delta == 0)
					delta = sortAscendingFactor * DateTime.Compare(containerX.Date.End, containerY.Date.End);
				if (delta == 0)
					delta = sortAscendingFactor * GuidUtility.Compare(containerX.Id, containerY.Id);

				return delta;
			}
		}
		#endregion
	}
}
