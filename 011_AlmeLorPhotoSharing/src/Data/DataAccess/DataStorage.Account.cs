/*
 * Keeps the one shared Accounts table of the lightweight database. Load opens the table if the
 * database already has it and creates it with a fixed column layout otherwise, and every other
 * method works through the single DataTable captured at that moment. Rows are keyed by the unique
 * UserId column, which every delete, update and lookup uses to find its row. Reads turn each row
 * back into an AccountInfo, while the contact list id is written only when an account is added and
 * is read back separately through GetEveryoneId.
 */
using System;
using Gardatra.Data.LightweightDatabase;
using Gardatra.AlmeLor;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	internal sealed class AccountsTable
	{
		private const string AccountsTableName = "Accounts";
		private const string UserIdColumnName = "UserId";
		private const string EmailColumnName = "Email";
		private const string PasswordColumnName = "Password";
		private const string NicknameColumnName = "Nickname";
		private const string FirstNameColumnName = "FirstName";
		private const string LastNameColumnName = "LastName";
		private const string CountryColumnName = "Country";
		private const string UserNumberColumnName = "UserNumber";
		private const string UserFlagsColumnName = "UserFlags";
		private const string UserIconVersionColumnName = "IconVersion";
		private const string ContactListIdColumnName = "ContactListId";
		private const string AccountConflictHintColumnName = "AccountHint";
		private const string AuthorConflictHintColumnName = "ContactHint";

		private DataTable table;

		private AccountsTable(DataTable table)
		{
			this.table = table;
		}

		public static AccountsTable Load(Database database)
		{
			if (database.Tables.Contains(AccountsTableName))
			{
				return Open(database);
			}
			else
			{
				return Create(database);
			}
		}

		private static AccountsTable Create(Database database)
		{
			// Column order here is the positional order that AddAccount's Insert relies on, so
			// adding or moving a column means changing that call too. The string sizes cap the
			// stored values, for example 2 characters for the country and 10 for the password.
			DataColumn[] columns = new DataColumn[] {
													new DataColumn(UserIdColumnName, DataType.Guid, IndexType.Unique),
													new DataColumn(EmailColumnName, DataType.String, 80),
													new DataColumn(PasswordColumnName, DataType.String, 10),
													new DataColumn(NicknameColumnName, DataType.String, 16),
													new DataColumn(FirstNameColumnName, DataType.String, 32),
													new DataColumn(LastNameColumnName, DataType.String, 32),
													new DataColumn(CountryColumnName, DataType.String, 2),
													new DataColumn(UserNumberColumnName, DataType.Int32),
													new DataColumn(UserFlagsColumnName, DataType.Int32),
													new DataColumn(UserIconVersionColumnName, DataType.Byte),
													new DataColumn(ContactListIdColumnName, DataType.Guid),
													new DataColumn(AccountConflictHintColumnName, DataType.Int16),
													new DataColumn(AuthorConflictHintColumnName, DataType.Int16),
												};
			DataTable table = database.CreateTable(AccountsTableName, columns);

			return new AccountsTable(table);
		}

		private static AccountsTable Open(Database database)
		{
			DataTable table = database.Tables[AccountsTableName];

			return new AccountsTable(table);
		}

		public AccountInfoCollection GetAccounts()
		{
			AccountInfoCollection accountInfo = new AccountInfoCollection();

			DataRowSet accountsTableRows = table.SelectAll();

			foreach (DataRow accountsRow in accountsTableRows)
			{
				Guid userId = accountsRow.GetGuid(UserIdColumnName);
				string email = accountsRow.GetString(EmailColumnName);
				string password = accountsRow.GetString(PasswordColumnName);
				string nickname = accountsRow.GetString(NicknameColumnName);
				string firstName = accountsRow.GetString(FirstNameColumnName);
				string lastName = accountsRow.GetString(LastNameColumnName);
				string country = accountsRow.GetString(CountryColumnName);
				int userNumber = accountsRow.GetInt32(UserNumberColumnName);
				// The stored Int32 is cast straight back to UserFlags, so the enum's numeric
				// values must stay the same as those already written to the file.
				UserFlags flags = (UserFlags)accountsRow.GetInt32(UserFlagsColumnName);
				byte userIconVersion = accountsRow.GetByte(UserIconVersionColumnName);
				// Both hint columns are Int16 and are widened to int here. AddAccount and the
				// update callback narrow them back to short, so a hint must stay within -32768 to
				// 32767 to come back unchanged.
				int accountConflictHint = accountsRow.GetInt16(AccountConflictHintColumnName);
				int authorConflictHint = accountsRow.GetInt16(AuthorConflictHintColumnName);

				AccountInfo info = new AccountInfo(userId, email, password, nickname, firstName, lastName, country, userNumber, flags, userIconVersion, accountConflictHint, authorConflictHint);

				accountInfo.Add(info);
			}

			return accountInfo;
		}

		public void AddAccount(AccountInfo accountInfo, Guid contactListId)
		{
			// Values are passed by position in the column order set up in Create, with the
			// caller's contactListId in the ContactListId slot. The country is stored by its Name.
			table.Insert(accountInfo.UserId, accountInfo.Email, accountInfo.Password, accountInfo.Nickname, accountInfo.FirstName, accountInfo.LastName, accountInfo.Country.Name, accountInfo.UserNumber, (int)accountInfo.Flags, accountInfo.UserIconVersion, contactListId, (short)accountInfo.AccountConflictHint, (short)accountInfo.AuthorConflictHint);
		}

		public void DeleteAccount(AccountInfo accountInfo)
		{
			table.Delete(UserIdColumnName, accountInfo.UserId);
		}

		public void UpdateAccount(AccountInfo accountInfo)
		{
			// Finds the row by UserId and lets UpdateAccountCallback rewrite it, passing the
			// account through as the callback state.
			table.Update(UserIdColumnName, accountInfo.UserId, new UpdateCallback(UpdateAccountCallback), accountInfo);
		}

		private void UpdateAccountCallback(DataRow row, object state)
		{
			AccountInfo info = (AccountInfo)state;

			// Email, password and ContactListId are not written here. Email and password change
			// only through UpdateEmail and UpdatePassword, and nothing in this class rewrites the
			// contact list id after AddAccount.
			row[NicknameColumnName] = info.Nickname;
			row[FirstNameColumnName] = info.FirstName;
			row[LastNameColumnName] = info.LastName;
			row[CountryColumnName] = info.Country.Name;
			row[UserNumberColumnName] = info.UserNumber;
			row[UserFlagsColumnName] = (int)info.Flags;
			row[UserIconVersionColumnName] = info.UserIconVersion;
			row[AccountConflictHintColumnName] = (short)info.AccountConflictHint;
			row[AuthorConflictHintColumnName] = (short)info.AuthorConflictHint;
		}
		
		public Guid GetEveryoneId(AccountInfo accountInfo)
		{
			if (accountInfo == null)
			{
				throw new ArgumentNullException("accountInfo");
			}

			// Reads the ContactListId of the row whose UserId matches. A null result means there
			// is no such row, and that case is raised as an exception rather than returned as an
			// empty Guid.
			object everyoneId = table.SelectScalar(UserIdColumnName, accountInfo.UserId, ContactListIdColumnName);
			if (everyoneId == null)
			{
				throw new InvalidOperationException(String.Format("UserId {0} not found in accounts table", accountInfo.UserId));
			}
			else
			{
				return (Guid)everyoneId;
			}
		}

		public void UpdatePassword(AccountInfo account, string newPassword)
		{
			// Changes just this one column of the row matched by UserId and leaves the rest of the
			// account as stored.
			table.UpdateSingleRow(UserIdColumnName, account.UserId, PasswordColumnName, newPassword);
		}

		public void UpdateEmail(AccountInfo account, string email)
		{
			table.UpdateSingleRow(UserIdColumnName, account.UserId, EmailColumnName, email);
		}

		public void UpdateUserIconVersion(AccountInfo account, byte iconVersion)
		{
			table.UpdateSingleRow(UserIdColumnName, account.UserId, UserIconVersionColumnName, iconVersion);
		}

		/// <summary>
		/// Always reports true, so the &amp;&amp; chain in DataStorage.CheckConsistency passes over
		/// it.
		/// </summary>
		public bool CheckConsistency()
		{
			return true;
		}
	}
}
