using System;
using Gardatra;
using Gardatra.IO;
using Gardatra.AlmeLor;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Holds the contacts a user has.
	/// </summary>
	/// <remarks>
	/// <para>ContactList objects can be persisted in the database.</para>
	/// </remarks>
	public class ContactList
	{
		private User user;
		private ContactCollection contacts;
		private PendingInvitationCollection pendingInvitations;
		private MailInvitationCollection mailInvitations;
		private IncomingInvitationCollection incomingInvitations;
		private GroupCollection groups;
		private AuthorCollection authors;
		private ContactListTrustedIdentityCollection trustedIdentities;
		private EveryoneEntity everyone;

		internal ContactList(User user, ContactCollection contacts, PendingInvitationCollection pendingInvitations, MailInvitationCollection mailInvitations, IncomingInvitationCollection incomingInvitations, GroupCollection groups, EveryoneEntity everyone)
		{
			this.user = user;
			this.contacts = contacts;
			this.pendingInvitations = pendingInvitations;
			this.mailInvitations = mailInvitations;
			this.incomingInvitations = incomingInvitations;
			this.groups = groups;
			this.everyone = everyone;

			// The authors and trusted identities are views over this list, so they are built last,
			// from the fields set above.
			this.authors = new AuthorCollection(this);
			this.trustedIdentities = new ContactListTrustedIdentityCollection(this);
		}

		/// <summary>
		/// The user that has the list of contacts.
		/// </summary>
		public User User
		{
			get { return user; }
		}

		/// <summary>
		/// The contacts the user has.
		/// </summary>
		public ContactCollection Contacts
		{
			get { return contacts; }
		}

		/// <summary>
		/// The pending invitations to accept.
		/// </summary>
		public PendingInvitationCollection PendingInvitations
		{
			get { return pendingInvitations; }
		}

		/// <summary>
		/// The mailed invitations the user sent.
		/// </summary>
		public MailInvitationCollection MailInvitations
		{
			get { return mailInvitations; }
		}

		/// <summary>
		/// The invitations the user received but did not accept yet.
		/// </summary>
		public IncomingInvitationCollection IncomingInvitations
		{
			get { return incomingInvitations; }
		}

		/// <summary>
		/// The groups of the contact list.
		/// </summary>
		public GroupCollection Groups
		{
			get { return groups; }
		}

		/// <summary>
		/// All the trusted entities such as the Contacts, the MailInvitations, and the PendingInvitations in a contact list.
		/// </summary>
		public TrustedIdentityCollection TrustedIdentities
		{
			get { return trustedIdentities; }
		}

		/// <summary>
		/// All the Authors such as the Contacts and the PendingInvitations.
		/// </summary>
		public AuthorCollection Authors
		{
			get { return authors; }
		}

		/// <summary>
		/// The invisible Entity Everyone. :o)
		/// </summary>
		public EveryoneEntity Everyone
		{
			get { return everyone; }
		}

		/// <summary>
		/// Creates a new group.
		/// </summary>
		/// <returns>A controller to sestup the new group.</returns>
		public CreateGroupController CreateGroup()
		{
			return new CreateGroupController();
		}

		/// <summary>
		/// Gets all the submissions of Contacts.
		/// </summary>
		/// <returns>A collection of all the submissions from all Contacts.</returns>
		public SubmissionCollection GetContactSubmissions()
		{
			SubmissionCollection submissions = new SubmissionCollection();

			foreach (Contact contact in contacts)
				submissions.AddRange(contact.Submissions);

			return submissions;
		}

		/// <summary>
		/// Gets the submissions of the contacts sorted by date. 
		/// </summary>
		/// <param name="sortAscending">Whether to sort ascending.</param>
		/// <returns>A collection of the contact's submissions sorted by date.</returns>
		public SortedSubmissionCollection GetSortedContactSubmissions(bool sortAscending)
		{
			return this.GetContactSubmissions().SortByDate(sortAscending);
		}

		/// <summary>
		/// Invites a user to join. 
		/// </summary>
		/// <returns>A controller to invite the user</returns>
		public InviteUserController InviteUser()
		{
			return new InviteUserController();
		}

		internal ITrustedEntity GetTrustedEntity(Guid entityId)
		{
			// The lookup order is Everyone, then groups, then trusted identities; the first match
			// wins and null is returned if none matches.
			if (GuidUtility.Equals(entityId, everyone.Id))
				return everyone;

			Group group = this.Groups[entityId];

			if (group != null)
				return group;

			return this.TrustedIdentities[entityId];
		}

		internal void AddIncomingInvitationFromServer(IncomingInvitationInfo invitationInfo)
		{
			IncomingInvitation invitation = IncomingInvitationHelper.CreateIncomingInvitation(invitationInfo);
			// The invitation is created by the helper; this class only announces it to listeners.
			Context.Current.NotifyIncomingInvitationChanged(new IncomingInvitationEventArgs(invitation, ItemAction.Add, ChangeReason.RemoteRequest));
		}
	}
}
