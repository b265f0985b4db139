namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Method that handles instant messages.
	/// </summary>
	public delegate void InstantMessageEventHandler(object sender, InstantMessageEventArgs e);
} // AlmeLor.PhotoSharing.Data
