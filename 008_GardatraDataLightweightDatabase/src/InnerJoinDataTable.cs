/*
 * Presents an inner join of two tables as a read-only table of its own. A Select on a column of
 * either side first runs that select on the column's own table. Then, while the result is
 * enumerated, it looks up the rows of the other table whose join column equals the driving row's
 * join-column value. Each match comes out as a JoinAddress that pairs the two rows. The column set
 * is built from both tables, with names prefixed by each side's alias. The key callback goes only
 * to the first select, and the row callback filters the combined rows. AddBucket splits a
 * JoinAddress back into its two tables.
 */
using System;
using System.Data;
using System.Collections;

namespace Gardatra.Data.LightweightDatabase
{
	internal class InnerJoinDataTable : IBucketProvider, IDataTable, IColumnProvider
	{
		private IBucketProvider leftTable;
		private DataColumn leftColumn;
		private IBucketProvider rightTable;
		private DataColumn rightColumn;
		private string alias;

		private DataColumnCollection columns = new DataColumnCollection();

		internal InnerJoinDataTable(DataColumn leftColumn, string leftAlias, DataColumn rightColumn, string rightAlias, string alias)
		{
			// Both sides' columns go into one collection under "alias.name" keys, so the aliases
			// must differ. The second constructor uses the table names as aliases, so a table
			// joined with itself needs explicit aliases.
			if (leftAlias == rightAlias)
				throw new InvalidOperationException();

			this.leftColumn = leftColumn;
			// Each column's table must implement IBucketProvider, or this cast throws.
			this.leftTable = (IBucketProvider)leftColumn.Table;

			this.rightColumn = rightColumn;
			this.rightTable = (IBucketProvider)rightColumn.Table;

			// For example, column Id of a table aliased a is listed as "a.Id".
			foreach (DataColumn column in leftTable.Columns)
				columns.Add(leftAlias + "." + column.Name, column);

			foreach (DataColumn column in rightTable.Columns)
				columns.Add(rightAlias + "." + column.Name, column);

			this.alias = alias;
		}

		internal InnerJoinDataTable(DataColumn leftColumn, DataColumn rightColumn, string alias)
			: this(leftColumn, leftColumn.Table.Name, rightColumn, rightColumn.Table.Name, alias)
		{
		}

		#region IDataTable Members

		public string Name
		{
			get
			{
				return alias;
			}
		}

		public DataColumnCollection Columns
		{
			get
			{
				return columns;
			}
		}

		public DataRowSet Select(string selectColumn, object value)
		{
			return Select(columns[selectColumn], value);
		}

		/// <summary>
		/// The column's owning table decides which side drives. Selecting on a left column queries
		/// the left table, then finds the right rows where rightColumn equals that row's leftColumn
		/// value, and the reverse holds for the right side. If both sides are the same table
		/// object, the left branch is taken. A column from neither table throws.
		/// </summary>
		public DataRowSet Select(DataColumn selectColumn, object value)
		{
			IDataTable selectTable = selectColumn.Table;
			DataColumn selectOwnerColumn, selectJoinedColumn;
			if (selectTable == leftTable)
			{
				selectOwnerColumn = rightColumn;
				selectJoinedColumn = leftColumn;
			}
			else if (selectTable == rightTable)
			{
				selectOwnerColumn = leftColumn;
				selectJoinedColumn = rightColumn;
			}
			else
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}

			// Only the driving select runs here. The joined side is queried lazily, one lookup per
			// driving row, as the result is enumerated.
			DataRowSet selectRowSet = selectTable.Select(selectColumn, value);

			return new DataRowSet(
				this,
				columns,
				new InnerJoinEnumerable(this, selectRowSet, selectJoinedColumn, selectOwnerColumn),
				true);
		}

