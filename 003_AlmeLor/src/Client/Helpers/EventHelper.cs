/*
 * Builds localized title and description text for photo events, and finds which events the main
 * window has selected. An event node selected in the tree is used first. Otherwise events come
 * from the event view's selected items whose Tag is an Event, but only when the view has focus and
 * the tree selection is a photo container group or an author. Both selection members read
 * EntryPoint.MainForm without a null check.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Security;
using Gardatra.Windows.Forms;
using Gardatra.Threading;
using AlmeLor;
using AlmeLor.Configuration;
using AlmeLor.Client;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Controls.Pages;
using System.Globalization;

namespace AlmeLor.Client.Helpers
{
  public sealed class EventHelper
  {
	private EventHelper()
	{
	}

	public static string GetTitle(Event evnt)
	{
	  // When ShowHiddenNodes is true, hidden submissions also contribute their authors' names to
	  // the title.
	  bool showHiddenNodes = Settings.Handler.GetBoolValue("ShowHiddenNodes");

	  string[] submitterNames;
	  int index = 0;
	  // Enumerates under the collection's SyncRoot. The array is sized to all submissions, but
	  // only the first index slots are filled. Example: 3 submissions with 1 hidden and the
	  // setting off gives length 3 and index 2, so only those 2 names are sorted and joined.
	  lock (evnt.Submissions.SyncRoot)
	  {
		submitterNames = new string[evnt.Submissions.Count];
		foreach (Submission submission in evnt.Submissions)
		{
		  if (showHiddenNodes || submission.Visible)
			submitterNames[index++] = submission.Author.DisplayName;
		}
	  }
	  Array.Sort(submitterNames, 0, index);

	  return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.EventTitle], evnt.Name,
		string.Join(Messages.Message[ResList.Separator], submitterNames, 0, index));
	}

	public static string GetDescription(Event evnt)
	{
	  string format;
	  // Compares calendar dates only, so an event that starts and ends on the same day at
	  // different times still uses the ShortEvent format.
	  if (evnt.Date.Begin.Date == evnt.Date.End.Date)
		format = Messages.Message[ResEvents.ShortEvent];
	  else
		format = Messages.Message[ResEvents.LongEvent];

	  return string.Format(CultureInfo.CurrentUICulture,
		format, evnt.Date.Begin, evnt.Date.End, evnt.PhotoCount);
	}

	/// <summary>
	/// Returns the tree's selected event, or else the first Event found in the event view's
	/// selection order, or null.
	/// </summary>
	public static Event FirstSelectedEvent
	{
	  get
	  {
		SubmissionTreeView tree = EntryPoint.MainForm.SelectedTree;
		EventView eventView = EntryPoint.MainForm.EventView;

		if (tree.SelectedEvent != null)
		{
		  return tree.SelectedEvent;
		}
		else
		{
		  if (eventView.Focused)
		  {
			if (tree.SelectedPhotoContainerGroup != null || tree.SelectedAuthor != null)
			{
			  foreach (PictureViewItem item in eventView.SelectedItems)
			  {
				Event evnt = item.Tag as Event;
				if (evnt != null)
				  return evnt;
			  }
			}
		  }
		}
		return null;
	  }
	}

	public static EventCollection GetSelectedEvents()
	{
	  SubmissionTreeView tree = EntryPoint.MainForm.SelectedTree;
	  ArrayList selectedEvents = new ArrayList();
	  EventView eventView = EntryPoint.MainForm.EventView;

	  if (tree.SelectedEvent != null)
	  {
		selectedEvents.Add(tree.SelectedEvent);
	  }
	  else
	  {
		if (eventView.Focused)
		{
		  if (tree.SelectedPhotoContainerGroup != null || tree.SelectedAuthor != null)
		  {
			foreach (PictureViewItem item in eventView.SelectedItems)
			{
			  Event evnt = item.Tag as Event;
			  if (evnt != null)
				selectedEvents.Add(evnt);
			}
		  }
		}
	  }
	  // Wraps the collected events. The collection is empty when nothing qualifies.
	  return new EventCollection(selectedEvents);
	}
  }
}
