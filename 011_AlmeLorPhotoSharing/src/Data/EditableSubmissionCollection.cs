/*
 * EditableSubmissionCollection is a SubmissionCollection meant for EditableSubmission items. Its
 * typed Add and Remove overloads forward to the base storage, and its Guid indexer casts what the
 * base returns.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;

	public class EditableSubmissionCollection : SubmissionCollection {
		
		internal EditableSubmissionCollection(){
		}

		/// <summary>
		/// Copies element by element, so later changes to either collection do not affect the
		/// other.
		/// </summary>
		internal EditableSubmissionCollection(EditableSubmissionCollection collection) {
			foreach (EditableSubmission submission in collection) {
				base.Add(submission);
			}
		}

		internal virtual void Add(EditableSubmission submission) {
			base.Add(submission);
		}

		internal virtual void Remove(EditableSubmission submission) {
			base.Remove(submission);
		}

		internal override void Add(Submission submission) {
			base.Add(submission);
		}

		internal override void Remove(Submission submission) {
			base.Remove(submission);
		}

		public virtual new EditableSubmission this[Guid id] {
			get {
				// The cast requires the stored item to be an EditableSubmission; a null result
				// from the base passes through as null.
				return (EditableSubmission) base[id];
			}
		}
	}
}
