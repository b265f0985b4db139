/*
 * Static entry points that pass access-right changes and queries for editable submissions to the
 * current session's AccessRightsTable, reached through the UserStorage property of the Helper
 * base. The private constructor keeps the class from being instantiated.
 */
using AlmeLor.PhotoSharing.Data.DataAccess;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
    /// <summary>
    /// Represents a helper class to manage access rights
    /// </summary>
    internal class AccessRightsHelper : Helper
    {
        private AccessRightsHelper()
        {
        }

        public static void GrantEntity(EditableSubmission submission, ITrustedEntity entity)
        {
            UserStorage.AccessRightsTable.GrantEntity(submission, entity);
        }

        public static void DenyEntity(EditableSubmission submission, ITrustedEntity entity)
        {
            UserStorage.AccessRightsTable.DenyEntity(submission, entity);
        }

        public static void RemoveEntity(ITrustedEntity entity)
        {
            UserStorage.AccessRightsTable.RemoveEntity(entity);
            UserStorage.AccessRightsTable.GetGrantedSubmissions(entity);
        }

        public static void RemoveSubmission(EditableSubmission submission)
        {
            UserStorage.AccessRightsTable.RemoveSubmission(submission.SubmissionId);
        }

        /// <summary>
        /// Replaces rather than merges: all existing rights of the submission are removed first,
        /// then one grant is added per entity, so an empty collection leaves the submission with no
        /// grants.
        /// </summary>
        public static void UpdateAccessRights(EditableSubmission submission, TrustedEntityCollection entities)
        {
            RemoveSubmission(submission);

            foreach (ITrustedEntity entity in entities)
            {
                GrantEntity(submission, entity);
            }
        }

        /// <summary>
        /// Clears any rights already stored for the new submission before the table moves the old
        /// submission's rights over to it.
        /// </summary>
        public static void ChangeSubmission(EditableSubmission oldSubmission, EditableSubmission newSubmission)
        {
            RemoveSubmission(newSubmission);
            UserStorage.AccessRightsTable.ChangeSubmission(oldSubmission, newSubmission);
        }

        public static bool IsIdentityGranted(EditableSubmission submission, ITrustedIdentity contact)
        {
            // Loads the whole access-rights set for the submission and then asks it about a single
            // identity.
            AccessRights accessRights = UserStorage.AccessRightsTable.GetSubmissionAccessRights(submission);
            return accessRights.IsIdentityGranted(contact);
        }

        public static AccessRights GetSubmissionAccessRights(EditableSubmission submission)
        {
            return UserStorage.AccessRightsTable.GetSubmissionAccessRights(submission);
        }

        public static EditableSubmissionCollection GetGrantedSubmissions(ITrustedEntity entity)
        {
            return UserStorage.AccessRightsTable.GetGrantedSubmissions(entity);
        }
    }
}
