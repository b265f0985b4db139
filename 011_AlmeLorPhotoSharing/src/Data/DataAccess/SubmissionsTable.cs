/*
 * Stores one row per submission in a per-account lightweight-database table and turns those rows
 * back into Submission or EditableSubmission objects. Load opens the table named from the
 * account's user id, or creates it with a fixed column list. AddSubmission writes a full row, and
 * the Update methods change one or two columns of the row found by submission id. GetSubmissions
 * resolves each row's event and author against the collections it is given. In the same call it
 * deletes rows that no longer resolve, together with their photos and access rights.
 */
using System;
using System.Globalization;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;
using Gardatra.AlmeLor;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
    /// <summary>
    /// Table keeping a list of user's submissions
    /// </summary>
    internal sealed class SubmissionsTable
    {
        /// <summary>
        /// {0:N} formats the user Guid as 32 hex digits without hyphens, so each account gets its
        /// own table name.
        /// </summary>
        private const string SubmissionsTableNameFormat = "Submissions-{0:N}";

        /// <summary>
        /// Used only when the table is created; afterwards the id column name is read back from the
        /// table itself.
        /// </summary>
        private const string DefaultSubmissionIdColumnName = "SubmissionId";
        internal const string EventColumnName = "Event";
        internal const string AuthorColumnName = "Author";
        internal const string VisibilityColumnName = "Visibility";
        internal const string LastChangeColumnName = "LastChange";
        internal const string AccessRightsChangeColumnName = "RightsChange";
        internal const string LastAccessColumnName = "LastAccess";
        internal const string LocalCreationDateColumnName = "CreationDate";
        internal const string LoadedColumnName = "Loaded";
        internal const string ConflictHintColumnName = "ConflictHint";
        internal const string SizeOnDiskColumnName = "SizeOnDisk";
        internal const string LastWriteTimeColumnName = "LastWriteTime";
        internal const string FlagsColumnName = "Flags";
        internal const string SourcesAvailableColumnName= "SourcesAvailable";
        
        private DataTable table;
        /// <summary>
        /// Name of the first column, taken from the loaded table rather than from the constant, so
        /// every lookup by id uses whatever name the stored table has.
        /// </summary>
        internal string SubmissionIdColumnName;

        private SubmissionsTable(DataTable table)
        {
            this.table = table;
            // Takes the id column to be at index 0, which Create ensures by listing it first.
            SubmissionIdColumnName = table.Columns[0].Name;
        }

        private static SubmissionsTable Create(Database database, AccountInfo accountInfo)
        {
            // This column order is the value order AddSubmission passes to Insert, so adding or
            // moving a column means changing both. The id column is the only unique index; event,
            // author, last change and last access get normal indexes.
            DataTable table = database.CreateTable(GetTableName(accountInfo), new DataColumn[] {
                new DataColumn(DefaultSubmissionIdColumnName, DataType.Guid, IndexType.Unique),
                new DataColumn(EventColumnName, DataType.Guid, IndexType.Normal),
                new DataColumn(AuthorColumnName, DataType.Guid, IndexType.Normal),
                new DataColumn(VisibilityColumnName, DataType.Boolean),
                new DataColumn(LastChangeColumnName, DataType.DateTime, IndexType.Normal),
                new DataColumn(AccessRightsChangeColumnName, DataType.DateTime),
                new DataColumn(LastAccessColumnName, DataType.DateTime, IndexType.Normal),
                new DataColumn(LocalCreationDateColumnName, DataType.DateTime),
                new DataColumn(LoadedColumnName, DataType.Boolean),
                new DataColumn(ConflictHintColumnName, DataType.Int16),
                new DataColumn(SizeOnDiskColumnName, DataType.Int32),
                new DataColumn(LastWriteTimeColumnName, DataType.DateTime),
                new DataColumn(FlagsColumnName, DataType.Int32),
                new DataColumn(SourcesAvailableColumnName, DataType.Boolean)
            });

            return new SubmissionsTable(table);
        }

        private static SubmissionsTable Open(Database database, AccountInfo accountInfo)
        {
            DataTable table = database.Tables[GetTableName(accountInfo)];
            return new SubmissionsTable(table);
        }

        public static SubmissionsTable Load(Database database, AccountInfo accountInfo)
        {
            // Returns the existing table when one with this account's name exists, otherwise a
            // newly created empty one, so callers need not know whether the storage is new.
            return database.Tables.Contains(GetTableName(accountInfo)) ?
                Open(database, accountInfo) : Create(database, accountInfo);
        }

        private static string GetTableName(AccountInfo accountInfo)
        {
            return String.Format(CultureInfo.InvariantCulture, SubmissionsTableNameFormat, accountInfo.UserId);
        }

        public static void Delete(Database database, AccountInfo accountInfo)
        {
            // Finds the table by the same derived name and drops it with all its rows.
            database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
        }

        public void AddSubmission(Submission submission)
        {
            DateTime lastAccessRightsChange = submission.LastAccessRightsChange;
            // Only editable submissions carry the source-files flag; every other submission is
            // stored with false.
            bool sourcesAvailable = (submission is EditableSubmission) ?
                ((EditableSubmission) submission).SourceFilesAvailable : false;

            // Values follow Create's column order. Loaded is true only when the bits under
            // LoadStateMask equal Loaded, so every other load state is stored as false.
            // ConflictHint is narrowed to Int16 to fit its column; in an unchecked context a hint
            // of 40000 would be stored as -25536.
            table.Insert(
                submission.SubmissionId,
                submission.Event.EventId,
                submission.Author.Id,
                submission.Visible,
                submission.LastChange,
                lastAccessRightsChange,
                submission.LastAccess,
                submission.LocalCreationDate,
                (submission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded,
                (short) submission.ConflictHint,
                submission.SizeOnDisk,
                submission.LastWriteTime,
                (int) submission.Flags,
                sourcesAvailable);
        }

        /// <summary>
        /// Builds submission objects from every row. Rows whose event or author is no longer in the
        /// given collections are skipped and their photos, access rights and own rows are deleted.
        /// </summary>
        public SubmissionCollection GetSubmissions(EventCollection events, AuthorCollection authors, UserStorage storage)
        {
            SubmissionCollection submissions = new SubmissionCollection();
            EditablePhotosTable editablePhotos = storage.EditablePhotosTable;
            // Created lazily, so the cleanup block runs only when at least one row failed to
            // resolve.
            GuidCollection invalidIds = null;

            foreach (DataRow row in table.SelectAll())
            {
                Guid submissionId = row.GetGuid(SubmissionIdColumnName);
                Guid eventId = row.GetGuid(EventColumnName);
                Guid authorId = row.GetGuid(AuthorColumnName);
                bool visible = row.GetBoolean(VisibilityColumnName);
                DateTime lastChange = row.GetDateTime(LastChangeColumnName);
                DateTime lastAccessRightChange = row.GetDateTime(AccessRightsChangeColumnName);
                DateTime lastAccess = row.GetDateTime(LastAccessColumnName);
                DateTime localCreationDate = row.GetDateTime(LocalCreationDateColumnName);
                bool loaded = row.GetBoolean(LoadedColumnName);
                // Stored as Int16 and widened back to int, the reverse of the cast in
                // AddSubmission.
                int conflictHint = row.GetInt16(ConflictHintColumnName);
                int sizeOnDisk = row.GetInt32(SizeOnDiskColumnName);
                DateTime lastWriteTime = row.GetDateTime(LastWriteTimeColumnName);
                SubmissionFlags flags = (SubmissionFlags) row.GetInt32(FlagsColumnName);
                bool sourcesAvailable = row.GetBoolean(SourcesAvailableColumnName);

                // The null check below treats an id missing from either collection as an orphaned
                // row.
                Event ev = events[eventId];
                IAuthor author = authors[authorId];

                if (ev == null || author == null) {
                    if (invalidIds == null) {
                        invalidIds = new GuidCollection();
                    }
                    // Ids are only collected here; rows are deleted after the loop has finished
                    // reading SelectAll.
                    invalidIds.Add(submissionId);
                    continue;
                }

                Submission submission;

                // Submissions by the current user become editable and also get their local-sharing
                // state from EditablePhotosTable; the stored sources-available value is used only
                // in this branch.
                if (author.IsCurrentUser) {
                    bool localShared = editablePhotos.IsLocallyShared(submissionId);
                    submission = new EditableSubmission(submissionId, ev, author, visible, lastChange,
                        lastAccessRightChange, lastAccess, localCreationDate, loaded, conflictHint, sizeOnDisk,
                        lastWriteTime, flags, sourcesAvailable, localShared);
                } else {
                    submission = new Submission(submissionId, ev, author, visible, lastChange, lastAccessRightChange,
                        lastAccess, localCreationDate, loaded, conflictHint, sizeOnDisk, lastWriteTime, flags);
                }

                submissions.Add(submission);
            }

            // All removals share one Transaction on the shared DataStorage; Complete is reached
            // only if every removal before it returns without throwing.
            if (invalidIds != null && invalidIds.Count > 0) {
                // Cleanup

                using (Transaction transaction = new Transaction(Context.Current.DataStorage)) {
                    PhotosTable photos = storage.PhotosTable;
                    AccessRightsTable accessRights = storage.AccessRightsTable;
                    // Source photos come from the shared DataStorage, not from this account's
                    // UserStorage.
                    SourcePhotosTable sourcePhotos = Context.Current.DataStorage.SourcePhotosTable;

                    foreach (Guid submissionId in invalidIds) {
                        // Photo ids are read before the submission row is deleted, and each photo
                        // is removed from all three photo tables.
                        GuidCollection photoIds = photos.GetSubmissionPhotoIds(submissionId);

                        foreach (Guid photoId in photoIds) {
                            photos.RemovePhoto(photoId);
                            editablePhotos.RemovePhoto(photoId);
                            sourcePhotos.RemovePhoto(photoId);
                        }
                        accessRights.RemoveSubmission(submissionId);
                        // The id column has a unique index, so at most one row matches.
                        table.Delete(SubmissionIdColumnName, submissionId);
                    }

                    transaction.Complete();
                }
            }

            // Holds only the rows that resolved; rows removed in the cleanup are not in it.
            return submissions;
        }

        public void RemoveSubmission(Submission submission)
        {
            table.Delete(SubmissionIdColumnName, submission.SubmissionId);
        }

        public void UpdateSourcesAvailable(Submission submission, bool available)
        {
            // Each single-column update below rewrites one column of the row whose id matches the
            // submission's id.
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, SourcesAvailableColumnName, available);
        }

        public void UpdateLastChange(Submission submission, DateTime lastChange)
        {
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, LastChangeColumnName, lastChange);
        }

        public void UpdateLastAccessRightsChange(Submission submission, DateTime lastAccessRightChange)
        {
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, AccessRightsChangeColumnName, lastAccessRightChange);
        }

        public void UpdateFlags(Submission submission, SubmissionFlags flags)
        {
            // Stored as the Int32 value of the flags, matching the cast that GetSubmissions reads
            // back.
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, FlagsColumnName, (int) flags);
        }

        public void ChangeSubmissionEvent(Submission submission, Guid eventId)
        {
            // Changes only the event reference; id, author and the other columns keep their
            // values.
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, EventColumnName, eventId);
        }

        public void UpdateConflictHint(Submission submission, int conflictHint)
        {
            // Narrowed to Int16 as in AddSubmission, so values outside -32768..32767 do not keep
            // their value.
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, ConflictHintColumnName, (short) conflictHint);
        }

        public void UpdateLastAccess(Submission submission, DateTime lastAccess)
        {
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, LastAccessColumnName, lastAccess);
        }

        public void UpdateSubmissionVisible(Submission submission, bool value)
        {
            table.UpdateSingleRow(SubmissionIdColumnName, submission.SubmissionId, VisibilityColumnName, value);
        }

        public void UpdateSubmissionLoaded(Submission submission, bool loaded, DateTime localCreationDate)
        {
            // Loaded state and creation date are written in one row update through the callback
            // below, with both values packed into an object array as state.
            table.Update(SubmissionIdColumnName, submission.SubmissionId, new UpdateCallback(UpdateSubmissionLoaded),
                new object[] {loaded, localCreationDate});
        }

        /// <summary>
        /// This overload is chosen for the UpdateCallback delegate by its signature; array
        /// positions must match the order in which the public method packs them.
        /// </summary>
        private void UpdateSubmissionLoaded(DataRow row, object state)
        {
            object[] array = (object[]) state;
            bool loaded = (bool) array[0];
            DateTime localCreationDate = (DateTime) array[1];
            
            row[LoadedColumnName] = loaded;
            row[LocalCreationDateColumnName] = localCreationDate;
        }

        public void UpdateSizeOnDisk(Guid submissionId, int sizeOnDisk, DateTime lastWriteTime)
        {
            // Takes a raw id rather than a Submission; size and write time change together in one
            // callback update.
            table.Update(SubmissionIdColumnName, submissionId, new UpdateCallback(UpdateSizeOnDiskCallback),
                new object[] {sizeOnDisk, lastWriteTime});
        }

        private void UpdateSizeOnDiskCallback(DataRow row, object state)
        {
            object[] array = (object[]) state;
            int sizeOnDisk = (int) array[0];
            DateTime lastWriteTime = (DateTime) array[1];

            row[SizeOnDiskColumnName] = sizeOnDisk;
            row[LastWriteTimeColumnName] = lastWriteTime;
        }

        /// <summary>
        /// Counts rows through the author index; an author with no rows gives a summary of 0 total
        /// and 0 visible.
        /// </summary>
        public VisibilitySummary GetAuthorSubmissionSummary(IAuthor author)
        {
            int total = 0;
            int visible = 0;
            DataColumn visibleColumn = table.Columns[VisibilityColumnName];

            foreach (DataRow row in table.Select(table.Columns[AuthorColumnName], author.Id))
            {
                if (row.GetBoolean(visibleColumn)) {
                    visible++;
                }
                total++;
            }

            return new VisibilitySummary(total, visible);
        }

        /// <summary>
        /// Unlike GetSubmissions, which removes orphaned rows, this only reports them: it returns
        /// false at the first row whose event or author is missing from the current session, and
        /// true for an empty table.
        /// </summary>
        public bool CheckConsistency()
        {
            Session session = Context.Current.Session;

            foreach (DataRow row in table.SelectAll())
            {
                Guid eventId = row.GetGuid(EventColumnName);
                Guid authorId = row.GetGuid(AuthorColumnName);

                if (session.Events[eventId] == null)
                    return false;

                if (session.ContactList.Authors[authorId] == null)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Gets underlying database table
        /// </summary>
        internal DataTable Table
        {
            get {
                return table;
            }
        }
    }
}
