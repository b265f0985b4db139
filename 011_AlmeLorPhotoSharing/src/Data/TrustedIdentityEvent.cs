namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Method that handles events of availability of a trusted entity.
	/// </summary>
	public delegate void TrustedIdentityEventHandler(object sender, TrustedIdentityEventArgs e);
}
