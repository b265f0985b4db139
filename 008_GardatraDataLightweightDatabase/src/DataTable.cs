using System;
using System.Collections;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Represents an in-memory virtual table of data from the database.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The schema of a DataTable is defined by its Columns collection, which contains
	/// the DataColumn objects that comprise the DataTable. The DataColumn object is
	/// the basic building block of the DataTable's schema.
	/// </para>
	/// <para>
	/// The data contained within rows of the DataTable is stored in the database and
	/// cannot normally be accessed directly. Data is accessed through methods of this
	/// class such as: <see cref="Insert" />, <see cref="SelectAll()" />, <see
	/// cref="Gardatra.Data.LightweightDatabase.DataTable.Delete(Gardatra.Data.LightweightDatabase.DataColumn,object)" />, and <see
	/// cref="Update(Gardatra.Data.LightweightDatabase.DataColumn,object,Gardatra.Data.LightweightDatabase.UpdateCallback,object)" />.  When a read or update operation is messaged, the <see
	/// cref="System.Collections.IEnumerable" /> object returned will yield <see
	/// cref="Gardatra.Data.LightweightDatabase.DataRow" /> objects that behave in a similar way to the <see
	/// cref="System.Data.DataRow" /> object.
	/// </para>
	/// </remarks>
	public class DataTable : IBucketProvider, IDataTable, IColumnProvider
	{
		/// <summary>
		/// Upper bound on the length of a table name, shared with code that reads or writes table
		/// headers.
		/// </summary>
		internal const int TableNameMaximumSize = 64;

		private Database database;
		private Address tableAddress;
		
		private string name;
		private DataColumnCollection columns;

		/// <summary>
		/// Null when no column contributes any bytes to a row, since Initialize only creates the
		/// item table for a non-zero row size.
		/// </summary>
		private ItemTable items;
		/// <summary>
		/// Null unless at least one column is of type Text or Blob; blob operations assume it was
		/// created.
		/// </summary>
		private BlobTable blobs;

		/// <summary>
		/// Gets the collection of columns that make up the schema of the table.
		/// </summary>
		public DataColumnCollection Columns
		{
			get
			{
				return this.columns;
			}
		}

		/// <summary>
		/// Gets the name of the table.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Gets the number of records that the table contains.
		/// </summary>
		public int ItemCount
		{
			get
			{
				// The count is taken from the first column that carries a unique index, because
				// only that index tracks the number of items.
				foreach (DataColumn column in this.columns)
				{
					UniqueIndex index = column.Index as UniqueIndex;
					if (index != null)
					{
						return index.ItemCount;
					}
				}

				// With no uniquely indexed column there is no count to report, so -1 stands for
				// unknown rather than empty.
				return -1;
			}
		}

		/// <summary>
		/// Inserts a new row into the table.
		/// </summary>
		/// <param name="values">The column values of the row to insert.</param>
		public void Insert(params object[] values)
		{
			// Every column must receive exactly one value, in column order, because values are
			// matched to columns by position.
			if (values.Length != this.columns.Count)
			{
				throw new ArgumentOutOfRangeException("values");
			}

			// The new item and all its column values are written within one transaction, so a
			// failing column write leaves no partially written row once the transaction is
			// disposed without completion.
			using (Transaction transaction = new Transaction(this.database))
			{
				// The item is allocated before any column is written, because each column writes
				// into its slot of this bucket.
				Bucket bucket = this.items.AddItem();
				for (int i = 0; i < this.columns.Count; i++)
				{
					this.columns[i].Write(bucket, values[i], false);
				}

				transaction.Complete();
			}
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a subset of the
		/// rows based on the value of a column.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet Select(DataColumn selectColumn, object value)
		{
			// A column from another table would index rows whose buckets belong to that table, so
			// it is rejected.
			if (selectColumn.Table != this)
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			// Selection by value goes through the column index; a column with no index cannot be
			// searched here.
			if (selectColumn.IndexType == IndexType.None)
			{
				throw new System.NotSupportedException();
			}

			// Rows are enumerated lazily from the index, so the selection is evaluated when the
			// set is enumerated, not here.
			return new DataRowSet(this,
				this.columns,
				selectColumn.Index.GetItems(value),
				true);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a subset of the
		/// rows based on the value of a column.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet Select(string selectColumn, object value)
		{
			return this.Select(this.Columns[selectColumn], value);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a subset of the
		/// rows based on a comparison with the values of a column.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="keyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> and <paramref name="selectCallback" /> delegates.
		/// </param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet Select(
			DataColumn selectColumn,
			SelectKeyCallback keyCallback,
			SelectCallback selectCallback,
			object state)
		{
			if (selectColumn.Table != this)
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			// Callback selection also walks the index, so an unindexed column is not supported.
			if (selectColumn.IndexType == IndexType.None)
			{
				throw new NotSupportedException();
			}

			return new DataRowSet(this,
				this.columns,
				selectColumn.Index.GetItems(
					this,
					keyCallback,
					selectCallback,
					state),
				true);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a subset of the
		/// rows based on a comparison with the values of a column.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> delegate.</param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet Select(
			string selectColumn,
			SelectKeyCallback keyCallback,
			object state)
		{
			return this.Select(
				this.Columns[selectColumn],
				keyCallback,
				null,
				state);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a subset of the
		/// rows based on a comparison with the values of a column.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="keyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> and <paramref name="selectCallback" /> delegates.
		/// </param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet Select(
			string selectColumn,
			SelectKeyCallback keyCallback,
			SelectCallback selectCallback,
			object state)
		{
			return this.Select(
				this.Columns[selectColumn],
				keyCallback,
				selectCallback,
				state);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects all rows.
		/// </summary>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet SelectAll()
		{
			return new DataRowSet(
				this,
				this.columns,
				this.items.GetAllItems(),
				true);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation over the entire set of rows,
		/// using any index on a column.
		/// </summary>
		/// <param name="selectColumn">The column to inspect.</param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet SelectAll(DataColumn selectColumn)
		{
			return new DataRowSet(
				this,
				this.columns,
				selectColumn.Index.GetAllItems(),
				true);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation over the entire set of rows,
		/// using any index on a column.
		/// </summary>
		/// <param name="selectColumn">The name of the column to inspect.</param>
		/// <returns>An object that supports <see cref="System.Collections.IEnumerable" />
		/// and which enumerates <see cref="Gardatra.Data.LightweightDatabase.DataRow" />
		/// objects representing each row of the subset.</returns>
		public DataRowSet SelectAll(string selectColumn)
		{
			return this.SelectAll(this.Columns[selectColumn]);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a single row.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <returns>Will return null if no matching records were found.</returns>
		/// <remarks>The index on the <paramref name="selectColumn" /> column avoids
		/// have to inspect all rows.</remarks>
		public DataRow SelectSingleRow(DataColumn selectColumn, object value)
		{
			// Unlike Select, this overload does not check that the column belongs to this table or
			// is indexed.
			IEnumerable enumerable = selectColumn.Index.GetItems(value);
			IEnumerator enumerator = enumerable.GetEnumerator();
			// An empty result is reported as null rather than as an exception.
			if (!enumerator.MoveNext())
			{
				return null;
			}

			// Only the first address yielded by the index is used; any further matches are
			// ignored.
			return new DataRow(this, (LogicalAddress)enumerator.Current, true);
		}

		/// <summary>
		/// Performs a relational <b>SELECT</b> operation that selects a single row.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <returns>Will return null if no matching records were found.</returns>
		/// <remarks>The index on the <paramref name="selectColumn" /> column avoids
		/// have to inspect all rows.</remarks>
		public DataRow SelectSingleRow(string selectColumn, object value)
		{
			return this.SelectSingleRow(this.columns[selectColumn], value);
		}

		/// <summary>
		/// Returns the value of a specified column in a row matching an <b>SELECT</b> operation.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="returnColumn">The column within the selected row containing the
		/// value to return.</param>
		/// <returns>Returns null if no matching record was found.</returns>
		/// <remarks><para>For backwards-compatibility, it is permissible that the
		/// <paramref name="returnColumn" /> is the same object as the <paramref
		/// name="selectColumn" />.</para><para>The returned value should be cast to the
		/// appropriate type for the column value.</para></remarks>
		public object SelectScalar(
			DataColumn selectColumn,
			object value,
			DataColumn returnColumn)
		{
			// Only the first match is read; for a non-unique index the row returned depends on the
			// index order.
			IEnumerable enumerable = selectColumn.Index.GetItems(value);
			IEnumerator enumerator = enumerable.GetEnumerator();
			if (!enumerator.MoveNext())
			{
				return null;
			}

			// The return column may be the select column itself, which is why both are read from
			// the same bucket.
			return returnColumn.Read(
				this.GetBucket((LogicalAddress)enumerator.Current));
		}

		/// <summary>
		/// Returns the value of a specified column in a row matching an <b>SELECT</b> operation.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="returnColumn">The name of the column within the selected row
		/// containing the value to return.</param>
		/// <returns>Returns null if no matching record was found.</returns>
		/// <remarks>The returned value should be cast to the appropriate type for the
		/// column value.</remarks>
		public object SelectScalar(string selectColumn, object value, string returnColumn)
		{
			return this.SelectScalar(
				this.columns[selectColumn],
				value,
				this.columns[returnColumn]);
		}

		/// <summary>
		/// Returns the value of a specified column in a row matching an <b>SELECT</b> operation.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="keyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> and <paramref name="selectCallback" /> delegates.
		/// </param>
		/// <param name="returnColumn">The column within the selected row containing the
		/// value to return.</param>
		/// <returns>Returns null if no matching record was found.</returns>
		/// <remarks>The returned value should be cast to the appropriate type for the
		/// column value.</remarks>
		public object SelectScalar(
			DataColumn selectColumn,
			SelectKeyCallback keyCallback,
			SelectCallback selectCallback,
			object state,
			DataColumn returnColumn)
		{
			// The callbacks run during this enumeration, so they are invoked at most until the
			// first match.
			IEnumerable enumerable = selectColumn.Index.GetItems(
				this,
				keyCallback,
				selectCallback,
				state);
			IEnumerator enumerator = enumerable.GetEnumerator();
			if (!enumerator.MoveNext())
			{
				return null;
			}

			return returnColumn.Read(
				this.GetBucket((LogicalAddress)enumerator.Current));
		}

		/// <summary>
		/// Returns the value of a specified column in a row matching an <b>SELECT</b> operation.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="keyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> and <paramref name="selectCallback" /> delegates.
		/// </param>
		/// <param name="returnColumn">The name of the column within the selected record
		/// containing the value to return.</param>
		/// <returns>Returns null if no matching record was found.</returns>
		/// <remarks>The returned value should be cast to the appropriate type for the
		/// column value.</remarks>
		public object SelectScalar(
			string selectColumn,
			SelectKeyCallback keyCallback,
			SelectCallback selectCallback,
			object state,
			string returnColumn)
		{
			return this.SelectScalar(
				this.columns[selectColumn],
				keyCallback,
				selectCallback,
				state,
				this.columns[returnColumn]);
		}

		/// <summary>
		/// Returns a new table created from the intersection of records in two tables
		/// using the key values indexed by columns in the two tables.
		/// </summary>
		/// <param name="leftColumn">Column indexing the keys in the left table.</param>
		/// <param name="rightColumn">Column indexing the keys in the right table.</param>
		/// <param name="joinAlias">The name given to the new table created by the join.
		/// </param>
		/// <returns>An <see cref="IDataTable" /> object representing the new
		/// table created with the join applied.</returns>
		/// <remarks><para>The columns from both tables are added to the virtual table.
		/// To avoid confusion, you should remove the column used to construct the join
		/// from one of the tables using either <see
		/// cref="Gardatra.Data.LightweightDatabase.DataColumnCollection.Remove(Gardatra.Data.LightweightDatabase.DataColumn)" />
		/// or <see
		/// cref="Gardatra.Data.LightweightDatabase.DataColumnCollection.Clear" />.</para></remarks>
		public static IDataTable InnerJoin(
			DataColumn leftColumn,
			DataColumn rightColumn,
			string joinAlias)
		{
			return new InnerJoinDataTable(leftColumn, rightColumn, joinAlias);
		}

		/// <summary>
		/// Returns a new table created from the intersection of records in two tables
		/// using the key values indexed by columns in the two tables.
		/// </summary>
		/// <param name="leftColumn">Column indexing the keys in the left table.</param>
		/// <param name="leftAlias">The prefix used to disambiguate the columns in the
		/// left table.  Pass null if there is no risk of ambiguity.</param>
		/// <param name="rightColumn">Column indexing the keys in the right table.</param>
		/// <param name="rightAlias">The prefix used to disambiguate the columns in the
		/// right table.  Pass null if there is no risk of ambiguity.</param>
		/// <param name="joinAlias">The name given to the new table created by the
		/// join.</param>
		/// <returns>An <see cref="IDataTable" /> object representing the new
		/// table created with the join applied.</returns>
		/// <remarks><para>The columns from both tables are added to the virtual table.
		/// To avoid confusion, you should remove the column used to construct the join
		/// from one of the tables using either <see
		/// cref="Gardatra.Data.LightweightDatabase.DataColumnCollection.Remove(Gardatra.Data.LightweightDatabase.DataColumn)" />
		/// or <see
		/// cref="Gardatra.Data.LightweightDatabase.DataColumnCollection.Clear" />.</para></remarks>
		public static IDataTable InnerJoin(
			DataColumn leftColumn,
			string leftAlias,
			DataColumn rightColumn, 
			string rightAlias, 
			string joinAlias)
		{
			return new InnerJoinDataTable(leftColumn, leftAlias, rightColumn, rightAlias, joinAlias);
		}

		/// <summary>
		/// Performs a relational <b>DELETE</b> operation.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <returns>Returns the number of rows that were deleted.</returns>
		public int Delete(DataColumn selectColumn, object value)
		{
			if (selectColumn.Table != this)
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			if (selectColumn.IndexType == IndexType.None)
			{
				throw new NotSupportedException();
			}

			// Addresses are copied out of the index before any row is removed, because removing
			// keys while the index is still being enumerated would change what it yields.
			ArrayList addresses = new ArrayList();
			foreach (PhysicalAddress address in selectColumn.Index.GetItems(value))
			{
				addresses.Add(address);
			}

			// No transaction is opened when nothing matched, so a delete of zero rows writes
			// nothing.
			if (addresses.Count > 0)
			{
				using (Transaction transaction = new Transaction(this.database))
				{
					for(int index = 0; index < addresses.Count; index++)
					{
						PhysicalAddress address = (PhysicalAddress)addresses[index];
						Bucket bucket = this.GetBucket(address);

						for (int i = 0; i < this.columns.Count; i++)
						{
							DataColumn column = this.columns[i];
							// Passing true for the select column tells it that its index key is
							// being removed separately below, so the key is not removed twice.
							column.Delete(bucket, column == selectColumn);
						}

						if (selectColumn.Index != null)
						{
							// The key being removed is the searched value, once per matching row,
							// so a non-unique index loses one entry for every deleted row.
							selectColumn.Index.RemoveKey(value);
						}

						// The item is removed last, after every column has released what its
						// bucket refers to, because the bucket is read from that item.
						this.items.RemoveItem(address.Address);
					}

					transaction.Complete();
				}
			}

			return addresses.Count;
		}

		/// <summary>
		/// Performs a relational <b>DELETE</b> operation.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <returns>Returns the number of rows that were deleted.</returns>
		public int Delete(string selectColumn, object value)
		{
			return this.Delete(this.Columns[selectColumn], value);
		}

		/// <summary>
		/// Performs a relational <b>DELETE</b> operation over rows matching a selection
		/// criteria, invoked for each value of a column.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="keyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> and <paramref name="selectCallback" /> delegates.
		/// </param>
		/// <returns>Returns the number of rows that were deleted.</returns>
		public int Delete(
			DataColumn selectColumn,
			SelectKeyCallback keyCallback,
			SelectCallback selectCallback,
			object state)
		{
			if (selectColumn.Table != this)
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			if (selectColumn.IndexType == IndexType.None)
			{
				throw new NotSupportedException();
			}

			// The matching addresses are collected first so the callbacks finish running over the
			// index before any row is deleted.
			ArrayList addresses = new ArrayList();
			foreach (PhysicalAddress address in selectColumn.Index.GetItems(
				this,
				keyCallback,
				selectCallback,
				state))
			{
				addresses.Add(address);
			}

			if (addresses.Count > 0)
			{
				using (Transaction transaction = new Transaction(this.database))
				{
					for (int index = 0; index < addresses.Count; index++)
					{
						PhysicalAddress address = (PhysicalAddress)addresses[index];
						Bucket bucket = this.GetBucket(address);

						for (int i = 0; i < this.columns.Count; i++)
						{
							DataColumn column = this.columns[i];
							// Here every column, including the select column, removes its own
							// index entry, since there is no single search value to remove.
							column.Delete(bucket, false);
						}

						this.items.RemoveItem(address.Address);
					}

					transaction.Complete();
				}
			}

			return addresses.Count;
		}

		/// <summary>
		/// Performs a relational <b>DELETE</b> operation over rows matching a selection
		/// criteria, invoked for each value of a column.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> delegate.</param>
		/// <returns>Returns the number of rows that were deleted.</returns>
		public int Delete(
			string selectColumn,
			SelectKeyCallback keyCallback,
			object state)
		{
			return this.Delete(
				this.Columns[selectColumn],
				keyCallback,
				null,
				state);
		}

		/// <summary>
		/// Performs a relational <b>DELETE</b> operation over rows matching a selection
		/// criteria, invoked for each value of a column.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="keyCallback">A delegate invoked for each value of the column,
		/// which should return zero if the row is to be selected.  The left hand side of
		/// a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="keyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="keyCallback" /> and <paramref name="selectCallback" /> delegates.
		/// </param>
		/// <returns>Returns the number of rows that were deleted.</returns>
		public int Delete(
			string selectColumn,
			SelectKeyCallback keyCallback,
			SelectCallback selectCallback,
			object state)
		{
			return this.Delete(
				this.Columns[selectColumn],
				keyCallback,
				selectCallback,
				state);
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="callback">A delegate invoked to apply updates to the selected
		/// rows.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="callback" /> delegate.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int Update(
			DataColumn selectColumn,
			object value,
			UpdateCallback callback,
			object state)
		{
			if (selectColumn.Table != this)
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			if (selectColumn.IndexType == IndexType.None)
			{
				throw new NotSupportedException();
			}

			DataRowSet set = new DataRowSet(
				this,
				this.columns,
				selectColumn.Index.GetItems(value),
				false);

			// Rows are materialized before the update callback runs, because the callback may
			// change indexed values and disturb the index enumeration.
			ArrayList rows = new ArrayList();
			foreach (DataRow row in set)
			{
				rows.Add(row);
			}

			if (rows.Count > 0)
			{
				// All callback changes share one transaction; an exception from the callback
				// leaves the transaction incomplete.
				using (Transaction transaction = new Transaction(this.database))
				{
					for (int index = 0; index < rows.Count; index++)
					{
						DataRow row = (DataRow)rows[index];
						callback(row, state);
					}

					transaction.Complete();
				}
			}

			return rows.Count;
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="callback">A delegate invoked to apply updates to the selected
		/// rows.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="callback" /> delegate.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int Update(
			string selectColumn,
			object value,
			UpdateCallback callback,
			object state)
		{
			return this.Update(this.Columns[selectColumn], value, callback, state);
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation using a comparison selection
		/// criteria.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="selectKeyCallback">A delegate invoked for each value of the
		/// column, which should return zero if the row is to be selected.  The left hand
		/// side of a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="selectKeyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="updateCallback">A delegate invoked to apply updates to the
		/// selected rows.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="selectKeyCallback" />, <paramref name="selectCallback" /> and <paramref
		/// name="updateCallback" /> delegates.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int Update(
			DataColumn selectColumn,
			SelectKeyCallback selectKeyCallback,
			SelectCallback selectCallback,
			UpdateCallback updateCallback,
			object state)
		{
			if (selectColumn.Table != this)
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			if (selectColumn.IndexType == IndexType.None)
			{
				throw new NotSupportedException();
			}

			DataRowSet set = new DataRowSet(
				this,
				this.columns,
				selectColumn.Index.GetItems(
					this,
					selectKeyCallback,
					selectCallback,
					state),
				false);

			ArrayList rows = new ArrayList();
			foreach (DataRow row in set)
			{
				rows.Add(row);
			}

			if (rows.Count > 0)
			{
				using (Transaction transaction = new Transaction(this.database))
				{
					for (int index = 0; index < rows.Count; index++)
					{
						DataRow row = (DataRow)rows[index];
						updateCallback(row, state);
					}

					transaction.Complete();
				}
			}

			return rows.Count;
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation using a comparison selection
		/// criteria.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="selectKeyCallback">A delegate invoked for each value of the
		/// column, which should return zero if the row is to be selected.  The left hand
		/// side of a comparison expression is always a value of the <paramref
		/// name="selectColumn" /> column.</param>
		/// <param name="selectCallback">A delegate invoked if <paramref
		/// name="selectKeyCallback" /> indicated a comparison match, and the right hand side of
		/// the comparison expression was stored in a large object (such as a string or a
		/// blob).  If null, no such comparison expression may exist.</param>
		/// <param name="updateCallback">A delegate invoked to apply updates to the
		/// selected rows.</param>
		/// <param name="state">An arbitrary object passed to the <paramref
		/// name="selectKeyCallback" />, <paramref name="selectCallback" /> and <paramref
		/// name="updateCallback" /> delegates.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int Update(
			string selectColumn,
			SelectKeyCallback selectKeyCallback,
			SelectCallback selectCallback,
			UpdateCallback updateCallback,
			object state)
		{
			return this.Update(
				this.Columns[selectColumn],
				selectKeyCallback,
				selectCallback,
				updateCallback,
				state);
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="updateColumn">The column to which the new value is written.
		/// </param>
		/// <param name="updateValue">The new column value to write.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int Update(
			DataColumn selectColumn,
			object value,
			DataColumn updateColumn,
			object updateValue)
		{
			IEnumerable enumerable = selectColumn.Index.GetItems(value);
			IEnumerator enumerator;

			int columnCount = 0;

			// When the updated column is also the search column, writing new keys would alter the
			// index being enumerated, so the matching addresses are copied into a list first.
			if (selectColumn != updateColumn)
			{
				enumerator = enumerable.GetEnumerator();
			}
			else
			{
				ArrayList list = new ArrayList();
				foreach(LogicalAddress item in enumerable)
				{
					list.Add(item);
				}

				enumerator = list.GetEnumerator();
			}

			using (Transaction transaction = new Transaction(this.database))
			{
				while (enumerator.MoveNext())
				{
					// Passing true marks this write as an update of an existing row rather than a
					// first write during insert.
					updateColumn.Write(
						this.GetBucket((LogicalAddress)enumerator.Current),
						updateValue,
						true);
					columnCount++;
				}

				transaction.Complete();
				// The count is returned from inside the using block, after Complete, so an
				// exception from any write leaves the transaction incomplete.
				return columnCount;
			}
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="updateColumn">The name of the column to which the new value is
		/// written.</param>
		/// <param name="updateValue">The new column value to write.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int Update(
			string selectColumn,
			object value,
			string updateColumn,
			object updateValue)
		{
			return this.Update(
				this.columns[selectColumn],
				value,
				this.columns[updateColumn],
				updateValue);
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation that selects only the first
		/// matching row.
		/// </summary>
		/// <param name="selectColumn">The column used to determine the whether a row is
		/// selected or not.</param>
		/// <param name="value">The value that determines whether a row is selected or
		/// not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="updateColumn">The column to which the new value is written.
		/// </param>
		/// <param name="updateValue">The new column value to write.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int UpdateSingleRow(
			DataColumn selectColumn,
			object value,
			DataColumn updateColumn,
			object updateValue)
		{
			IEnumerable enumerable = selectColumn.Index.GetItems(value);
			IEnumerator enumerator = enumerable.GetEnumerator();

			// No transaction is opened when there is no match, and 0 is returned.
			if (!enumerator.MoveNext())
			{
				return 0;
			}

			using (Transaction transaction = new Transaction(this.database))
			{
				// Only the first match is written, so the return value is never more than 1.
				updateColumn.Write(
					this.GetBucket((LogicalAddress)enumerator.Current),
					updateValue,
					true);

				transaction.Complete();
			}

			return 1;
		}

		/// <summary>
		/// Performs a relational <b>UPDATE</b> operation that selects only the first
		/// matching row.
		/// </summary>
		/// <param name="selectColumn">The name of the column used to determine the
		/// whether a row is selected or not.</param>
		/// <param name="value">The constant that determines whether a row is selected
		/// or not.  The <see cref="IComparable.CompareTo" /> method of this object is
		/// invoked to compare it against the column value.</param>
		/// <param name="updateColumn">The name of the column to which the new value is
		/// written.</param>
		/// <param name="updateValue">The new column value to write.</param>
		/// <returns>Returns the number of rows that were updated.</returns>
		public int UpdateSingleRow(
			string selectColumn,
			object value,
			string updateColumn,
			object updateValue)
		{
			return this.UpdateSingleRow(
				this.Columns[selectColumn],
				value,
				this.Columns[updateColumn],
				updateValue);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTable" /> class.
		/// </summary>
		/// <param name="database">The parent <see cref="Database" />.</param>
		/// <param name="tableAddress">The raw physical address of the data table header
		/// page.</param>
		/// <param name="name">The name of the table.</param>
		/// <param name="columns">The columns of the table.</param>
		internal DataTable(
			Database database,
			Address tableAddress,
			string name,
			DataColumn[] columns)
			: this(database, tableAddress, name)
		{
			// The item and blob tables are not created here; Initialize must be called once the
			// columns are in place.
			this.columns = new DataColumnCollection(columns);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTable" /> class.
		/// </summary>
		/// <param name="database">The parent <see cref="Database" />.</param>
		/// <param name="tableAddress">The raw physical address of the data table header
		/// page.</param>
		/// <param name="name">The name of the table.</param>
		internal DataTable(
			Database database,
			Address tableAddress,
			string name,
			ItemTable items,
			BlobTable blobs)
			: this(database, tableAddress, name)
		{
			// Used when the item and blob tables already exist; columns are added to the empty
			// collection afterwards.
			this.columns = new DataColumnCollection();
			this.items = items;
			this.blobs = blobs;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTable" /> class.
		/// </summary>
		private DataTable(
			Database database,
			Address tableAddress,
			string name)
		{
			this.database = database;
			this.tableAddress = tableAddress;
			this.name = name;
		}

		/// <summary>
		/// Initializes the <see cref="DataTable" /> object.
		/// </summary>
		internal void Initialize()
		{
			// Each column is laid out directly after the previous one, so the row size is the sum
			// of column sizes; for example Int32, Int64 and Text give offsets 0, 4 and 12 and a
			// row size of 18.
			int offset = 0;
			bool hasLargeColumns = false;
			
			for(int index = 0; index < this.columns.Count; index++)
			{
				DataColumn column = this.columns[index];
				// Text and Blob columns keep only a 6-byte reference in the row, with the content
				// stored in the blob table.
				if (column.DataType == DataType.Text || column.DataType == DataType.Blob)
				{
					hasLargeColumns = true;
				}

				column.Initialize(this, offset);
				offset += (column.Size);
			}

			// A table without columns gets no item table.
			if (offset != 0)
			{
				this.items = ItemTable.Create(this.database.Header, offset);
			}

			if (hasLargeColumns)
			{
				this.blobs = BlobTable.Create(this.database.Header);
			}
		}

		/// <summary>
		/// Deletes the contents of the <see cref="DataTable" />, and marks the table as
		/// free for future use.
		/// </summary>
		internal void Delete()
		{
			// Columns are deleted first, while the item and blob tables they refer to still exist.
			for (int index = 0; index < this.columns.Count; index++)
			{
				DataColumn column = this.columns[index];
				column.Delete();
			}

			if (this.items != null)
			{
				this.items.Delete();
			}

			if (this.blobs != null)
			{
				this.blobs.Delete();
			}

			// The header page is written last so the table slot is freed only after all of its
			// content has been released.
			using (IPage page = this.database.Pager.GetWritePage(this.tableAddress.Page))
			{
				this.database.Header.FreeTable(page, this.tableAddress);
			}
		}

		/// <summary>
		/// Gets the parent <see cref="Database" />.
		/// </summary>
		internal Database Database
		{
			get
			{
				return this.database;
			}
		}

		/// <summary>
		/// Gets the raw physical address of the data table header page.
		/// </summary>
		internal Address Address
		{
			get
			{
				return this.tableAddress;
			}
		}

		/// <summary>
		/// Gets the raw physical address of the items header page.
		/// </summary>
		internal Address ItemsAddress
		{
			get
			{
				if (this.items != null)
				{
					return this.items.HeaderSubPageAddress;
				}

				// Address.Zero marks that the table has no item table.
				return Address.Zero;
			}
		}

		/// <summary>
		/// Gets the raw physical address of the blobs header page.
		/// </summary>
		internal Address BlobsAddress
		{
			get
			{
				if (this.blobs != null)
				{
					return this.blobs.HeaderSubPageAddress;
				}

				return Address.Zero;
			}
		}

		/// <summary>
		/// Adds a new blob to this this <see cref="DataTable" />.
		/// </summary>
		/// <param name="bucketSize">Determines memory buckets will be allocated for the
		/// blob.</param>
		/// <returns>A <see cref="Bucket" /> instance whose <see
		/// cref="Bucket.Address" /> can be stored in column values.</returns>
		internal Bucket AddBlob(int bucketSize)
		{
			// Fails if the table has no Text or Blob column, because the blob table was never
			// created.
			return this.blobs.AddItem(bucketSize);
		}

		/// <summary>
		/// Deletes a blob from the this this <see cref="DataTable" />.
		/// </summary>
		/// <param name="address">The address of the blob to be deleted.</param>
		internal void RemoveBlob(Address address)
		{
			this.blobs.RemoveItem(address);
		}

		/// <summary>
		/// Gets the memory bucket associated with the blob.
		/// </summary>
		/// <param name="address">The address of the blob to be loaded.</param>
		/// <returns>The associated <see cref="Bucket" />.</returns>
		internal Bucket GetBlob(Address address)
		{
			return this.blobs.GetItem(address);
		}

		/// <summary>
		/// Populates a collection of page dumps with the contents of the item and blob
		/// table pages, and for the index pages of the columsn.
		/// </summary>
		/// <param name="dumps">The <see cref="Diagnostics.PageDumpCollection" />.</param>
		/// <param name="sourceDatabase">The <see cref="Database" /> containing this
		/// data table's header page.</param>
		internal void DumpPages(Diagnostics.PageDumpCollection dumps, Database sourceDatabase)
		{
			if (this.items != null)
			{
				this.items.DumpPages(dumps, this, sourceDatabase);
			}

			if (this.blobs != null)
			{
				this.blobs.DumpPages(dumps, this, sourceDatabase);
			}

			foreach(DataColumn column in this.columns)
			{
				if (column.IndexType != IndexType.None)
				{
					column.Index.DumpPages(dumps, column, sourceDatabase);
				}
			}
		}

		/// <summary>
		/// Adds a memory <see cref="Bucket" /> to a data table row.
		/// </summary>
		/// <param name="dataRow">The <see cref="DataRow" /> to which the bucket is to be
		/// added.</param>
		/// <param name="logicalAddress">The address of the bucket to add.</param>
		void IBucketProvider.AddBucket(DataRow dataRow, LogicalAddress logicalAddress)
		{
			Bucket bucket = this.GetBucket(logicalAddress);
			dataRow.AddBucket(this, bucket);
		}

		/// <summary>
		/// Returns a <see cref="Bucket" /> for a specified item address.
		/// </summary>
		/// <param name="logicalAddress">The address of the item.</param>
		/// <returns>The memory bucket.</returns>
		private Bucket GetBucket(LogicalAddress logicalAddress)
		{
			// The bucket wraps the item slot at the physical address and spans a full row, as
			// sized from the column offsets.
			return new Bucket(
				this.items,
				((PhysicalAddress)logicalAddress).Address,
				this.items.BucketSize);
		}
	}
}
