namespace AlmeLor.PhotoSharing.Data {

	/// <summary>
	/// Method that handles events of availability of multiple trusted entities.
	/// </summary>
	public delegate void MultipleTrustedIdentitiesEventHandler(object sender, MultipleTrustedIdentitiesEventArgs e);
}
