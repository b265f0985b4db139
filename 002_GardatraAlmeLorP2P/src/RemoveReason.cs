namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Reasons for submission removal confirmation.
	/// </summary>
	public enum RemoveReason : short
	{
		/// <summary>
		/// Not Given. This value is defined for PNX version1 backwards compatibility.
		/// </summary>
		NotGiven = 0,
		/// <summary>
		/// The peer removed the other from its contacts.
		/// </summary>
		Removed = 1
	}
}
