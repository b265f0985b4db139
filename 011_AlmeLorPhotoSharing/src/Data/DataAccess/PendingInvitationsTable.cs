/*
 * Keeps one account's outgoing invitations that still await an answer, in a table named from the
 * account's UserId with one row per invited user under a unique UserId index. Load opens the table
 * if it exists or creates it, and must run before the instance methods. These methods turn
 * PendingInvitation objects into rows and back. CheckConsistency rejects the table if any of its
 * users also appears among the session's contacts, incoming invitations or mail invitations.
 */
using System;

using Gardatra;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// Represents the table of pending outgoing invitations.
	/// </summary>
	internal sealed class PendingInvitationsTable
	{
		// Constants
		private const string PendingInvitationsTableNameFormat = "PendingInvitation-{0:N}";
		/// <summary>
		/// Internal so other tables can look up rows here by these names; CheckConsistency also
		/// uses UserId as the column name in the other tables.
		/// </summary>
		internal const string UserIdColumnName = "UserId";
		internal const string MessageIdColumnName = "MessageId";
		internal const string NicknameColumnName = "Nickname";
		internal const string FirstNameColumnName = "FirstName";
		internal const string LastNameColumnName = "LastName";
		internal const string CountryColumnName = "Country";
		internal const string UserNumberColumnName = "UserNumber";
		internal const string TextColumnName = "Text";

		// Fields
		private DataTable table;

		// Private instance constructors
		private PendingInvitationsTable(DataTable table)
		{
			this.table = table;
		}

		// Private static methods
		private static PendingInvitationsTable Create(Database database, AccountInfo accountInfo)
		{
			DataColumn[] columns;
			DataTable table;

			// The column order must match the argument order in AddPendingInvitation's Insert. The
			// unique UserId index permits one pending invitation per user.
			columns = new DataColumn[] {
				new DataColumn(UserIdColumnName, DataType.Guid, IndexType.Unique),
				new DataColumn(MessageIdColumnName, DataType.Guid),
				new DataColumn(NicknameColumnName, DataType.String, 16),
				new DataColumn(FirstNameColumnName, DataType.String, 32),
				new DataColumn(LastNameColumnName, DataType.String, 32),
				new DataColumn(CountryColumnName, DataType.String, 2),
				new DataColumn(UserNumberColumnName, DataType.Int32),
				new DataColumn(TextColumnName, DataType.Text)
			};

			// Each account gets its own table because the name embeds the account's UserId.
			table = database.CreateTable(GetTableName(accountInfo), columns);

			return new PendingInvitationsTable(table);
		}

		private static PendingInvitationsTable Open(Database database, AccountInfo accountInfo)
		{
			// Reached only after Load has seen the name in database.Tables.
			DataTable table = database.Tables[GetTableName(accountInfo)];

			return new PendingInvitationsTable(table);
		}

		// Public static methods
		public static PendingInvitationsTable Load(Database database, AccountInfo accountInfo)
		{
			// Reuses an existing table and creates an empty one only on an account's first load.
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
			// The single source of the table name for Load, Open, Create and Delete.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, PendingInvitationsTableNameFormat, accountInfo.UserId);
		}

		public static void Delete(Database database, AccountInfo accountInfo)
		{
			// Drops the whole table that belongs to this account.
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}

		// Public instance methods
		public void AddPendingInvitation(PendingInvitation invitation)
		{
			// Country is written as its Name to fit the two-character Country column.
			table.Insert(invitation.UserId, invitation.MessageId,
				invitation.Nickname, invitation.FirstName,
				invitation.LastName, invitation.Country.Name,
				invitation.UserNumber, invitation.Text);
		}

		public PendingInvitationCollection GetPendingInvitations()
		{
			PendingInvitationCollection list = new PendingInvitationCollection();

			// Each call builds a new collection from all rows; an empty table gives an empty
			// collection.
			foreach(DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);
				Guid messageId = row.GetGuid(MessageIdColumnName);
				string nickname = row.GetString(NicknameColumnName);
				string firstName = row.GetString(FirstNameColumnName);
				string lastName = row.GetString(LastNameColumnName);
				// The country is read back as its stored name string and handed to the
				// PendingInvitation constructor.
				string country = row.GetString(CountryColumnName);
				int userNumber = row.GetInt32(UserNumberColumnName);
				string text = row.GetString(TextColumnName);
				PendingInvitation invitation = new PendingInvitation(userId, messageId, nickname, firstName, lastName, country, userNumber, text);
				list.Add(invitation);
			}

			return list;
		}

		public void RemovePendingInvitation(PendingInvitation invitation)
		{
			// Uses the unique UserId index, so the deletion affects at most one row.
			table.Delete(UserIdColumnName, invitation.UserId);
		}

		public void UpdatePendingInvitation(PendingInvitation invitation)
		{
			// UpdatePendingInvitationCallback gets the invitation as state and rewrites the row
			// found by UserId.
			table.Update(UserIdColumnName, invitation.UserId, new UpdateCallback(UpdatePendingInvitationCallback), invitation);
		}

		public bool CheckConsistency()
		{
			// Assumes the session's UserStorage has already loaded these three tables.
			DataTable contactsTable = Context.Current.Session.UserStorage.ContactsTable.Table;
			DataTable incomingInvitationsTable = Context.Current.Session.UserStorage.IncomingInvitationsTable.Table;
			DataTable mailInvitationsTable = Context.Current.Session.UserStorage.MailInvitationsTable.Table;

			foreach(DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);

				// A pending invitation is inconsistent if its user is also a contact, an incoming
				// invitation or a mail invitation. The first overlap returns false, and an empty
				// table returns true.
				if(contactsTable.SelectSingleRow(UserIdColumnName, userId) != null || incomingInvitationsTable.SelectSingleRow(UserIdColumnName, userId) != null || mailInvitationsTable.SelectSingleRow(UserIdColumnName, userId) != null)
				{
					return false;
				}
			}

			return true;
		}

		// Private instance methods
		private void UpdatePendingInvitationCallback(DataRow row, object state)
		{
			// UserId is not rewritten because Update used it as the key to find this row.
			PendingInvitation invitation = (PendingInvitation)state;

			row[MessageIdColumnName] = invitation.MessageId;
			row[NicknameColumnName] = invitation.Nickname;
			row[FirstNameColumnName] = invitation.FirstName;
			row[LastNameColumnName] = invitation.LastName;
			row[CountryColumnName] = invitation.Country.Name;
			row[UserNumberColumnName] = invitation.UserNumber;
			row[TextColumnName] = invitation.Text;
		}

		// Internal properties
		internal DataTable Table
		{
			// Gives the other invitation tables direct access for their consistency checks.
			get
			{
				return table;
			}
		}
	}
}
