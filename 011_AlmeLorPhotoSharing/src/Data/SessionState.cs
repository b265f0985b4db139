namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Determines the state of our relation with the AlmeLor P2P server.
	/// </summary>
	public enum SessionState {
		/// <summary>
		/// Determines that there is no working session.
		/// </summary>
		NoSession,

		/// <summary>
		/// Determines that we are offline mode.
		/// </summary>
		Offline,

		/// <summary>
		/// We are connecting to the server.
		/// </summary>
		Connecting,

		/// <summary>
		/// Session was successfully established.
		/// </summary>
		Connected,

		// Names the client uses for the members above.
		None = NoSession,
		Undefined = NoSession,
		Unloaded = NoSession,
		SessionNotStarted = NoSession,
		NotLoggedIn = NoSession,
		AppStarted = NoSession,
		Closed = NoSession,
		Open = Offline,
		Disconnected = Offline,
		NotConnected = Offline,
		WorkOffline = Offline,
		Connectiong = Connecting,
		Online = Connected,
		Updating = Connecting
	}
}
