/*
 * EveryoneEntity is a trusted entity that stands for everyone in a contact list. Its Id is the
 * contact list id, its display name is a localized message, and its granted submissions come from
 * AccessRightsHelper.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using Gardatra;
	using Gardatra.Collections;

	public class EveryoneEntity : ITrustedEntity {

		private Guid					contactListId;

		internal EveryoneEntity(Guid contactListId) {
			this.contactListId = contactListId;
		}

		public string DisplayName {
			get { return Messages.Message[ResEveryoneEntity.DisplayName]; }
		}

		public Guid Id {
			get { return contactListId; }
		}

		public EditableSubmissionCollection GetGrantedSubmissions() {
			return Helpers.AccessRightsHelper.GetGrantedSubmissions(this);
		}
	}
}
