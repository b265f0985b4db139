namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Reasons for refusing invitation or to deny connection.
	/// </summary>
	public enum RefuseReason : short
	{
		/// <summary>
		/// Refuse invitation.
		/// </summary>
		Deny,
		/// <summary>
		/// Cancel invitation request.
		/// </summary>
		Cancel
	}
}
