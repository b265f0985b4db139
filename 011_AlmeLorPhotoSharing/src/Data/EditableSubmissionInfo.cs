/*
 * EditableSubmissionInfo extends SubmissionInfo with a source-file availability flag and a
 * local-sharing flag. Both are false until the internal setters assign them.
 */
namespace AlmeLor.PhotoSharing.Data {
	using Gardatra;

	public class EditableSubmissionInfo : SubmissionInfo {
		private bool						sourceFilesAvailable;
		private bool						isLocallyShared;
		
		public EditableSubmissionInfo() {
		}

		public bool SourceFilesAvailable {
			get { return sourceFilesAvailable; }
		}

		public bool IsLocallyShared {
			get { return isLocallyShared; }
		}

		internal void SetSourceFilesAvailable(bool value) {
			sourceFilesAvailable = value;
		}

		internal void SetIsLocallyShared(bool value) {
			isLocallyShared = value;
		}
	}
}
