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
		Version3
	}
}
