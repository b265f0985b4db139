namespace Gardatra.Data.LightweightDatabase {
	using System;
	using System.IO;
	using System.Text;
	
	/// <summary>Represents a database.</summary>
	public class Database : IDisposable, ITransactionProvider {
		/// <summary>
		/// The log gets its back-reference to this database before anything else can run a
		/// transaction against it.
		/// </summary>
		private Database(Pager pager, Header header, TransactionLog transactionLog) {
			this.header = header;
			this.pager = pager;
			this.transactionLog = transactionLog;
			
			transactionLog.SetDatabase(this);
		}
		
		private Header header;
		
		private Pager pager;
		
		private TransactionLog transactionLog;
		
		/// <summary>Creates a new database file.</summary>
		/// <exception cref="ArgumentNullException">Thrown when the <paramref name="fileName"/> argument is null.</exception>
		/// <exception cref="ArgumentException">
		///		Thrown when the <paramref name="fileName"/> argument has a value that is not valid as a file name. This includes an empty file name.
		/// </exception>
		/// <exception cref="ArgumentException">Thrown when a database with the specified file name already exists.</exception>
		/// <exception cref="IOException">Thrown when there is an I/O error while creating the database.</exception>
		/// <exception cref="System.Security.SecurityException">Thrown when there is insufficient permission to create a new database with the specified file name.</exception>
		/// <exception cref="ArgumentNullException">Thrown when the <paramref name="databaseVersion"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when the <paramref name="initialPageCount"/> argument is less than zero.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when the <paramref name="pageGrow"/> argument is less than zero.</exception>
		/// <param name="databaseVersion">The version of the new database.</param>
		/// <param name="initialPageCount">The initial number of pages in the database.</param>
		/// <param name="pageGrow">Sets the number of pages to grow on space allocation.</param>
		public static Database Create(string fileName, Version databaseVersion, int initialPageCount, int pageGrow) {
			// The log is created first because the pager and header take it as a dependency, and
			// the header needs the pager to write its first page.
			TransactionLog transactionLog = TransactionLog.Create(fileName);
			Pager pager = Pager.Create(fileName, initialPageCount, transactionLog);
			Header header = Header.Create(pager, databaseVersion, pageGrow, transactionLog);
			Database database = new Database(pager, header, transactionLog);
			
			return database;
		}
		
		/// <summary>Opens an existing database file.</summary>
		/// <exception cref="ArgumentNullException">Thrown when the <paramref name="fileName"/> argument is null.</exception>
		/// <exception cref="ArgumentException">Thrown when the <paramref name="fileName"/> argument has a value that is not valid as a file name. This includes an empty file name.</exception>
		/// <exception cref="IOException">Thrown when an I/O error has occurred while opening the database file.</exception>
		/// <exception cref="System.Security.SecurityException">Thrown when there is insufficient permission to open the specified file.</exception>
		/// <exception cref="FileNotFoundException">Thrown when a file with the specified file name does not exist.</exception>
		/// <exception cref="FileFormatException">Thrown when the specified file exists but is not a valid database file.</exception>
		/// <param name="fileName">The name of the opened database file.</param>
		public static Database Open(string fileName) {
			TransactionLog transactionLog = null;
			Pager pager = null;
			Header header;
			Database database;
			
			try {
				transactionLog = TransactionLog.Open(fileName);
				pager = Pager.Open(fileName, transactionLog);
				header = Header.Open(pager, transactionLog);
				database = new Database(pager, header, transactionLog);
				
				// Load reads the table catalogue; if it throws, the partly built database is never
				// returned and the handles opened so far are released below.
				database.Load();
			}
			catch {
				// Each dispose is wrapped on its own so a failure closing one handle does not stop
				// the other from closing or hide the original exception, which is rethrown.
				try {
					if (transactionLog != null)
						transactionLog.Dispose();
				}
				catch {
				}
				
				try {
					if (pager != null)
						pager.Dispose();
				}
				catch {
				}
				
				throw;
			}
			
			return database;
		}
		
		/// <summary>Closes the connection to the database file freeing all held resources.</summary>
		public void Dispose() {
			// The null pager marks a disposed database, so a second Dispose does nothing.
			if (this.pager != null) {
				this.pager.Dispose();
				this.pager = null;
				
				this.transactionLog.Dispose();
				this.transactionLog = null;
				
				this.header = null;
				
				this.tables.Clear();
			}
		}
		
		private DataTableCollection tables = new DataTableCollection();
		
		/// <summary>Creates a new table in the database.</summary>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when the <paramref name="name"/> argument is null or an empty string.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when the <paramref name="name"/> argument is more than 64 characters long.</exception>
		/// <param name="name">The name for the new table.</param>
		/// <param name="tableColumns">The columns for the new table.</param>
		public DataTable CreateTable(string name, DataColumn[] tableColumns) {
			// 64 characters is the limit because the name is stored in a fixed 128-byte field of
			// UTF-16 code units.
			if (name == null || name.Length == 0 || name.Length > 64)
				throw new ArgumentOutOfRangeException("name");
			
			// A column already attached to a table is copied so the new table never shares a
			// column object with another table.
			DataColumn[] copies = new DataColumn[tableColumns.Length];
			
			for (int i = 0; i < tableColumns.Length; i++) {
				DataColumn column = tableColumns[i];
				
				if (column.Table != null)
					copies[i] = column.Copy();
				else
					copies[i] = column;
			}
			
			using (Transaction transaction = new Transaction(this.transactionLog)) {
				// Fixed part: 6 next-table link, 128 name, 6 items, 6 blobs, 2 column count = 148.
				// Each column adds 32 name, 2 type, 2 size, 1 index type, 1 ignore-case, 4 LCID
				// and 6 index address = 48 bytes, so three columns need 148 + 144 = 292.
				int sizeOfTableAndColumnsData = 64 * 2 + 20 + (32 + 2 + 2 + 1 + 1 + 4 + 6) * copies.Length;
				Address tableAddress = this.header.AllocateTable(sizeOfTableAndColumnsData);
				DataTable table = new DataTable(this, tableAddress, name, copies);
				
				table.Initialize();
				
				using (IPage page = this.pager.GetWritePage(tableAddress.Page)) {
					Address nextTable;
					
					// Offset 82 on page 0 holds the head of the singly linked table list; the new
					// table is pushed on the front and points at the old head.
					using (IPage rootPage = this.pager.GetWritePage(0)) {
						nextTable = rootPage.ReadAddress(82);
						rootPage.WriteAddress(82, tableAddress);
					}
					
					int offset = tableAddress.Offset;
					page.WriteAddress(offset, nextTable);
					offset += 6;
					
					{
						byte[] nameBytes = new byte[128];
						Encoding.Unicode.GetBytes(name, 0, name.Length, nameBytes, 0);
						page.Write(nameBytes, offset, nameBytes.Length);
						offset += nameBytes.Length;
					}
					
					page.WriteAddress(offset, table.ItemsAddress);
					offset += 6;
					
					page.WriteAddress(offset, table.BlobsAddress);
					offset += 6;
					
					page.WriteUInt16(offset, (ushort)table.Columns.Count);
					offset += 2;
					
					for (int i = 0; i < table.Columns.Count; i++) {
						DataColumn column = table.Columns[i];
						
						// Column names are stored in a fixed 32-byte field, so at most 16 UTF-16
						// characters fit; a longer name makes GetBytes throw.
						byte[] columnNameBytes = new byte[32];
						Encoding.Unicode.GetBytes(column.Name, 0, column.Name.Length, columnNameBytes, 0);
						page.Write(columnNameBytes, offset, columnNameBytes.Length);
						offset += columnNameBytes.Length;
						
						page.WriteUInt16(offset, (ushort)column.DataType);
						offset += 2;
						
						page.WriteUInt16(offset, (ushort)column.Size);
						offset += 2;
						
						page.WriteByte(offset, (byte)column.IndexType);
						offset += 1;
						
						page.WriteByte(offset, (byte)(column.IgnoreCase ? 1 : 0));
						offset += 1;
						
						page.WriteInt32(offset, column.Culture.LCID);
						offset += 4;
						
						// Columns without an index store a zero address, which Load does not read
						// as an index because it switches on the stored index type.
						if (column.Index != null) {
							page.WriteAddress(offset, column.Index.HeaderSubPageAddress);
						}
						else {
							page.WriteAddress(offset, Address.Zero);
						}
						offset += 6;
					}
				}
				
				// The in-memory catalogue is changed inside the transaction, and the history item
				// removes the table again if the transaction is rolled back.
				this.tables.Add(name, table);
				
				this.transactionLog.AddHistoryItem(new AddTableHistoryItem(this, table));
				
				// Complete is called last, so any exception above leaves the transaction
				// uncompleted when the using block disposes it.
				transaction.Complete();
				
				return table;
			}
		}
		
		/// <summary>Deletes the specified table from the database.</summary>
		/// <exception cref="ArgumentNullException">Thrown when the <paramref name="table"/> argument is null.</exception>
		/// <param name="table">The table to be deleted.</param>
		public void DeleteTable(DataTable table) {
			if (table == null)
				throw new ArgumentNullException("table");
			
			if (!this.tables.Contains(table))
				throw new ArgumentException("table does not exist in database", "table");
			
			Address tableAddress;
			Address previousTableAddress = Address.Zero;
			
			// The walk begins at the list head at offset 82 of page 0, and previousTableAddress
			// stays zero while the match is still the head.
			using (IReadOnlyPage rootPage = this.pager.GetPage(0)) tableAddress = rootPage.ReadAddress(82);
			
			using (Transaction transaction = new Transaction(this.transactionLog)) {
				while (tableAddress != Address.Zero) {
					using (IReadOnlyPage page = this.pager.GetPage(tableAddress.Page)) {
						Address nextTable = page.ReadAddress(tableAddress.Offset);
						
						if (tableAddress == table.Address) {
							// Unlinking the head rewrites the root pointer; any other match
							// rewrites the next-table link, which is the first 6 bytes of the
							// previous record.
							if (previousTableAddress == Address.Zero) {
								using (IPage rootPage = this.pager.GetWritePage(0)) rootPage.WriteAddress(82, nextTable);
							}
							else {
								using (IPage previousPage = this.pager.GetWritePage(previousTableAddress.Page)) previousPage.WriteAddress(previousTableAddress.Offset, nextTable);
							}
							
							break;
						}
						
						previousTableAddress = tableAddress;
						tableAddress = nextTable;
					}
				}
				
				// The table's storage is released only after it has been unlinked from the on-disk
				// list.
				table.Delete();
				this.tables.Remove(table.Name);
				
				this.transactionLog.AddHistoryItem(new RemoveTableHistoryItem(this, table));
				
				transaction.Complete();
			}
		}
		
		/// <summary>Begins a database transaction.</summary>
		/// <exception cref="InvalidOperationException">Thrown when a transaction is already in progress.</exception>
		/// <exception cref="Exception">Thrown when the transaction cannot be started because of a disk error.</exception>
		public void BeginTransaction() {
			this.transactionLog.BeginTransaction();
		}
		
		/// <summary>Commits the database transaction in progress.</summary>
		/// <exception cref="Exception">Thrown when doing the commit operation failed because of a disk error.</exception>
		/// <exception cref="InvalidOperationException">Thrown when there is no transaction currently in progress.</exception>
		public void CommitTransaction() {
			this.transactionLog.CommitTransaction();
		}
		
		/// <summary>Rolls back the database transaction in progress.</summary>
		/// <exception cref="Exception">Thrown when doing the rollback operation failed because of a disk error.</exception>
		/// <exception cref="InvalidOperationException">Thrown when there is no transaction currently in progress.</exception>
		public void RollbackTransaction() {
			this.transactionLog.RollbackTransaction();
		}
		
		private void Load() {
			Address tableAddress;
			
			using (IReadOnlyPage rootPage = this.pager.GetPage(0)) tableAddress = rootPage.ReadAddress(82);
			
			while (tableAddress != Address.Zero) {
				using (IReadOnlyPage page = this.pager.GetPage(tableAddress.Page)) {
					int offset = tableAddress.Offset;
					
					Address nextTable = page.ReadAddress(offset);
					offset += 6;
					
					byte[] nameBytes = new byte[128];
					page.Read(nameBytes, offset, nameBytes.Length);
					// Trailing NUL characters are trimmed because the name is zero-padded to its
					// fixed 128-byte field.
					string name = Encoding.Unicode.GetString(nameBytes).TrimEnd('\0');
					offset += nameBytes.Length;
					
					Address itemTableAddress = page.ReadAddress(offset);
					offset += 6;
					ItemTable itemTable = ItemTable.Open(this.header, itemTableAddress);
					
					Address blobTableAddress = page.ReadAddress(offset);
					offset += 6;
					BlobTable blobTable = null;
					// A zero blob address means the table has no blob table, and blobTable stays
					// null.
					if (blobTableAddress != Address.Zero) blobTable = BlobTable.Open(this.header, blobTableAddress);
					
					DataTable table = new DataTable(this, tableAddress, name, itemTable, blobTable);
					
					int columnCount = page.ReadUInt16(offset);
					offset += 2;
					
					// Each column's offset within a record is the sum of the sizes of the columns
					// before it, so sizes 4, 8 and 2 give offsets 0, 4 and 12; the stored column
					// order must not change.
					int columnOffset = 0;
					for (int i = 0; i < columnCount; i++) {
						byte[] columnNameBytes = new byte[32];
						page.Read(columnNameBytes, offset, columnNameBytes.Length);
						string columnName = Encoding.Unicode.GetString(columnNameBytes).TrimEnd('\0');
						offset += columnNameBytes.Length;
						
						DataType columnDataType = (DataType)page.ReadUInt16(offset);
						offset += 2;
						
						int columnSize = page.ReadUInt16(offset);
						offset += 2;
						
						IndexType columnIndexType = (IndexType)page.ReadByte(offset);
						offset += 1;
						
						bool columnIgnoreCase = page.ReadByte(offset) != 0 ? true : false;
						offset += 1;
						
						int columnLCID = page.ReadInt32(offset);
						offset += 4;
						
						Address columnIndexAddress = page.ReadAddress(offset);
						offset += 6;
						Index columnIndex = null;
						
						// Any other stored index type leaves the column without an index.
						switch (columnIndexType) {
							case IndexType.Index:
								columnIndex = BTreeSecondaryIndex.Open(this.header, columnIndexAddress);
								break;
							
							case IndexType.UniqueIndex:
								columnIndex = UniqueIndex.Open(this.header, columnIndexAddress);
								break;
						}
						
						table.Columns.Add(new DataColumn(table, columnName, columnDataType, columnSize, columnIndex, columnIgnoreCase, new System.Globalization.CultureInfo(columnLCID), columnOffset));
						columnOffset += columnSize;
					}
					
					this.tables.Add(table.Name, table);
					
					tableAddress = nextTable;
				}
			}
		}
		
		private class AddTableHistoryItem : IHistoryItem {
			private Database database;
			private DataTable table;
			
			public AddTableHistoryItem(Database database, DataTable table) {
				this.database = database;
				this.table = table;
			}
			
			/// <summary>
			/// Rolling back an added table only removes it from the catalogue; the on-disk changes
			/// are left to the transaction log.
			/// </summary>
			public void Rollback() {
				this.database.Tables.Remove(this.table.Name);
			}
			
			public void Commit() {
			}
		}
		
		private class RemoveTableHistoryItem : IHistoryItem {
			private Database database;
			private DataTable table;
			
			public RemoveTableHistoryItem(Database database, DataTable table) {
				this.database = database;
				this.table = table;
			}
			
			/// <summary>
			/// Rolling back a deletion puts the same DataTable object back under its name.
			/// </summary>
			public void Rollback() {
				this.database.Tables.Add(this.table.Name, this.table);
			}
			
			public void Commit() {
			}
		}
		
		/// <summary>The collection of tables in the database.</summary>
		public DataTableCollection Tables {
			get {
				return this.tables;
			}
		}
		
		/// <summary>Gets a version object that represents the database version.</summary>
		public Version DatabaseVersion {
			get {
				return this.header.DatabaseVersion;
			}
		}
		
		/// <summary>Gets a version object that represents the database engine version.</summary>
		public Version EngineVersion {
			get {
				return this.header.EngineVersion;
			}
		}
		
		/// <summary>Gets a value indicating whether a database transaction is currently in progress.</summary>
		public bool IsInTransaction {
			get {
				return this.transactionLog.IsInTransaction;
			}
		}
		
		internal Header Header {
			get {
				return this.header;
			}
		}
		
		internal Pager Pager {
			get {
				return this.pager;
			}
		}
	}
}
