/*
 * Deletes a group on the web service and then locally. It then withdraws the group's shared
 * submissions from each member contact that has a servant. Delete runs both steps inline, or
 * through BeginDelete and EndDelete when InvokeRequired is true. Listeners get a group-deleted
 * notification once both local transactions have completed.
 */
using System;

using Gardatra;

using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;
using AlmeLor.PhotoSharing.P2P;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class DeleteGroupController
	{
		Group group;

		internal DeleteGroupController(Group group)
		{
			this.group = group;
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
				DeleteRemote();
				DeleteLocally();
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
			DeleteRemote();
		}

		private void SyncDelete(IAsyncResult asyncResult)
		{
			DeleteLocally();
		}

		private void DeleteLocally()
		{
			// Members and granted submissions are read before the first transaction removes the
			// group and its access-right entries. The loop below works only from these lists.
			TrustedIdentityCollection members = GroupHelper.GetMembers(group);

			AlmeLor.PhotoSharing.Data.DataAccess.DataStorage ds = Context.Current.DataStorage;

			EditableSubmissionCollection submissions = Context.Current.Session.UserStorage.AccessRightsTable.GetGrantedSubmissions(group);

			using (Transaction t = new Transaction(ds))
			{
				GroupHelper.RemoveGroup(group);
				AccessRightsHelper.RemoveEntity(group);

				t.Complete();
			}

			// This second transaction holds the availability removals for every member contact.
			using (Transaction t = new Transaction(ds))
			{
				Gardatra.AlmeLor.P2P.MsgRemoveSubmission removeSubmission;

				Servant servant;

				foreach (EditableSubmission submission in submissions)
				{
					// One removal message is built per submission and reused for every member.
					removeSubmission = new Gardatra.AlmeLor.P2P.MsgRemoveSubmission(submission.SubmissionId);

					foreach (ITrustedIdentity identity in members)
					{
						// Only Contact members are handled. Example: 2 submissions and 3 members,
						// 2 of them contacts with servants, give 4 messages and 4 availability
						// removals.
						if (identity is Contact)
						{
							servant = P2PContext.Current.PeerManager.GetServant(identity.Id);

							if (servant != null)
							{
								ds.SubmissionAvailabilitiesTable.Remove(servant.UserId, submission.SubmissionId);

								servant.UploadManager.AbortSubmissionUploads(submission);

								// Transfers are stopped in both directions: uploads to the peer
								// and this session's downloads from it.
								Context.Current.Session.Needs.AbortUserDownloads(servant, submission);

								servant.SendMessage(removeSubmission);
							}
						}
					}
				}

				t.Complete();
			}

			Context.Current.NotifyGroupChanged(new GroupEventArgs(group, ItemAction.Delete, ChangeReason.LocalRequest));
		}

		private void DeleteRemote()
		{
			AlmeLor.PhotoSharing.Data.WebServices.ServiceController service = Context.Current.ServiceController;

			service.DeleteGroup(group.GroupId);
		}
	}
}
