namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Determines the kind of a trusted identity.
	/// </summary>
	public enum IdentityType {
		/// <summary>
		/// The identity is not trusted.
		/// </summary>
		Untrusted = 0,

		/// <summary>
		/// The identity is a user.
		/// </summary>
		User = 1,

		/// <summary>
		/// The identity is a contact.
		/// </summary>
		Contact = 2,

		/// <summary>
		/// The identity is a pending invitation.
		/// </summary>
		PendingInvitation = 3,

		/// <summary>
		/// The identity is an invitation sent by mail.
		/// </summary>
		MailInvitation = 4,

		/// <summary>
		/// The identity is an incoming invitation.
		/// </summary>
		IncomingInvitation = 5,

		// Names the client uses for the members above, and the flags it tests.
		None = Untrusted,
		Registered = Untrusted,
		TrustedContact = User,
		OutgoingTrustRequest = PendingInvitation,
		Admin = MailInvitation,
		IncomingTrustRequest = IncomingInvitation
	} // public enum IdentityType
} // AlmeLor.PhotoSharing.Data
