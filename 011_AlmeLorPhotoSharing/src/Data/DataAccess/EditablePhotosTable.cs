using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;

using Gardatra;
using Gardatra.Data.LightweightDatabase;
using Gardatra.Binary;
using Gardatra.Drawing;



namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// The EditablePhoto table and its utility functions.
	/// This is internal and not exposed of the data base. Only
	/// PhotoBoard can use it.
	/// </summary>
	internal sealed class EditablePhotosTable
	{
        /// <summary>
        /// The join pairs each photo row with its editable row by PhotoId, so lookups by submission
        /// see only photos that were shared locally.
        /// </summary>
        private EditablePhotosTable(DataTable table, DataTable photoTable)
        {
            this.table = table;
            this.photoTable = photoTable;

            this.joinTable = DataTable.InnerJoin(
                photoTable.Columns[PhotoIdColumnName],
                table.Columns[PhotoIdColumnName],
                (string) null
                );
        }



		private static EditablePhotosTable Create(
            Database database,
            AccountInfo accountInfo,
            DataTable photoTable
            )
		{
			DataColumn[] dataColumns = new DataColumn[5];
			dataColumns[0] = new DataColumn(
                PhotoIdColumnName,
                DataType.Guid,
                IndexType.Primary
                );
			dataColumns[1] = new DataColumn(
                PathColumnName,
                DataType.Text
                );
			// The hash column holds a fixed 16-byte value with a secondary index, which lets
			// GetPhoto by hash search it through the key callback.
			dataColumns[2] = new DataColumn(
                HashColumnName,
                DataType.Binary,
                16,
                IndexType.Secondary
                );
			dataColumns[3] = new DataColumn(
                LastWriteTimeColumnName,
                DataType.DateTime
                );
			dataColumns[4] = new DataColumn(
                FormatIdColumnName,
                DataType.Int16
                );
			
			DataTable dataTable;
            dataTable = database.CreateTable(
                GetTableName( accountInfo ),
				dataColumns
                );

            return new EditablePhotosTable(
                dataTable,
                photoTable
                );
		}



		private static EditablePhotosTable Open(
            Database database,
			AccountInfo accountInfo,
            DataTable photoTable
            )
		{
			DataTable dataTable = database.Tables[
                GetTableName( accountInfo )
                ];

            return new EditablePhotosTable(dataTable, photoTable);
		}



		public static EditablePhotosTable Load(
            Database database,
			AccountInfo accountInfo,
            PhotosTable photoTable
            )
		{
			if (database.Tables.Contains(GetTableName( accountInfo )))
			{
                return Open(
                    database,
                    accountInfo,
                    photoTable.Table
                    );
			}
			else
			{
                return Create(
                    database,
                    accountInfo,
                    photoTable.Table
                    );
			}
		}



		private static string GetTableName( AccountInfo accountInfo )
		{
            return String.Format(
                CultureInfo.InvariantCulture,
				EditablePhotosTableNameFormat,
				accountInfo.UserId
                );
		}



		public static void Delete( Database database, AccountInfo accountInfo )
		{
			database.DeleteTable( database.Tables[GetTableName( accountInfo )] );
		}



        internal DataTable Table
		{
			get { return table; }
		}



        /// <summary>
		/// Gets the photo id that is in the submission and has the
		/// specified file name.
		/// </summary>
		/// <param name="submission">
		/// The submission in which the photo must be.
		/// </param>
		/// <param name="fileName">File name to search for.</param>
		/// <returns>A valid photo id, or Guid.Empty.</returns>
		/// <exception cref="ArgumentNullException">
		/// FileName is null or an empty string.
		/// </exception>
		public Guid GetPhoto(
            Submission submission,
            string fileName)
		{
			// A null or empty name both raise ArgumentNullException, as the documentation states.
			if (fileName == null || fileName.Length == 0)
			{
                throw new ArgumentNullException("fileName");
			}

            object id;
            // The key callback narrows the join to rows of the given submission, and the select
            // callback then compares file names within that range.
            id = joinTable.SelectScalar(
                photoTable.Columns["Submission"],
                new SelectKeyCallback(GetFilePhotoKeyCallback),
                new SelectCallback(GetFilePhotoSelectCallback),
                new object[] { submission, fileName },
                photoTable.Columns[PhotoIdColumnName]
                );

			if (id == null)
			{
				return Guid.Empty;
			}

			return (Guid)id;
		}

		/// <summary>
		/// Gets the photo id that is in the submission and has the
		/// specified hash.
		/// </summary>
		/// <param name="submission">
		/// The submission in which the photo must be.
		/// </param>
		/// <param name="hashCode">Hash to search for.</param>
		/// <returns>A valid photo id, or Guid.Empty.</returns>
		/// <exception cref="ArgumentNullException">
		/// HashCode is HashCode.Empty.
		/// </exception>
		public Guid GetPhoto( Submission submission, HashCode hashCode )
		{
			// HashCode.Empty is refused because empty hashes are stored as zero-length arrays and
			// would match every photo without a hash.
			if (hashCode == HashCode.Empty)
			{
                throw new ArgumentNullException("hashCode");
			}

            object id;
            // The search walks the hash index, and the select callback keeps only rows whose
            // submission matches; the submission column is passed in the state so the callback can
            // read it from the joined row.
            id = joinTable.SelectScalar(
                table.Columns[HashColumnName],
                new SelectKeyCallback(GetHashPhotoKeyCallback),
                new SelectCallback(GetHashPhotoSelectCallback),
                new object[] { hashCode, submission, photoTable.Columns["Submission"] },
                photoTable.Columns[PhotoIdColumnName]
                );

            if (id == null)
            {
                return Guid.Empty;
            }
            else
            {
                return (Guid)id;
            }
		}



		/// <summary>
		/// Gets the file path of all locally added photos in the specified
        /// submission.
		/// </summary>
		/// <returns>
		/// The file names of all photos in the submission.
		/// </returns>
		public StringCollection GetSubmissionPhotoFileNames(
            EditableSubmission submission
            )
		{
			StringCollection fileNames = new StringCollection();

            foreach (
                DataRow currentRow in joinTable.Select(
                    photoTable.Columns["Submission"],
                    submission.SubmissionId
                    )
                )
			{
				fileNames.Add(currentRow.GetString(table.Columns[PathColumnName]));
			}

			return fileNames;
		}



        /// <summary>
        /// True as soon as the join yields one row for the submission, so no more rows are read.
        /// </summary>
        public bool IsLocallyShared( Guid editableSubmissionId )
        {
            IEnumerator filePathEnumerator;
            filePathEnumerator = this.joinTable.Select(
                this.photoTable.Columns["Submission"],
                editableSubmissionId
                ).GetEnumerator();

            return filePathEnumerator.MoveNext();
        }



        public bool IsLocallyShared( Photo photo )
        {
            return (
                (
                this.table.SelectSingleRow(PhotoIdColumnName, photo.PhotoId)
                ) != null
                );
        }



		/// <summary>
		/// Gets the path field of the specified photo.
		/// </summary>
		/// <param name="photo">A photo that may be local.</param>
		/// <returns>The file path or null.</returns>
		public string GetFilePath(Photo photo)
		{
			return (string)table.SelectScalar(
                PhotoIdColumnName,
				photo.PhotoId,
                PathColumnName
                );
		}



		/// <summary>
		/// Updates the file path of a photo in the table.
		/// </summary>
		public void UpdateFilePath(Guid photoId, string fileName)
		{
			table.UpdateSingleRow(PhotoIdColumnName, photoId, PathColumnName, fileName);
		}



        /// <summary>
        /// Gets the hash code of the source file of the specified photo.
        /// </summary>
        /// <returns>
        /// The computed hash code, or HashCode.Empty if the photo is not
        /// locally shared (therefore the hash code is not pre-computed).
        /// </returns>
        public HashCode GetPhotoHashCode(Photo photo, out DateTime lastWriteTime)
        {
            // When there is no row, the time is set to DateTime.MinValue and the hash to
            // HashCode.Empty, so callers can tell the photo is not locally shared.
            DataRow row = table.SelectSingleRow(PhotoIdColumnName, photo.PhotoId);
            HashCode hashCode;
            if (row != null)
            {
                lastWriteTime = row.GetDateTime(LastWriteTimeColumnName);
                byte[] buffer = row.GetBinary(HashColumnName);
                if (buffer == null)
                {
                    hashCode = HashCode.Empty;
                }
                else
                {
                    hashCode = ByteArrayToHash(buffer);
                }
            }
            else
            {
                lastWriteTime = DateTime.MinValue;
                hashCode = HashCode.Empty;
            }

            return hashCode;
        }



        /// <summary>
        /// Returns -1 when the photo has no row, since no stored FormatId is expected to be
        /// negative; otherwise the stored Int16 is widened to int.
        /// </summary>
        public int GetPhotoImageFormat( Photo photo )
        {
            object v = table.SelectScalar(
                PhotoIdColumnName,
                photo.PhotoId,
                FormatIdColumnName
                );
            
            if (v == null)
            {
                return -1;
            }
            else
            {
                return (short) v;
            }
        }



		/// <summary>
		/// Updates the file path and the pre-computed hash code of a photo
		/// in the table.
		/// </summary>
		/// <param name="photoId">The id of the photo to update.</param>
		/// <param name="filePath">
        /// The new photo source file path.
        /// </param>
		/// <param name="hashCode">The new hash code.</param>
		public void UpdatePhotoSource(
            Guid photoId,
            string filePath,
            HashCode hashCode)
		{
			// This changes path and hash only; LastWriteTime and FormatId keep their stored
			// values.
			table.Update(
                PhotoIdColumnName,
                photoId,
                new UpdateCallback(UpdatePhotoSourceCallback),
                new object[] { filePath, hashCode }
                );
		}



		/// <summary>
		/// Updates the hash code field of a row in the table.
		/// </summary>
		public void UpdatePhotoHashCode(
            Guid photoId,
            HashCode hashCode,
            DateTime lastWriteTime)
		{
			table.Update(
                PhotoIdColumnName,
                photoId,
                new UpdateCallback(UpdatePhotoHashCodeCallback),
                new object[] { hashCode, lastWriteTime }
                );
		}



		/// <summary>
		/// Adds a photo to the table.
		/// </summary>
		public void AddPhoto( EditablePhotoInfo photoInfo )
		{
			// A null hash value is stored as a zero-length array, which ByteArrayToHash turns back
			// into HashCode.Empty.
			table.Insert(
                photoInfo.PhotoId,
                photoInfo.UsedFilePath,
                HashToByteArray( photoInfo.UsedHash ),
                photoInfo.LastWriteTime,
                (short) photoInfo.UsedImageFormat.FormatId
                );
		}



		/// <summary>
		/// Adds a photo to the table.
		/// </summary>
		public void AddPhoto(
			Guid photoId,
			string filePath,
			HashCode hashCode,
			DateTime lastWriteTime,
            ImageFormat format)
		{
			table.Insert(
				photoId,
				filePath,
				HashToByteArray(hashCode),
				lastWriteTime,
                (short) format.FormatId);
		}



		/// <summary>
		/// Removes a photo from the table.
		/// </summary>
		public void RemovePhoto( Guid photoId )
		{
			table.Delete(PhotoIdColumnName, photoId);
		}



        /// <summary>
        /// Fails at the first editable row whose photo the current session no longer knows; an
        /// empty table counts as consistent.
        /// </summary>
        public bool CheckConsistency()
        {
            Session session = Context.Current.Session;
            foreach (DataRow dataRow in this.table.SelectAll())
            {
                Guid photoId = dataRow.GetGuid(PhotoIdColumnName);
                if (session.GetPhoto(photoId) == null)
                {
                    return false;
                }
            }

            return true;
        }



		// Callback functions.

		private void UpdatePhotoSourceCallback(DataRow row, object state )
		{
			// The state layout must match what UpdatePhotoSource builds: path at index 0, hash at
			// index 1.
			Debug.Assert(state is object[]);
            Debug.Assert(((object[])state).Length == 2);

			object[] list = (object[]) state;
            string filePath = (string) list[0];
            HashCode hashCode = (HashCode) list[1];

            Debug.Assert(filePath != null);
            Debug.Assert(filePath.Length > 0);
            Debug.Assert(hashCode != HashCode.Empty);

            row[PathColumnName] = filePath;
			row[HashColumnName] = HashToByteArray( hashCode );
		}
        

        
        private void UpdatePhotoHashCodeCallback( DataRow row, object state )
		{
			Debug.Assert(state is object[]);
            Debug.Assert(((object[])state).Length == 2);

			// The state layout must match what UpdatePhotoHashCode builds: hash at index 0, write
			// time at index 1.
			object[] list = (object[]) state;
            HashCode hashCode = (HashCode) list[0];
            DateTime lastWriteTime = (DateTime) list[1];

			row[HashColumnName] = HashToByteArray( hashCode );
            row[LastWriteTimeColumnName] = lastWriteTime;
		}



		private bool GetFilePhotoSelectCallback(DataRow row, object state)
		{
			object[] list = (object[])state;
			string fileName = (string)list[1];

			// File names compare case-insensitively with the invariant culture, so "A.JPG" and
			// "a.jpg" match whatever the user's locale.
			return (
                string.Compare(
					fileName,
		            row.GetString(table.Columns[PathColumnName]),
                    true,
                    CultureInfo.InvariantCulture
                    ) == 0
				);
		}



        // We cannot fit an SelectTopOneCallback because the photos in the same
		// submission are next to each other (they are adjacent) even when
		// mouthfuls are different. The photo name though are not adjacent. It
		// would be incorrect to have the callback give a response of False or
		// None is the found photo does not have the right file name.
        //
        // Since this is a linear search, the algorithm is optimal and relies
		// on the fact that the joined list is ordered by submissions.
		private bool GetFilePhotoKeyCallback(
			object key,
			object state,
			out bool continueLeft,
			out bool continueRight
			)
		{
			object[] list = (object[]) state;
            Submission submission = (Submission) list[0];

            // A negative compare steers the search left, a positive one right, and zero marks a
            // key inside the wanted submission.
            int cmp = GuidUtility.Compare(submission.SubmissionId, (Guid) key);
			continueLeft = cmp < 0;
			continueRight = cmp > 0;
			return cmp == 0;
		}



		private bool GetHashPhotoSelectCallback( DataRow row, object state )
		{
			object[] list = (object[])state;
			Submission submission = (Submission) list[1];
            DataColumn submissionColumn = (DataColumn) list[2];

            return GuidUtility.Equals(
                submission.SubmissionId,
                row.GetGuid(submissionColumn)
                );
		}



        // We cannot fit an SelectTopOneCallback because the photos in the same
        // submission are not adjacent. The photo hashes though are adjacent and
        // sorted. It would be incorrect to have the callback give a response of
        // False or None is the found photo does not have the right file name.
        //
        // Since this is a linear search, the algorithm is pessimal.
        private bool GetHashPhotoKeyCallback( 
            object key,
            object state,
            out bool continueLeft,
            out bool continueRight
            )
        {
            object[] list = (object[]) state;
            HashCode hashCode = (HashCode) list[0];

            Debug.Assert(key is byte[]);
            byte[] mouthful = (byte[]) key;

            // The search key is the hash bytes; the same left/right steering as the submission
            // search applies.
            int cmp = BinaryUtility.Compare(hashCode.Value, mouthful);
            continueLeft = cmp < 0;
            continueRight = cmp > 0;
            return cmp == 0;
        }



        /// <summary>
        /// This function ALSO works with empty array.
        /// </summary>
        private byte[] HashToByteArray(HashCode hashCode)
        {
            // A hash with no value is stored as the shared zero-length array, so the column never
            // receives null from here.
            byte[] buffer = hashCode.Value;
            if(buffer == null)
            {
                buffer = emptyHash;
            }
            return buffer;
        }



        private HashCode ByteArrayToHash(byte[] hash)
        {
            // A zero-length stored array is read back as HashCode.Empty, matching HashToByteArray.
            if (hash.Length == 0)
            {
                return HashCode.Empty;
            }
            else
            {
                return new HashCode(hash);
            }
        }



		private DataTable table;
        private DataTable photoTable;
        private IDataTable joinTable;

        private const string EditablePhotosTableNameFormat =
            "EditablePhotos-{0:N}";
        private const string PhotoIdColumnName = "PhotoId";
        private const string PathColumnName = "Path";
        private const string HashColumnName = "Hash";
        private const string LastWriteTimeColumnName = "LastWriteTime";
        private const string FormatIdColumnName = "FormatId";

        private static readonly byte[] emptyHash = new byte[0];
	}
}
