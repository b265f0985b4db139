using System;
using System.Globalization;
using Gardatra;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Tools for dealing with pending invitations.
	/// </summary>
	internal sealed class PendingInvitationHelper: Helper
	{
		// Prevent creation of instances.
		private PendingInvitationHelper()
		{
		}

		/// <summary>
		/// Imports a pending invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="nickname">The user's nickname.</param>
		/// <param name="firstName">The user's first name.</param>
		/// <param name="lastName">The user's last name.</param>
		/// <param name="country">The information about the regional settings for the user's country.</param>
		/// <param name="userNumber">The user's number.</param>
		/// <param name="text">The text of the invitation.</param>
		/// <returns>The newly created pending invitation.</returns>
		public static PendingInvitation CreatePendingInvitation(Guid userId, Guid messageId, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, string text)
		{
			// Table first, then the contact list, matching the incoming and mail invitation
			// helpers.
			PendingInvitation invitation = new PendingInvitation(userId, messageId, nickname, firstName, lastName, country, userNumber, text);
			UserStorage.PendingInvitationsTable.AddPendingInvitation(invitation);
			ContactList.PendingInvitations.Add(invitation);
			return invitation;
		}

		/// <summary>
		/// Imports a pending invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="nickname">The user's nickname.</param>
		/// <param name="firstName">The user's first name.</param>
		/// <param name="lastName">The user's last name.</param>
		/// <param name="country">The ISO 3166 country code for the user's country.</param>
		/// <param name="userNumber">The user's number.</param>
		/// <param name="text">The text of the invitation.</param>
		/// <returns>The newly created pending invitation.</returns>
		public static PendingInvitation CreatePendingInvitation(Guid userId, Guid messageId, string nickname, string firstName, string lastName, string country, int userNumber, string text)
		{
			// new RegionInfo throws for a null or unrecognised code before any storage change.
			return CreatePendingInvitation(userId, messageId, nickname, firstName, lastName, new RegionInfo(country), userNumber, text);
		}

		/// <summary>
		/// Imports a pending invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="invitationInfo">The information about the pending invitation.</param>
		/// <returns>The newly created pending invitation.</returns>
		public static PendingInvitation CreatePendingInvitation(PendingInvitationInfo invitationInfo)
		{
			// invitationInfo must not be null; all eight values are passed on.
			return CreatePendingInvitation(invitationInfo.UserId, invitationInfo.MessageId, invitationInfo.Nickname, invitationInfo.FirstName, invitationInfo.LastName, invitationInfo.Country, invitationInfo.UserNumber, invitationInfo.Text);
		}

		/// <summary>
		/// Cancels a pending invitation in the database and updates all related structures.
		/// </summary>
		/// <param name="invitation">The pending invitation to cancel.</param>
		/// <remarks>Do not call this method if the approval has not been exported.</remarks>
		public static void CancelPendingInvitation(PendingInvitation invitation)
		{
			// The table removals and the access-rights cleanup are committed together only when
			// Complete is reached.
			using (Transaction transaction = new Transaction(DataStorage))
			{
				// Update all tables.
				ContactList.PendingInvitations.Remove(invitation);
				UserStorage.PendingInvitationsTable.RemovePendingInvitation(invitation);

				// Memberships and access rights held by the invitation are removed so that nothing
				// still refers to it.
				UserStorage.MembershipTable.RemoveTrustedIdentity(invitation);
				AccessRightsHelper.RemoveEntity(invitation);

				// Commit the changes.
				transaction.Complete();
			}
		}

		/// <summary>
		/// Accepts a pending invitation in the database and updates all related structures.
		/// </summary>
		/// <param name="invitation">The pending invitation to accept.</param>
		/// <param name="userIconVersion">The version of the user's icon.</param>
		/// <returns>The newly created contact.</returns>
		public static Contact AcceptPendingInvitation(PendingInvitation invitation, byte userIconVersion)
		{
			// Removing the pending invitation and creating the contact happen in one transaction,
			// so the contact is never committed while the invitation row still exists.
			using (Transaction transaction = new Transaction(DataStorage))
			{
				// Remove old data.
				ContactList.PendingInvitations.Remove(invitation);
				UserStorage.PendingInvitationsTable.RemovePendingInvitation(invitation);

				// Create contact.
				Contact contact = ContactHelper.CreateContact(invitation.UserId, invitation.Nickname, invitation.FirstName, invitation.LastName, invitation.Country, invitation.UserNumber, userIconVersion);

				// Commit changes.
				transaction.Complete();

				// Returned after Complete, so the contact is committed by the time the caller sees
				// it.
				return contact;
			}
		}

		/// <summary>
		/// Upgrades the properties on an edited pending invitation.
		/// </summary>
		/// <param name="invitation">The pending invitation to update.</param>
		/// <param name="invitationInfo">The new invitation information.</param>
		public static void UpdatePendingInvitation(PendingInvitation invitation, PendingInvitationInfo invitationInfo)
		{
			// Memory first, then the table; a failed table write leaves the object already
			// changed.
			invitation.Update(invitationInfo);
			UserStorage.PendingInvitationsTable.UpdatePendingInvitation(invitation);
		}
	}
}
