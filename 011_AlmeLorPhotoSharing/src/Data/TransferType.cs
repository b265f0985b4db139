namespace AlmeLor.PhotoSharing.Data {
	/// <summary>
	/// Determines whether to load thumbnails or display copies.
	/// </summary>
	public enum TransferType {
		/// <summary>
		/// Thumbnail transfer.
		/// </summary>
		Thumbnails,

		/// <summary>
		/// Display image transfer.
		/// </summary>
		Display,

		/// <summary>
		/// Source image transfer.
		/// </summary>
		Source,

		// Names the client uses for the members above.
		Thumbnail = Thumbnails,
		ResizedPhoto = Display,
		Original = Source,
		Download = Source
	} // public enum TransferType
} // AlmeLor.PhotoSharing.Data
