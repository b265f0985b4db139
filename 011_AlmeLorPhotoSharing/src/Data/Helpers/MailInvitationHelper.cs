using System;
using Gardatra;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Tools for dealing with mail invitations.
	/// </summary>
	internal sealed class MailInvitationHelper: Helper
	{
		// Prevent creation of instances.
		private MailInvitationHelper()
		{
		}

		/// <summary>
		/// Imports a mail invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="email">The e-mail address to which the invitation has been sent.</param>
		/// <param name="text">The text of the invitation.</param>
		/// <returns>The newly created mail invitation.</returns>
		public static MailInvitation CreateMailInvitation(Guid userId, Guid messageId, string email, string text)
		{
			// The table is written before the contact list, the same order used for the other
			// invitation kinds.
			MailInvitation invitation = new MailInvitation(userId, messageId, email, text);
			UserStorage.MailInvitationsTable.AddMailInvitation(invitation);
			ContactList.MailInvitations.Add(invitation);
			return invitation;
		}

		/// <summary>
		/// Imports a mail invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="invitationInfo">The information about the mail invitation.</param>
		/// <returns>The newly created mail invitation.</returns>
		public static MailInvitation CreateMailInvitation(MailInvitationInfo invitationInfo)
		{
			// invitationInfo must not be null.
			return CreateMailInvitation(invitationInfo.UserId, invitationInfo.MessageId, invitationInfo.Email, invitationInfo.Text);
		}

		/// <summary>
		/// Cancels a mail invitation in the database and updates all related structures.
		/// </summary>
		/// <param name="invitation">The mail invitation to cancel.</param>
		/// <remarks>Do not call this method if the approval has not been exported.</remarks>
		public static void CancelMailInvitation(MailInvitation invitation)
		{
			// The transaction makes the table removals commit together; if an exception skips
			// Complete, disposal ends it without committing.
			using (Transaction transaction = new Transaction(DataStorage))
			{
				// Update all tables.
				ContactList.MailInvitations.Remove(invitation);
				UserStorage.MailInvitationsTable.RemoveMailInvitation(invitation);

				// The invitation's memberships and access rights are removed with it so that no
				// group or right still points at it.
				UserStorage.MembershipTable.RemoveTrustedIdentity(invitation);
				AccessRightsHelper.RemoveEntity(invitation);

				// Commit the changes.
				transaction.Complete();
			}
		}

		/// <summary>
		/// Converts a mail invitation to a pending invitation.
		/// </summary>
		/// <param name="invitation">The mail invitation to convert to a pending invitation.</param>
		/// <param name="nickname">The invitee's nickname.</param>
		/// <param name="firstName">The invitee's first name.</param>
		/// <param name="lastName">The invitee's last name.</param>
		/// <param name="country">The ISO 3166 country code for the invitee's country.</param>
		/// <param name="userNumber">The invitee's user number.</param>
		/// <returns>The newly created pending invitation.</returns>
		public static PendingInvitation ConvertMailInvitationToPending(MailInvitation invitation, string nickname, string firstName, string lastName, string country, int userNumber)
		{
			// The removal and the creation of the pending invitation share one transaction, so
			// only a completed conversion is committed.
			using (Transaction transaction = new Transaction(DataStorage))
			{
				// Remove old data.
				ContactList.MailInvitations.Remove(invitation);
				UserStorage.MailInvitationsTable.RemoveMailInvitation(invitation);

				// Create pending invitation.
				PendingInvitation invitee = PendingInvitationHelper.CreatePendingInvitation(invitation.UserId, invitation.MessageId, nickname, firstName, lastName, country, userNumber, invitation.Text);

				// Commit changes.
				transaction.Complete();

				// The value is returned after Complete, so the caller only receives a committed
				// invitation.
				return invitee;
			}
		}

		/// <summary>
		/// Upgrades the properties on an edited mail invitation.
		/// </summary>
		/// <param name="invitation">The mail invitation to update.</param>
		/// <param name="invitationInfo">The new invitation information.</param>
		public static void UpdateMailInvitation(MailInvitation invitation, MailInvitationInfo invitationInfo)
		{
			// The object changes first, then the table row is rewritten from it.
			invitation.Update(invitationInfo);
			UserStorage.MailInvitationsTable.UpdateMailInvitation(invitation);
		}
	}
}
