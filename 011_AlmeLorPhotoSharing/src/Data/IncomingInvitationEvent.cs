namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Method that handles incoming invitation events.
	/// </summary>
	public delegate void IncomingInvitationEventHandler(object sender, IncomingInvitationEventArgs e);
} // AlmeLor.PhotoSharing.Data
