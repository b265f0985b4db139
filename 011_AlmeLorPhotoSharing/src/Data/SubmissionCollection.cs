/*
 * SubmissionCollection is an id-keyed list of submissions stored cheaply when it is small. A
 * single item lives in the submission field, and an IdedList is created only when a second item
 * arrives. When removals leave exactly one item in the list, that item moves back to the field and
 * the list is dropped. Every member checks the list first, then the single field. The two fields
 * are never both set.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using System.Collections;
	using Gardatra;
	using Gardatra.Collections;
	using Gardatra.IO;
	using Data.Collections;
	using Data;

	public class SubmissionCollection : IIdedList, IItemThumbnailProviderCollection {

		/// <summary>
		/// The single-item slot; it is used only while submissions is null.
		/// </summary>
		private Submission				submission;
		/// <summary>
		/// The list; it is null in single-item mode and may be empty after the capacity constructor
		/// or Clear-free removals.
		/// </summary>
		private IdedList				submissions;

		internal SubmissionCollection() {
		}

		/// <summary>
		/// Creates the list up front, even though it is empty, so items are added to the list from
		/// the start.
		/// </summary>
		internal SubmissionCollection(int capacity) {
			submissions = new IdedList(capacity, 0.98f);
		}
			

		public virtual int Count {
			get {
				if (submissions != null) {
					return submissions.Count;
				}
				if (submission != null) {
					return 1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns the collection itself, and IsSynchronized reports false, so callers must lock on
		/// SyncRoot themselves.
		/// </summary>
		public object SyncRoot {
			get { return this; }
		}

		bool ICollection.IsSynchronized {
			get { return false; }
		}
		
		public SubmissionCollection(ICollection source) {
			// A source with zero or one items stays in the single slot; the loop assigns the only
			// element, if any.
			if (source.Count <= 1) {
				foreach (Submission i in source) {
					submission = i;
				}
			}
			else {
				submissions = new IdedList(source.Count);
				foreach (Submission i in source) {
					submissions.Add(i);
				}
			}
		}

		public Submission First {
			get {
				if (submissions == null) {
					return submission;
				}

				foreach (Submission i in submissions) {
					return i;
				}
				return null;
			}
		}

		/// <summary>
		/// For example, the first Add on an empty collection fills the slot. The second creates a
		/// two-element list holding the old item, then the new one, and clears the slot. Later Adds
		/// append to the list.
		/// </summary>
		internal virtual void Add(Submission newSubmission) {
			if (submissions != null) {
				submissions.Add(newSubmission);
				return;
			}
			if (submission == null) {
				submission = newSubmission;
				return;
			}
			submissions = new IdedList(2);
			submissions.Add(submission);
			submission = null;
			submissions.Add(newSubmission);
		}

		/// <summary>
		/// An empty argument changes nothing. A single item added to an empty collection goes into
		/// the slot. Otherwise a list is created if needed, with any existing single item moved in
		/// first so it keeps its place.
		/// </summary>
		internal virtual void AddRange(SubmissionCollection newSubmissions) {

			if (newSubmissions.Count == 0) {
				return;
			}

			if (newSubmissions.Count == 1 && this.submissions == null && this.submission == null) {
				foreach (Submission i in newSubmissions) {
					this.submission = i;
				}
				return;
			}

			if (this.submissions == null) {
				this.submissions = new IdedList();
				if (this.submission != null) {
					this.submissions.Add(submission);
					this.submission = null;
				}
			}

			foreach (Submission i in newSubmissions) {
				submissions.Add(i);
			}
		}

		/// <summary>
		/// When exactly one item is left in the list, it moves back to the slot. A list that drops
		/// to zero keeps an empty list. In slot mode, only the stored item itself is removed.
		/// </summary>
		internal virtual void Remove(Submission removedSubmission) {
			if (submissions != null) {
				submissions.Remove(removedSubmission);
				if (submissions.Count == 1) {
					foreach (Submission i in submissions) {
						submission = i;
					}
					submissions = null;
				}
			}
			else if (removedSubmission == submission) {
				submission = null;
			}
		}

		/// <summary>
		/// Mirrors Remove(Submission) but matches by id, including the move back to the slot when
		/// one item remains.
		/// </summary>
		internal virtual void Remove(Guid submissionId) {
			if (submissions != null) {
				submissions.Remove(submissionId);
				if (submissions.Count == 1) {
					foreach (Submission i in submissions) {
						submission = i;
					}
					submissions = null;
				}
			}
			else if (submission != null) {
				if (submissionId == submission.SubmissionId) {
					submission = null;
				}
			}
		}

		void IIdedList.Remove(Guid submissionId) {
			Remove(submissionId);
		}

		void IIdedList.Remove(IIded value) {
			Remove((Submission) value);
		}
	
		public virtual bool Contains(Guid id) {
			if (submissions != null) {
				return submissions.Contains(id);
			}
			return (submission != null && submission.SubmissionId == id);
		}

		public virtual bool Contains(IIded value) {
			if (value == null) {
				return false;
			}
			return Contains(value.Id);
		}

		/// <summary>
		/// Dropping both fields returns the collection to its empty state.
		/// </summary>
		void IIdedList.Clear() {
			submissions = null;
			submission = null;
		}

		void IIdedList.Add(IIded value) {
			this.Add((Submission) value);
		}

		IIded IIdedList.this[Guid id] {
			get {
				return this[id];
			}
		}

		bool IIdedList.IsReadOnly {
			get {
				return false;
			}
		}

		/// <summary>
		/// In slot mode, a new array is returned each time, so the result does not follow later
		/// changes.
		/// </summary>
		public virtual ICollection Ids {
			get {
				if (submissions != null) {
					return submissions.Ids;
				}
				if (submission != null) {
					return new Guid[] { submission.SubmissionId };
				}
				return new Guid[0];
			}
		}

		/// <summary>
		/// Writes nothing when the collection is empty; in slot mode it writes one element at
		/// index.
		/// </summary>
		public virtual void CopyTo(Array array, int index) {
			if (submissions != null) {
				submissions.CopyTo(array, index);
				return;
			}
			if (submission != null) {
				array.SetValue(submission, index);
			}
		}

		public virtual void CopyTo(IIded[] array, int index) {
			this.CopyTo((Array) array, index);
		}

		/// <summary>
		/// In slot mode, an id that does not match yields null.
		/// </summary>
		public virtual Submission this[Guid id] {
			get {
				if (submissions != null) {
					return (Submission) submissions[id];
				}
				if (submission != null && submission.SubmissionId == id) {
					return submission;
				}
				return null;
			}
		}

		/// <summary>
		/// Gives subclasses such as EventSubmissionCollection one enumerable view, whichever
		/// storage mode is active.
		/// </summary>
		protected ICollection GetItems() {
			if (submissions != null) {
				return submissions;
			}
			if (submission != null) {
				return new Submission[] { submission };
			}
			return new Submission[0];
		}

		/// <summary>
		/// Sorts the list by date assuming that every Submission.Date is set correctly.
		/// </summary>
		/// <param name="sortAscending">true, if the submissions shall ascend from now to past.</param>
		public SortedSubmissionCollection SortByDate(bool sortAscending) {

			ArrayList sortedArray;

			if (submissions != null) {
				sortedArray = new ArrayList(submissions);
				sortedArray.Sort(new DateComparer(sortAscending));
				return new SortedSubmissionCollection(sortedArray);
			}

			sortedArray = new ArrayList(1);
			if (submission != null) {
				sortedArray.Add(submission);
			}
			return new SortedSubmissionCollection(sortedArray);
		}

		/// <summary>
		/// Enumerates the list, a one-element array or an empty array, depending on the storage
		/// mode.
		/// </summary>
		public virtual IEnumerator GetEnumerator() {
			if (submissions != null) {
				return submissions.GetEnumerator();
			}
			if (submission != null) {
				return new Submission[] { submission }.GetEnumerator();
			}
			return new Submission[0].GetEnumerator();
		}

		#region DateComparer class
		/// <summary>
		/// Orders by Date.Begin, then Date.End, then SubmissionId, all reversed by the factor -1
		/// when descending.
		/// </summary>
		private class DateComparer : IComparer {

			private int sortAscendingFactor;

			public DateComparer(bool sortAscending) {
				if (sortAscending) {
					sortAscendingFactor = 1;
				}
				else {
					sortAscendingFactor = -1;
				}
			}

			public int Compare(object x, object y) {

				Submission submission1 = (Submission) x;
				Submission submission2 = (Submission) y;

				int result = sortAscendingFactor * DateTime.Compare(submission1.Date.Begin, submission2.Date.Begin);
				if (result == 0) {
					result = sortAscendingFactor * DateTime.Compare(submission1.Date.End, submission2.Date.End);
				}
				if (result == 0) {
					result = sortAscendingFactor * GuidUtility.Compare(submission1.SubmissionId, submission2.SubmissionId);
				}
				return result;
			}
		}
		#endregion
	}
}
