using System;
using Gardatra;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;
using AlmeLor.PhotoSharing.P2P;
using P2P=Gardatra.AlmeLor.P2P;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Modifies a group according to the specified modifications
	/// </summary>
	public class ModifyGroupController
	{
		#region Fields
		private Group						group;
		private TrustedIdentityCollection	members;
		private string						name;
		private TrustedIdentityCollection	removedMembers;
		private TrustedIdentityCollection	addedMembers;
		#endregion

		#region Construction & destruction
		/// <summary>
		/// members is a working copy taken now; the group itself changes only through Modify.
		/// </summary>
		internal ModifyGroupController(Group group)
		{
			this.group = group;
			this.members = GroupHelper.GetMembers(group);
			this.name = group.Name;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the group for this controller
		/// </summary>
		public Group Group
		{
			get
			{
				return group;
			}
		}
		
		/// <summary>
		/// Gets a collection of members of the group
		/// </summary>
		public TrustedIdentityCollection Members
		{
			get
			{
				return members;
			}
		}
		
		/// <summary>
		/// Gets or sets the group name
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Add the member to the group
		/// </summary>
		/// <param name="member"></param>
		public void AddMember(ITrustedIdentity member)
		{
			members.Add(member);
		}

		/// <summary>
		/// Removes a member from the group
		/// </summary>
		/// <param name="member"></param>
		public void RemoveMember(ITrustedIdentity member)
		{
			members.Remove(member);
		}

		/// <summary>
		/// Applies the modifications
		/// </summary>
		public void Modify()
		{
			// Off the interface thread, Modify runs the same async steps and waits for them; on
			// it, all steps run directly.
			if (Context.Current.InvokeRequired)
			{
				IAsyncResult result = BeginModify(null, null);
				EndModify(result);
			}
			else
			{
				// Prepare must run first, because ModifyRemote and ModifyLocally both use the
				// added and removed lists it builds.
				Prepare();
				ModifyRemote();
				ModifyLocally();
			}
		}
		#endregion

		#region Async pattern
		/// <summary>
		/// Modifies the current group
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public IAsyncResult BeginModify(AsyncCallback callback, object state)
		{
			// The member differences are worked out on the calling thread, before the background
			// work starts.
			Prepare();

			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(AsyncModify), new AsyncCallback(SyncModify), callback, state);
			return result.BeginInvoke();
		}

		/// <summary>
		/// Ends the async operation
		/// </summary>
		/// <param name="asyncResult"></param>
		public void EndModify(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;
			result.EndInvoke();
		}

		/// <summary>
		/// Modifies the group remote
		/// </summary>
		/// <param name="asyncResult"></param>
		/// <returns></returns>
		private void AsyncModify(IAsyncResult asyncResult)
		{
			// modify the group remote
			ModifyRemote();
		}

		/// <summary>
		/// Async method used for freeing up the current thread
		/// </summary>
		private void SyncModify(IAsyncResult asyncResult)
		{
			// now modify the local group
			ModifyLocally();
		}
		#endregion

		#region private methods
		/// <summary>
		/// Saves the membership changes in one transaction. Then, for each granted submission,
		/// added peers get a new-submission message and removed peers a removal message. Peers with
		/// no servant are skipped.
		/// </summary>
		private void ModifyLocally()
		{
			// modify the local group
			// gain exclusive permission to write to the database
			DataAccess.DataStorage storage = Context.Current.DataStorage;
			using (Transaction trans = new Transaction(storage))
			{
				// add the new members to the group
				if (addedMembers.Count>0)
				{
					foreach (ITrustedIdentity identity in addedMembers)
						GroupHelper.AddMember(group, identity);
				}

				// remove the members to the group
				if (removedMembers.Count>0)
				{
					foreach (ITrustedIdentity identity in removedMembers)
						GroupHelper.RemoveMember(group, identity);
				}

				// commit the transaction
				trans.Complete();
			}

			// send notifications to each newly member
			foreach (EditableSubmission submission in AccessRightsHelper.GetGrantedSubmissions(group))
			{
				// create the message
				P2P::MsgNewSubmission message = SubmissionHelper.CreateNewSubmissionMessage(submission);

				// send added members
				if (addedMembers.Count>0)
				{
					foreach (ITrustedIdentity identity in addedMembers)
					{
						Servant servant = P2PContext.Current.PeerManager.GetServant(identity.Id);
						if (servant!=null)
							servant.SendMessage(message);
					}
				}

				// send removed members
				if (removedMembers.Count>0)
				{
					P2P::MsgRemoveSubmission removeMsg = new P2P::MsgRemoveSubmission(submission.SubmissionId);
					foreach (ITrustedIdentity identity in removedMembers)
					{
						Servant servant = P2PContext.Current.PeerManager.GetServant(identity.Id);
						if (servant!=null)
							servant.SendMessage(removeMsg);
					}
				}
			}
		
			// notify group changed
			Context.Current.NotifyGroupChanged(new GroupEventArgs(group, ItemAction.Modify, ChangeReason.LocalRequest));
		}

		/// <summary>
		/// name is sent even when it is unchanged, and the local group name is not updated here.
		/// </summary>
		private void ModifyRemote()
		{
			// modify the group remote
			Context.Current.ServiceController.ModifyGroup(Group.GroupId, name, addedMembers, removedMembers);
		}

		/// <summary>
		/// Example: current {A,B}, edited {B,C} gives added {C} and removed {A}.
		/// </summary>
		private void Prepare()
		{
			// create new collection
			this.addedMembers = new TrustedIdentityCollection();
			
			TrustedIdentityCollection currentMembers = GroupHelper.GetMembers(group);
			this.removedMembers = new TrustedIdentityCollection(currentMembers);

			foreach (ITrustedIdentity identity in members)
			{
				// remove when finding this member
				removedMembers.Remove(identity);

				// validate if already exisitng
				if (!currentMembers.Contains(identity))
					addedMembers.Add(identity);
			}
		}
		#endregion
	}
}
