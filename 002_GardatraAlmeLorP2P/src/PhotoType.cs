namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Different possible types of photos from the view of the network
	/// </summary>
	public enum PhotoType
	{
		/// <summary>
		/// A thumbnail is a small photo.
		/// </summary>
		Thumbnail,
		/// <summary>
		/// A Display is a thumbnail that is used to display the photo.
		/// </summary>
		Display,
		/// <summary>
		/// A print is a large photo.
		/// </summary>
		Print,
		/// <summary>
		/// The full-size source photo.
		/// </summary>
		Source = Print
	}
}
