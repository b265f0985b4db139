namespace AlmeLor.PhotoSharing.Data {

	/// <summary>
	/// Method that handles events of availability of multiple submissions.
	/// </summary>
	public delegate void MultipleSubmissionsEventHandler(object sender, MultipleSubmissionsEventArgs e);
}
