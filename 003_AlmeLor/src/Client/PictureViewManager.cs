/*
 * Keeps one PictureViewForm per photo container (a submission or an event) in a Hashtable keyed by
 * the container, created on first use. Open either reuses and activates the existing form or
 * creates, registers and shows a new one. Each form's Closed event removes its entry and disposes
 * it. Update and Close resolve a container to its submission and that submission's event through
 * GetForms, so both related views can be refreshed or closed. Bulk operations copy the table's
 * values under the SyncRoot lock and then work on that copy, because closing a form removes
 * entries while the loop runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Forms;

namespace AlmeLor.Client
{
	/// <summary>
	/// Contains a collection of the instances of the PictureView application.
	/// </summary>
	public class PictureViewManager
	{
		#region Fields

		#region Private Fields
		/// <summary>
		/// A collection of picture views indexed by photo container.
		/// </summary>
		private Hashtable pictureViews;
		#endregion

		#endregion
		
		#region Indexers
		/// <summary>
		/// Yields null when no form is registered for the container, since a Hashtable indexer
		/// returns null for a missing key.
		/// </summary>
		public PictureViewForm this[IPhotoContainer container]
		{
			get { return (PictureViewForm)PictureViews[container]; }
		}
		#endregion
		
		#region Methods
		
		public void Close()
		{
			ArrayList arrayList;
			// A snapshot is needed because form.Close raises Closed, whose handler removes the
			// entry; enumerating the live table while it changes would throw.
			lock (PictureViews.SyncRoot)
			{
				arrayList = new ArrayList(PictureViews.Values);
			}
			foreach (PictureViewForm form in arrayList)
			{
				try
				{
					// Exceptions are swallowed so that one failing form does not stop the
					// remaining forms from closing.
					form.Close();
				}
				catch { }
			}
		}
		
		public void SetVisible(bool value)
		{
			ArrayList arrayList;
			lock (PictureViews.SyncRoot)
			{
				arrayList = new ArrayList(PictureViews.Values);
			}
			foreach (PictureViewForm form in arrayList)
			{
				try
				{
					form.Visible = value;
				}
				catch
				{
					// When setting Visible fails, only the form's submission view is closed
					// (closeAllForms is false); the related event view stays open.
					Close(form.PhotoContainer, false);
				}
			}
		}
		
		#region Update
		
		public void Update(Photo photo)
		{
			lock (PictureViews.SyncRoot)
			{
				// A photo can be shown both in its submission's view and in the view of the event
				// containing it, so each open one is updated.
				if (PictureViews.ContainsKey(photo.Submission))
				{
					(PictureViews[photo.Submission] as PictureViewForm).UpdateStatus(photo);
				}
				
				if (PictureViews.ContainsKey(photo.Event))
				{
					(PictureViews[photo.Event] as PictureViewForm).UpdateStatus(photo);
				}
			}
		}
		
		public void Update(IPhotoContainer container)
		{
			Submission submission;
			Event evnt;
			PictureViewForm submissionForm;
			PictureViewForm eventForm;
			// For a submission both its own form and its event's form are found; for an event only
			// the event form, so submissionForm stays null.
			GetForms(container, out submission, out submissionForm, out evnt, out eventForm);
			
			if (submissionForm != null) submissionForm.UpdateList(submission);
			if (eventForm != null) eventForm.UpdateList(evnt);
		}
		
		public void Update(ICollection containers)
		{
			foreach (IPhotoContainer container in containers)
			{
				Update(container);
			}
		}
		
		#endregion
		
		#region Close
		
		public void Close(IPhotoContainer container)
		{
			Close(container, true);
		}
		
		/// <summary>
		/// With closeAllForms false, only a submission's form is closed; if the container is an
		/// event, submissionForm is null and nothing closes.
		/// </summary>
		public void Close(IPhotoContainer container, bool closeAllForms)
		{
			Submission submission;
			Event evnt;
			PictureViewForm submissionForm;
			PictureViewForm eventForm;
			GetForms(container, out submission, out submissionForm, out evnt, out eventForm);
			
			if (submissionForm != null) submissionForm.Close();
			if (closeAllForms && eventForm != null) eventForm.Close();
		}
		
		public void Close(ICollection containers)
		{
			foreach (IPhotoContainer container in containers)
			{
				Close(container);
			}
		}
		#endregion
		
		#region Open
		
		public void Open(IPhotoContainer container, Photo currentPhoto)
		{
			lock (PictureViews.SyncRoot)
			{
				// Create a new picture view from the given data if not exists already.
				PictureViewForm form = PictureViews[container] as PictureViewForm;
				// For an existing form, it jumps to the requested photo, or rewinds to index 0
				// when none is given, and is then brought to the front.
				if (form != null)
				{
					if (currentPhoto != null)
					{
						form.CurrentPhoto = currentPhoto;
					}
					else
					{
						form.CurrentPhotoIndex = 0;
					}
					form.Activate();
				}
				else
				{
					using (EntryPoint.MainForm.WaitCursor)
					{
						form = new PictureViewForm(container);
						// The Closed handler is attached before the form is stored and shown, so
						// the entry is removed whenever the form closes.
						form.Closed += pictureViews_Closed;
						PictureViews[container] = form;
						form.Show(currentPhoto);
					}
				}
			}
		}
		#endregion

		public void SetInterfaceMode(Controls.Menus.ToolBarMode toolBarMode, int headerSize)
		{
			ArrayList arrayList;
			lock (PictureViews.SyncRoot)
			{
				arrayList = new ArrayList(PictureViews.Values);
			}
			
			foreach (PictureViewForm form in arrayList)
			{
				form.SetInterfaceMode(toolBarMode, headerSize);
			}
		}
		#endregion

		#region Properties

		#region Private Properties

		/// <summary>
		/// Gets the collection of <see cref="PictureViewForm"/> instances.
		/// </summary>
		private Hashtable PictureViews
		{
			get
			{
				// Created lazily on first access; every member reaches the table through this
				// property.
				if (pictureViews == null)
				{
					pictureViews = new Hashtable();
				}
				return pictureViews;
			}
		}
		#endregion
		#endregion
		
		#region Private Methods
		private void GetForms(IPhotoContainer container, out Submission submission, out PictureViewForm submissionForm, out Event evnt, out PictureViewForm eventForm)
		{
			// The submission is tried first and its event derived from it; otherwise the container
			// is tried as an event, leaving both null for any other type.
			submission = container as Submission;
			if (submission != null)
			{
				evnt = submission.Event;
			}
			else
			{
				evnt = container as Event;
			}
			
			lock (PictureViews.SyncRoot)
			{
				if (submission != null)
				{
					submissionForm = PictureViews[submission] as PictureViewForm;
				}
				else
				{
					submissionForm = null;
				}
				
				if (evnt != null)
				{
					eventForm = PictureViews[evnt] as PictureViewForm;
				}
				else
				{
					eventForm = null;
				}
			}
		}
		#endregion
		
		#region Event Handlers
		#region Picture View Event Handlers

		/// <summary>
		/// Called when the <see cref="PictureViewForm"/> has been closed.
		/// </summary>
		/// <param name="sender">The <see cref="PictureViewForm"/> that has been closed.</param>
		/// <param name="e">The event data.</param>
		private void pictureViews_Closed(object sender, EventArgs e)
		{
			PictureViewForm form = (PictureViewForm)sender;
			// Detaches the handler, drops the entry under the lock so a later Open for the same
			// container builds a fresh form, then disposes the closed form.
			form.Closed -= pictureViews_Closed;
			lock (PictureViews.SyncRoot)
			{
				PictureViews.Remove(form.PhotoContainer);
			}
			form.Dispose();
		}
		#endregion
		#endregion
	}
}
