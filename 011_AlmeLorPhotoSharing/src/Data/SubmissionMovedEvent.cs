namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Method that handles submission moved events.
	/// </summary>
	public delegate void SubmissionMovedEventHandler(object sender, SubmissionMovedEventArgs e);
}
