/*
 * Creates, removes and updates local accounts, and keeps three places in step: the accounts table
 * in DataStorage, the in-memory Context.Current.Accounts list, and the account's display folder
 * under the base cache path. Each account gets a numeric conflict hint, so that nicknames that
 * turn into the same safe file name still get distinct folders. UpdateAccount does the most work.
 * On a nickname change it saves the old values, applies the update, picks new account and author
 * hints, and moves folders on disk. If a move throws, it puts the saved values back before
 * rethrowing.
 */
#region Using directives

using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using AlmeLor.PhotoSharing.Data.DataAccess;
using Gardatra.AlmeLor;
using Gardatra.Net;
using Gardatra.IO;
using Gardatra.Binary;
using Gardatra.Collections;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for AccountHelper.
	/// </summary>
	internal class AccountHelper : Helper
	{
		private AccountHelper()
		{
		}

		/// <summary>
		/// The hint is worked out before the account joins Context.Current.Accounts, so the new
		/// account is never counted against itself. The row is stored first and the in-memory list
		/// is changed afterwards.
		/// </summary>
		public static AccountInfo CreateAccount(Guid userId, string email, string password, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, UserFlags flags, Guid contactListId)
		{
			int conflictHint = ResolveNicknameConflict(nickname);
			AccountInfo newAccountInfo = new AccountInfo(userId, email, password, nickname, firstName, lastName, country, userNumber, flags, (byte) 0, conflictHint, 1);
			Context.Current.DataStorage.AccountsTable.AddAccount(newAccountInfo, contactListId);
			Context.Current.Accounts.Add(newAccountInfo);
			return newAccountInfo;
		}

		/// <summary>
		/// The country name goes to the RegionInfo constructor, which throws ArgumentException when
		/// the name is not a recognized region.
		/// </summary>
		public static AccountInfo CreateAccount(Guid userId, string email, string password, string nickname, string firstName, string lastName, string country, int userNumber, UserFlags flags, Guid contactListId)
		{
			return CreateAccount(userId, email, password, nickname, firstName, lastName, new RegionInfo(country), userNumber, flags, contactListId);
		}

		/// <summary>
		/// Steps run in this order: the user's storage is deleted, then the table row, then the
		/// in-memory entry.
		/// </summary>
		public static void RemoveAccount(AccountInfo accountInfo)
		{
			Context.Current.DataStorage.DeleteUserStorage(accountInfo);
			Context.Current.DataStorage.AccountsTable.DeleteAccount(accountInfo);
			Context.Current.Accounts.Remove(accountInfo);
		}

		#region Nickname conflict resolution

		/// <summary>
		/// Returns the smallest hint, starting at 1, that no account with a matching name already
		/// uses. After each hit the scan restarts from the beginning. Example: existing matching
		/// hints {1, 2} give 1→2→3, so the result is 3. With only {2}, the first pass finds no 1,
		/// so the result is 1.
		/// </summary>
		private static int ResolveNicknameConflict(string nickname)
		{
			// Both sides go through the same GetSafeFileName conversion with the "Unknown"
			// fallback. The match is then case-insensitive under the invariant culture, so it
			// compares converted names rather than raw nicknames.
			nickname = Gardatra.IO.File.GetSafeFileName(nickname, "Unknown");
			int conflictCount = 1;
			bool done = false;

			while (!done)
			{
				done = true;

				foreach (AccountInfo account in Context.Current.Accounts)
				{
					if ((string.Compare(nickname, Gardatra.IO.File.GetSafeFileName(account.Nickname, "Unknown"), true, CultureInfo.InvariantCulture) == 0) && (account.AccountConflictHint == conflictCount))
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

		public static void UpdateAccount(AccountInfo accountInfo, ContactInfo userInfo, UserFlags flags)
		{
			string oldBaseDisplayFolderPath = null;
			string oldDisplayFolderName = null;
			ContactInfo oldContactInfo = null;
			UserFlags oldFlags = 0;
			int oldAccountConflictHint = accountInfo.AccountConflictHint;
			int oldAuthorConflictHint = accountInfo.AuthorConflictHint;

			// Folder work happens only when the nickname changes. The old folder path, author
			// folder name, contact fields and flags are saved here, before Update overwrites them.
			if (accountInfo.Nickname != userInfo.Nickname)
			{
				StringBuilder builder = new StringBuilder(260);
				BuildAccountDisplayFolderPath(builder, accountInfo);
				oldBaseDisplayFolderPath = builder.ToString();
				oldDisplayFolderName = accountInfo.AuthorDisplayFolderName;
				oldContactInfo = new ContactInfo(accountInfo.UserId, accountInfo.Nickname, accountInfo.FirstName, accountInfo.LastName, accountInfo.Country, accountInfo.UserNumber, accountInfo.UserIconVersion);
				oldFlags = accountInfo.Flags;
			}

			accountInfo.Update(userInfo, flags);

			if (oldContactInfo != null)
			{
				// The hint starts again at 1 and goes up until the built path does not exist on
				// disk and no other account has the same folder name, compared case-insensitively.
				accountInfo.SetAccountConflictHint(1);

				bool done = false;

				while (!done)
				{
					StringBuilder builder = new StringBuilder(260);
					BuildAccountDisplayFolderPath(builder, accountInfo);
					string baseDisplayFolderPath = builder.ToString();
					done = true;

					if (Folder.Exists(baseDisplayFolderPath))
					{
						accountInfo.SetAccountConflictHint(accountInfo.AccountConflictHint + 1);
						done = false;
					}
					else
					{
						foreach (AccountInfo item in Context.Current.Accounts)
						{
							// Comparing references leaves out the account being updated.
							if ((object) item != (object) accountInfo && string.Compare(accountInfo.AccountDisplayFolderName, item.AccountDisplayFolderName, true) == 0)
							{
								done = false;
								accountInfo.SetAccountConflictHint(accountInfo.AccountConflictHint + 1);
								break;
							}
						}
					}
				} // while (!done)

				if (oldBaseDisplayFolderPath != null)
				{
					if (Folder.Exists(oldBaseDisplayFolderPath))
					{
						StringBuilder builder = new StringBuilder(260);
						BuildAccountDisplayFolderPath(builder, accountInfo);
						string newBaseDisplayFolderPath = builder.ToString();

						try
						{
							// The base folder is moved before any author hint is chosen, because
							// the author folder check below looks inside the new base path.
							Directory.Move(oldBaseDisplayFolderPath, newBaseDisplayFolderPath);
						}
						catch
						{
							// Nickname and flags are restored here, but the base folder has not
							// moved, so nothing on disk needs undoing.
							accountInfo.Update(oldContactInfo, oldFlags);
							throw;
						}

						// The author hint is chosen the same way, checking the new base folder on
						// disk and the AuthorDisplayFolderName of each contact in the session.
						accountInfo.SetAuthorConflictHint(1);

						done = false;

						while (!done)
						{
							string oldAuthorDisplayFolderPath = Path.Combine(newBaseDisplayFolderPath, accountInfo.AuthorDisplayFolderName);
							done = true;

							if (Folder.Exists(oldAuthorDisplayFolderPath))
							{
								accountInfo.SetAuthorConflictHint(accountInfo.AuthorConflictHint + 1);
								done = false;
							}
							else
							{
								foreach (Contact contact in Context.Current.Session.ContactList.Contacts)
								{
									if (string.Compare(accountInfo.AuthorDisplayFolderName, contact.AuthorDisplayFolderName, true) == 0)
									{
										done = false;
										accountInfo.SetAuthorConflictHint(accountInfo.AuthorConflictHint + 1);
										break;
									}
								}
							}
						} // while (!done)

						// The old author folder now sits inside the moved base folder, under its
						// old name.
						string authorFolderPath = Path.Combine(newBaseDisplayFolderPath, oldDisplayFolderName);

						if (Folder.Exists(authorFolderPath))
						{
							string newFolderPath = Path.Combine(newBaseDisplayFolderPath, accountInfo.AuthorDisplayFolderName);

							try
							{
								Directory.Move(authorFolderPath, newFolderPath);
							}
							catch
							{
								// Restores every saved value, including both hints, and moves the
								// base folder back before rethrowing.
								accountInfo.Update(oldContactInfo, oldFlags);
								accountInfo.SetAccountConflictHint(oldAccountConflictHint);
								accountInfo.SetAuthorConflictHint(oldAuthorConflictHint);
								Directory.Move(newBaseDisplayFolderPath, oldBaseDisplayFolderPath);
								throw;
							}
						}
					} // Folder.Exists(oldBaseDisplayFolderPath)
				} // oldBaseDisplayFolderPath != null
			} // oldContactInfo != null

			// Reached with or without a nickname change, and only after any folder moves have
			// succeeded.
			Context.Current.DataStorage.AccountsTable.UpdateAccount(accountInfo);
		}

		/// <summary>
		/// The table is written first, so if that write throws, the in-memory account keeps its old
		/// password.
		/// </summary>
		public static void UpdatePassword(AccountInfo accountInfo, string newPassword)
		{
			Context.Current.DataStorage.AccountsTable.UpdatePassword(accountInfo, newPassword);
			accountInfo.Update(accountInfo.Email, newPassword);
		}

		public static void UpdateEmail(AccountInfo accountInfo, string email)
		{
			Context.Current.DataStorage.AccountsTable.UpdateEmail(accountInfo, email);
			accountInfo.Update(email, accountInfo.Password);
		}

		/// <summary>
		/// The email is written before the password. The in-memory account changes only after both
		/// writes return.
		/// </summary>
		public static void UpdateEmailAndPassword(AccountInfo accountInfo, string email, string newPassword)
		{
			Context.Current.DataStorage.AccountsTable.UpdateEmail(accountInfo, email);
			Context.Current.DataStorage.AccountsTable.UpdatePassword(accountInfo, newPassword);
			accountInfo.Update(email, newPassword);
		}

		public static Guid GetEveryoneId(AccountInfo accountInfo)
		{
			return Context.Current.DataStorage.AccountsTable.GetEveryoneId(accountInfo);
		}

		/// <summary>
		/// Wraps after 255, so 254 becomes 255 and 255 becomes 0. Only the table is written here;
		/// accountInfo itself is not changed.
		/// </summary>
		public static void IncrementUserIconVersion(AccountInfo accountInfo)
		{
			byte version = accountInfo.UserIconVersion;

			if (version == 255)
			{
				version = 0;
			}
			else
			{
				version ++;
			}

			Context.Current.DataStorage.AccountsTable.UpdateUserIconVersion(accountInfo, version);
		}

		/// <summary>
		/// Appends the base cache path, a separator and the account folder name to whatever the
		/// builder already holds. Callers pass a fresh builder, and ContactHelper extends the
		/// result.
		/// </summary>
		public static void BuildAccountDisplayFolderPath(StringBuilder builder, AccountInfo account)
		{
			builder.Append(Context.Current.Settings.BaseCachePath);
			builder.Append(Path.DirectorySeparatorChar);
			builder.Append(account.AccountDisplayFolderName);
		}
	}
}
