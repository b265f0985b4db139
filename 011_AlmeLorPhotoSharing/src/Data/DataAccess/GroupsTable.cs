/*
 * Keeps one account's groups as id and name rows in a table named from the account's UserId. Load
 * opens or creates the table, and the instance methods add, list, rename and delete groups by
 * GroupId.
 */
using System;
using System.Globalization;

using Gardatra;
using Gardatra.Data.LightweightDatabase;



namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// The Groups table and its utility functions.
	/// This is internal and not exposed of the data base. Only
	/// PhotoBoard can use it.
	/// </summary>
	internal sealed class GroupsTable
	{
		private GroupsTable( DataTable table )
		{
			this.table = table;
		}



		private static GroupsTable Create(
            Database database,
			AccountInfo accountInfo
            )
		{
			// GroupId is the primary index and Name is a string sized 25; AddGroup inserts values
			// in this column order.
			DataColumn[] dataColumns = new DataColumn[2];
			dataColumns[0] = new DataColumn(
                GroupIdColumnName,
                DataType.Guid,
                IndexType.Primary
                );
			dataColumns[1] = new DataColumn(
                NameColumnName,
                DataType.String,
                25
                );
			
			DataTable dataTable = database.CreateTable(
                GetTableName( accountInfo ),
				dataColumns
                );

            return new GroupsTable(dataTable);
		}



		private static GroupsTable Open(
            Database database,
			AccountInfo accountInfo)
		{
			DataTable dataTable = database.Tables[
                GetTableName( accountInfo )] ;

            return new GroupsTable( dataTable );
		}



		public static GroupsTable Load(
            Database database,
			AccountInfo accountInfo
            )
		{
			// Opens the existing table for this account, or creates a new empty one.
			if (database.Tables.Contains(GetTableName( accountInfo )))
			{
                return Open(database, accountInfo);
			}
			else
			{
                return Create(database, accountInfo);
			}
		}



		public static void Delete( Database database, AccountInfo accountInfo )
		{
			database.DeleteTable( database.Tables[GetTableName( accountInfo )] );
		}



		/// <summary>
		/// Adds a group to the table.
		/// </summary>
		public void AddGroup( Group group )
		{
			table.Insert( group.GroupId, group.Name );
		}



		/// <summary>
		/// Gets a collection of groups from the table.
		/// </summary>
		public GroupCollection GetGroups()
		{
			GroupCollection groups = new GroupCollection();

            // Builds a fresh GroupCollection from every row, so an empty table gives an empty
            // collection.
            foreach (DataRow currentRow in table.SelectAll())
			{
				Guid groupId = currentRow.GetGuid(GroupIdColumnName);
				string name = currentRow.GetString(NameColumnName);

				Group group = new Group(groupId, name);
				groups.Add(group);
			}

			return groups;
		}



		public void RemoveGroup( Group group )
		{
			// Deletes by GroupId alone; the group's name plays no part in finding the row.
			table.Delete( GroupIdColumnName, group.GroupId );
		}



        public void UpdateGroup(Group group)
        {
            // The group itself is passed as the callback state, and the row to change is found by
            // its GroupId.
            table.Update(
                GroupIdColumnName,
                group.GroupId,
                new UpdateCallback(UpdateGroupCallback),
                group
                );
        }



        public bool CheckConsistency()
        {
            // Checks nothing, so the table is reported consistent whatever rows it holds.
            return true;
        }



        private static string GetTableName( AccountInfo accountInfo )
		{
            // Uses the same invariant-culture formatting as the other per-account tables, giving
            // each account its own Groups table.
            return string.Format(
                CultureInfo.InvariantCulture,
				GroupsTableNameFormat,
				accountInfo.UserId
                );
		}



		private const string GroupsTableNameFormat =
            "Groups-{0:N}";



        private void UpdateGroupCallback(DataRow row, object state)
        {
            Group group = (Group) state;
            // Only Name is rewritten; GroupId is the key the update matched on and stays as it is.
            row[NameColumnName] = group.Name;
        }



        private const string GroupIdColumnName = "GroupId";
        private const string NameColumnName = "Name";

		private DataTable table;
	}
}
