/*
 * Creates a named group with an initial member list. It first creates the group on the web
 * service, which returns the group id, then in local storage, and then raises a group-changed
 * notification. The name is validated before either path starts, so a bad name throws on the
 * caller's thread before any remote call. With InvokeRequired the remote and local steps are
 * handed to a BaseAsyncResult; otherwise they run inline.
 */
using System;

using Gardatra;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class CreateGroupController
	{
		string name;
		Guid groupId;
		Group group;
		/// <summary>
		/// Members added and removed here are sent to the service and also added to the local
		/// group.
		/// </summary>
		TrustedIdentityCollection members = new TrustedIdentityCollection();

		internal CreateGroupController()
		{
		}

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

		public TrustedIdentityCollection Members
		{
			get
			{
				return members;
			}
		}

		public Group Group
		{
			get
			{
				return group;
			}
		}

		public void AddMember(ITrustedIdentity identity)
		{
			members.Add(identity);
		}

		public void RemoveMember(ITrustedIdentity identity)
		{
			members.Remove(identity);
		}

		public void Create()
		{
			if (Context.Current.InvokeRequired)
			{
				IAsyncResult asyncResult = BeginCreate(null, null);
				EndCreate(asyncResult);
			}
			else
			{
				CheckGroupData();
				CreateRemote();
				CreateLocally();
			}
		}

		private void CheckGroupData()
		{
			if (name == null)
			{
				throw new ArgumentNullException(name);
			}

			// The trimmed name is stored back. Example: "  Family " becomes "Family", length 6,
			// which is accepted if it is within the maximum. A name of only spaces trims to length
			// 0 and is rejected.
			name = name.Trim();

			if (name.Length == 0 || name.Length > ServiceConstants.MaximumGroupNameLength)
			{
				throw new ArgumentOutOfRangeException(name);
			}
		}

		public IAsyncResult BeginCreate(AsyncCallback callback, object state)
		{
			CheckGroupData();

			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(AsyncCreate), new AsyncCallback(SyncCreate), callback, state);

			return result.BeginInvoke();
		}

		public void EndCreate(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;

			result.EndInvoke();
		}

		private void CreateLocally()
		{
			AlmeLor.PhotoSharing.Data.DataAccess.DataStorage ds = Context.Current.DataStorage;

			using (Transaction t = new Transaction(ds))
			{
				// groupId comes from CreateRemote, so the remote step must have run before this.
				group = GroupHelper.CreateGroup(groupId, name);

				foreach (ITrustedIdentity ti in members)
				{
					GroupHelper.AddMember(group, ti);
				}

				t.Complete();
			}

			// Listeners are notified only after the local transaction has committed.
			Context.Current.NotifyGroupChanged(new GroupEventArgs(group, ItemAction.Add, ChangeReason.LocalRequest));
		}

		private void CreateRemote()
		{
			AlmeLor.PhotoSharing.Data.WebServices.ServiceController sc = Context.Current.ServiceController;

			groupId = sc.CreateGroup(name, members);
		}

		private void AsyncCreate(IAsyncResult result)
		{
			CreateRemote();
		}

		private void SyncCreate(IAsyncResult asyncResult)
		{
			CreateLocally();
		}
	}
}
