/*
 * Owns the application's single lightweight database file. Initialize must run first: it opens the
 * file, converts it when its stored version differs from Current, or creates a new one, and then
 * loads the shared tables that the properties expose. Per-account tables are reached through
 * UserStorage, and transaction calls go straight to the database. Conversion moves the old file
 * aside and copies every table definition and then every row into a fresh file, dropping rows that
 * would repeat unique keys or key pairs, and DisplayNames rows whose Id has no related row.
 * Dispose drops the submission availabilities table and then closes the database.
 */
using System;
using System.Collections;
using System.IO;
using Gardatra;
using Gardatra.Data.LightweightDatabase;
using Gardatra.IO;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	internal sealed class DataStorage : IDisposable, ITransactionProvider
	{
		/// <summary>
		/// The initial page count and growth step are passed to Database.Create for both new and
		/// converted files.
		/// </summary>
		private const int databaseInitialPageCount = 10;
		private const int databasePageGrow = 10;
		private Database database;
		private string databaseFilename;
		private AccountsTable accountsTable;
		private ServiceStatisticsTable serviceStatisticsTable;
		private SourcePhotosTable sourcePhotosTable;
        private SubmissionAvailabilitiesTable submissionAvailabilitiesTable;
		
		/// <summary>
		/// Holds the versions written into database files. Initialize compares a file's stored
		/// version against Current.
		/// </summary>
		private struct DatabaseVersionHistory 
		{
            // version v2 pre-release
			public static readonly Version v2PreRelease = new Version(1, 0);

			// version v2 pre-release 2
			public static readonly Version v2PreRelease2 = new Version(1, 1);

			// version v2 beta
			public static readonly Version v2Beta = new Version(1, 2);
			
			// change this when database version changes
			public static readonly Version Current = v2Beta;
		}
		
		/// <summary>
		/// Tracks the values already copied for one unique column during conversion, so that a
		/// later row repeating any of them is skipped.
		/// </summary>
		private class Index {
			public DataColumn Column;
			public Hashtable Values = new Hashtable();
		}

		/// <summary>
		/// Key for tables whose rows must be unique by a pair of Guids. Equality depends on the
		/// order of the two values.
		/// </summary>
		private class PairIndex {
			public Guid First;
			public Guid Second;

			public PairIndex(Guid first, Guid second) {
				this.First = first;
				this.Second = second;
			}

			public override bool Equals(object obj) {
				PairIndex other = obj as PairIndex;
				if (object.ReferenceEquals(other, null)) {
					return false;
				}

				return other.First == this.First && other.Second == this.Second;
			}

			/// <summary>
			/// XOR gives (a, b) and (b, a) the same hash, but Equals still tells them apart, so
			/// both of those rows are kept.
			/// </summary>
			public override int GetHashCode() {
				return this.First.GetHashCode() ^ this.Second.GetHashCode();
			}
		}
        
		/// <summary>
		/// With disposing false the Dispose overload does nothing, so finalization never touches
		/// the database.
		/// </summary>
		~DataStorage() 
		{
			this.Dispose(false);
		}

		
		public AccountsTable AccountsTable 
		{
			get { return this.accountsTable; }
		}

		public ServiceStatisticsTable ServiceStatisticsTable 
		{
			get { return this.serviceStatisticsTable; }
		}

		public SourcePhotosTable SourcePhotosTable 
		{
			get { return this.sourcePhotosTable; }
		}

		public SubmissionAvailabilitiesTable SubmissionAvailabilitiesTable
		{
			get { return this.submissionAvailabilitiesTable; }
		}

		internal void Initialize(string databaseFile, bool forceCreate, bool forceConvert) 
		{
			this.databaseFilename = databaseFile;
			// With forceCreate true, an existing file is skipped and Database.Create is called
			// directly.
			if (!forceCreate && Gardatra.IO.File.Exists(databaseFile)) 
			{
				database = Database.Open(databaseFile);

				Version databaseVersion = database.DatabaseVersion;
				// forceConvert runs the conversion even when the version is already current. The
				// handle is closed first because ConvertDatabase moves the file.
				if (databaseVersion != DatabaseVersionHistory.Current || forceConvert) 
				{
					database.Dispose();
					// A file newer than Current, for example 1.3 against 1.2, is rejected after
					// its handle has been closed.
					if (databaseVersion > DatabaseVersionHistory.Current)
					{
						throw new NotSupportedException("This version of the AlmeLor database is not supported.");
					}

					ConvertDatabase(databaseVersion);
					
					database = Database.Open(databaseFile);
				}
			}
			else 
			{
				database = Database.Create(databaseFile, DatabaseVersionHistory.Current, databaseInitialPageCount, databasePageGrow);
			}
			
			// Tables are loaded only once the file is open at the current version, and each Load
			// opens its table or creates it.
			accountsTable = AccountsTable.Load(database);
			serviceStatisticsTable = ServiceStatisticsTable.Load(database);
			sourcePhotosTable = SourcePhotosTable.Load(database);
			submissionAvailabilitiesTable = SubmissionAvailabilitiesTable.Load(database);
		}
        
		public void Dispose() 
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing) 
		{
			if (disposing && this.database != null) 
			{
				// The submission availabilities table is deleted on every dispose, so its rows
				// never survive to the next Initialize.
				database.DeleteTable(submissionAvailabilitiesTable.Table);

				database.Dispose();
				database = null;
			}
		}
		
		public bool IsUserStorageInitialized(AccountInfo accountInfo) 
		{
			// user storage created when contacts table created
			return database.Tables.Contains(ContactsTable.GetTableName(accountInfo));
		}

		public UserStorage GetUserStorage(AccountInfo accountInfo) 
		{
			// Each call builds a new UserStorage over the shared database for the given account.
			return new UserStorage(database, accountInfo);
		}

		public void DeleteUserStorage(AccountInfo accountInfo) 
		{
			UserStorage.DeleteStorage(database, accountInfo);
		}
		
		/// <summary>
		/// Transactions go straight to the database, so they cover the shared tables and every
		/// account's tables alike.
		/// </summary>
		public void BeginTransaction() 
		{
			database.BeginTransaction();
		}

		public void CommitTransaction() 
		{
			database.CommitTransaction();
		}

		public void RollbackTransaction() 
		{
			database.RollbackTransaction();
		}

		public bool IsInTransaction 
		{
			get { return database.IsInTransaction; }
		}
		
		public bool CheckConsistency()
		{
			// && stops at the first table that reports false.
			return 
				this.AccountsTable.CheckConsistency() && 
				this.ServiceStatisticsTable.CheckConsistency() && 
				this.SourcePhotosTable.CheckConsistency() &&
				this.SubmissionAvailabilitiesTable.CheckConsistency();
		}

		internal string DatabaseFilename 
		{
			get { return databaseFilename; }
		}

		private void ConvertDatabase(Version previousVersion) 
		{
			//archive the current database file
			string newName = Path.ChangeExtension(databaseFilename, String.Format(".({0}).odb", previousVersion));
			int count = 2;
			while (System.IO.File.Exists(newName))
			{
				newName = Path.ChangeExtension(databaseFilename, String.Format(".({0})({1}).odb", previousVersion, count));
				count++;
			}

			// The original file is moved rather than copied, so the fresh database can be created
			// under the original name.
			System.IO.File.Move(databaseFilename, newName);
			using (Database source = Gardatra.Data.LightweightDatabase.Database.Open(newName))		
			using (Database dest = Gardatra.Data.LightweightDatabase.Database.Create(databaseFilename, DatabaseVersionHistory.Current, databaseInitialPageCount, databasePageGrow)) 
			{
				// All table creation and row copying happens inside this one transaction, which is
				// completed only after every table has been copied.
				using (Transaction t = new Transaction(dest))
				{
					//for each table copy the defs
					foreach (DataTable table in source.Tables) 
					{
						Console.WriteLine("Creating table {0}", table.Name);
						DataColumn[] cols = new DataColumn[table.Columns.Count];
						for (int i = 0; i < table.Columns.Count; i++) 
						{
							cols[i] = table.Columns[i];
						}
						dest.CreateTable(table.Name, cols);
					}
					//for each table copy the data
					foreach (DataTable table in source.Tables) 
					{
						string convertedTable = table.Name;
						DataTable newTable = dest.Tables[convertedTable];
	
						ArrayList indices = new ArrayList();
						for (int i = 0; i < table.Columns.Count; i++) 
						{
							// Only unique columns are tracked. The first row holding a given value
							// wins and later rows with that value are skipped. A skipped row still
							// records its values in the other unique columns.
							if (table.Columns[i].IndexType == IndexType.Unique) 
							{
								Index index = new Index();
								index.Column = table.Columns[i];
								indices.Add(index);
							}
						}

						bool isPairIndex = false;
						string firstKeyColumn = null;
						string secondKeyColumn = null;
						DataTable[] samAccount = null;
						// These tables are deduplicated on the named pair of Guid columns, and a
						// row is dropped when its pair was already seen.
						if (convertedTable.StartsWith("Membership"))
						{
							isPairIndex = true;
							firstKeyColumn = "GroupId";
							secondKeyColumn = "ContactId";
						}
						else if (convertedTable.StartsWith("AccessRights"))
						{
							isPairIndex = true;
							firstKeyColumn = "SubmissionId";
							secondKeyColumn = "AcceptId";
						}
						else if (convertedTable.StartsWith("UserCameras"))
						{
							isPairIndex = true;
							firstKeyColumn = "User";
							secondKeyColumn = "Camera";
						}
						else if (convertedTable.StartsWith("DisplayNames"))
						{
							// Each row in this table needs to have a match
							// in one of these three tables - if not, trash the row
							string smaSuffix = convertedTable.Substring("DisplayNames".Length);
							samAccount = new DataTable[]
								{
									source.Tables["Contacts" + smaSuffix],
									source.Tables["MailInvitation" + smaSuffix],
									source.Tables["PendingInvitation" + smaSuffix]
								};
						}

						Hashtable hashPairIndex = new Hashtable();

						foreach (DataRow row in table.SelectAll())
						{
							bool shouldInsert = true;
							for (int i = 0; i < indices.Count; i++)
							{
								Index index = (Index)indices[i];
								object columnValue = row[index.Column];
								if (index.Values.ContainsKey(columnValue))
								{
									shouldInsert = false;
								}
								else
								{
									index.Values.Add(columnValue, null);
								}
							}
							if (isPairIndex) 
							{
								PairIndex pairIndex = new PairIndex(row.GetGuid(firstKeyColumn), row.GetGuid(secondKeyColumn));
								if (hashPairIndex.Contains(pairIndex))
								{
									shouldInsert = false;
								}
								else
								{
									hashPairIndex.Add(pairIndex, null);
								}
							}
							else if (samAccount != null)
							{
								// A row whose Id is found in none of the three related tables is
								// dropped.
								Guid userId = row.GetGuid("Id");
								if (samAccount[0].SelectSingleRow("UserId", userId) == null &&
									samAccount[1].SelectSingleRow("UserId", userId) == null &&
									samAccount[2].SelectSingleRow("UserId", userId) == null)
								{
									shouldInsert = false;
								}
							}

							if (shouldInsert) 
							{
								// Values are copied by position, which relies on the destination
								// columns being in the same order as the source columns.
								object[] values = new object[row.Columns.Count];
								for (int i = 0; i < row.Columns.Count; i++) 
								{
									values[i] = row[i];
								}
								newTable.Insert(values);
							}
						}
					}

					t.Complete();
				}
			}

			// Deletes the archive's log file, for example photos.(1.1).odb.log, after both
			// databases are closed.
			Gardatra.IO.File.Delete(newName + ".log", true);
		}

        internal void DeleteSubmissionAvailabilites()
        {
            using (Transaction transaction = new Transaction(database))
            {
                // Reloads the submission availabilities table inside a transaction and replaces
                // the cached reference with the result.
                submissionAvailabilitiesTable = SubmissionAvailabilitiesTable.Load(database);
                transaction.Complete();
            }
        }
    }
}
