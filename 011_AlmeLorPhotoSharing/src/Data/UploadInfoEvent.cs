namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Method that handles upload information events.
	/// </summary>
	public delegate void UploadInfoEventHandler(object sender, UploadInfoEventArgs e);
}
