namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Determines cause of disconnection.
	/// </summary>
	public enum ServerDisconnectReason {
		/// <summary>
		/// For internal use only.
		/// </summary>
		None,

		/// <summary>
		/// Someone else has logged with the same account while we were
		/// connected.
		/// </summary>
		OtherConnection,

		/// <summary>
		/// The server is going in maintenance - to be switched off.
		/// </summary>
		Maintenance,

		/// <summary>
		/// Account with this email address does not exist anymore.
		/// </summary>
		AccountNotFound,

		/// <summary>
		/// This version of PVC is no longer supported.
		/// </summary>
		VersionNoLongerSupported,

		/// <summary>
		/// The user has been banned from the service for breaking the
		/// AlmeLor's terms of use. Usually a sign for breaking the
		/// copyright laws.
		/// </summary>
		UserBanned,

		// Names the client uses for the members above.
		SameAccount = OtherConnection,
		WrongLogon = AccountNotFound,
		UpdateNeeded = VersionNoLongerSupported,
		InternalError = UserBanned + 1
	} // public enum ServerDisconnectReason
} // AlmeLor.PhotoSharing.Data
