namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Supported AlmeLor P2P protocol versions.
	/// </summary>
	public enum ProtocolVersion
	{
		/// <summary>
		/// Not Available
		/// </summary>
		NotAvailable,
		/// <summary>
		/// Initial AlmeLor P2P protocol implementation.
		/// </summary>
		Version1,
		/// <summary>
		/// Fixed chunk boost calculation error.
		/// Added RefuseReason to refuse invitation messages.
		/// Ignore empty submission lists on version1 clients.
		/// </summary>
		Version2,
		/// <summary>
		/// RemoveSubmission has RemoveReason.
		/// </summary>
		Version3,
		/// <summary>
		/// No version known yet: the version a connection has before one is agreed.
		/// </summary>
		Unknown = NotAvailable,
		Invalid = NotAvailable,
		P2PDefault = NotAvailable,
		/// <summary>
		/// The version this client speaks (client release 3.7.0 speaks Version3).
		/// </summary>
		V3_7_0 = Version3,
		Current = Version3
	}
}
