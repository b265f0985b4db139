using System;
using Gardatra;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Event args when importing a table
	/// </summary>
	public class ImportTableProgressEventArgs : EventArgs
	{
		#region Fields
		/// <summary>
		/// The account that the table is being imported from.
		/// </summary>
		private AccountInfo account;
		private string tableName;
		private Progress progress;
		#endregion
		
		#region Construction & destruction
		/// <summary>
		/// Only carries values and does not check them.
		/// </summary>
		internal ImportTableProgressEventArgs(AccountInfo account, string tableName, Progress progress)
		{
			this.account = account;
			this.tableName = tableName;
			this.progress = progress;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the account that the table is imported from
		/// </summary>
		public AccountInfo Account
		{
			get
			{
				return account;
			}
		}

		/// <summary>
		/// Gets the name of the table
		/// </summary>
		public string TableName
		{
			get
			{
				return tableName;
			}
		}

		/// <summary>
		/// Gets the progress of the import
		/// </summary>
		public Progress Progress
		{
			get
			{
				return progress;
			}
		}
		#endregion
	}
}
