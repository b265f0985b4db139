namespace AlmeLor.PhotoSharing.Data {

	/// <summary>
	/// Method that handles events of submission availability.
	/// </summary>
	public delegate void SubmissionAvailableEventHandler(object sender, SubmissionAvailableEventArgs e);
}
