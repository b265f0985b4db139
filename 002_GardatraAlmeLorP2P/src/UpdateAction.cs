namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Actions for the WAServant to perform on its parent in UpdatePeerStatus requests.
	/// </summary>
	public enum UpdateAction : byte
	{
		/// <summary>
		/// Remove any parents.
		/// </summary>
		Remove,
		/// <summary>
		/// Add a list of parents, replacing any existing parents.
		/// </summary>
		Add,
		/// <summary>
		/// The block transfer was cancelled.
		/// </summary>
		Cancel
	}
}
