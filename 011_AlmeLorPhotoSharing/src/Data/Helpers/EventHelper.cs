/*
 * Manages events in the session list and in the user storage EventsTable. Creating an event
 * returns the existing one when its id is already known, and an event is deleted only once it has
 * no submissions. Other members build whole-day time ranges, total photo counts and turn event
 * names into short, file-safe names.
 */
#region Using directives

using System;
using System.IO;
using Gardatra;
using Gardatra.IO;
using AlmeLor.PhotoSharing.Data.DataAccess;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for EventHelper.
	/// </summary>
	internal sealed class EventHelper : Helper
	{
		#region Private constructor

		private EventHelper()
		{
		}

		#endregion

		public static Event CreateEvent(Guid eventId, string name, TimeRange date)
		{
			// An existing event is returned as it is; the name and date arguments are then
			// ignored.
			Event evnt = Session.Events[eventId];

			if (evnt != null)
				return evnt;

			evnt = new Event(eventId, name, date);
			UserStorage.EventsTable.AddEvent(evnt);
			Session.Events.Add(evnt);
			return evnt;
		}

		/// <summary>
		/// The range covers whole days, from the start of date's day. Example: length 0 spans
		/// 23:59:59 from that midnight, and length 2 spans 2 days 23:59:59.
		/// </summary>
		public static TimeRange CreateTimeRange(DateTime date, int length)
		{
			return new TimeRange(date.Date, TimeSpan.FromDays(length + 1) - TimeSpan.FromSeconds(1.0));
		}

		public static void DeleteEventIfNeeded(Event evnt)
		{
			// Events that still have submissions are left in place.
			if (evnt.Submissions.Count == 0)
			{
				UserStorage.EventsTable.RemoveEvent(evnt);
				Session.Events.Remove(evnt);
			}
		}

		public static int GetPhotoCount(Event evnt)
		{
			int photoCount = 0;

			foreach (Submission submission in evnt.Submissions)
				photoCount += submission.PhotoCount;

			return photoCount;
		}

		public static VisibilitySummary GetPhotoSummary(Event evnt)
		{
			int visiblePhotos = 0;
			int totalPhotos = 0;

			foreach (Submission submission in evnt.Submissions)
			{
				if (submission.Visible)
					visiblePhotos += submission.PhotoCount;

				totalPhotos += submission.PhotoCount;
			}

			return new VisibilitySummary(totalPhotos, visiblePhotos);
		}

		public static EventCollection GetEvents(UserStorage userStorage)
		{
			return userStorage.EventsTable.GetEvents();
		}

		public static string GetRawName(string eventName)
		{
			// Names are cut to at most 25 characters before conversion, so a 30-character name
			// keeps its first 25. The name must not be null.
			int trimSize = 25;

			if (eventName.Length > trimSize)
				eventName = eventName.Substring(0, trimSize);

			return Gardatra.IO.File.GetSafeFileName(eventName, "Unknown");
		}
	}
}
