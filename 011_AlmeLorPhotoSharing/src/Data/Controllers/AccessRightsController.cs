using System;
using System.Threading;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using Gardatra.AlmeLor;
using Gardatra;
using Gardatra.IO;
using AlmeLor.PhotoSharing.P2P;
using Gardatra.AlmeLor.P2P;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Encapsulates a controller managing the access rights of an editable submission.
	/// </summary>
	/// <remarks>
	/// Whenever a group is added or deleted, notifications over the event
	/// <see cref="Context.GroupChanged"/> are used to update the
	/// <see cref="GroupAccessCollection"/>.
	/// Whenever this controller is no longer in use, the method <see cref="Close"/>
	/// must be called to prevent memory leaks.
	/// </remarks>
	public class AccessRightsController
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="submission">The submission to provide access rights controll</param>
		internal AccessRightsController(EditableSubmission submission)
		{
			this.submission = submission;
			// A null submission means a new one: nothing was granted before, and everyone is
			// granted by default, so Prepare adds Everyone to the granted entities.
			if (submission != null)
			{
				flags = submission.Flags;
				existingAccessRights = Context.Current.Session.UserStorage.AccessRightsTable.GetSubmissionAccessRights(submission);
				wasEveryoneGranted = existingAccessRights.IsEveryoneGranted;
				isEveryoneGranted = wasEveryoneGranted;
			}
			else
			{
				existingAccessRights = new AccessRights();
				wasEveryoneGranted = false;
				isEveryoneGranted = true;
			}
			foreach (Group group in Context.Current.Session.ContactList.Groups)
			{
				GroupAccess groupAccess = new GroupAccess(this, group, existingAccessRights.ContainsGroup(group));
				this.groupAccess.Add(groupAccess);
			}
			foreach (ITrustedIdentity identity in Context.Current.Session.ContactList.TrustedIdentities)
			{
				TrustedIdentityAccess identityAccess = new TrustedIdentityAccess(this, identity, existingAccessRights.ContainsIdentity(identity));
				this.identityAccess.Add(identityAccess);
			}
			// This subscription keeps the controller alive until Close is called; Prepare calls
			// Close itself.
			Context.Current.GroupChanged += new GroupEventHandler(Current_GroupChanged);
		}

		/// <summary>
		/// Initializes a new instance of the AccessRightsController class without an associated
		/// submission.
		/// </summary>
		internal AccessRightsController() : this(null)
		{
		}

		#region Public Interface

		/// <summary>
		/// Returns or sets the flags of the associated submission.
		/// </summary>
		public SubmissionFlags Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the everyone (including your own user)
		/// has access rights to view the associated submission.
		/// </summary>
		public bool IsEveryoneGranted
		{
			get { return isEveryoneGranted; }
			set
			{
				if (isEveryoneGranted != value)
				{
					isEveryoneGranted = value;
				}
			}
		}

		/// <summary>
		/// Returns the collection of group access objects related with this controller.
		/// </summary>
		public GroupAccessCollection GroupAccess
		{
			get { return groupAccess; }
		}

		/// <summary>
		/// Returns the collection of trusted identity access objects related with this controller.
		/// </summary>
		public TrustedIdentityAccessCollection IdentityAccess
		{
			get { return identityAccess; }
		}

		/// <summary>
		/// Returns the date and time the access rights of the submission were last changed.
		/// </summary>
		internal DateTime LastChange
		{
			get { return lastAccessRightsChange; }
		}

		/// <summary>
		/// Applies the changes made in the access rights and submission flags of the submission.
		/// </summary>
		/// <returns>The date and time the access rights were updated in the server.</returns>
		public DateTime Apply()
		{
			if (Context.Current.InvokeRequired)
			{
				IAsyncResult asyncResult = BeginApply(null, null);
				EndApply(asyncResult);
			}
			else
			{
				// Prepare must run before ApplyRemote, since it builds the granted and denied sets
				// that are sent to the server.
				Prepare();
				ApplyRemote();
				ApplyLocal();
				NotifySubmissionChanged(false);
			}
			return lastAccessRightsChange;
		}

		/// <summary>
		/// Starts asynchronously applying the access rights of the associated submission.
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		public IAsyncResult BeginApply(AsyncCallback callback, object state)
		{
			// The public async path needs a submission; the internal overload accepts one instead.
			if (submission == null)
			{
				throw new InvalidOperationException();
			}
			return BeginApply(submission, callback, state);
		}

		/// <summary>
		/// Finishes asynchronously the application of the access rights.
		/// </summary>
		/// <param name="asyncResult"></param>
		/// <returns>Returns the date and time the access rights were updated in the server.</returns>
		public DateTime EndApply(IAsyncResult asyncResult)
		{
			BaseAsyncResult baseAsyncResult = (BaseAsyncResult)asyncResult;
			baseAsyncResult.EndInvoke();
			return lastAccessRightsChange;
		}

		/// <summary>
		/// Closes the controller, detaching it from group change notifications.
		/// </summary>
		/// <remarks>
		/// This method MUST be called for every AccessRightsController created. Failing to do this
		/// keeps the controller subscribed to <see cref="Context.GroupChanged"/>.
		/// </remarks>
		public void Close()
		{
			if (!closed)
			{
				Context.Current.GroupChanged -= new GroupEventHandler(Current_GroupChanged);
				closed = true;
			}
		}

		/// <summary>
		/// Sets the reference of the submission this controller is managing.
		/// </summary>
		/// <remarks>
		/// If the reference of the submission this controller is managing if incorrectly set upon bringing
		/// the controller into existence, this method allows changing it to a valid value.
		/// It may be needed for controllers bringing access rights of new submissions, that do not exist
		/// yet.
		/// </remarks>
		public void SetSubmissionId(Guid value)
		{
			submissionId = value;
		}

		/// <summary>
		/// Fixes the submission when the controller was constructed with a <B>null</B> submission
		/// and is currently being applied.
		/// </summary>
		/// <param name="value">Reference to the desired submission to fix.</param>
		public void SetSubmission(EditableSubmission value)
		{
			submission = value;
		}

		#endregion

		#region Internal Interface

		internal IAsyncResult BeginApply(EditableSubmission editableSubmission, AsyncCallback callback, object state)
		{
			submission = editableSubmission;
			if (Context.Current.InvokeRequired)
			{
				// Prepare runs on the context thread because it reads the contact list and
				// unsubscribes from Context events.
				Context.Current.Invoke(new ThreadStart(Prepare), new object[0]);
			}
			else
			{
				Prepare();
			}
			BaseAsyncResult asyncResult = new BaseAsyncResult(
				new AsyncCallback(AsyncApply),
				new AsyncCallback(SyncApply),
				callback, state);
			return asyncResult.BeginInvoke();
		}

		internal void Prepare()
		{
			Close();

			deniedEntities = new TrustedEntityCollection();
			grantedEntities = new TrustedEntityCollection();

			// Only the differences from the stored rights are sent; an entity whose state did not
			// change appears in neither set.
			if (wasEveryoneGranted != isEveryoneGranted)
			{
				if (isEveryoneGranted)
				{
					grantedEntities.Add(Context.Current.Session.ContactList.Everyone);
				}
				else
				{
					deniedEntities.Add(Context.Current.Session.ContactList.Everyone);
				}
			}
			foreach (GroupAccess access in groupAccess)
			{
				if (access.WasGranted != access.IsFinallyGranted)
				{
					if (access.WasGranted)
					{
						deniedEntities.Add(access.Group);
					}
					else
					{
						grantedEntities.Add(access.Group);
					}
				}
			}
			foreach (TrustedIdentityAccess access in identityAccess)
			{
				if (access.WasGranted != access.IsFinallyGranted)
				{
					if (access.WasGranted)
					{
						deniedEntities.Add(access.TrustedIdentity);
					}
					else
					{
						grantedEntities.Add(access.TrustedIdentity);
					}
				}
			}
		}

		internal void ApplyRemote()
		{
			Guid id;
			// A null submission falls back to the id set through SetSubmissionId.
			if (submission != null)
			{
				id = submission.SubmissionId;
			}
			else
			{
				id = submissionId;
			}
			lastAccessRightsChange = Context.Current.ServiceController.SetAccessRights(
				id, grantedEntities, deniedEntities, flags);
		}

		internal void ApplyLocal()
		{
			DataStorage storage = Context.Current.DataStorage;
			Transaction transaction = new Transaction(storage);
			using (transaction)
			{
				// ApplyLocal uses the submission directly, so it must be set before this runs, for
				// example with SetSubmission.
				SubmissionHelper.SetSubmissionFlags(submission, flags);
				foreach (ITrustedEntity entity in deniedEntities)
				{
					AccessRightsHelper.DenyEntity(submission, entity);
				}
				foreach (ITrustedEntity entity in grantedEntities)
				{
					AccessRightsHelper.GrantEntity(submission, entity);
				}
				SubmissionHelper.SetSubmissionLastAccessRightsChange(submission, lastAccessRightsChange);
				transaction.Complete();
			}
		}

		internal void NotifySubmissionChanged(bool photosModified)
		{
			PeerManager peerManager = P2PContext.Current.PeerManager;
			MsgNewSubmission newSubmission = SubmissionHelper.CreateNewSubmissionMessage(submission);
			MsgRemoveSubmission removeSubmission = new MsgRemoveSubmission(submission.SubmissionId);
			MsgModifySubmissionAccessRights modifyRights = new MsgModifySubmissionAccessRights(submission.SubmissionId, submission.LastAccessRightsChange, submission.Flags);
			foreach (TrustedIdentityAccess access in identityAccess)
			{
				AlmeLor.PhotoSharing.P2P.Servant servant = peerManager.GetServant(access.TrustedIdentity.Id);
				if (servant != null)
				{
					// A peer that gained access gets the full submission. A peer that lost access
					// has its availability record removed, its transfers aborted and a removal
					// message sent.
					if (access.WasEffectivelyGranted != access.IsEffectivelyGranted)
					{
						if (access.IsEffectivelyGranted)
						{
							servant.SendMessage(newSubmission);
						}
						else
						{
							Context.Current.DataStorage.SubmissionAvailabilitiesTable.Remove(servant.UserId, submission.SubmissionId);
							servant.UploadManager.AbortSubmissionUploads(submission);
							Context.Current.Session.Needs.AbortUserDownloads(servant, submission);
							servant.SendMessage(removeSubmission);
						}
					}
					else if (photosModified)
					{
						// Changed photos make a granted peer's in-progress transfers stale, so
						// they are aborted and the submission is resent.
						if (access.IsEffectivelyGranted)
						{
							servant.UploadManager.AbortSubmissionUploads(submission);
							Context.Current.Session.Needs.AbortUserDownloads(servant, submission);
							servant.SendMessage(newSubmission);
						}
						else
						{
							servant.SendMessage(modifyRights);
						}
					}
					else
					{
						servant.SendMessage(modifyRights);
					}
				}
			}
		}

		#endregion

		#region Implementation

		private void AsyncApply(IAsyncResult asyncResult)
		{
			ApplyRemote();
		}

		private void SyncApply(IAsyncResult asyncResult)
		{
			ApplyLocal();
			NotifySubmissionChanged(false);
		}

		private void Current_GroupChanged(object sender, GroupEventArgs e)
		{
			switch (e.Action)
			{
				case ItemAction.Add:
					// Groups created after construction start as not granted.
					groupAccess.Add(new GroupAccess(this, e.Group, false));
					break;
				case ItemAction.Delete:
					groupAccess.Remove(e.Group);
					break;
			}
		}

		#endregion

		public bool WasEveryoneGranted
		{
			get { return wasEveryoneGranted; }
		}

		EditableSubmission submission;
		Guid submissionId;
		AccessRights existingAccessRights;
		bool wasEveryoneGranted;
		bool isEveryoneGranted;
		TrustedEntityCollection grantedEntities;
		TrustedEntityCollection deniedEntities;
		SubmissionFlags flags;
		bool closed;
		GroupAccessCollection groupAccess = new GroupAccessCollection();
		TrustedIdentityAccessCollection identityAccess = new TrustedIdentityAccessCollection();
		DateTime lastAccessRightsChange = DateTime.MinValue;
	}
}
