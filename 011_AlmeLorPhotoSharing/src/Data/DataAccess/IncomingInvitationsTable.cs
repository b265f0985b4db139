/*
 * Keeps one account's received invitations in its own lightweight-database table, named from the
 * account's UserId, with one row per inviting user under a unique UserId index. Load opens the
 * table if the database already holds that name and creates it otherwise, so it must run before
 * any instance method. The instance methods map IncomingInvitation objects to and from rows.
 * CheckConsistency compares the rows against the contact, mail-invitation and pending-invitation
 * tables reached through the current session's UserStorage.
 */
using System;

using Gardatra;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// Represents the table of incoming invitations.
	/// </summary>
	internal sealed class IncomingInvitationsTable
	{
		// Constants
		private const string IncomingInvitationsTableNameFormat = "IncomingInvitation-{0:N}";
		/// <summary>
		/// Column names are internal so other tables can query this one by name; CheckConsistency
		/// also looks up UserId in the other tables, so they must use the same key column name.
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
		private IncomingInvitationsTable(DataTable table)
		{
			this.table = table;
		}

		// Private static methods
		private static IncomingInvitationsTable Create(Database database, AccountInfo accountInfo)
		{
			// The column order here is the order AddIncomingInvitation passes values to Insert, so
			// both must change together; the unique UserId index allows one row per user.
			DataColumn[] columns;
			DataTable table;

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

			table = database.CreateTable(GetTableName(accountInfo), columns);

			return new IncomingInvitationsTable(table);
		}

		/// <summary>
		/// Load calls this only after checking that the account's table name exists.
		/// </summary>
		private static IncomingInvitationsTable Open(Database database, AccountInfo accountInfo)
		{
			DataTable table = database.Tables[GetTableName(accountInfo)];

			return new IncomingInvitationsTable(table);
		}

		// Public static methods
		public static IncomingInvitationsTable Load(Database database, AccountInfo accountInfo)
		{
			// The first load for an account builds an empty table, and later loads reuse it.
			if(database.Tables.Contains(GetTableName(accountInfo)))
			{
				return Open(database, accountInfo);
			}
			else
			{
				return Create(database, accountInfo);
			}
		}

		public static void Delete(Database database, AccountInfo accountInfo)
		{
			// The name is built by GetTableName, so only this account's table is dropped.
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}

		// Public instance methods
		public void AddIncomingInvitation(IncomingInvitation invitation)
		{
			// Country is stored as its Name, which fits the two-character Country column.
			table.Insert(invitation.UserId, invitation.MessageId,
				invitation.Nickname, invitation.FirstName,
				invitation.LastName, invitation.Country.Name,
				invitation.UserNumber, invitation.Text);
		}

		public IncomingInvitationCollection GetIncomingInvitations()
		{
			IncomingInvitationCollection list = new IncomingInvitationCollection();

			// Builds a fresh collection from every row on each call, so an empty table gives an
			// empty collection.
			foreach(DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);
				Guid messageId = row.GetGuid(MessageIdColumnName);
				string nickname = row.GetString(NicknameColumnName);
				string firstName = row.GetString(FirstNameColumnName);
				string lastName = row.GetString(LastNameColumnName);
				// Country comes back as the stored name string, not the object that was added.
				string country = row.GetString(CountryColumnName);
				int userNumber = row.GetInt32(UserNumberColumnName);
				string text = row.GetString(TextColumnName);
				IncomingInvitation invitation = new IncomingInvitation(userId, messageId, nickname, firstName, lastName, country, userNumber, text);
				list.Add(invitation);
			}

			return list;
		}

		public void RemoveIncomingInvitation(IncomingInvitation invitation)
		{
			// Deleting through the unique UserId index removes at most that one user's row.
			table.Delete(UserIdColumnName, invitation.UserId);
		}

		public void UpdateIncomingInvitation(IncomingInvitation invitation)
		{
			// UpdateIncomingInvitationCallback receives the invitation as its state and rewrites
			// the row found by UserId.
			table.Update(UserIdColumnName, invitation.UserId, new UpdateCallback(UpdateIncomingInvitationCallback), invitation);
		}

		public bool CheckConsistency()
		{
			DataTable contactsTable = Context.Current.Session.UserStorage.ContactsTable.Table;
			DataTable mailInvitationsTable = Context.Current.Session.UserStorage.MailInvitationsTable.Table;
			DataTable pendingInvitationsTable = Context.Current.Session.UserStorage.PendingInvitationsTable.Table;

			foreach(DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);

				// A user listed here must not also be a contact, a mail invitation or a pending
				// invitation. The first overlap returns false, and an empty table returns true.
				if(contactsTable.SelectSingleRow(UserIdColumnName, userId) != null || mailInvitationsTable.SelectSingleRow(UserIdColumnName, userId) != null || pendingInvitationsTable.SelectSingleRow(UserIdColumnName, userId) != null)
				{
					return false;
				}
			}

			return true;
		}

		// Private static methods
		private static string GetTableName(AccountInfo accountInfo)
		{
			// Every method that names the table goes through here, so Load, Open, Create and
			// Delete agree on one per-account name.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, IncomingInvitationsTableNameFormat, accountInfo.UserId);
		}

		// Private instance methods
		private void UpdateIncomingInvitationCallback(DataRow row, object state)
		{
			// UserId is left as it is because it is the key Update used to find this row.
			IncomingInvitation invitation = (IncomingInvitation)state;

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
			// Lets the other invitation tables' CheckConsistency look up rows here directly.
			get
			{
				return table;
			}
		}
	}
}
