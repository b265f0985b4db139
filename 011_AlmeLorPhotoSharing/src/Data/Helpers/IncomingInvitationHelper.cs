using System;
using System.Globalization;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Tools for managing data about incoming invitations.
	/// </summary>
	internal sealed class IncomingInvitationHelper: Helper
	{
		// Prevent creation of instances.
		private IncomingInvitationHelper()
		{
		}

		/// <summary>
		/// Imports an incoming invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="nickname">The user's nickname.</param>
		/// <param name="firstName">The user's first name.</param>
		/// <param name="lastName">The user's last name.</param>
		/// <param name="country">The information about the regional settings for the user's country.</param>
		/// <param name="userNumber">The user's number.</param>
		/// <param name="text">The text of the invitation.</param>
		/// <returns>The newly created incoming invitation.</returns>
		public static IncomingInvitation CreateIncomingInvitation(Guid userId, Guid messageId, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, string text)
		{
			// The invitation is written to the table before it is added to the contact list, so a
			// storage failure does not leave a list entry without a row.
			IncomingInvitation invitation = new IncomingInvitation(userId, messageId, nickname, firstName, lastName, country, userNumber, text);
			UserStorage.IncomingInvitationsTable.AddIncomingInvitation(invitation);
			ContactList.IncomingInvitations.Add(invitation);
			return invitation;
		}

		/// <summary>
		/// Imports an incoming invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="nickname">The user's nickname.</param>
		/// <param name="firstName">The user's first name.</param>
		/// <param name="lastName">The user's last name.</param>
		/// <param name="country">The ISO 3166 country code for the user's country.</param>
		/// <param name="userNumber">The user's number.</param>
		/// <param name="text">The text of the invitation.</param>
		/// <returns>The newly created incoming invitation.</returns>
		public static IncomingInvitation CreateIncomingInvitation(Guid userId, Guid messageId, string nickname, string firstName, string lastName, string country, int userNumber, string text)
		{
			// new RegionInfo throws ArgumentException for a code it does not recognise, and
			// ArgumentNullException for null, before anything is stored.
			return CreateIncomingInvitation(userId, messageId, nickname, firstName, lastName, new RegionInfo(country), userNumber, text);
		}

		/// <summary>
		/// Imports an incoming invitation into the database and updates all related structures.
		/// </summary>
		/// <param name="invitationInfo">The information about the incoming invitation.</param>
		/// <returns>The newly created incoming invitation.</returns>
		public static IncomingInvitation CreateIncomingInvitation(IncomingInvitationInfo invitationInfo)
		{
			// invitationInfo must not be null; all eight values are copied into the new
			// invitation.
			return CreateIncomingInvitation(invitationInfo.UserId, invitationInfo.MessageId, invitationInfo.Nickname, invitationInfo.FirstName, invitationInfo.LastName, invitationInfo.Country, invitationInfo.UserNumber, invitationInfo.Text);
		}

		/// <summary>
		/// Removes an incoming invitation from the database.
		/// </summary>
		/// <param name="invitation"></param>
		/// <remarks>Do not call this method if the invitation has not been exported.</remarks>
		public static void RemoveIncomingInvitation(IncomingInvitation invitation)
		{
			// The table row goes first, then the contact list entry; neither step is inside a
			// transaction here.
			UserStorage.IncomingInvitationsTable.RemoveIncomingInvitation(invitation);
			ContactList.IncomingInvitations.Remove(invitation);
		}

		/// <summary>
		/// Upgrades the properties on an edited incoming invitation.
		/// </summary>
		/// <param name="invitation">The incoming invitation to update.</param>
		/// <param name="invitationInfo">The new invitation information.</param>
		public static void UpdateIncomingInvitation(IncomingInvitation invitation, IncomingInvitationInfo invitationInfo)
		{
			// The object is updated in memory before the table, so if the table write throws, the
			// object already holds the new values.
			invitation.Update(invitationInfo);
			UserStorage.IncomingInvitationsTable.UpdateIncomingInvitation(invitation);
		}
	}
}
