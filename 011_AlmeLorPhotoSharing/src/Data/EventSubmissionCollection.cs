/*
 * EventSubmissionCollection keeps the submissions of one event. Beside the base storage, it keeps
 * an authors map from author id to submission so a submission can be found by its author. Each Add
 * and Remove override updates the map and the base storage together. SortByAuthor returns a sorted
 * copy and leaves this collection unchanged.
 */
namespace AlmeLor.PhotoSharing.Data {

	using System.Collections;
	using System;
	using Gardatra;
	using Gardatra.Collections;
	using Data.Collections;
	using Data;

	public class EventSubmissionCollection : SubmissionCollection {

		/// <summary>
		/// Keyed by author id, so it holds at most one submission per author.
		/// </summary>
		private GuidDictionary		authors = new GuidDictionary();

		internal EventSubmissionCollection() {
		}

		internal override void Add(Submission submission) {
			this.authors.Add(submission.Author.Id, submission);
			base.Add(submission);
		}

		internal override void Remove(Submission submission) {
			this.authors.Remove(submission.Author.Id);
			base.Remove(submission);
		}

		/// <summary>
		/// The submission is fetched first because the author id is needed to clear the map entry;
		/// an unknown id leaves the map untouched and is then passed to the base.
		/// </summary>
		internal override void Remove(Guid submissionId) {
			Submission submission = this[submissionId];
			if (submission != null) {
				this.authors.Remove(submission.Author.Id);
			}
			base.Remove(submissionId);
		}
		
		public Submission this[IAuthor author] {
			get {
				return (Submission) this.authors[author.Id];
			}
		}
	
		public bool ContainsAuthor(IAuthor author) {
			return this.authors.Contains(author.Id);
		}

		/// <summary>
		/// Sorts the list by author nickname. If the nicknames are equal then sorts by submissionId.
		/// </summary>
		/// <param name="sortAscending">true, if the submissions shall ascend from now to past.</param>
		public SortedSubmissionCollection SortByAuthor(bool sortAscending) {

			// GetItems also covers the empty and single-item storage modes of the base class.
			ArrayList sortedArray = new ArrayList(base.GetItems());
			sortedArray.Sort(new DateComparer(sortAscending));
			return new SortedSubmissionCollection(sortedArray);
		}

		#region DateComparer class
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

				int result = sortAscendingFactor * String.Compare(submission1.Author.Nickname, submission2.Author.Nickname);
				if (result == 0) {
					result = sortAscendingFactor * GuidUtility.Compare(submission1.SubmissionId, submission2.SubmissionId);
				}
				return result;
			}
		}
		#endregion
	}
}
