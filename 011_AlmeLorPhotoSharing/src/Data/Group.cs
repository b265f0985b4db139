/*
 * Group is a named set of trusted identities with a fixed id. Membership queries are passed to
 * GroupHelper, and Modify and Delete go through group controllers. GetGrantedSubmissions reads the
 * current session's access-rights table and contact list.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using Gardatra;
	using Gardatra.Collections;
	using Data.Collections;
	using Data.Controllers;
	using Data.Helpers;

	public class Group : ITrustedEntity {

		private Guid					groupId;
		private string					name;

		internal Group(Guid groupId, string name) {
			this.groupId = groupId;
			this.name = name;
		}

		public Guid GroupId {
			get { return groupId; }
		}

		public string Name {
			get { return name; }
		}
		
		string ITrustedEntity.DisplayName {
			get { return Name; }
		}

		/// <summary>
		/// Merges the submissions granted to this group directly with those granted to Everyone,
		/// skipping ones already present. Context.Current must therefore have a session.
		/// </summary>
		public EditableSubmissionCollection GetGrantedSubmissions() {
			EditableSubmissionCollection submissions = Context.Current.Session.UserStorage.AccessRightsTable.GetGrantedSubmissions(this);
			foreach (EditableSubmission submission in Context.Current.Session.ContactList.Everyone.GetGrantedSubmissions()) {
				if (!submissions.Contains(submission)) {
					submissions.Add(submission);
				}
			}
			return submissions;
		}

		public ModifyGroupController Modify() {
			return new ModifyGroupController(this);
		}

		public void Delete() {
			DeleteGroupController controller = new DeleteGroupController(this);
			controller.Delete();
		}

		public override string ToString() {
			return this.Name;
		}

		Guid IIded.Id {
			get { return GroupId; }
		}

		/// <summary>
		/// Matches only when both id and name agree, so a changed name is reported as different.
		/// </summary>
		internal bool IsSame(GroupInfo groupInfo) {
			return (groupInfo.GroupId == groupId && groupInfo.Name == name);
		}

		/// <summary>
		/// Only the name is copied; the group id never changes after construction.
		/// </summary>
		internal void Update(GroupInfo groupInfo) {
			name = groupInfo.Name;
		}

		public bool Contains(ITrustedIdentity identity) {
			return GroupHelper.Contains(this, identity);
		}

		public int GetMemberCount() {
			return GroupHelper.GetMemberCount(this);
		}

		public TrustedIdentityCollection GetMembers() {
			return GroupHelper.GetMembers(this);
		}
	}
}
