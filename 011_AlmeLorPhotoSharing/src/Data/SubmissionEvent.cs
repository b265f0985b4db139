namespace AlmeLor.PhotoSharing.Data {

	/// <summary>
	/// Method that handles events of submission change.
	/// </summary>
	public delegate void SubmissionEventHandler(object sender, SubmissionEventArgs e);
}
