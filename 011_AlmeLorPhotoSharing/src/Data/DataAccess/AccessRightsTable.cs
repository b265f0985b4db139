/*
 * Records, per account, which trusted entities may see which submissions, as rows of
 * (SubmissionId, AcceptId) in a lightweight database table with an ordered index on each column.
 * Load opens the account's table or creates it, and Delete drops it. Grants and denials add or
 * remove rows. The lookups resolve the stored ids against the session's contact list and
 * submissions, then delete, in a transaction, the rows whose ids no longer resolve. Keyed searches
 * walk the ordered SubmissionId index through a key callback and filter the matches with a row
 * callback.
 */
#region Using directives

using System;
using System.Globalization;
using System.IO;

using Gardatra;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;

using AlmeLor.PhotoSharing.Data.DataAccess;

#endregion

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	internal sealed class AccessRightsTable
	{
		#region Constants

		/// <summary>
		/// The user id is formatted with N, which gives 32 hex digits without hyphens, so each
		/// account gets its own table name.
		/// </summary>
		private const string AccessRightsTableNameFormat = "AccessRights-{0:N}";
		private const string SubmissionIdColumnName = "SubmissionId";
		private const string AcceptIdColumnName = "AcceptId";

		#endregion

		#region Fields

		DataTable table;

		#endregion

		#region Constructors

		private AccessRightsTable( DataTable table )
		{
			this.table = table;
		}

		#endregion

		#region Constructors

		private static AccessRightsTable Create( Database database, AccountInfo accountInfo )
		{
			DataColumn[] columns = new DataColumn[]
			{
				new DataColumn(
					SubmissionIdColumnName, DataType.Guid, IndexType.Ordered),
				new DataColumn(
					AcceptIdColumnName, DataType.Guid, IndexType.Ordered)
			};

			DataTable table = database.CreateTable( GetTableName(accountInfo), columns );
			return new AccessRightsTable(table);
		}

		private static AccessRightsTable Open( Database database, AccountInfo accountInfo )
		{
			DataTable table = database.Tables[GetTableName(accountInfo)];
			return new AccessRightsTable(table);
		}

		/// <summary>
		/// An existing table is opened rather than recreated, so its rows are kept.
		/// </summary>
		public static AccessRightsTable Load( Database database, AccountInfo accountInfo )
		{
			if ( database.Tables.Contains(GetTableName(accountInfo)) )
			{
				return AccessRightsTable.Open( database, accountInfo );
			}
			else
			{
				return AccessRightsTable.Create( database, accountInfo );
			}
		}
		#endregion

		#region Private Static Methods

		private static string GetTableName(AccountInfo accountInfo)
		{
			return String.Format(CultureInfo.InvariantCulture, AccessRightsTableNameFormat, accountInfo.UserId);
		}
		#endregion

		#region Internal Static Methods

		/// <summary>
		/// RestoreController finds this through reflection, as a non-public instance property named
		/// Table of type DataTable, and copies its rows. Renaming it or changing its type or
		/// visibility stops this table from being restored.
		/// </summary>
		internal DataTable Table
		{
			get
			{
				return table;
			}
		}
		#endregion

		#region Public Static Methods

		public static void Delete(Database database, AccountInfo accountInfo)
		{
			// Expects the table to exist; Load is what creates it.
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}
		#endregion

		#region Public Methods

		public void GrantEntity( EditableSubmission submission, ITrustedEntity entity )
		{
			table.Insert( submission.SubmissionId, entity.Id );
		}

		public void DenyEntity( EditableSubmission submission, ITrustedEntity entity )
		{
			// Removes only the rows for this submission whose AcceptId equals the entity id.
			// DenyEntityCallback steers the walk along the SubmissionId index, and
			// SelectDenyEntityCallback filters the rows it finds. The state array holds the
			// submission at index 0 and the entity at index 1.
			table.Delete(
				SubmissionIdColumnName,
				new SelectKeyCallback( DenyEntityCallback ),
				new SelectCallback( SelectDenyEntityCallback ),
				new object[] { submission, entity } );
		}

		public void RemoveSubmission( Guid submissionId )
		{
			// Drops every grant of the submission, whatever entity it names.
			table.Delete( SubmissionIdColumnName, submissionId );
		}

		public void RemoveEntity( ITrustedEntity entity )
		{
			table.Delete( AcceptIdColumnName, entity.Id );
		}

		public AccessRights GetSubmissionAccessRights( EditableSubmission submission )
		{
			GuidCollection remainingGuids = null;

			ContactList contactList = Context.Current.Session.ContactList;

			AccessRights accessRights = new AccessRights();
			foreach ( DataRow row in
				table.Select( SubmissionIdColumnName, submission.SubmissionId ) )
			{
				Guid acceptId = row.GetGuid(AcceptIdColumnName);

				ITrustedEntity trustedEntity = contactList.GetTrustedEntity(acceptId);

				if (trustedEntity != null)
				{
					// Errors from AddEntity are swallowed, so one entity that cannot be added does
					// not stop the others from being added.
					try
					{
						accessRights.AddEntity(trustedEntity);
					}
					catch
					{
					}
				}
				else
				{
					// Ids that no longer resolve to a trusted entity are collected here and
					// deleted after the scan, not inside the Select loop.
					if ( remainingGuids == null )
					{
						remainingGuids = new GuidCollection();
					}

					remainingGuids.Add(acceptId);
				}
			}

			if ( remainingGuids != null )
			{
				using ( Transaction transaction = new Transaction(Context.Current.DataStorage) )
				{
					foreach ( Guid guid in remainingGuids )
					{
						// The delete is by AcceptId, so it removes the unresolved entity's rows
						// under every submission, not just this one.
						table.Delete( AcceptIdColumnName, guid );
					}
					transaction.Complete();
				}
			}

			return accessRights;
		}

		public void ChangeSubmission(EditableSubmission oldSubmission, EditableSubmission newSubmission)
		{
			// Moves every grant row of the old submission id to the new id.
			table.Update(SubmissionIdColumnName, oldSubmission.SubmissionId,
				SubmissionIdColumnName, newSubmission.SubmissionId);
		}


		public EditableSubmissionCollection GetGrantedSubmissions(ITrustedEntity entity)
		{
			EditableSubmissionCollection allSubmissions = Context.Current.Session.User.Submissions;
			GuidCollection remainingGuids = null;

			EditableSubmissionCollection resultSubmissions = new EditableSubmissionCollection();
			foreach ( DataRow row in
				table.Select( AcceptIdColumnName, entity.Id ) )
			{
				Guid submissionId = row.GetGuid(SubmissionIdColumnName);

				// A submission id that is not among the user's submissions is queued for purging
				// instead of being returned.
				EditableSubmission submission = allSubmissions[submissionId];
				if ( submission != null )
				{
					resultSubmissions.Add( submission );
				}
				else
				{
					if ( remainingGuids == null )
					{
						remainingGuids = new GuidCollection();
					}

					remainingGuids.Add( submissionId );
				}
			}

			if ( remainingGuids != null )
			{
				using ( Transaction transaction = new Transaction(Context.Current.DataStorage) )
				{
					foreach ( Guid guid in remainingGuids )
					{
						// The delete is by SubmissionId, so it removes every grant of the missing
						// submission for every entity.
						table.Delete( SubmissionIdColumnName, guid );
					}
					transaction.Complete();
				}
			}

			return resultSubmissions;
		}

		/// <summary>
		/// Only reports, and deletes nothing. It returns false at the first row whose submission or
		/// entity cannot be found, and true for an empty table.
		/// </summary>
		public bool CheckConsistency()
		{
			EditableSubmissionCollection allSubmissions = Context.Current.Session.User.Submissions;
			ContactList contactList = Context.Current.Session.ContactList;

			foreach ( DataRow row in table.SelectAll() )
			{
				Guid submissionId = row.GetGuid( SubmissionIdColumnName );
				Guid acceptId = row.GetGuid( AcceptIdColumnName );

				if ( allSubmissions[submissionId] == null )
				{
					return false;
				}

				if( contactList.GetTrustedEntity(acceptId) == null )
				{
					return false;
				}
			}

			return true;
		}
		#endregion

		#region Private Methods

		private bool SelectDenyEntityCallback( DataRow row, object state )
		{
			object[] args = (object[])state;

			ITrustedEntity entity = (ITrustedEntity)args[1];

			return GuidUtility.Equals( row.GetGuid(AcceptIdColumnName), entity.Id );
		}

		private bool DenyEntityCallback( object key, object state, out bool continueLeft,
			out bool continueRight )
		{
			object[] args = (object[])state;

			EditableSubmission submission = (EditableSubmission)args[0];

			// Example: if the sought id sorts below the key, continueLeft is set and the walk
			// moves toward smaller keys. If it sorts above, continueRight is set. An equal id
			// returns true and clears both flags.
			int comparison = GuidUtility.Compare(submission.SubmissionId, (Guid)key);
			continueLeft = comparison < 0;
			continueRight = comparison > 0;

			return comparison == 0;
		}

		public bool IsIdentityGranted(EditableSubmission submission, Contact contact)
		{
			// Returns true as soon as the first row is yielded. The state array holds the
			// submission id at index 0 for the key callback and the contact's user id at index 1
			// for the row filter.
			foreach (DataRow row in table.Select(
			         	SubmissionIdColumnName,
			         	new SelectKeyCallback(IsGrantedKeyCallback),
			         	new SelectCallback(IsGrantedSelectCallback),
			         	new Guid[] {submission.SubmissionId, contact.UserId}))
			{
				return true;
			}

			return false;
		}

		private bool IsGrantedKeyCallback(object key, object state, out bool continueLeft, out bool continueRight)
		{
			Guid submissionId = ((Guid[])state)[0];

			int comparison = GuidUtility.Compare(submissionId, (Guid)key);
			continueLeft = comparison < 0;
			continueRight = comparison > 0;

			return comparison == 0;
		}

		private bool IsGrantedSelectCallback(DataRow row, object state)
		{
			Guid userId = ((Guid[])state)[1];

			return GuidUtility.Equals(row.GetGuid(AcceptIdColumnName), userId);
		}
		#endregion
	}
}
