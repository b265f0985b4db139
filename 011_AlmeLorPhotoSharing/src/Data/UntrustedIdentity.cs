/*
 * Holds the public profile of a user known by id, with no trust attached; the Id seen by ided
 * collections is the user id. IdentityType classifies that user against the current session's
 * contact list each time it is read.
 */
using System;
using System.Globalization;

using Gardatra.Collections;

using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class UntrustedIdentity : IIded
	{
		internal UntrustedIdentity()
		{
		}

		internal UntrustedIdentity(
			Guid					userId,
			string					nickname,
			string					firstName,
			string					lastName,
			RegionInfo				country,
			int						userNumber)
		{
			this.userId = userId;
			this.nickname = nickname;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country = country;
			this.userNumber = userNumber;
		}

		/// <summary>
		/// Converts a country name into a RegionInfo. RegionInfo throws ArgumentException for a
		/// name it does not recognize, so this constructor does too.
		/// </summary>
		internal UntrustedIdentity(
			Guid					userId,
			string					nickname,
			string					firstName,
			string					lastName,
			string					country,
			int						userNumber):
		this(userId, nickname, firstName, lastName, new RegionInfo(country), userNumber)
		{
		}

		Guid IIded.Id
		{
			get { return this.UserId; }
		}

		public Guid UserId
		{
			get { return this.userId; }
		}

		public string Nickname
		{
			get { return this.nickname; }
		}

		public string FirstName
		{
			get { return this.firstName; }
		}

		public string LastName
		{
			get { return this.lastName; }
		}

		public RegionInfo Country
		{
			get { return this.country; }
		}

		public int UserNumber
		{
			get { return this.userNumber; }
		}
		
		public IdentityType IdentityType
		{
			// Checks run in a fixed order and the first match wins: the signed-in user, then
			// contacts, pending invitations, mail invitations and incoming invitations, and
			// otherwise Untrusted. An id found in two collections gets the earlier kind, and
			// nothing is cached, so the result follows later contact list changes.
			get
			{
				ContactList contactList = Context.Current.Session.ContactList;

				IdentityType identityType;
				if (contactList.User.UserId == this.userId)
				{
					identityType = IdentityType.User;
				}
				else if (contactList.Contacts.Contains(this.userId))
				{
					identityType = IdentityType.Contact;
				}
				else if (contactList.PendingInvitations.Contains(this.userId))
				{
					identityType = IdentityType.PendingInvitation;
				}
				else if (((IdedReadOnlyCollectionBase)contactList.MailInvitations).Contains(this.userId))
				{
					identityType = IdentityType.MailInvitation;
				}
				else if (contactList.IncomingInvitations.Contains(this.userId))
				{
					identityType = IdentityType.IncomingInvitation;
				}
				else
				{
					identityType = IdentityType.Untrusted;
				}

				return identityType;
			}
		}

		private Guid userId;
		private string nickname;
		private string firstName;
		private string lastName;
		private RegionInfo country;
		private int userNumber;
	}
}
