using System;
using System.Globalization;
using Gardatra;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Controller for inviting users
	/// </summary>
	/// <include file='include.xml' path='//include[@name="inviteusercontroller"]/*' />
	public class InviteUserController
	{
		#region Fields
		private UntrustedIdentityCollection untrustedIdentities = new UntrustedIdentityCollection();
		private GroupCollection groups = new GroupCollection();
		private ContactCollection contacts = new ContactCollection();

		#endregion

		#region Construction & destruction
		internal InviteUserController()
		{
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets a collection of untrusted identities
		/// </summary>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_untrustedidenties"]/*' />
		public UntrustedIdentityCollection UntrustedIdentities
		{
			get
			{
				return untrustedIdentities;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Adds a group that the user should be added to after the invite has beed accepted
		/// </summary>
		/// <param name="group"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_addgroup"]/*' />
		public void AddGroup(Group group)
		{
			groups.Add(group);
		}

		/// <summary>
		/// Removed a group from be added to after the invite has beed accepted
		/// </summary>
		/// <param name="group"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_removegroup"]/*' />
		public void RemoveGroup(Group group)
		{
			groups.Remove(group);
		}


		/// <summary>
		/// Add a contact that the user should be added to after the invite has beed accepted
		/// </summary>
		/// <param name="contact"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_addcontact"]/*' />
		public void AddContact(Contact contact)
		{
			contacts.Add(contact);
		}

		/// <summary>
		/// Remove a contact that the user should be added to after the invite has beed accepted
		/// </summary>
		/// <param name="contact"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_addcontact"]/*' />
		public void RemoveContact(Contact contact)
		{
			contacts.Remove(contact);
		}

		/// <summary>
		/// Lookup a user by an email address
		/// </summary>
		/// <param name="email"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_lookupbyemail"]/*' />
		public void LookupUserByEmail(string email)
		{
			// Replaces the earlier lookup results rather than adding to them.
			untrustedIdentities = ServiceController.LookupUserByEmail(email);
		}

		/// <summary>
		/// Lookup a user by information
		/// </summary>
		/// <param name="nickname">not required</param>
		/// <param name="firstName">not required</param>
		/// <param name="lastName">not required</param>
		/// <param name="country">not required</param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_lookup"]/*' />
		public void LookupUser(string nickname, string firstName, string lastName, RegionInfo country)
		{
			untrustedIdentities = ServiceController.LookupUser(nickname, firstName, lastName, country);
		}

		/// <summary>
		/// Lookup a user by number (this should be the user number imported from another system)
		/// </summary>
		/// <param name="userNumber"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_lookuponnumber"]/*' />
		public void LookupUserByNumber(int userNumber)
		{
			untrustedIdentities = ServiceController.LookupUserByNumber(userNumber);
		}

		/// <summary>
		/// Invites a user to become a trusted collaborator
		/// </summary>
		/// <param name="untrustedIdentity"></param>
		/// <param name="message"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_inviteuser"]/*' />
		public PendingInvitation InviteUser(UntrustedIdentity untrustedIdentity, string message)
		{
			// make sure the user is not trusted already
			if (Context.Current.Session.ContactList.GetTrustedEntity(untrustedIdentity.UserId)!=null)
				throw new InvalidOperationException();

			// check for gui
			if (!Context.InvokeRequired)
			{
				// The server call comes before the local record, so a failed invite leaves nothing
				// stored locally.
				Guid messageId = ServiceController.InviteUser(untrustedIdentity.UserId, message, groups, contacts);
				PendingInvitation invitation = PendingInvitationHelper.CreatePendingInvitation(untrustedIdentity.UserId, messageId, untrustedIdentity.Nickname, untrustedIdentity.FirstName, 
					untrustedIdentity.LastName, untrustedIdentity.Country, untrustedIdentity.UserNumber, message);
				AddToGroups(groups, invitation);

				Context.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(invitation, ItemAction.Add, ChangeReason.LocalRequest));
				return invitation;
			}
			else
			{
				// EndInviteUser blocks until the callback has created the invitation, and rethrows
				// any failure wrapped in TargetInvocationException.
				IAsyncResult ar = BeginInviteUser(untrustedIdentity, message, null, null);
				return EndInviteUser(ar);
			}
		}

		/// <summary>
		/// Begins the invitation
		/// </summary>
		/// <param name="untrustedIdentity"></param>
		/// <param name="text"></param>
		/// <param name="callback"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_begininviteuser"]/*' />
		public IAsyncResult BeginInviteUser(UntrustedIdentity untrustedIdentity, string text, AsyncCallback callback, object state)
		{
			// create the async method
			AsyncCallback asyncMethod = new AsyncCallback(AsyncInviteUser);
			// groups and contacts are passed by reference, so changes made before the background
			// call reads them are included.
			InviteUserAsyncResult ar = new InviteUserAsyncResult(untrustedIdentity, text, groups, contacts, asyncMethod, new AsyncCallback(InviteUserCallback), callback, state);
			return ar.BeginInvoke();
		}

		/// <summary>
		/// Ends the async operation
		/// </summary>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_endinviteuser"]/*' />
		public PendingInvitation EndInviteUser(IAsyncResult asyncResult)
		{
			// validate
			InviteUserAsyncResult ar = (InviteUserAsyncResult)asyncResult;
			
			// end the async operation
			ar.EndInvoke();

			// return the invitation
			return ar.Invitation;
		}

		/// <summary>
		/// Invites a user through mail
		/// </summary>
		/// <param name="email"></param>
		/// <param name="message"></param>
		/// <param name="resend"></param>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_inviteuserbymail"]/*' />
		public MailInvitation InviteUserByMail(string email, string message, bool resend)
		{
			// check for gui
			if (!Context.InvokeRequired)
			{
				Guid messageId;
				Guid userId = ServiceController.InviteUserByEmail(email, message, resend, groups, contacts, out messageId);

				MailInvitation invitation = MailInvitationHelper.CreateMailInvitation(userId, messageId, email, message);
				AddToGroups(groups, invitation);

				Context.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(invitation, ItemAction.Add, ChangeReason.LocalRequest));

				return invitation;
			}
			else
			{
				IAsyncResult ar = BeginInviteUserByMail(email, message, resend, null, null);
				return EndInviteUserByMail(ar);
			}
		}

		/// <summary>
		/// Begins the invitation
		/// </summary>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_begininviteuserbymail"]/*' />
		public IAsyncResult BeginInviteUserByMail(string email, string text, bool resend, AsyncCallback callback, object state)
		{
			// create the async method
			AsyncCallback asyncMethod = new AsyncCallback(AsyncInviteUserByMail);
			InviteUserByMailAsyncResult ar = new InviteUserByMailAsyncResult(email, text, resend, groups, contacts, asyncMethod, new AsyncCallback(InviteUserByMailCallback), callback, state);
			return ar.BeginInvoke();
		}

		/// <summary>
		/// Ends the async operation
		/// </summary>
		/// <include file='include.xml' path='//include[@name="inviteusercontroller_endinviteuserbymail"]/*' />
		public MailInvitation EndInviteUserByMail(IAsyncResult asyncResult)
		{
			// validate
			InviteUserByMailAsyncResult ar = (InviteUserByMailAsyncResult)asyncResult;
			
			// end the async operation
			ar.EndInvoke();

			// return the invitation
			return ar.Invitation;
		}

		#endregion

		#region private Async pattern methods
		private class InviteUserAsyncResult : BaseAsyncResult
		{
			#region Fields
			UntrustedIdentity		untrustedIdentity;
			string					text;
			GroupCollection			groups;
			ContactCollection		contacts;
			Guid					messageId;
			PendingInvitation		invitation;
			#endregion
		
			#region Construction & destruction
			public InviteUserAsyncResult(UntrustedIdentity untrustedIdentity, string text, GroupCollection groups, ContactCollection contacts, 
										AsyncCallback asyncMethod, AsyncCallback syncMethodCallback, AsyncCallback callback, object state) : base(asyncMethod, syncMethodCallback, callback, state)
			{
				this.untrustedIdentity = untrustedIdentity;
				this.text = text;
				this.groups = groups;
				this.contacts = contacts;
			}
			#endregion
	
			#region Public properties
			public UntrustedIdentity UntrustedIdentity
			{
				get
				{
					return untrustedIdentity;
				}
			}

			public string Text
			{
				get
				{
					return text;
				}
			}

			public GroupCollection Groups
			{
				get
				{
					return groups;
				}
			}

			public ContactCollection Contacts
			{
				get
				{
					return contacts;
				}
			}
			
			public Guid MessageId
			{
				get
				{
					return messageId;
				}
				set
				{
					messageId = value;
				}
			}

			public PendingInvitation Invitation
			{
				get
				{
					return invitation;
				}
				set
				{
					invitation = value;
				}
			}
			#endregion
		}

		/// <summary>
		/// Runs on a worker thread and talks only to the service; local storage is written later in
		/// InviteUserCallback.
		/// </summary>
		private void AsyncInviteUser(IAsyncResult ar)
		{
			// validate
			InviteUserAsyncResult data = (InviteUserAsyncResult)ar;

			// send the async request
			data.MessageId = ServiceController.InviteUser(data.UntrustedIdentity.UserId, data.Text, data.Groups, data.Contacts);
		}

		/// <summary>
		/// Runs on the interface thread when one exists. The invitation and its group memberships
		/// are written in one transaction and saved only if it completes.
		/// </summary>
		private void InviteUserCallback(IAsyncResult ar)
		{
			InviteUserAsyncResult data = (InviteUserAsyncResult)ar;

			PendingInvitation invitation;

			// gain entrance to the db
			DataAccess.DataStorage storage = Context.Current.DataStorage;
			using (Transaction trans = new Transaction(storage))
			{
				// add the pendinginvitation based on the stuff in the asyncresult
				invitation = PendingInvitationHelper.CreatePendingInvitation(data.UntrustedIdentity.UserId, data.MessageId, data.UntrustedIdentity.Nickname, data.UntrustedIdentity.FirstName, 
					data.UntrustedIdentity.LastName, data.UntrustedIdentity.Country, data.UntrustedIdentity.UserNumber, data.Text);
				AddToGroups(data.Groups, invitation);

				trans.Complete();
			}

			// Listeners are notified only after the transaction ends, so they see the saved
			// invitation.
			Context.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(invitation, ItemAction.Add, ChangeReason.LocalRequest));
			data.Invitation = invitation;
		}

		private class InviteUserByMailAsyncResult : BaseAsyncResult
		{
			#region local fields
			private	string email;
			private	string text;
			private	bool resend;

			private Guid userId;
			private Guid messageId;
			private MailInvitation invitation;
			
			private GroupCollection groups;
			private ContactCollection contacts;
			#endregion

			#region construction & destruction
			public InviteUserByMailAsyncResult(string email, string text, bool resend, GroupCollection groups, ContactCollection contacts, AsyncCallback asyncMethod, AsyncCallback syncMethodCallback, AsyncCallback callback, object state) : base(asyncMethod, syncMethodCallback, callback, state)
			{
				this.email = email;
				this.text = text;
				this.resend = resend;
				this.groups = groups;
				this.contacts = contacts;
			}
			#endregion
			
			#region public properties
			public string Email
			{
				get
				{
					return email;
				}
			}

			public string Text
			{
				get
				{
					return text;
				}
			}

			public bool Resend
			{
				get
				{
					return resend;
				}
			}

			public Guid UserId
			{
				get
				{
					return userId;
				}
				set
				{
					userId = value;
				}
			}

			public Guid MessageId
			{
				get
				{
					return messageId;
				}
				set
				{
					messageId = value;
				}
			}

			public MailInvitation Invitation
			{
				get
				{
					return invitation;
				}
				set
				{
					invitation = value;
				}
			}

			public GroupCollection Groups
			{
				get
				{
					return groups;
				}
			}

			public ContactCollection Contacts
			{
				get
				{
					return contacts;
				}
			}
			#endregion
		}

		/// <summary>
		/// messageId is an out value, so it goes through a local first and is then copied into the
		/// result.
		/// </summary>
		private void AsyncInviteUserByMail(IAsyncResult ar)
		{
			InviteUserByMailAsyncResult data = (InviteUserByMailAsyncResult)ar;
			Guid messageId;
			data.UserId = ServiceController.InviteUserByEmail(data.Email, data.Text, data.Resend, data.Groups, data.Contacts, out messageId);
			data.MessageId = messageId;
		}

		/// <summary>
		/// Mirrors InviteUserCallback for mail invitations.
		/// </summary>
		private void InviteUserByMailCallback(IAsyncResult ar)
		{
			InviteUserByMailAsyncResult data = (InviteUserByMailAsyncResult)ar;

			MailInvitation invitation;
			AlmeLor.PhotoSharing.Data.DataAccess.DataStorage storage = Context.Current.DataStorage;
			using (Transaction trans = new Transaction(storage))
			{
				invitation = MailInvitationHelper.CreateMailInvitation(data.UserId, data.MessageId, data.Email, data.Text);
				AddToGroups(data.Groups, invitation);

				trans.Complete();
			}

			Context.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(invitation, ItemAction.Add, ChangeReason.LocalRequest));

			data.Invitation = invitation;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Adds the invitation to every group that was chosen before the invite.
		/// </summary>
		private void AddToGroups(GroupCollection groups, ITrustedIdentity invitation)
		{
			foreach (Group group in groups)
				GroupHelper.AddMember(group, invitation);
		}

		#endregion

		#region Private properties
		private Context Context
		{
			get
			{
				return Context.Current;
			}
		}

		private ServiceController ServiceController
		{
			get
			{
				return Context.ServiceController;
			}
		}
		#endregion
	}
}
