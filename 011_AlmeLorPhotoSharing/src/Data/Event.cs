namespace AlmeLor.PhotoSharing.Data {
	using System;
	using System.Drawing;
	using Gardatra;
	using Gardatra.Collections;
	using Data.Collections;
	using Data;
	using Data.Helpers;
	using Data.Controllers;

	/// <summary>
	/// An event groups submissions from several authors. Most state here is aggregated from those
	/// submissions on every read, not stored.
	/// </summary>
	public class Event : IPhotoContainer, IItemThumbnailProvider, IIded {
		
		private Guid					eventId;
		private string					name;
		private string					rawName; // without date
		private TimeRange				date;
		private	EventSubmissionCollection submissions = new EventSubmissionCollection();

		internal Event(Guid eventId, string name, TimeRange date) {
			this.eventId = eventId;
			this.name = name;
			this.date = date;
		}

		public Guid EventId {
			get { return eventId; }
		}

		public int PhotoCount {
			get { return EventHelper.GetPhotoCount(this); }
		}

		public string Name {
			get { return name; }
		}

		/// <summary>
		/// Computed once from Name and cached; Name never changes after construction, so the cache
		/// cannot go stale.
		/// </summary>
		internal string RawName {
			get {
				if (rawName == null) {
					rawName = EventHelper.GetRawName(name); 
				}
				return rawName;
			}
		}

		public TimeRange Date {
			get {	return date; }
		}

		public bool Visible {
			get {
				// Visible when at least one submission is visible; an event with no submissions
				// reads as not visible.
				foreach (Submission submission in submissions) {
					if (submission.Visible) {
						return true;
					}
				}
				return false;
			}
			set {
				foreach (Submission submission in submissions) {
					submission.Visible = value;
				}
			}
		}

		public bool Seen {
			get {
				foreach (Submission submission in submissions) {
					// Seen only when every submission is seen, so an empty event counts as seen.
					if (!submission.Seen) {
						return false;
					}
				}
				return true;
			}
		}

		public DateTime LastAccess {
			get {
				// Stays DateTime.MinValue when there are no submissions.
				DateTime max = DateTime.MinValue;
				foreach (Submission i in submissions) {
					if (i.LastAccess > max) {
						max = i.LastAccess;
					}
				}
				return max;
			}
		}

		public DateTime LastChange {
			get {
				DateTime max = DateTime.MinValue;
				foreach (Submission submission in submissions) {
					if (submission.LastChange > max) {
						max = submission.LastChange;
					}
				}
				return max;
			}
		}

		/// <summary>
		/// Combines the submission states: None beats Loading, which beats Loaded, and Locked is
		/// added if any submission has it. The switch matches the whole value, so a state combined
		/// with Locked does not lower the result. An empty event reads as Loaded.
		/// </summary>
		public LoadState LoadState {
			get {
				LoadState state = LoadState.Loaded;
				bool locked = false;
				foreach(Submission submission in submissions) {
					if ((submission.LoadState & LoadState.Locked) == LoadState.Locked) {
						locked = true;
					}
					switch(submission.LoadState) {
						case LoadState.None:
							state = LoadState.None;
							break;
						case LoadState.Loading:
							if (state != LoadState.None) {
								state = LoadState.Loading;
							}
							break;
					}
				}
				if (locked) {
					state |= LoadState.Locked;
				}
				return state;
			}
		}
		Guid IIded.Id {
			get {
				return EventId;
			}
		}

		public EventSubmissionCollection Submissions {
			get { return submissions; }
		}

		public VisibilitySummary GetPhotoSummary() {
			return EventHelper.GetPhotoSummary(this);
		}

		/// <summary>
		/// Counts whole submissions, unlike GetPhotoSummary, which counts photos.
		/// </summary>
		public VisibilitySummary GetSubmissionSummary() {
			int visibleCount = 0;
			foreach (Submission submission in submissions) {
				if (submission.Visible) {
					visibleCount++;
				}
			}
			return new VisibilitySummary(submissions.Count, visibleCount);
		}

		public void MarkAsSeen() {
			foreach (Submission submission in submissions) {
				submission.MarkAsSeen();
			}
		}

		public void MarkAsNotSeen() {
			foreach (Submission submission in submissions) {
				submission.MarkAsNotSeen();
			}
		}
		
		/// <summary>
		/// Returns all photos that are contained in all submission that belong to this event.
		/// </summary>
		public PhotoCollection GetPhotos() {
			PhotoCollection photos = new PhotoCollection();
			foreach (Submission submission in submissions) {
				photos.AddRange(submission.GetPhotos());
			}
			return photos;
		}

		public SortedPhotoCollection GetSortedPhotos(bool sortAscending) {
			return GetPhotos().SortByDate(sortAscending);
		}

		public GetThumbnailsController GetThumbnails() {
			return new GetThumbnailsController(this);
		}

		/// <summary>
		/// Returns this events thumbnail. This is simply the first submission's thumbnail
		/// which is available. The bitmap will be created if not already available.
		/// It uses a ThumbnailContext instance to manage the thumbnail cache across multiple
		/// events.
		/// </summary>
		/// <param name="forceReload">Whether a new version of the image shall be loaded
		/// from disk irrespective of the cache.</param>
		public Image GetThumbnail(ThumbnailContext context, bool forceReload) {
			// Submissions are tried in collection order, and the first one that yields an image
			// wins.
			foreach (Submission submission in submissions) {
				Image image = context.GetThumbnail(submission, forceReload);
				if (image != null) {
					return image;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns this events thumbnail. This is simply the first submission's thumbnail
		/// which is available. The bitmap will be created if not already available.
		/// It uses this submission's own thumbnail cache.
		/// </summary>
		/// <param name="forceReload">Whether a new version of the image shall be loaded
		/// from disk irrespective of the cache.</param>
		public Image GetThumbnail(bool forceReload) {
			foreach (Submission submission in submissions) {
				Image image = submission.GetThumbnail(forceReload);
				if (image != null) {
					return image;
				}
			}
			return null;
		}

		public override string ToString() {
			return Name;
		}

		public int DownloadedPhotoCount {
			get {
				int count = 0;
				foreach (Submission submission in Submissions) {
					count += submission.DownloadedPhotoCount;
				}
				return count;
			}
		}

		public void Need() {
			foreach (Submission submission in this.Submissions) {
				submission.Need();
			}
		}
	}
}
