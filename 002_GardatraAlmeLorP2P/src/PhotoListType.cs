namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Different photo list types that may be requested.
	/// </summary>
	public enum PhotoListType
	{
		/// <summary>
		/// Request all photos.
		/// </summary>
		All,
		/// <summary>
		/// Request only the photos whose names are in the list.
		/// </summary>
		Inclusion,
		/// <summary>
		/// Request only the photos whose names are NOT in the list.
		/// </summary>
		Exclusion,
		EntireSubmission = All,
		Include = Inclusion,
		SpecificPhotos = Inclusion,
		Exclude = Exclusion
	}
}
