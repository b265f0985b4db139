namespace AlmeLor.PhotoSharing.Data {

	/// <summary>
	/// Method that handles events of quota change.
	/// </summary>
	public delegate void QuotaEventHandler(object sender, QuotaEventArgs e);
}