		public DataRowSet Select(DataColumn selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state)
		{
			IDataTable selectTable = selectColumn.Table;
			DataColumn selectOwnerColumn, selectJoinedColumn;
			if (selectTable == leftTable)
			{
				selectOwnerColumn = rightColumn;
				selectJoinedColumn = leftColumn;
			}
			else if (selectTable == rightTable)
			{
				selectOwnerColumn = leftColumn;
				selectJoinedColumn = rightColumn;
			}
			else
			{
				throw new ArgumentOutOfRangeException("selectColumn");
			}
		
			// The row callback is not passed down here, since it has to see the combined row, so
			// the enumerator applies it after the join.
			DataRowSet selectRowSet = selectTable.Select(selectColumn, keyCallback, null, state);

			return new DataRowSet(
				this,
				columns,
				new InnerJoinEnumerable(this, selectRowSet, selectJoinedColumn, selectOwnerColumn, selectCallback, state),
				true);
		}

		public DataRowSet Select(string selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state)
		{
			return Select(columns[selectColumn], keyCallback, selectCallback, state);
		}

		/// <summary>
		/// Returns returnColumn from the first joined row that passes the callbacks, or null if
		/// none does. Only one row of the join is produced.
		/// </summary>
		public object SelectScalar(DataColumn selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state, DataColumn returnColumn)
		{
			DataRowSet rowSet = Select(selectColumn, keyCallback, selectCallback, state);
			IEnumerator enumerator = rowSet.GetEnumerator();
			if (!enumerator.MoveNext())
				return null;

			DataRow row = (DataRow)enumerator.Current;
			return row[returnColumn];
		}

		public object SelectScalar(string selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state, string returnColumn)
		{
			return SelectScalar(columns[selectColumn], keyCallback, selectCallback, state, columns[returnColumn]);
		}

		public object SelectScalar(DataColumn selectColumn, object value, DataColumn returnColumn)
		{
			DataRowSet rowSet = Select(selectColumn, value);
			IEnumerator enumerator = rowSet.GetEnumerator();
			if (!enumerator.MoveNext())
				return null;

			DataRow row = (DataRow)enumerator.Current;
			return row[returnColumn];
		}

		public object SelectScalar(string selectColumn, object value, string returnColumn)
		{
			return SelectScalar(columns[selectColumn], value, columns[returnColumn]);
		}

		#endregion

		#region InnerJoinEnumerable

		/// <summary>
		/// Each GetEnumerator call builds a fresh enumerator over the same driving row set, so the
		/// result can be walked more than once.
		/// </summary>
		private class InnerJoinEnumerable : IEnumerable
		{
			private DataRowSet rowSet;
			private DataColumn selectJoinedColumn, joinedColumn;
			private SelectCallback selectCallback;
			private InnerJoinDataTable innerJoinTable;
			private object state;

			internal InnerJoinEnumerable(InnerJoinDataTable innerJoinTable, DataRowSet rowSet, DataColumn selectJoinedColumn, DataColumn joinedColumn)
				: this(innerJoinTable, rowSet, selectJoinedColumn, joinedColumn, null, null)
			{
			}

			public InnerJoinEnumerable(InnerJoinDataTable innerJoinTable, DataRowSet rowSet, DataColumn selectJoinedColumn, DataColumn joinedColumn, SelectCallback selectCallback, object state)
			{
				this.innerJoinTable = innerJoinTable;
				this.rowSet = rowSet;
				this.selectJoinedColumn = selectJoinedColumn;
				this.joinedColumn = joinedColumn;
				this.selectCallback = selectCallback;
				this.state = state;
			}

			#region IEnumerable Members

			public IEnumerator GetEnumerator()
			{
				return new InnerJoinEnumerator(innerJoinTable, rowSet, selectJoinedColumn, joinedColumn, selectCallback, state);
			}
			#endregion
		}

		#endregion

		#region InnerJoinEnumerator

		/// <summary>
		/// A nested-loop join: the outer loop walks the driving rows, and the inner loop walks the
		/// matching rows of the other table for the current driving row.
		/// </summary>
		private class InnerJoinEnumerator : IEnumerator
		{
			private InnerJoinDataTable innerJoinTable;
			private DataRowSet selectRowSet;
			private DataColumn selectJoinedColumn, joinedColumn;
			private SelectCallback selectCallback;
			private object state;
			private IEnumerator selectEnumerator;
			private DataRow selectRow;
			private IEnumerator joinedEnumerator;
			private DataRow joinedRow;

