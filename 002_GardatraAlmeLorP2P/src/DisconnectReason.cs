namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// <para>
	/// Indicates the reason for closing a connection.
	/// </para>
	/// </summary>
	public enum DisconnectReason : short
	{
		/// <summary>
		/// The peer accepted to keep in touch.
		/// </summary>
		NoFirewall,
		/// <summary>
		/// The remote peer isn't trusted by the local peer.
		/// </summary>
		NotTrusted,
		/// <summary>
		/// The peer cencels the connection.
		/// <para>This might happen, when local peer has opened multiple connections. E.g. from remote
		/// connection to observe the download progress.</para>
		/// </summary>
		Close,
		/// <summary>
		/// Either two connection arrived within a short period and the other
		/// connection isn't wanted, or a direct connection is not wanted at all.
		/// </summary>
		Useless,
		/// <summary>
		/// A connection for this remote endpoint already exists.
		/// </summary>
		OtherConnection,
		/// <summary>
		/// The peer is not in the maintenance list.
		/// </summary>
		Maintenance,
		/// <summary>
		/// Names under which callers send and test the reasons above.
		/// </summary>
		AuthenticationError = NotTrusted,
		Normal = Close,
		GoodBye = Close,
		DuplicateName = OtherConnection,
		MaintenanceMode = Maintenance,
	}
}
