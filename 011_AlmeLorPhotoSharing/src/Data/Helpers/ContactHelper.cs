/*
 * Manages contacts of the current session, keeping the ContactsTable in user storage and the
 * in-memory ContactList.Contacts in step. It also covers display names, icon versions, author
 * folder paths and photo and submission counts. Each contact carries a conflict hint, which
 * ResolveContactConflict chooses so that contacts whose nicknames turn into the same safe file
 * name get distinct author folders. GetContactList builds a whole ContactList from the storage
 * tables, with the user's "everyone" id taken from AccountHelper.
 */
#region Using directives

using System;
using System.Globalization;
using System.IO;
using System.Text;
using Gardatra;
using Gardatra.IO;
using AlmeLor.PhotoSharing.Data.DataAccess;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for ContactHelper.
	/// </summary>
	internal class ContactHelper : Helper
	{
		#region Private constructor

		private ContactHelper()
		{
		}

		#endregion

		public static ContactList GetContactList(AccountInfo info, UserStorage storage)
		{
			User user = new User(info);
			EveryoneEntity everyone = new EveryoneEntity(AccountHelper.GetEveryoneId(info));
			// Contacts are read together with the display names table, so renamed contacts come
			// back with their display names.
			ContactCollection contacts = storage.ContactsTable.GetContacts(storage.DisplayNamesTable);
			MailInvitationCollection mailInvitations = storage.MailInvitationsTable.GetMailInvitations();
			PendingInvitationCollection pendingInvitations = storage.PendingInvitationsTable.GetPendingInvitations();
			IncomingInvitationCollection incomingInvitations = storage.IncomingInvitationsTable.GetIncomingInvitations();
			GroupCollection groups = storage.GroupsTable.GetGroups();
			
			return new ContactList(user, contacts, pendingInvitations, mailInvitations, incomingInvitations, groups, everyone);
		}

		public static Contact CreateContact(Guid userId, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, byte userIconVersion)
		{
			// The hint is chosen before the contact is added to the list, so the new contact never
			// blocks its own hint.
			int conflictHint = ResolveContactConflict(nickname);
			Contact newContact = new Contact(userId, nickname, null, firstName, lastName, country, userNumber, userIconVersion, conflictHint);
			UserStorage.ContactsTable.AddContact(newContact);
			ContactList.Contacts.Add(newContact);
			return newContact;
		}

		public static Contact CreateContact(ContactInfo contactInfo)
		{
			// New contacts made from a ContactInfo always start at icon version 0;
			// contactInfo.UserIconVersion is not used.
			return CreateContact(contactInfo.UserId, contactInfo.Nickname, contactInfo.FirstName, contactInfo.LastName, contactInfo.Country, contactInfo.UserNumber, 0);
		}

		public static void RemoveContact(Contact contact)
		{
			using (Transaction trans = new Transaction(DataStorage))
			{
				UserStorage.ContactsTable.RemoveContact(contact);
				ContactList.Contacts.Remove(contact);
				UserIconHelper.DeleteUserIcon(contact.UserId);
				AccessRightsHelper.RemoveEntity(contact);
				UserStorage.MembershipTable.RemoveTrustedIdentity(contact);
				UserStorage.DisplayNamesTable.RemoveDisplayName(contact);
				// Complete is called only once every step above has returned; an exception skips
				// it.
				trans.Complete();
			}
		}

		public static void RemoveContactSubmissions(Contact contact)
		{
			// The loop runs over a copy, so changes that DeleteSubmission makes to
			// contact.Submissions do not disturb it.
			SubmissionCollection submissions = new SubmissionCollection(contact.Submissions);

			foreach (Submission submission in submissions)
			{
				SubmissionHelper.DeleteSubmission(submission);
			}
		}

		public static void UpdateContact(Contact contact, ContactInfo contactInfo)
		{
			if (contactInfo.Nickname != contact.Nickname)
			{
				string contactsSubmissionsFolderPath = contact.AuthorDisplayFolderPath;
				// The contact is taken out of the list before its hint is chosen, so its own old
				// hint does not count as a conflict. It is then added back with the new nickname
				// and hint.
				Session.ContactList.Contacts.Remove(contact);
				contact.Update(contactInfo);
				contact.SetConflictHint(ResolveContactConflict(contactInfo.Nickname));
				Session.ContactList.Contacts.Add(contact);
				string newSubmissionsFolderPath = contact.AuthorDisplayFolderPath;

				try
				{
					// Any folder already at the new path is deleted so the move can take its
					// place. Errors from either step are caught and dropped, and the table update
					// below still runs.
					if (Folder.Exists(newSubmissionsFolderPath))
						Folder.DeleteRecursive(newSubmissionsFolderPath);

					if (Folder.Exists(contactsSubmissionsFolderPath))
						Directory.Move(contactsSubmissionsFolderPath, newSubmissionsFolderPath);
				}
				catch {}
			}
			else
			{
				contact.Update(contactInfo);
			}

			Session.UserStorage.ContactsTable.UpdateContact(contact);
		}

		public static void RenameContact(Contact contact, string newDisplayName)
		{
			// The name is trimmed first. An empty result, null, or a name equal to the nickname
			// clears the stored display name. Example: "  Bob " for nickname "Bob" trims to "Bob"
			// and is cleared.
			if (newDisplayName != null)
				newDisplayName = newDisplayName.Trim();

			if (newDisplayName != null && newDisplayName.Length > 0 && newDisplayName != contact.Nickname)
			{
				UserStorage.DisplayNamesTable.SetDisplayName(contact, newDisplayName);
				contact.SetDisplayName(newDisplayName);
			}
			else
			{
				UserStorage.DisplayNamesTable.RemoveDisplayName(contact);
				contact.SetDisplayName(null);
			}
		}

		public static void BuildAuthorDisplayFolderPath(StringBuilder builder, IAuthor author)
		{
			// The author folder is nested inside the current user's account folder.
			AccountHelper.BuildAccountDisplayFolderPath(builder, User.AccountInfo);
			builder.Append(Path.DirectorySeparatorChar);
			builder.Append(author.AuthorDisplayFolderName);
		}

		public static VisibilitySummary GetPhotoSummary(IAuthor author)
		{
			int visiblePhotos = 0;
			int totalPhotos = 0;

			// The result is (total, visible). Example: a visible submission of 3 photos and a
			// hidden one of 5 give (8, 3).
			foreach (Submission submission in author.Submissions)
			{
				if (submission.Visible)
					visiblePhotos += submission.PhotoCount;

				totalPhotos += submission.PhotoCount;
			}

			return new VisibilitySummary(totalPhotos, visiblePhotos);
		}

		public static VisibilitySummary GetSubmissionSummary(IAuthor author)
		{
			int visibleSubmissions = 0;
			int totalSubmissions = 0;

			foreach (Submission submission in author.Submissions)
			{
				if (submission.Visible)
					visibleSubmissions ++;

				totalSubmissions ++;
			}

			return new VisibilitySummary(totalSubmissions, visibleSubmissions);
		}

		public static void UpdateUserIconVersion(Contact contact, byte userIconVersion)
		{
			Session.UserStorage.ContactsTable.UpdateUserIconVersion(contact, userIconVersion);
		}

		#region Conflict hint resolution

		/// <summary>
		/// This is the same smallest-unused-hint search as account nicknames use, applied to the
		/// session's contacts and their ConflictHint.
		/// </summary>
		internal static int ResolveContactConflict(string nickname)
		{
			nickname = Gardatra.IO.File.GetSafeFileName(nickname, "Unknown");
			int conflictCount = 1;
			bool done = false;

			while (!done)
			{
				done = true;

				foreach (Contact contact in Context.Current.Session.ContactList.Contacts)
				{
					if ((string.Compare(nickname, Gardatra.IO.File.GetSafeFileName(contact.Nickname, "Unknown"), true, CultureInfo.InvariantCulture) == 0) &&
						(contact.ConflictHint == conflictCount))
					{
						conflictCount ++;
						done = false;
						break;
					}
				}
			}

			return conflictCount;
		}

		#endregion
	}
}
