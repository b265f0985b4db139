namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Method that handles events of changes in session state.
	/// </summary>
	public delegate void SessionStateEventHandler(object sender, SessionStateEventArgs e);
}
