/*
 * Maps photo records, service statistics, source-photo metadata, source requests and
 * servant-to-submission availabilities onto tables of a lightweight database. Each class wraps one
 * DataTable, gets it through a static Load that opens an existing table or creates it with a fixed
 * column layout, and then reads and writes rows through Insert, Select, Update and Delete calls
 * keyed on an indexed column. The photo and source-request tables are per account, because their
 * names are built from the account's UserId, while the other three tables are shared. Multi-column
 * row changes pass their values to an UpdateCallback as an object state that the callback casts
 * back in the same order. The availability table's Load always drops and rebuilds its table, so
 * its rows last only until the next Load.
 */
using System;
using System.Globalization;

using Gardatra;
using Gardatra.Binary;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// Manages the photos table.
	/// </summary>
	internal sealed class PhotosTable
	{
		private PhotosTable(DataTable table)
		{
			this.table = table;
		}
		
		/// <summary>
		/// Primary index on PhotoId gives single-row lookups, and the secondary indexes on
		/// Submission and Hash back the per-submission selects; the Hash column is declared as 16
		/// bytes of binary data.
		/// </summary>
		private static PhotosTable Create(Database database, AccountInfo accountInfo)
		{
			DataColumn[] columns=
				{ new DataColumn(PhotoIdColumnName, DataType.Guid, IndexType.Primary),
				  new DataColumn(SubmissionColumnName, DataType.Guid, IndexType.Secondary),
				  new DataColumn(DateColumnName, DataType.DateTime),
				  new DataColumn(HashColumnName, DataType.Binary, 16, IndexType.Secondary),
				  new DataColumn(LastDisplayWriteTimeColumnName, DataType.DateTime),
				  new DataColumn(ConflictHintColumnName, DataType.Int16)
				};
			DataTable table=database.CreateTable(GetTableName(accountInfo), columns);

			return new PhotosTable(table);
		}
		
		private static PhotosTable Open(Database database, AccountInfo accountInfo)
		{
			DataTable table=database.Tables[GetTableName(accountInfo)];
			return new PhotosTable(table);
		}

		/// <summary>
		/// Opens the account's table if it already exists and creates an empty one otherwise, so
		/// callers can use Load on first run and on later runs alike.
		/// </summary>
		public static PhotosTable Load(Database database, AccountInfo accountInfo)
		{
			if (database.Tables.Contains(GetTableName(accountInfo)))
				return Open(database, accountInfo);
			
			return Create(database, accountInfo);
		}
		
		private static string GetTableName(AccountInfo accountInfo)
		{
			// Builds the per-account table name by formatting UserId with the N format specifier
			// under the invariant culture, so the name does not depend on the machine's locale.
			return string.Format(CultureInfo.InvariantCulture, PhotosTableNameFormat, accountInfo.UserId);
		}
		
		public static void Delete(Database database, AccountInfo accountInfo)
		{
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}

		public void AddPhoto(Photo photo)
		{
			// Values are given in column order, and the conflict hint is narrowed to Int16, so it
			// must lie between -32768 and 32767 to be stored unchanged.
			table.Insert(photo.PhotoId, photo.Submission.SubmissionId, photo.Date, HashToByteArray(photo.DisplayHash),
				photo.LastDisplayWriteTime, (short)photo.ConflictHint);
		}

		public int GetSubmissionPhotoCount(Submission submission)
		{
			int count=0;
			// Counts by walking every row of the submission, so the cost grows with the number of
			// its photos.
			foreach (DataRow row in table.Select(SubmissionColumnName, submission.SubmissionId))
				count++;
			
			return count;
		}

		public bool GetSubmissionHasPhotos(Submission submission)
		{
			// Only checks whether the enumerator yields a first row, which is cheaper than
			// counting when only emptiness matters.
			return table.Select(SubmissionColumnName, submission.SubmissionId).GetEnumerator().MoveNext();
		}
		
		public void RemovePhoto(Guid photoId)
		{
			table.Delete(PhotoIdColumnName, photoId);
		}

		public HashCode GetPhotoHashCode(Photo photo)
		{
			// The stored array is cast back to byte[] and converted, so a zero-length stored hash
			// comes back as HashCode.Empty.
			return ByteArrayToHash((byte[])table.SelectScalar(PhotoIdColumnName, photo.PhotoId, HashColumnName));
		}

		public void UpdatePhotoHashCode(Guid photoId, HashCode hashCode, DateTime lastWriteTime)
		{
			// Hash and write time are packed into an object array whose order
			// UpdatePhotoHashCodeCallback relies on when it unpacks them.
			table.Update(PhotoIdColumnName, photoId, new UpdateCallback(UpdatePhotoHashCodeCallback),
				new object[] { hashCode, lastWriteTime } );
		}
		
		private void UpdatePhotoHashCodeCallback(DataRow row, object state)
		{
			object[] args=(object[])state;
			HashCode hashCode=(HashCode)args[0];
			DateTime lastWriteTime=(DateTime)args[1];
			row[HashColumnName]=HashToByteArray(hashCode);
			row[LastDisplayWriteTimeColumnName]=lastWriteTime;
		}

		/// <summary>
		/// Indexes the modified photos by id so the callback, which runs once per row of the
		/// submission, can find each row's new values without a linear search.
		/// </summary>
		public void UpdatePhotos(EditableSubmission submission, EditablePhotoInfoCollection modifiedPhotos)
		{
			IdedList photosById=new IdedList();
			for (int index=0; index<modifiedPhotos.Count; index++)
			{
				photosById.Add((IIded)modifiedPhotos[index]);
			}

			// The submission's SubmissionId is passed as the key, as in the other lookups on this
			// column.
			table.Update(SubmissionColumnName, submission.SubmissionId, new UpdateCallback(UpdatePhotosCallback), photosById);
		}
		
		private void UpdatePhotosCallback(DataRow row, object state)
		{
			IdedList photosById=(IdedList)state;
			// A row whose id has no entry in the list gives null here and is left as it is, so
			// photos not in modifiedPhotos keep their stored hash and date.
			EditablePhotoInfo photo=(EditablePhotoInfo)photosById[row.GetGuid(PhotoIdColumnName)];
			if (photo!=null)
			{
				row[HashColumnName]=HashToByteArray(photo.DisplayHash);
				row[DateColumnName]=photo.Date;
			}
		}
		
		public GuidCollection GetSubmissionPhotoIds(Guid submissionId)
		{
			GuidCollection photoIds=new GuidCollection();
			
			DataRowSet rows=table.Select(SubmissionColumnName, submissionId);
			foreach (DataRow row in rows)
			{
				photoIds.Add(row.GetGuid(PhotoIdColumnName));
			}
			
			return photoIds;
		}

		public PhotoCollection GetSubmissionPhotos(Submission submission)
		{
			PhotoCollection photos=new PhotoCollection();

			DataRowSet rows=table.Select(SubmissionColumnName, submission.SubmissionId);
			foreach (DataRow row in rows)
			{
				// Every photo built here shares the submission object passed in rather than
				// looking it up per row.
				Photo photo=new Photo(row.GetGuid(PhotoIdColumnName), submission, row.GetDateTime(DateColumnName),
					ByteArrayToHash(row.GetBinary(HashColumnName)), row.GetDateTime(LastDisplayWriteTimeColumnName), row.GetInt16(ConflictHintColumnName));
				photos.Add(photo);
			}

			return photos;
		}

		public Photo GetPhoto(Guid photoId)
		{
			DataRow row=table.SelectSingleRow(PhotoIdColumnName, photoId);
			if (row==null)
				return null;
			
			Guid submissionId=row.GetGuid(SubmissionColumnName);
			// The submission is resolved through the current session, so a photo whose submission
			// is not in the session gets a null submission here.
			Submission submission=Context.Current.Session.Submissions[submissionId];
			Photo photo=new Photo(row.GetGuid(PhotoIdColumnName), submission, row.GetDateTime(DateColumnName),
				ByteArrayToHash(row.GetBinary(HashColumnName)), row.GetDateTime(LastDisplayWriteTimeColumnName), row.GetInt16(ConflictHintColumnName));

			return photo;
		}

		public void ChangePhotoSubmission(Guid photoId, Guid submissionId, int conflictHint)
		{
			// Moves a photo to another submission and replaces its conflict hint in one row
			// update; the object array order must match ChangePhotoSubmissionCallback.
			table.Update(PhotoIdColumnName, photoId, new UpdateCallback(ChangePhotoSubmissionCallback), new object[] { submissionId, conflictHint });
		}

		private void ChangePhotoSubmissionCallback(DataRow row, object state)
		{
			object[] args=(object[])state;
			Guid submissionId=(Guid)args[0];
			int conflictHint=(int)args[1];
			row[SubmissionColumnName]=submissionId;
			// Narrowed to Int16 to match the column type, so the hint must fit in that range.
			row[ConflictHintColumnName]=(short)conflictHint;
		}
		
		public void UpdateLastDisplayWriteTime(Photo photo)
		{
			table.UpdateSingleRow(PhotoIdColumnName, photo.PhotoId, LastDisplayWriteTimeColumnName, photo.LastDisplayWriteTime);
		}
		
		/// <summary>
		/// A HashCode with a null Value is stored as the shared zero-length array, which
		/// ByteArrayToHash turns back into HashCode.Empty.
		/// </summary>
		private byte[] HashToByteArray(HashCode hashCode)
		{
			byte[] hash = hashCode.Value;
			return (hash==null)?emptyHash:hash;
		}

		private HashCode ByteArrayToHash(byte[] hash)
		{
			// Both null and zero-length arrays map to HashCode.Empty, so a row that never received
			// a hash still reads as empty.
			return (hash==null || hash.Length==0)?HashCode.Empty:new HashCode(hash);
		}
		
		/// <summary>
		/// Returns false as soon as any row points at a submission that the current session cannot
		/// resolve, and true when every row resolves or the table is empty.
		/// </summary>
		public bool CheckConsistency()
		{
			Session session=Context.Current.Session;
			foreach (DataRow row in table.SelectAll())
			{
				Guid submissionId=row.GetGuid(SubmissionColumnName);
				if (session.Submissions[submissionId]==null)
					return false;
			}
			
			return true;
		}

		internal DataTable Table
		{
			get
			{
				return table;
			}
		}
		
		private const string PhotosTableNameFormat="Photos-{0:N}";
		internal const string PhotoIdColumnName="PhotoId";
		internal const string SubmissionColumnName="Submission";
		internal const string DateColumnName="Date";
		internal const string HashColumnName="Hash";
		internal const string LastDisplayWriteTimeColumnName="LastWrite";
		internal const string ConflictHintColumnName="ConflictHint";
		
		/// <summary>
		/// Shared zero-length array stored in place of a missing hash; one instance is reused for
		/// every such write.
		/// </summary>
		private static readonly byte[] emptyHash=new byte[0];

		private DataTable table;
	}

	internal sealed class ServiceStatisticsTable
	{
		private const string ServiceStatisticsTableName="ServiceStatistics";
		private const string NameColumnName="Name";
		private const string ValueColumnName="Value";

		private const int NameLength=2;
		private const string UserCountName="UC";
		
		private ServiceStatisticsTable(DataTable table)
		{
			this.table=table;
		}
		
		/// <summary>
		/// Creates the table on first use, which also seeds the user-count row that GetUserCount
		/// reads.
		/// </summary>
		public static ServiceStatisticsTable Load(Database database)
		{
			if (database.Tables.Contains(ServiceStatisticsTableName))
				return Open(database);
			
			return Create(database);
		}
		
		private static ServiceStatisticsTable Create(Database database)
		{
			DataColumn[] columns=
				{ new DataColumn(NameColumnName, DataType.String, NameLength, IndexType.Primary),
				  new DataColumn(ValueColumnName, DataType.Int32)
				};
			
			ServiceStatisticsTable serviceStatistics=new ServiceStatisticsTable(database.CreateTable(ServiceStatisticsTableName, columns));
			// Seeds the user count with 0 so that GetUserCount and UpdateUserCount always find the
			// single row keyed "UC".
			serviceStatistics.table.Insert(UserCountName, 0);

			return serviceStatistics;
		}
		
		private static ServiceStatisticsTable Open(Database database)
		{
			return new ServiceStatisticsTable(database.Tables[ServiceStatisticsTableName]);
		}

		public int GetUserCount()
		{
			// The stored Int32 is unboxed directly, which relies on the seeded row being present.
			return (int)table.SelectScalar(NameColumnName, UserCountName, ValueColumnName);
		}
		
		public void UpdateUserCount(int userCount)
		{
			// Overwrites the count rather than adding to it, so callers pass the new total.
			table.UpdateSingleRow(NameColumnName, UserCountName, ValueColumnName, userCount);
		}
		
		public bool CheckConsistency()
		{
			return true;
		}

		private DataTable table;
	}

	/// <summary>
	/// Manages the source photos table.
	/// </summary>
	internal sealed class SourcePhotosTable
	{
		private const string SourcePhotosTableName="SourcePhotos";
		private const string PhotoIdColumnName="PhotoId";
		private const string HashColumnName="Hash";
		private const string LastWriteTimeColumnName="LastWriteTime";
		private const string FormatIdColumnName="FormatId";
		private const string ConflictHintColumnName="ConflictHint";
		
		private static readonly byte[] emptyHash=new byte[0];
		
		private SourcePhotosTable(DataTable table)
		{
			this.table = table;
		}
		
		/// <summary>
		/// Unlike the photo table this one is shared by all accounts, with a single fixed name and
		/// one row per PhotoId.
		/// </summary>
		private static SourcePhotosTable Create(Database database)
		{
			DataColumn[] columns=
				{ new DataColumn(PhotoIdColumnName, DataType.Guid, IndexType.Primary),
				  new DataColumn(HashColumnName, DataType.Binary, 16, IndexType.Secondary),
				  new DataColumn(LastWriteTimeColumnName, DataType.DateTime),
				  new DataColumn(FormatIdColumnName, DataType.Int16),
				  new DataColumn(ConflictHintColumnName, DataType.Int16)
				};
			DataTable table=database.CreateTable(SourcePhotosTableName, columns);

			return new SourcePhotosTable(table);
		}

		private static SourcePhotosTable Open(Database database)
		{
			DataTable table=database.Tables[SourcePhotosTableName];
			return new SourcePhotosTable(table);
		}

		public static SourcePhotosTable Load(Database database)
		{
			if (database.Tables.Contains(SourcePhotosTableName))
				return Open(database);
			
			return Create(database);
		}
		
		public void AddSourcePhotoInfo(Guid photoId, int conflictHint)
		{
			// Inserts a placeholder row with an empty hash, DateTime.MinValue and format id -1
			// until the source is known; UpdateSourceHashCode and UpdateSourceFormatId fill it in
			// later.
			table.Insert(photoId, new byte[0], DateTime.MinValue, (short)-1,
				(short)conflictHint);
		}
		
		public void AddSourcePhotoInfo(Guid photoId, int conflictHint, HashCode hashCode, DateTime lastWriteTime, int formatId)
		{
			table.Insert(photoId, HashToByteArray(hashCode), lastWriteTime, (short)formatId,
				(short)conflictHint);
		}
		
		/// <summary>
		/// Returns false and sets formatId to -1 and conflictHint to 0 when no row exists, so
		/// callers can tell a missing photo from a stored one.
		/// </summary>
		public bool GetSourcePhotoInfo(Guid photoId, out int formatId, out int conflictHint)
		{
			DataRow row=table.SelectSingleRow(PhotoIdColumnName, photoId);
			if (row==null)
			{
				formatId=-1;
				conflictHint=0;
				return false;
			}

			// Both columns are Int16 and are widened to int for the out parameters.
			formatId=row.GetInt16(FormatIdColumnName);
			conflictHint=row.GetInt16(ConflictHintColumnName);
			return true;
		}

		public HashCode GetSourcePhotoHashCode(Photo photo, out DateTime lastWriteTime)
		{
			Guid photoId=photo.PhotoId;
			return GetSourcePhotoHashCode(photoId, out lastWriteTime);
		}
		
		public HashCode GetSourcePhotoHashCode(Guid photoId, out DateTime lastWriteTime)
		{
			DataRow row=table.SelectSingleRow(PhotoIdColumnName, photoId);
			if (row!=null)
			{
				lastWriteTime=row.GetDateTime(LastWriteTimeColumnName);
				byte[] hash=row.GetBinary(HashColumnName);
				// Checked here because this class's ByteArrayToHash reads hash.Length and would
				// fail on null.
				if (hash==null)
					return HashCode.Empty;
				return ByteArrayToHash(hash);
			}

			// A missing row yields HashCode.Empty and DateTime.MinValue, the same values a
			// placeholder row holds.
			lastWriteTime=DateTime.MinValue;
			return HashCode.Empty;
		}
		
		public void RemovePhoto(Guid photoId)
		{
			table.Delete(PhotoIdColumnName, photoId);
		}

		private byte[] HashToByteArray(HashCode hashCode)
		{
			byte[] hash=hashCode.Value;
			return (hash==null)?emptyHash:hash;
		}

		private HashCode ByteArrayToHash(byte[] hash)
		{
			// Expects a non-null array; GetSourcePhotoHashCode screens null before calling it.
			return (hash.Length==0)?HashCode.Empty:new HashCode(hash);
		}
		
		public void UpdateSourceHashCode(Guid photoId, HashCode hashCode, DateTime lastWriteTime)
		{
			// Hash and write time are packed in the order that UpdateSourceHashCodeCallback
			// unpacks them.
			table.Update(PhotoIdColumnName, photoId, new UpdateCallback(UpdateSourceHashCodeCallback),
				new object[] { hashCode, lastWriteTime } );
		}
		
		private void UpdateSourceHashCodeCallback(DataRow row, object state)
		{
			object[] args=(object[])state;
			HashCode hashCode=(HashCode)args[0];
			DateTime lastWriteTime=(DateTime)args[1];
			row[HashColumnName]=HashToByteArray(hashCode);
			row[LastWriteTimeColumnName]=lastWriteTime;
		}
		
		public void UpdateSourceFormatId(Guid photoId, int formatId)
		{
			table.UpdateSingleRow(PhotoIdColumnName, photoId, FormatIdColumnName, (short)formatId);
		}
		
		/// <summary>
		/// Deletes by PhotoId exactly as RemovePhoto does.
		/// </summary>
		public void DeleteSourceInfo(Guid photoId)
		{
			table.Delete(PhotoIdColumnName, photoId);
		}
		
		public int GetSourcePhotoFormatId(Guid photoId)
		{
			object formatId=table.SelectScalar(PhotoIdColumnName, photoId, FormatIdColumnName);
			// A missing row gives null and is reported as -1, matching the placeholder format id;
			// otherwise the boxed Int16 is unboxed as short before widening to int.
			return (formatId==null)?-1:(short)formatId;
		}
		
		public void UpdateConflictHint(Guid photoId, int conflictHint)
		{
			table.UpdateSingleRow(PhotoIdColumnName, photoId, ConflictHintColumnName, (short)conflictHint);
		}
		
		public bool CheckConsistency()
		{
			return true;
		}

		private DataTable table;
	}

	/// <summary>
	/// Manages the source requests table
	/// </summary>
	internal sealed class SourceRequestsTable
	{
		private const string SourceRequestsTableNameFormat="SourceRequests-{0:N}";
		private const string PhotoIdColumnName="PhotoId";
		private const string DateColumnName="Date";
		private const string StateColumnName="State";

		private DataTable table;

		private SourceRequestsTable(DataTable table)
		{
			this.table = table;
		}
		
		private static SourceRequestsTable Create(Database database, AccountInfo accountInfo)
		{
			// Primary index on PhotoId allows one request per photo; the Date column has a
			// secondary index.
			DataColumn[] columns=
				{ new DataColumn(PhotoIdColumnName, DataType.Guid, IndexType.Primary),
				  new DataColumn(DateColumnName, DataType.DateTime, IndexType.Secondary),
				  new DataColumn(StateColumnName, DataType.Int32)
				};
			DataTable table=database.CreateTable(GetTableName(accountInfo), columns);

			return new SourceRequestsTable(table);
		}
		
		private static SourceRequestsTable Open(Database database, AccountInfo accountInfo)
		{
			DataTable table=database.Tables[GetTableName(accountInfo)];
			return new SourceRequestsTable(table);
		}

		public static SourceRequestsTable Load(Database database, AccountInfo accountInfo)
		{
			if (database.Tables.Contains(GetTableName(accountInfo)))
				return Open(database, accountInfo);
			
			return Create(database, accountInfo);
		}
		
		public static void Delete(Database database, AccountInfo accountInfo)
		{
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}
		
		private static string GetTableName(AccountInfo accountInfo)
		{
			return string.Format(CultureInfo.InvariantCulture, SourceRequestsTableNameFormat, accountInfo.UserId);
		}

		public void AddRequest(SourceRequest request)
		{
			// The request state enum is stored as its Int32 value and cast back in GetRequests.
			table.Insert(request.PhotoId, request.Date, (int)request.State);
		}
		
		public void RemoveRequest(SourceRequest request)
		{
			table.Delete(PhotoIdColumnName, request.PhotoId);
		}
		
		public SourceRequestCollection GetRequests(NeedManager needManager)
		{
			SourceRequestCollection requests=new SourceRequestCollection();
			
			// Rebuilds every stored request, giving each the same NeedManager.
			foreach (DataRow row in table.SelectAll())
			{
				Guid photoId=row.GetGuid(PhotoIdColumnName);
				DateTime date=row.GetDateTime(DateColumnName);
				SourceRequestState state=(SourceRequestState)row.GetInt32(StateColumnName);

				SourceRequest request=new SourceRequest(needManager, photoId, date, state);
				requests.Add(request);
			}
			
			return requests;
		}
		
		public void UpdateSourceRequestState(SourceRequest request)
		{
			table.UpdateSingleRow(PhotoIdColumnName, request.PhotoId, StateColumnName, (int)request.State);
		}

		public void UpdateSourceRequestDate(SourceRequest request)
		{
			table.UpdateSingleRow(PhotoIdColumnName, request.PhotoId, DateColumnName, request.Date);
		}

		internal DataTable Table
		{
			get
			{
				return table;
			}
		}
		
		/// <summary>
		/// Returns false on the first request whose photo the current session cannot find, so a
		/// request can be checked for outliving its photo.
		/// </summary>
		public bool CheckConsistency()
		{
			foreach (DataRow row in table.SelectAll())
			{
				Guid photoId=row.GetGuid(PhotoIdColumnName);
				if (Context.Current.Session.GetPhoto(photoId)==null)
					return false;
			}
			
			return true;
		}
	}

	/// <summary>
	/// Manages the servant availabilities list.
	/// </summary>
	internal sealed class SubmissionAvailabilitiesTable
	{
		private SubmissionAvailabilitiesTable(DataTable table)
		{
			this.table=table;
		}
		
		internal DataTable Table
		{
			get
			{
				return table;
			}
		}

		/// <summary>
		/// Any existing table is dropped and a fresh one created, so availabilities never survive
		/// from one Load to the next and must be added again.
		/// </summary>
		public static SubmissionAvailabilitiesTable Load(Database database)
		{
			if (database.Tables.Contains(SubmissionAvailabilitiesTableName))
				database.DeleteTable(database.Tables[SubmissionAvailabilitiesTableName]);
			
			return Create(database);
		}
		
		private static SubmissionAvailabilitiesTable Create(Database database)
		{
			// No primary key, so the same servant and submission pair could be inserted twice; Add
			// prevents this by checking Contains first.
			DataColumn[] columns=
				{ new DataColumn(ServantIdColumnName, DataType.Guid, IndexType.Secondary),
				  new DataColumn(SubmissionIdColumnName, DataType.Guid, IndexType.Secondary)
				};

			return new SubmissionAvailabilitiesTable(database.CreateTable(SubmissionAvailabilitiesTableName, columns));
		}

		public GuidCollection GetServants(Guid submission)
		{
			GuidCollection servants=new GuidCollection();
			
			DataRowSet rows=table.Select(SubmissionIdColumnName, submission);
			foreach (DataRow row in rows)
			{
				servants.Add(row.GetGuid(ServantIdColumnName));
			}
			
			return servants;
		}
		
		/// <summary>
		/// Searches the submission index with ContainsKeyCallback and then filters the matching
		/// rows by servant with ContainsSelectCallback; both read the pair from the state array as
		/// { servant, submission }.
		/// </summary>
		private bool Contains(Guid servant, Guid submission)
		{
			DataRowSet rows=table.Select(SubmissionIdColumnName, new SelectKeyCallback(ContainsKeyCallback),
				new SelectCallback(ContainsSelectCallback), new Guid[] { servant, submission });
			
			return rows.GetEnumerator().MoveNext();
		}
		
		private bool ContainsKeyCallback(object key, object state, out bool continueLeft, out bool continueRight)
		{
			Guid value=(Guid)key;
			Guid testValue=((Guid[])state)[1];

			// continueLeft is set when the sought submission compares lower than the current key
			// and continueRight when it compares higher, and the key counts as a match only when
			// the two are equal.
			int result=GuidUtility.Compare(testValue, value);
			continueLeft=result<0;
			continueRight=result>0;
			return result==0;
		}
		
		private bool ContainsSelectCallback(DataRow row, object state)
		{
			Guid testValue=((Guid[])state)[0];
			
			return GuidUtility.Equals(row.GetGuid(ServantIdColumnName), testValue);
		}

		public void Add(Guid servant, Guid submission)
		{
			// Skips submissions the current session does not know and pairs already stored, so
			// repeated calls leave a single row.
			if (Context.Current.Session.Submissions.Contains(submission) && !Contains(servant, submission))
				table.Insert(servant, submission);
		}

		public void Add(Guid servant, GuidCollection submissions)
		{
			// Runs the single-pair Add for each submission inside one transaction; Complete is
			// reached only after every Add returns.
			using (Transaction transaction=new Transaction(Context.Current.DataStorage))
			{
				foreach (Guid submission in submissions)
				{
					Add(servant, submission);
				}
				
				transaction.Complete();
			}
		}
		
		public void Add(GuidCollection servants, Guid submission)
		{
			using (Transaction transaction=new Transaction(Context.Current.DataStorage))
			{
				foreach (Guid servant in servants)
				{
					Add(servant, submission);
				}

				transaction.Complete();
			}
		}

		public void Remove(Guid servant, Guid submission)
		{
			// Uses the same key and row callbacks as Contains, so only rows matching both servant
			// and submission are deleted.
			table.Delete(SubmissionIdColumnName, new SelectKeyCallback(ContainsKeyCallback),
				new SelectCallback(ContainsSelectCallback), new Guid[] { servant, submission });
		}

		public void RemoveServant(Guid servant)
		{
			table.Delete(ServantIdColumnName, servant);
		}
		
		public void RemoveSubmission(Guid submission)
		{
			table.Delete(SubmissionIdColumnName, submission);
		}
		
		public void MoveSubmission(Guid submissionFrom, Guid submissionTo)
		{
			using (Transaction transaction=new Transaction(Context.Current.DataStorage))
			{
				// Servants are read before the source rows are deleted; reversing these two steps
				// would find nothing to move.
				GuidCollection servants=GetServants(submissionFrom);
				RemoveSubmission(submissionFrom);
				// Add checks the target submission against the session again, so if submissionTo
				// is unknown the servants are dropped rather than moved.
				Add(servants, submissionTo);

				transaction.Complete();
			}
		}
		
		public void Delete()
		{
			// Delegates the table removal to the data storage instead of deleting the table here.
			Context.Current.DataStorage.DeleteSubmissionAvailabilites();
		}

		public bool CheckConsistency()
		{
			return true;
		}

		private const string SubmissionAvailabilitiesTableName="Availabilities";
		private const string ServantIdColumnName="ServantId";
		private const string SubmissionIdColumnName="SubmissionId";
		
		private DataTable table;
	}
}
