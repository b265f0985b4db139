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
		NotGiven = 0
	}
}
