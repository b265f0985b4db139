/*
 * Deletes one of the user's submissions on the web service and then locally. It then sends a
 * removal message to each contact that had been granted access and has a servant. Delete runs both
 * steps inline, or through BeginDelete and EndDelete when InvokeRequired is true. The local step
 * runs entirely under a LoadStateLock on the submission.
 */
using System;
using System.Drawing.Imaging;

using Gardatra;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.Data.DataAccess;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	internal class DeleteSubmissionController
	{
		EditableSubmission submission;

		public DeleteSubmissionController(EditableSubmission submission)
		{
			this.submission = submission;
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
				DeleteFromServer();
				DeleteLocal();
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
			DeleteFromServer();
		}

		private void SyncDelete(IAsyncResult asyncResult)
		{
			DeleteLocal();
		}
	
		private void DeleteFromServer()
		{
			AlmeLor.PhotoSharing.Data.WebServices.ServiceController service = Context.Current.ServiceController;

			service.DeleteSubmission(submission.SubmissionId);
		}

		private void DeleteLocal()
		{
			// The lock covers the whole local deletion, including notification and messaging.
			using (LoadStateLock lck = new LoadStateLock(submission))
			{
				ContactCollection contactsToInform = new ContactCollection();

				// The contacts to inform are collected before the submission is deleted, so the
				// list reflects the access it had.
				AccessRights accessRights = AccessRightsHelper.GetSubmissionAccessRights(submission);

				foreach (Contact contact in Context.Current.Session.ContactList.Contacts)
				{
					if (accessRights.IsIdentityGranted(contact))
					{
						contactsToInform.Add(contact);
					}
				}

				DataStorage ds = Context.Current.DataStorage;

				using (Transaction transaction = new Transaction(ds))
				{
					SubmissionHelper.DeleteSubmission(submission);
					transaction.Complete();
				}

				// Listeners are notified after the deletion commits and before peers are told.
				Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(submission, ItemAction.Delete, ChangeReason.LocalRequest));

				PeerManager peerManager = P2PContext.Current.PeerManager;

				// A single message is reused for every contact. Contacts without a servant are
				// skipped.
				Gardatra.AlmeLor.P2P.MsgRemoveSubmission removeMsg = new Gardatra.AlmeLor.P2P.MsgRemoveSubmission(submission.SubmissionId);

				Servant servant;

				foreach (Contact contact in contactsToInform)
				{
					servant = peerManager.GetServant(contact.UserId);

					if (servant != null)
					{
						servant.SendMessage(removeMsg);
					}
				}
			}
		}
	}
}
