using AlmeLor.PhotoSharing.Data.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Defines the common interface for anything that can be trusted.
	/// </summary>
	public interface ITrustedEntity : IIded {
		/// <summary>
		/// Gets the display name of this trusted entity.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Gets the collection of submissions that were granted to this entity.
		/// </summary>
		/// <returns>A <code>EditableSubmissionCollection</code> instance.</returns>
		EditableSubmissionCollection GetGrantedSubmissions();
	} // public interface ITrustedEntity
} // AlmeLor.PhotoSharing.Data
