/*
 * Removes a contact from the web service, from local storage and from the peer layer, and tells
 * the removed peer. Delete runs the server removal and then the local steps inline, or through
 * BeginDelete and EndDelete when InvokeRequired is true. RemoteDelete handles a removal started by
 * the other side, so it skips both the server call and the outgoing message. Listeners are
 * notified before local data goes, and the reason tells local and remote requests apart.
 */
using System;
using System.Collections;

using Gardatra;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class DeleteContactController
	{
		private Contact contact;

		internal DeleteContactController(Contact contact)
		{
			this.contact = contact;
		}

		public void Delete()
		{
			if (Context.Current.InvokeRequired)
			{
				IAsyncResult asyncResult = BeginDelete(null, null);
				EndDelete(asyncResult);
			}
			else
			{
				RemoveFromServer();
				NotifyDeleteContact(ChangeReason.LocalRequest);
				RemoveLocal();
				SendDeleteMessage();
			}
		}

		public IAsyncResult BeginDelete(AsyncCallback callback, object state)
		{
			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(AsyncDelete), new AsyncCallback(SyncDelete), callback, state);

			return result.BeginInvoke();
		}

		public void EndDelete(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;

			result.EndInvoke();
		}

		private void AsyncDelete(IAsyncResult asyncResult)
		{
			RemoveFromServer();
		}

		private void SyncDelete(IAsyncResult asyncResult)
		{
			NotifyDeleteContact(ChangeReason.LocalRequest);
			RemoveLocal();
			SendDeleteMessage();
		}

		internal void RemoteDelete()
		{
			NotifyDeleteContact(ChangeReason.RemoteRequest);
			RemoveLocal();
		}

		private void RemoveFromServer()
		{
			AlmeLor.PhotoSharing.Data.WebServices.ServiceController service = Context.Current.ServiceController;

			service.RemoveContact(contact.UserId);
		}

		private void RemoveLocal()
		{
			AlmeLor.PhotoSharing.Data.DataAccess.DataStorage ds = Context.Current.DataStorage;
			// A lock is taken on each of the contact's submissions and kept here. The locks are
			// released only after the transaction commits and the peer manager has dropped the
			// contact.
			ArrayList loadLocks = new ArrayList();

			using (Transaction t = new Transaction(ds))
			{
				foreach (Submission submission in contact.Submissions)
				{
					LoadStateLock lck = new LoadStateLock(submission);
					loadLocks.Add(lck);

					// Availability entries for this contact are removed for each of its
					// submissions.
					ds.SubmissionAvailabilitiesTable.Remove(contact.UserId, submission.SubmissionId);
				}

				AlmeLor.PhotoSharing.P2P.Servant servant = AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.GetServant(contact.UserId);

				// When GetServant returns a servant for the contact, pending uploads of the user's
				// own submissions granted to that contact are aborted, and their availability
				// entries for the contact are removed.
				if (servant != null)
				{
					foreach (EditableSubmission submission in Context.Current.Session.User.Submissions)
					{
						if (AccessRightsHelper.IsIdentityGranted(submission, contact))
						{
							servant.UploadManager.AbortSubmissionUploads(submission);
							ds.SubmissionAvailabilitiesTable.Remove(contact.UserId, submission.SubmissionId);
						}
					}
				}

				// The contact, its submissions, its access-right entries and its camera entries
				// are all removed in the same transaction.
				ContactHelper.RemoveContact(contact);
				ContactHelper.RemoveContactSubmissions(contact);

				AccessRightsHelper.RemoveEntity(contact);

				CameraHelper.RemoveContact(contact);

				t.Complete();
			}
			// The contact is removed from the peer manager only after the transaction commits.
			AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.RemoveContact(contact);

			foreach (LoadStateLock lck in loadLocks)
			{
				lck.Dispose();
			}

		}

		private void SendDeleteMessage()
		{
			AlmeLor.PhotoSharing.P2P.Servant servant = AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.GetServant(contact.UserId);

			if (servant != null)
			{
				// The message carries the local user's id and the reason Removed. Nothing is sent
				// when the contact has no servant.
				servant.SendMessage(new Gardatra.AlmeLor.P2P.MsgRemoveContact(Context.Current.Session.User.UserId, Gardatra.AlmeLor.P2P.RemoveReason.Removed));
			}
		}

		private void NotifyDeleteContact(ChangeReason reason)
		{
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(contact, ItemAction.Delete, reason));
		}
	}
}