			internal InnerJoinEnumerator(InnerJoinDataTable innerJoinTable, DataRowSet selectRowSet, DataColumn selectJoinedColumn, DataColumn joinedColumn, SelectCallback selectCallback, object state)
			{
				this.innerJoinTable = innerJoinTable;
				this.selectRowSet = selectRowSet;
				this.selectJoinedColumn = selectJoinedColumn;
				this.joinedColumn = joinedColumn;
				this.selectCallback = selectCallback;
				this.state = state;
				// Reset creates the outer enumerator, and MoveNext depends on it being set.
				Reset();
			}

			#region IEnumerator Members

			/// <summary>
			/// First resumes the inner matches of the current driving row. Once those run out, it
			/// advances to the next driving row. A driving row with no match adds nothing, which is
			/// what makes this an inner join. Rows rejected by the callback are skipped without
			/// returning.
			/// </summary>
			public bool MoveNext()
			{
				// Try the rest of the joined rows
				while (joinedEnumerator != null)
				{
					if (joinedEnumerator.MoveNext())
					{
						joinedRow = (DataRow)joinedEnumerator.Current;

						if (selectCallback != null)
						{
							// The callback gets a row built on the pair address, so it can read
							// columns from both sides.
							DataRow row = new DataRow(innerJoinTable, CurrentAddress, true);
							if (selectCallback.Invoke(row, state))
								return true;
						}
						else
						{
							return true;
						}
					}
					else
					{
						joinedEnumerator = null;
					}
				}

				while (true)
				{
					if (!selectEnumerator.MoveNext())
						return false;

					selectRow = (DataRow)selectEnumerator.Current;
					object value = selectRow[selectJoinedColumn];

					// The select runs again for every driving row, with that row's join value as
					// the key.
					DataRowSet joinedRowSet = joinedColumn.Table.Select(joinedColumn, value);

					joinedEnumerator = joinedRowSet.GetEnumerator();

					while (joinedEnumerator != null)
					{
						if (joinedEnumerator.MoveNext())
						{
							joinedRow = (DataRow)joinedEnumerator.Current;

							// If select callback is set
							if (selectCallback != null)
							{
								DataRow row = new DataRow(innerJoinTable, CurrentAddress, true);
								if (selectCallback.Invoke(row, state))
									return true;
							}
							else
							{
								return true;
							}
						}
						else
						{
							joinedEnumerator = null;
						}
					}
				}
			}

			/// <summary>
			/// Only restarts enumeration of the row set already selected. The driving query does
			/// not run again.
			/// </summary>
			public void Reset()
			{
				selectEnumerator = selectRowSet.GetEnumerator();
				joinedEnumerator = null;
			}

			public object Current
			{
				get
				{
					return CurrentAddress;
				}
			}

			#endregion

			/// <summary>
			/// A new JoinAddress is built on every read. It is meaningful only after MoveNext has
			/// returned true, because selectRow and joinedRow are set there.
			/// </summary>
			private JoinAddress CurrentAddress
			{
				get
				{
					return new JoinAddress(
						(IBucketProvider)selectJoinedColumn.Table, selectRow.BucketAddress,
						(IBucketProvider)joinedColumn.Table, joinedRow.BucketAddress);
				}
			}
		}
		#endregion

		#region IBucketProvider

		/// <summary>
		/// Passes the same DataRow to both underlying tables, each with its own part of the pair
		/// address. The address must be a JoinAddress, or the cast throws.
		/// </summary>
		void IBucketProvider.AddBucket(DataRow dataRow, LogicalAddress address)
		{
			JoinAddress joinAddress = (JoinAddress)address;
			joinAddress.SelectTable.AddBucket(dataRow, joinAddress.SelectAddress);
			joinAddress.JoinedTable.AddBucket(dataRow, joinAddress.JoinedAddress);
		}

		#endregion
	}
}
