namespace AlmeLor.PhotoSharing.Data {
	using AlmeLor.PhotoSharing.Data.Collections;

	using Gardatra.Collections;

	/// <summary>
	/// Defines the common interface for anything that can be trusted.
	/// </summary>
	public interface ITrustedIdentity : ITrustedEntity, IIded {
		/// <summary>
		/// Gets the collection of all groups that this identity belongs to.
		/// </summary>
		/// <returns>A <code>GroupCollection</code> instance.</returns>
		GroupCollection GetGroups();
	} // public interface ITrustedIdentity
} // AlmeLor.PhotoSharing.Data
