namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Determines the reason of quota change.
	/// </summary>
	public enum QuotaEventReason {
		/// <summary>
		/// One or more of unfreezable submissions will soon be deleted.
		/// This is only a warning - your data is still currently being kept.
		/// </summary>
		Warning,

		/// <summary>
		/// One or more submissions have been deleted to comply with quota
		/// rule.
		/// </summary>
		Collected,

		/// <summary>
		/// You have exceeded your storage space and cannot upload new
		/// content.
		/// </summary>
		Exceeded,

		// Names the client uses for the members above.
		AccountSpaceLimitWarning = Warning,
		AccountSpaceLimitReached = Exceeded
	}
}
