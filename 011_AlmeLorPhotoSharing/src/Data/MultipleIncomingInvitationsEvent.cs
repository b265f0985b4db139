namespace AlmeLor.PhotoSharing.Data {

	/// <summary>
	/// Method that handles multiple incoming invitation events.
	/// </summary>
	public delegate void MultipleIncomingInvitationsEventHandler(object sender, MultipleIncomingInvitationsEventArgs e);
}
