/*
 * Keeps one display name per identity Id in a per-account table of the lightweight database. Load
 * opens the table named from the account's UserId, or creates it with an Id primary column and a
 * DisplayName text column. The instance methods then read, insert or update, and delete rows keyed
 * by Id, and the ITrustedIdentity overloads just pass identity.Id on. CheckConsistency compares
 * the stored Ids against the current session's contact list.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Gardatra;
using Gardatra.Binary;
using Gardatra.Data.LightweightDatabase;
using Gardatra.Drawing;
using Gardatra.AlmeLor.P2P;



namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// The DisplayNames table and its utility functions.
	/// This is internal and not exposed of the data base. Only
	/// PhotoBoard can use it.
	/// </summary>
	internal sealed class DisplayNamesTable
	{
		/// <summary>
		/// Removes this account's whole table, found by the same name that GetTableName builds for
		/// Load.
		/// </summary>
		public static void Delete( Database database, AccountInfo accountInfo )
		{
			database.DeleteTable( database.Tables[GetTableName( accountInfo )] );
		}



        public string GetDisplayName(ITrustedIdentity identity)
        {
            return GetDisplayName(identity.Id);
        }



        public void SetDisplayName(
            ITrustedIdentity identity,
            string displayName
            )
        {
            SetDisplayName(identity.Id, displayName);
        }



        public void RemoveDisplayName( ITrustedIdentity identity )
        {
           RemoveDisplayName( identity.Id );
        }



        /// <summary>
        /// Looks up the row by Id and returns its DisplayName column; SetDisplayName takes a null
        /// result to mean that no row is stored for this key.
        /// </summary>
        public string GetDisplayName(Guid objectKey)
		{
            return (string)table.SelectScalar(
                IdColumnName,
                objectKey,
                DisplayNameColumnName
                );
		}



        private void SetDisplayName(
            Guid objectKey,
            string displayName
            )
        {
            // Uses Insert for a key not yet present and UpdateSingleRow otherwise, so each Id
            // keeps a single row.
            if (GetDisplayName(objectKey) == null)
            {
                // Values go in the column order declared in Create: Id first, then DisplayName.
                table.Insert(objectKey, displayName);
            }
            else
            {
                table.UpdateSingleRow(
                    IdColumnName,
                    objectKey,
                    DisplayNameColumnName,
                    displayName
                    );
            }
        }



        private void RemoveDisplayName(Guid objectKey)
        {
            this.table.Delete(IdColumnName, objectKey);
        }



        public bool CheckConsistency()
        {
            ContactList contactList = Context.Current.Session.ContactList;
            // Returns false at the first row whose Id has no trusted entity in the contact list;
            // an empty table yields true.
            foreach (DataRow dataRow in table.SelectAll())
            {
                Guid id = dataRow.GetGuid(IdColumnName);
                if (contactList.GetTrustedEntity(id) == null)
                {
                    return false;
                }
            }

            return true;
        }



        private DisplayNamesTable( DataTable table )
		{
			this.table = table;
		}



		private static DisplayNamesTable Create(
            Database database,
			AccountInfo accountInfo
            )
		{
			// This column order fixes the order of the values that Insert expects, and the Id
			// column is the primary index.
			DataColumn[] dataColumns = new DataColumn[2];
			dataColumns[0] = new DataColumn(
                IdColumnName,
                DataType.Guid,
                IndexType.Primary
                );
			dataColumns[1] = new DataColumn(
                DisplayNameColumnName,
                DataType.Text
                );
			
			DataTable dataTable = database.CreateTable(
                GetTableName( accountInfo ),
				dataColumns
                );

            return new DisplayNamesTable(dataTable);
		}



		private static DisplayNamesTable Open(
            Database database,
			AccountInfo accountInfo
            )
		{
			DataTable dataTable = database.Tables[
                GetTableName( accountInfo )
                ];

            return new DisplayNamesTable(dataTable);
		}



		public static DisplayNamesTable Load(
            Database database,
			AccountInfo accountInfo
            )
		{
			// Opens the table when one with this account's name exists, and otherwise creates it.
			if (database.Tables.Contains(GetTableName( accountInfo )))
			{
                return Open(database, accountInfo);
			}
			else
			{
                return Create(database, accountInfo);
			}
		}



		private static string GetTableName( AccountInfo accountInfo )
		{
            // Formats the account's UserId into the name pattern with the N specifier under
            // invariant culture, so the name does not depend on the machine's culture settings.
            return String.Format(
                CultureInfo.InvariantCulture,
				DisplayNamesTableNameFormat,
				accountInfo.UserId
                );
		}



		internal DataTable Table
		{
			get { return this.table; }
		}



		private const string DisplayNamesTableNameFormat =
            "DisplayNames-{0:N}";

        /// <summary>
        /// These are internal so that code using the Table property can address the columns by
        /// name.
        /// </summary>
        internal const string IdColumnName = "Id";
        internal const string DisplayNameColumnName = "DisplayName";

		private DataTable table;
	}
}
