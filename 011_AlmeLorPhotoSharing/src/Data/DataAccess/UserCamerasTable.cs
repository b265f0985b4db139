/*
 * Keeps user–camera pairs in a per-account table with two indexed Guid columns, one row per
 * pairing. Lookups go through either index: by user to list cameras, and by camera to list owners.
 * A single pair is found by searching one index with a key callback and filtering the other column
 * with a row callback. Both callback pairs receive the same Guid array, with the user at index 0
 * and the camera at index 1.
 */
using System;
using System.Globalization;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
    /// <summary>
    /// A table keeping cameras for users
    /// </summary>
    public sealed class UserCamerasTable
    {
        private const string UserCamerasTableNameFormat = "UserCameras-{0:N}";
        private const string UserColumnName = "User";
        private const string CameraColumnName = "Camera";

        private DataTable table;

        private UserCamerasTable(DataTable table)
        {
            this.table = table;
        }

        public static UserCamerasTable Load(Database database, AccountInfo accountInfo)
        {
            return database.Tables.Contains(GetTableName(accountInfo)) ?
                Open(database, accountInfo) : Create(database, accountInfo);
        }

        private static UserCamerasTable Create(Database database, AccountInfo accountInfo)
        {
            DataTable table = database.CreateTable(GetTableName(accountInfo), new DataColumn[] {
                new DataColumn(UserColumnName, DataType.Guid, IndexType.Normal),
                new DataColumn(CameraColumnName, DataType.Guid, IndexType.Normal)
            });
            return new UserCamerasTable(table);
        }

        private static UserCamerasTable Open(Database database, AccountInfo accountInfo)
        {
            DataTable table = database.Tables[GetTableName(accountInfo)];
            return new UserCamerasTable(table);
        }

        internal static string GetTableName(AccountInfo accountInfo)
        {
            return String.Format(CultureInfo.InvariantCulture, UserCamerasTableNameFormat, accountInfo.UserId);
        }

        public static void Delete(Database database, AccountInfo accountInfo)
        {
            database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
        }

        public void Add(Guid user, Guid camera)
        {
            // Neither column is unique, so the same pair added twice is stored as two rows.
            table.Insert(user, camera);
        }

        /// <summary>
        /// Returns true at the first row the select yields and stops without reading further
        /// matches; with no match the loop never runs and false is returned.
        /// </summary>
        public bool Contains(Guid user, Guid camera)
        {
            // Camera column is indexed
            foreach (DataRow row in table.Select(CameraColumnName, new SelectKeyCallback(GetCameraCallback), new SelectCallback(GetUserCameraCallback), new Guid[] {user, camera}))
                return true;
            return false;
        }

        /// <summary>
        /// Steers the search on the camera index: it continues left when the stored key compares
        /// above the wanted camera and right when below, and reports a match only on equality.
        /// </summary>
        private bool GetCameraCallback(object key, object state, out bool continueLeft, out bool continueRight)
        {
            Guid camera = ((Guid[]) state)[1];
            int res = GuidUtility.Compare((Guid) key, camera);
            continueLeft = (res > 0);
            continueRight = (res < 0);
            return (res == 0);
        }

        /// <summary>
        /// Second stage of Contains: keeps a camera-index match only if its user equals array[0].
        /// </summary>
        private bool GetUserCameraCallback(DataRow row, object state)
        {
            return GuidUtility.Equals(row.GetGuid(UserColumnName), ((Guid[]) state)[0]);
        }

        public GuidCollection GetUserCameras(Guid user)
        {
            GuidCollection cameras = new GuidCollection();

            foreach (DataRow row in table.Select(UserColumnName, user))
            {
                cameras.Add(row.GetGuid(CameraColumnName));
            }

            return cameras;
        }

        public GuidCollection GetCameraOwners(Guid camera)
        {
            GuidCollection owners = new GuidCollection();

            foreach (DataRow row in table.Select(CameraColumnName, camera))
            {
                owners.Add(row.GetGuid(UserColumnName));
            }

            return owners;
        }

        public void Remove(Guid user, Guid camera)
        {
            // Same two-stage search as Contains, but on the user index: KeyCallback finds the
            // user's rows and SelectCallback keeps those whose camera matches array[1].
            table.Delete(UserColumnName, new SelectKeyCallback(KeyCallback), new SelectCallback(SelectCallback), new Guid[] {user, camera});
        }

        private bool SelectCallback(DataRow row, object state)
        {
            Guid[] array = (Guid[]) state;
            Guid camera = array[1];
            return GuidUtility.Equals(row.GetGuid(CameraColumnName), camera);
        }

        private bool KeyCallback(object key, object state, out bool continueLeft, out bool continueRight)
        {
            Guid[] array = (Guid[]) state;
            Guid user = array[0];
            // Operands are in the opposite order to GetCameraCallback, so the direction tests are
            // flipped as well; both continue left when the stored key is greater than the target.
            int res = GuidUtility.Compare(user, (Guid) key);
            continueLeft = (res < 0);
            continueRight = (res > 0);
            return (res == 0);
        }

        public void RemoveCamera(Camera camera)
        {
            // Deletes by the camera column alone, so rows for this camera are removed for every
            // user.
            table.Delete(CameraColumnName, camera.CameraId);
        }

        public void RemoveUser(Guid userId)
        {
            table.Delete(UserColumnName, userId);
        }

        internal DataTable Table
        {
            get {
                return table;
            }
        }

        /// <summary>
        /// Checks only the user column against the session's authors; camera ids are not checked.
        /// Returns false at the first unknown user and true for an empty table.
        /// </summary>
        public bool CheckConsistency()
        {
            ContactList contactList = Context.Current.Session.ContactList;

            foreach (DataRow row in table.SelectAll())
            {
                Guid userId = row.GetGuid(UserColumnName);

                if (contactList.Authors[userId] == null)
                    return false;
            }

            return true;
        }
    }
}
