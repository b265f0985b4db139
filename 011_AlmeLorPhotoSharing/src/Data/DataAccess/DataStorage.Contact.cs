/*
 * Holds one account's contacts in a table of its own, named from that account's UserId, which Load
 * opens if present and creates otherwise. Each row is one contact keyed by the unique UserId
 * column. Adds insert values by position, while removes and updates find their row through that
 * column. GetContacts rebuilds every contact and fills in its display name from the
 * DisplayNamesTable it is given, because display names are not stored in this table.
 */
using System;
using System.Globalization;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	internal sealed class ContactsTable
	{
		private const string ContactsTableNameFormat = "Contacts-{0:N}";
		internal const string UserIdColumnName = "UserId";
		internal const string NicknameColumnName = "Nickname";
		internal const string FirstNameColumnName = "FirstName";
		internal const string LastNameColumnName = "LastName";
		internal const string CountryColumnName = "Country";
		internal const string UserNumberColumnName = "UserNumber";
		internal const string UserIconVersionColumnName = "IconVersion";
		internal const string ConflictHintColumnName = "ConflictHint";

		private DataTable table;

		private ContactsTable(DataTable table)
		{
			this.table = table;
		}

		private static ContactsTable Create(Database database, AccountInfo accountInfo)
		{
			// AddContact's Insert supplies its values in exactly this column order, so the two
			// must change together.
			DataColumn[] columns = new DataColumn[] {
														new DataColumn(UserIdColumnName, DataType.Guid, IndexType.Unique),
														new DataColumn(NicknameColumnName, DataType.String, 16),
														new DataColumn(FirstNameColumnName, DataType.String, 32),
														new DataColumn(LastNameColumnName, DataType.String, 32),
														new DataColumn(CountryColumnName, DataType.String, 2),
														new DataColumn(UserNumberColumnName, DataType.Int32),
														new DataColumn(UserIconVersionColumnName, DataType.Byte),
														new DataColumn(ConflictHintColumnName, DataType.Int16)
													};
			DataTable table = database.CreateTable(GetTableName(accountInfo), columns);

			return new ContactsTable(table);
		}

		private static ContactsTable Open(Database database, AccountInfo accountInfo)
		{
			DataTable table = database.Tables[GetTableName(accountInfo)];
			
			return new ContactsTable(table);
		}

		public static ContactsTable Load(Database database, AccountInfo accountInfo)
		{
			if (!database.Tables.Contains(GetTableName(accountInfo)))
			{
				return ContactsTable.Create(database, accountInfo);
			}
			else
			{
				return ContactsTable.Open(database, accountInfo);
			}
		}

		internal static string GetTableName(AccountInfo accountInfo)
		{
			// The presence of a table with this name is also what
			// DataStorage.IsUserStorageInitialized checks.
			return String.Format(CultureInfo.InvariantCulture, ContactsTableNameFormat, accountInfo.UserId);
		}

		internal DataTable Table
		{
			get { return this.table; }
		}

		public static void Delete(Database database, AccountInfo accountInfo)
		{
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}

		public void AddContact(Contact contact)
		{
			// The country goes in by its Name. The conflict hint is narrowed to short to fit its
			// Int16 column, so it must stay within -32768 to 32767.
			table.Insert(contact.UserId, contact.Nickname, contact.FirstName, contact.LastName, contact.Country.Name, contact.UserNumber, contact.UserIconVersion, (short)contact.ConflictHint);
		}

		public ContactCollection GetContacts(DisplayNamesTable displayNamesTable)
		{
			ContactCollection contacts = new ContactCollection();

			foreach (DataRow row in table.SelectAll())
			{
				Guid userId = row.GetGuid(UserIdColumnName);
				string nickname = row.GetString(NicknameColumnName);
				string firstName = row.GetString(FirstNameColumnName);
				string lastName = row.GetString(LastNameColumnName);
				string country = row.GetString(CountryColumnName);
				int userNumber = row.GetInt32(UserNumberColumnName);
				byte iconVersion = row.GetByte(UserIconVersionColumnName);
				int conflictHint = row.GetInt16(ConflictHintColumnName);

				// Display names live in a separate table and are looked up by UserId for each
				// contact, so this costs one lookup per row.
				string displayName = displayNamesTable.GetDisplayName(userId);

				Contact contact = new Contact(userId, nickname, displayName, firstName, lastName, country, userNumber, iconVersion, conflictHint);

				contacts.Add(contact);
			}

			return contacts;
		}

		public void RemoveContact(Contact contact)
		{
			// Matches on the unique UserId column, so at most one row is removed.
			table.Delete(table.Columns[UserIdColumnName], contact.UserId);
		}

		public void UpdateContact(Contact contact)
		{
			table.Update(table.Columns[UserIdColumnName], contact.UserId, new UpdateCallback(UpdateContactCallback), contact);
		}

		public void UpdateUserIconVersion(Contact contact, byte version)
		{
			table.UpdateSingleRow(UserIdColumnName, contact.UserId, UserIconVersionColumnName, version);
		}

		public bool CheckConsistency()
		{
			return true;
		}

		private void UpdateContactCallback(DataRow row, object state)
		{
			Contact contact = (Contact)state;

			// Every column except UserId is overwritten, so the key cannot change through an
			// update. The icon version is rewritten here as well as through UpdateUserIconVersion.
			row[NicknameColumnName] = contact.Nickname;
			row[FirstNameColumnName] = contact.FirstName;
			row[LastNameColumnName] = contact.LastName;
			row[CountryColumnName] = contact.Country.Name;
			row[UserNumberColumnName] = contact.UserNumber;
			row[ConflictHintColumnName] = (short)contact.ConflictHint;
			row[UserIconVersionColumnName] = contact.UserIconVersion;			
		}
	}
}
