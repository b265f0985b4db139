#region Using directives

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

using Gardatra;
using Gardatra.Data.LightweightDatabase;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.Collections;
using AlmeLor.PhotoSharing.Data.DataAccess;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Provides methods to restore User Storages from a data storage.
	/// </summary>
	public class RestoreController : IDisposable
	{

		#region Fields

		AccountInfoCollection accounts;

		DataStorage backupStorage;
		DataStorage newStorage;
		UserStorage backupUserStorage;
		UserStorage newUserStorage;

		#endregion

		#region Construction

		/// <summary>
		/// Opens both storages and copies the current database to a ".bak" file next to it before
		/// any restore, so a failed restore leaves the old file on disk.
		/// </summary>
		internal RestoreController( string databasePath, string backupDatabasePath )
		{
			Initialize(databasePath, backupDatabasePath);
		}

		#endregion

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			Close();
		}

		#endregion

		#region Events

		ImportTableProgressEventHandler importTableProgress;

		/// <summary>
		/// Occurs when progress is being made on the table import.
		/// </summary>
		public event ImportTableProgressEventHandler ImportTableProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				importTableProgress += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				importTableProgress -= value;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the list of available accounts.
		/// </summary>
		public AccountInfoCollection Accounts
		{
			get
			{
				return accounts;
			}
		} 
		#endregion

		#region Public Methods

		/// <summary>
		/// Closes the underlying data storages.
		/// </summary>
		public void Close()
		{
			if ( backupStorage != null )
			{
				backupStorage.Dispose();
				backupStorage = null;
			}
			if ( newStorage != null )
			{
				newStorage.Dispose();
				newStorage = null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the specified account exists in the current storage.
		/// </summary>
		/// <param name="accountInfo">The account to test.</param>
		/// <returns>
		/// 	<see langword="true"/> if the specified account exists in the current storage; otherwise, <see langword="false"/>.
		/// </returns>
		public bool AccountExists( AccountInfo accountInfo )
		{
			return Context.Current.Accounts.Contains(accountInfo.UserId);
		}

		/// <summary>
		/// Restores the specified accounts.
		/// </summary>
		/// <param name="accountInfos">The accounts to restore.</param>
		public void Restore( AccountInfoIdedList accountInfos )
		{
			// One transaction covers every account in the list. If any account throws, Complete is
			// never reached, so none of the accounts in the list are committed.
			using ( Transaction transaction = new Transaction(newStorage) )
			{
				foreach ( AccountInfo accountInfo in accountInfos )
				{
					InternalRestoreAccount(accountInfo);
				}
				transaction.Complete();
			}
		}

		/// <summary>
		/// Restores the specified account.
		/// </summary>
		/// <param name="accountInfo">The account to restore.</param>
		public void Restore( AccountInfo accountInfo )
		{
			using ( Transaction transaction = new Transaction(newStorage) )
			{
				InternalRestoreAccount(accountInfo);
				transaction.Complete();
			}
		}
		#endregion

		#region Private Methods

		private void Initialize(string databasePath, string backupDatabasePath)
		{
			backupStorage = new DataStorage();
			backupStorage.Initialize( backupDatabasePath, false, false );

			// The copy overwrites any earlier ".bak" file at this path.
			string backupPath = Path.ChangeExtension(databasePath, ".bak");
			Gardatra.IO.File.Copy(databasePath, backupPath, true, true);

			newStorage = new DataStorage();
			newStorage.Initialize( databasePath, false, false );

			accounts = backupStorage.AccountsTable.GetAccounts();
		}

		/// <summary>
		/// Replaces the user storage for this account with the rows from the backup. An account
		/// that already exists is deleted first, so its old rows are not merged with the backup
		/// rows.
		/// </summary>
		private void InternalRestoreAccount( AccountInfo accountInfo )
		{
			backupUserStorage = backupStorage.GetUserStorage(accountInfo);

			if ( AccountExists(accountInfo) )
			{
				newStorage.DeleteUserStorage(accountInfo);
			}

			newUserStorage = newStorage.GetUserStorage(accountInfo);

			// copy usersStorage properties one by one
			Type type = backupUserStorage.GetType();
			// Only properties whose value exposes a non-public instance "Table" property of type
			// DataTable are copied. All other properties are skipped.
			PropertyInfo[] properties = type.GetProperties();

			foreach ( PropertyInfo property in properties )
			{
				object backupValue = property.GetValue(backupUserStorage, null);
				// A property that returns null would throw here, because GetType is called on its
				// value.
				Type backupValueType = backupValue.GetType();
				PropertyInfo tableProperty = backupValueType.GetProperty(
					"Table", BindingFlags.NonPublic | BindingFlags.Instance);

				if ( tableProperty == null ||
					tableProperty.PropertyType != typeof (DataTable) ) continue;

				DataTable backupTable = (DataTable) tableProperty.GetValue(backupValue, null);
				object newValue = property.GetValue(newUserStorage, null);
				DataTable newTable = (DataTable) tableProperty.GetValue(
					newValue, null);
				int totalRows = backupTable.ItemCount;
				int currentRow = 0;

				foreach ( DataRow row in backupTable.SelectAll() )
				{
					// Values are copied by column position, so the backup and new tables must have
					// the same column order.
					object[] values = new object[row.Columns.Count];

					for ( int i = 0; i < row.Columns.Count; i++ )
					{
						values[i] = row[i];
					}

					newTable.Insert(values);

					// send progress event every 100 rows
					if ( ( currentRow % 100 ) == 0 )
					{
						NotifyImportTableProgress(
							new ImportTableProgressEventArgs(
							accountInfo, backupTable.Name,
							new Progress(totalRows, currentRow)));
					}

					currentRow++;
				}

				// Always reports completion, even for an empty table, where the event carries 0/0.
				NotifyImportTableProgress(
					new ImportTableProgressEventArgs(
					accountInfo, backupTable.Name,
					new Progress(currentRow, currentRow)));
			}
		}

		#endregion

		#region Notifiers

		/// <summary>
		/// Notifies subscriber of the <see cref="ImportTableProgress"/> event.
		/// </summary>
		/// <param name="e">The event arguments relative to this event.</param>
		private void NotifyImportTableProgress(ImportTableProgressEventArgs e)
		{
			if ( importTableProgress != null )
			{
				importTableProgress( this, e );
			}
		}
		#endregion
	}
}
