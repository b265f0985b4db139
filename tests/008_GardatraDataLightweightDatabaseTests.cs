/*
 * Each test builds a table in a fresh temporary file: a unique Int32 Id, a 16-character indexed
 * Name and a Text Note. It fills the table, then checks index lookups, the column length limit and
 * transactions, mostly after closing and reopening the file. Dispose removes the database file and
 * its .log file.
 */
using System;
using System.IO;
using Gardatra.Data.LightweightDatabase;
using Xunit;

namespace Gardatra.Data.LightweightDatabase.Tests
{
	public class DatabaseTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own file name.
		/// </summary>
		private string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".odb");

		public void Dispose()
		{
			// File.Delete does not throw for a missing file, so cleanup works even when no log was
			// written.
			File.Delete(this.file);
			File.Delete(this.file + ".log");
		}

		/// <summary>
		/// Counts rows by enumerating the set with foreach.
		/// </summary>
		private static int Count(DataRowSet rows)
		{
			int count = 0;
			foreach (DataRow row in rows)
				count++;
			return count;
		}

		private Database CreateWithRows(int rowCount)
		{
			Database database = Database.Create(this.file, new Version(1, 2), 2, 2);
			DataTable table = database.CreateTable("People", new DataColumn[] {
				new DataColumn("Id", DataType.Int32, IndexType.Unique),
				new DataColumn("Name", DataType.String, 16, IndexType.Secondary),
				new DataColumn("Note", DataType.Text) });
			// Name cycles through ten values, so with 300 rows each of name0 to name9 occurs 30
			// times.
			for (int i = 0; i < rowCount; i++)
				table.Insert(i, "name" + (i % 10), "note " + i);
			return database;
		}

		[Fact]
		public void RowsAreWrittenFoundThroughIndexesAndReadBackAfterReopen()
		{
			using (Database database = this.CreateWithRows(300))
			{
				DataTable table = database.Tables["People"];
				Assert.Equal(30, Count(table.Select("Name", "name7")));
				Assert.Equal(30, table.Delete("Name", "name7"));
				// Renames row 8 and returns the number of rows changed.
				Assert.Equal(1, table.UpdateSingleRow("Id", 8, "Name", "eight"));
				// The unique index refuses a second row with the same key, and the insert is undone.
				Assert.Throws<ArgumentException>(delegate { table.Insert(8, "again", "x"); });
			}

			using (Database database = Database.Open(this.file))
			{
				DataTable table = database.Tables["People"];
				Assert.Equal(new Version(1, 2), database.DatabaseVersion);
				// 300 rows minus the 30 deleted ones leaves 270.
				Assert.Equal(270, table.ItemCount);
				Assert.Equal(270, Count(table.SelectAll()));
				Assert.Null(table.SelectSingleRow("Name", "name7"));
				DataRow row = table.SelectSingleRow("Id", 8);
				Assert.Equal("eight", row.GetString("Name"));
				Assert.Equal("note 8", row.GetString("Note"));
				// The secondary index follows the update, so the new name is found through it.
				Assert.Equal(1, Count(table.Select("Name", "eight")));
			}
		}

		[Fact]
		public void ReopenedTableRefusesAStringLongerThanItsColumnAsANewOneDoes()
		{
			this.CreateWithRows(1).Dispose();

			using (Database database = Database.Open(this.file))
			{
				DataTable table = database.Tables["People"];
				// Seventeen characters would run over the 16-character Name into the Note beside it.
				Assert.Throws<ArgumentOutOfRangeException>(delegate { table.UpdateSingleRow("Id", 0, "Name", new string('n', 17)); });
				// The refused update leaves the neighbouring Note unchanged.
				Assert.Equal("note 0", table.SelectSingleRow("Id", 0).GetString("Note"));
			}
		}

		[Fact]
		public void RolledBackTransactionLeavesTheFileAsItWas()
		{
			this.CreateWithRows(50).Dispose();
			// The database is disposed first, so the bytes read are those it left on close.
			byte[] before = File.ReadAllBytes(this.file);

			using (Database database = Database.Open(this.file))
			{
				DataTable table = database.Tables["People"];
				database.BeginTransaction();
				// Many rows with 300-character notes, plus a delete and a new table, all of which
				// the rollback must undo.
				for (int i = 50; i < 2000; i++)
					table.Insert(i, "more", new string('x', 300));
				table.Delete("Name", "name3");
				database.CreateTable("Other", new DataColumn[] { new DataColumn("Id", DataType.Guid, IndexType.Unique) });
				database.RollbackTransaction();

				Assert.Equal(50, Count(table.SelectAll()));
				Assert.False(database.Tables.Contains("Other"));
			}

			// The rollback must restore the file byte for byte, not only the visible rows.
			Assert.Equal(before, File.ReadAllBytes(this.file));
		}

		[Fact]
		public void TransactionLeftOpenIsUndoneWhenTheFileIsOpenedAgain()
		{
			this.CreateWithRows(20).Dispose();

			Database database = Database.Open(this.file);
			database.BeginTransaction();
			database.Tables["People"].Delete("Name", "name1");
			database.Tables["People"].Insert(99, "late", "x");
			// Disposing without a commit or rollback leaves the transaction unfinished in the
			// file.
			database.Dispose();

			using (database = Database.Open(this.file))
			{
				DataTable table = database.Tables["People"];
				Assert.Equal(20, Count(table.SelectAll()));
				// name1 belongs to ids 1 and 11 among the 20 rows, so both deleted rows are back.
				Assert.Equal(2, Count(table.Select("Name", "name1")));
				Assert.Null(table.SelectSingleRow("Id", 99));
			}
		}
	}
}
