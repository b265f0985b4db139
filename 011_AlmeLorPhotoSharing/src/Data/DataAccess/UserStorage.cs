/*
 * Groups fifteen per-account tables of one user and loads them together from a single Database and
 * AccountInfo. Construction opens or creates each table; after that the instance only hands out
 * the loaded tables. CheckConsistency asks each table in turn, and DeleteStorage drops all of them
 * inside one database transaction.
 */
using Gardatra.Data;
using Gardatra.Data.LightweightDatabase;
using Gardatra.IO;
using Gardatra.AlmeLor;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
    /// <summary>
    /// Represents a user storage accessor
    /// </summary>
    internal sealed class UserStorage
    {
        private ContactsTable contactsTable;
        private PendingInvitationsTable pendingInvitationsTable;
        private MailInvitationsTable mailInvitationsTable;
        private IncomingInvitationsTable incomingInvitationsTable;
        private GroupsTable groupsTable;
        private MembershipTable membershipTable;
        private EventsTable eventsTable;
        private SubmissionsTable submissionsTable;
        private PhotosTable photosTable;
        private EditablePhotosTable editablePhotosTable;
        private SourceRequestsTable sourceRequestsTable;
        private AccessRightsTable accessRightsTable;
        private DisplayNamesTable displayNamesTable;
        private CamerasTable camerasTable;
        private UserCamerasTable userCamerasTable;

        /// <summary>
        /// Each Load opens the account's table or creates it. PhotosTable is loaded before
        /// EditablePhotosTable because the latter receives it as an argument.
        /// </summary>
        internal UserStorage(Database database, AccountInfo accountInfo)
        {
            contactsTable = ContactsTable.Load(database, accountInfo);
            pendingInvitationsTable = PendingInvitationsTable.Load(database, accountInfo);
            mailInvitationsTable = MailInvitationsTable.Load(database, accountInfo);
            incomingInvitationsTable = IncomingInvitationsTable.Load(database, accountInfo);
            groupsTable = GroupsTable.Load(database, accountInfo);
            membershipTable = MembershipTable.Load(database, accountInfo);
            eventsTable = EventsTable.Load(database, accountInfo);
            submissionsTable = SubmissionsTable.Load(database, accountInfo);
            photosTable = PhotosTable.Load(database, accountInfo);
            editablePhotosTable = EditablePhotosTable.Load(database, accountInfo, photosTable);
            sourceRequestsTable = SourceRequestsTable.Load(database, accountInfo);
            accessRightsTable = AccessRightsTable.Load(database, accountInfo);
            displayNamesTable = DisplayNamesTable.Load(database, accountInfo);
            camerasTable = CamerasTable.Load(database, accountInfo);
            userCamerasTable = UserCamerasTable.Load(database, accountInfo);
        }

        public ContactsTable ContactsTable
        {
            get
            {
                return contactsTable;
            }
        }

        public PendingInvitationsTable PendingInvitationsTable
        {
            get
            {
                return pendingInvitationsTable;
            }
        }

        public MailInvitationsTable MailInvitationsTable
        {
            get
            {
                return mailInvitationsTable;
            }
        }

        public IncomingInvitationsTable IncomingInvitationsTable
        {
            get
            {
                return incomingInvitationsTable;
            }
        }

        public GroupsTable GroupsTable
        {
            get
            {
                return groupsTable;
            }
        }

        public MembershipTable MembershipTable
        {
            get
            {
                return membershipTable;
            }
        }

        public EventsTable EventsTable
        {
            get
            {
                return eventsTable;
            }
        }

        public SubmissionsTable SubmissionsTable
        {
            get
            {
                return submissionsTable;
            }
        }

        public PhotosTable PhotosTable
        {
            get
            {
                return photosTable;
            }
        }

        public EditablePhotosTable EditablePhotosTable
        {
            get
            {
                return editablePhotosTable;
            }
        }

        public SourceRequestsTable SourceRequestsTable
        {
            get
            {
                return sourceRequestsTable;
            }
        }

        public AccessRightsTable AccessRightsTable
        {
            get
            {
                return accessRightsTable;
            }
        }

        public DisplayNamesTable DisplayNamesTable
        {
            get
            {
                return displayNamesTable;
            }
        }

        public CamerasTable CamerasTable
        {
            get
            {
                return camerasTable;
            }
        }

        public UserCamerasTable UserCamerasTable
        {
            get
            {
                return userCamerasTable;
            }
        }

        public bool CheckConsistency()
        {
            // && short-circuits at the first table that reports false, so later tables are not
            // checked; the result is true only when all fifteen pass.
            return AccessRightsTable.CheckConsistency() &&
            CamerasTable.CheckConsistency() &&
            ContactsTable.CheckConsistency() &&
            DisplayNamesTable.CheckConsistency() &&
            EditablePhotosTable.CheckConsistency() &&
            EventsTable.CheckConsistency() &&
            GroupsTable.CheckConsistency() &&
            IncomingInvitationsTable.CheckConsistency() &&
            MailInvitationsTable.CheckConsistency() &&
            MembershipTable.CheckConsistency() &&
            PendingInvitationsTable.CheckConsistency() &&
            PhotosTable.CheckConsistency() &&
            SourceRequestsTable.CheckConsistency() &&
            SubmissionsTable.CheckConsistency() &&
            UserCamerasTable.CheckConsistency();
        }

        /// <summary>
        /// Static, so storage can be removed without loading it. The table list mirrors the
        /// constructor, so a table added there needs a matching Delete here.
        /// </summary>
        public static void DeleteStorage(Database database, AccountInfo accountInfo)
        {
            // Any exception rolls back the drops made so far and is rethrown, so either all
            // fifteen tables are dropped or none.
            database.BeginTransaction();
            try {
                ContactsTable.Delete(database, accountInfo);
                PendingInvitationsTable.Delete(database, accountInfo);
                MailInvitationsTable.Delete(database, accountInfo);
                IncomingInvitationsTable.Delete(database, accountInfo);
                GroupsTable.Delete(database, accountInfo);
                MembershipTable.Delete(database, accountInfo);
                EventsTable.Delete(database, accountInfo);
                SubmissionsTable.Delete(database, accountInfo);
                PhotosTable.Delete(database, accountInfo);
                EditablePhotosTable.Delete(database, accountInfo);
                SourceRequestsTable.Delete(database, accountInfo);
                AccessRightsTable.Delete(database, accountInfo);
                DisplayNamesTable.Delete(database, accountInfo);
                CamerasTable.Delete(database, accountInfo);
                UserCamerasTable.Delete(database, accountInfo);
                database.CommitTransaction();
            } catch {
                database.RollbackTransaction();
                throw;
            }
        }
    }
}
