/*
 * Keeps one account's invitations sent by email in its own table, named from the account's UserId,
 * with each row holding a unique UserId, a MessageId, an email address and text. Load opens or
 * creates the table and must come first. The instance methods convert MailInvitation objects to
 * and from rows. CheckConsistency requires that no UserId here also appears among the session's
 * contacts, incoming invitations or pending invitations.
 */
using System;

using Gardatra;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// Represents the table that stores the mail invitations.
	/// </summary>
	internal sealed class MailInvitationsTable
	{
		// Constants
		private const string MailInvitationsTableNameFormat = "MailInvitation-{0:N}";
		/// <summary>
		/// Internal so the other invitation tables can query this one by column name.
		/// </summary>
		internal const string UserIdColumnName = "UserId";
		internal const string MessageIdColumnName = "MessageId";
		internal const string EmailColumnName = "Email";
		internal const string TextColumnName = "Text";

		// Fields
		private DataTable table;

		// Private instance constructors
		private MailInvitationsTable(DataTable table)
		{
			this.table = table;
		}

		// Private static methods
		private static MailInvitationsTable Create(Database database, AccountInfo accountInfo)
		{
			DataColumn[] columns;
			DataTable table;

			// Insert in AddMailInvitation passes values in this column order. The unique UserId
			// index keeps one row per user, and Email is sized to 80.
			columns = new DataColumn[] {
				new DataColumn(UserIdColumnName, DataType.Guid, IndexType.Unique),
				new DataColumn(MessageIdColumnName, DataType.Guid),
				new DataColumn(EmailColumnName, DataType.String, 80),
				new DataColumn(TextColumnName, DataType.Text)
			};

			// The per-account name keeps each account's mail invitations in a separate table.
			table = database.CreateTable(GetTableName(accountInfo), columns);

			return new MailInvitationsTable(table);
		}

		private static MailInvitationsTable Open(Database database, AccountInfo accountInfo)
		{
			DataTable table = database.Tables[GetTableName(accountInfo)];

			return new MailInvitationsTable(table);
		}

		// Public static methods
		public static MailInvitationsTable Load(Database database, AccountInfo accountInfo)
		{
			// Opens the existing table, or creates an empty one on the first load for this
			// account.
			if(database.Tables.Contains(GetTableName(accountInfo)))
			{
				return Open(database, accountInfo);
			}
			else
			{
				return Create(database, accountInfo);
			}
		}

		// Private static methods
		private static string GetTableName(AccountInfo accountInfo)
		{
			// Load, Open, Create and Delete all use this name, so they always refer to the same
			// table.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, MailInvitationsTableNameFormat, accountInfo.UserId);
		}

		// Public instance methods
		public void AddMailInvitation(MailInvitation invitation)
		{
			table.Insert(invitation.UserId, invitation.MessageId, invitation.Email, invitation.Text);
		}

		public MailInvitationCollection GetMailInvitations()
		{
			MailInvitationCollection list = new MailInvitationCollection();

			// Returns a new collection on each call; an empty table yields an empty collection.
			foreach(DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);
				Guid messageId = row.GetGuid(MessageIdColumnName);
				string email = row.GetString(EmailColumnName);
				string text = row.GetString(TextColumnName);
				MailInvitation invitation = new MailInvitation(userId, messageId, email, text);

				list.Add(invitation);
			}

			return list;
		}

		public static void Delete(Database database, AccountInfo accountInfo)
		{
			// Drops the entire table for the account.
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}

		public void RemoveMailInvitation(MailInvitation invitation)
		{
			// Deletion uses the unique UserId index, so at most one row is removed.
			table.Delete(UserIdColumnName, invitation.UserId);
		}

		public void UpdateMailInvitation(MailInvitation invitation)
		{
			// Passes the invitation as state to UpdateInvitationCallback, which rewrites the row
			// matching UserId.
			table.Update(UserIdColumnName, invitation.UserId, new UpdateCallback(UpdateInvitationCallback), invitation);
		}

		public bool CheckConsistency()
		{
			// All three lookups go through the session's UserStorage, so those tables must already
			// be loaded.
			DataTable contactsTable = Context.Current.Session.UserStorage.ContactsTable.Table;
			DataTable incomingInvitationsTable = Context.Current.Session.UserStorage.IncomingInvitationsTable.Table;
			DataTable pendingInvitationsTable = Context.Current.Session.UserStorage.PendingInvitationsTable.Table;

			foreach(DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);

				// The first UserId also found in any of the other three tables makes the check
				// fail; an empty table passes.
				if(contactsTable.SelectSingleRow(UserIdColumnName, userId) != null || incomingInvitationsTable.SelectSingleRow(UserIdColumnName, userId) != null || pendingInvitationsTable.SelectSingleRow(UserIdColumnName, userId) != null)
				{
					return false;
				}
			}

			return true;
		}

		// Private instance methods
		private void UpdateInvitationCallback(DataRow row, object state)
		{
			// UserId is not written because it is the key that located this row.
			MailInvitation invitation = (MailInvitation)state;

			row[MessageIdColumnName] = invitation.MessageId;
			row[EmailColumnName] = invitation.Email;
			row[TextColumnName] = invitation.Text;
		}

		// Internal properties
		internal DataTable Table
		{
			// Exposed so the other tables' CheckConsistency can search it.
			get
			{
				return table;
			}
		}
	}
}
