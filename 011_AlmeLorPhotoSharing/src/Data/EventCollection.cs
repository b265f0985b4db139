/*
 * EventCollection is a read-only, id-keyed list of events. Code in the same assembly fills it
 * through Add, AddRange or Remove; the public constructor copies any ICollection of events.
 * SortByDate copies the inner list, sorts the copy and returns it, so this collection keeps its
 * order. FromSubmissionList builds the distinct events of a set of submissions.
 */
namespace AlmeLor.PhotoSharing.Data {

	using System;
	using System.Collections;
	using Gardatra;
	using Gardatra.Collections;
	using Data.Collections;
	using Data;


	public class EventCollection : IdedReadOnlyCollectionBase, IItemThumbnailProviderCollection {

		internal EventCollection() {
		}

		internal EventCollection(int capacity) : base(capacity, 0.98f) {
		}

		/// <summary>
		/// Every element of the source is cast to Event, so the source must contain only events.
		/// </summary>
		public EventCollection(ICollection source) {
			foreach (Event evnt in source) {
				InnerList.Add(evnt);
			}
		}

		internal void Add(Event evnt) {
			InnerList.Add(evnt);
		}

		internal void AddRange(EventCollection events) {
			foreach (Event evnt in events) {
				InnerList.Add(evnt);
			}
		}

		internal void Remove(Event evnt) {
			InnerList.Remove(evnt);
		}

		public new Event this[Guid id] {
			get {
				return (Event) InnerList[id];
			}
		}

		/// <summary>
		/// Sorts the list by date assuming that every Event.Date is set correctly.
		/// </summary>
		/// <param name="sortAscending">true, if the events shall ascend from now to past.</param>
		internal SortedEventCollection SortByDate(bool sortAscending) {
			ArrayList sortedArray = new ArrayList(base.InnerList);
			sortedArray.Sort(new DateComparer(sortAscending));
			return new SortedEventCollection(sortedArray);
		}

		/// <summary>
		/// The Contains check keeps each event once, and events appear in the order their first
		/// submission is enumerated.
		/// </summary>
		public static EventCollection FromSubmissionList(SubmissionCollection submissions) {
			EventCollection events = new EventCollection();
			foreach (Submission submission in submissions) {
				Event evnt = submission.Event;
				if (!events.Contains(evnt)) {
					events.Add(evnt);
				}
			}
			return events;
		}

		#region DateComparer class
		/// <summary>
		/// Orders by Date.Begin, then Date.End, then EventId, so events with identical ranges still
		/// compare in a fixed order. The factor of -1 reverses all three keys at once. For example,
		/// ascending, two events both beginning on the same day sort with the earlier End first.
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

				Event event1 = (Event) x;
				Event event2 = (Event) y;

				int result = sortAscendingFactor * DateTime.Compare(event1.Date.Begin, event2.Date.Begin);
				if (result == 0) {
					result = sortAscendingFactor * DateTime.Compare(event1.Date.End, event2.Date.End);
				}
				if (result == 0) {
					result = sortAscendingFactor * GuidUtility.Compare(event1.EventId, event2.EventId);
				}
				return result;
			}
		}
		#endregion
	}
}
