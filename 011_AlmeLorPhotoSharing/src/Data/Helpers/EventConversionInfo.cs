/*
 * One event as read from older state files. ReadEvent sets the name, the date and the length in
 * whole days, and ReadSubmission adds submissions to its list. The list is created with the
 * object, so Submissions is never null, and only a getter is offered for it. Because EventId has a
 * setter, IIded.Id changes when EventId does.
 */
#region Using directives

using System;
using Gardatra.Collections;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for EventConversionInfo.
	/// </summary>
	internal class EventConversionInfo : IIded
	{
		private Guid eventId;
		private string name;
		private DateTime date;
		private int length;
		private IdedList submissions = new IdedList();

		public EventConversionInfo(Guid eventId)
		{
			this.eventId = eventId;
		}

		public Guid EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}

		#region IIded Members

		Guid IIded.Id
		{
			get { return EventId; }
		}

		#endregion

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public DateTime Date
		{
			get { return this.date; }
			set { this.date = value; }
		}

		public int Length
		{
			get { return this.length; }
			set { this.length = value; }
		}

		public IIdedList Submissions
		{
			get { return this.submissions; }
		}
	}
}
