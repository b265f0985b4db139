/*
 * Carries a single search result Event from a raised search event to its handlers, exposed
 * read-only.
 */
using System;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Forms
{
	public class SearchResultEventArgs : EventArgs
	{
		public SearchResultEventArgs(Event result)
		{
			this.result = result;
		}

		public Event Result
		{
			get
			{
				return result;
			}
		}

		private Event result;
	}
}
