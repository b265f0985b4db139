/*
 * SubmissionInfo holds one submission's identity, its event id, name and date, its author, its
 * last change, its loaded state, its last access-rights change and its flags. Public getters read
 * the values; setters are internal except SetLastAccessRightsChange. Every field keeps its default
 * value until set.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using Gardatra;
	using Gardatra.AlmeLor;
	
	public class SubmissionInfo {
		private Guid			submissionId;
		private Guid			eventId;
		private string			eventName;
		private TimeRange		eventDate;
		private Guid			authorId;
		private DateTime		lastChange;
		private bool			loaded;
		private DateTime		lastAccessRightsChange;
		private SubmissionFlags	flags;

		public SubmissionInfo() {
		}

		public Guid SubmissionId {
			get { return submissionId; }
		}

		internal void SetSubmissionId(Guid value) {
			submissionId = value;
		}

		public Guid EventId {
			get { return eventId; }
		}

		internal void SetEventId(Guid value) {
			eventId = value;
		}

		public string EventName {
			get { return eventName; }
		}

		internal void SetEventName(string value) {
			eventName = value;
		}

		public TimeRange EventDate {
			get { return eventDate; }
		}

		internal void SetEventDate(TimeRange value) {
			eventDate = value;
		}

		public Guid AuthorId {
			get { return authorId; }
		}

		internal void SetAuthorId(Guid value) {
			authorId = value;
		}

		public DateTime LastChange {
			get { return lastChange; }
		}

		internal void SetLastChange(DateTime value) {
			lastChange = value;
		}

		public bool Loaded {
			get { return loaded; }
		}

		internal void SetLoaded(bool value) {
			loaded = value;
		}

		public DateTime LastAccessRightsChange {
			get { return lastAccessRightsChange; }
		}

		/// <summary>
		/// Writes the same field as the public SetLastAccessRightsChange, so either call replaces
		/// what the other set.
		/// </summary>
		internal void SetAccessRightsChange(DateTime value) {
			lastAccessRightsChange = value;
		}

		public SubmissionFlags Flags {
			get { return flags; }
		}

		internal void SetFlags(SubmissionFlags value) {
			flags = value;
		}

		/// <summary>
		/// The only public setter; it lets code outside the assembly update the access-rights
		/// change time.
		/// </summary>
		public void SetLastAccessRightsChange(DateTime value) {
			lastAccessRightsChange = value;
		}
	}
}
