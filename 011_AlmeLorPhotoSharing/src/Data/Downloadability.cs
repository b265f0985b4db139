namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Describes the restrictions concerning the download of photos.
	/// </summary>
	internal enum Downloadability
	{
		/// <summary>No restriction to download the original photo from this peer.</summary>
		Unrestricted,
		
		/// <summary>Restricted download, the peer should be sent an email.</summary>
		Restricted,
		
		/// <summary>No download permitted at the time.</summary>
		Forbidden,

		// Names some callers use for the members above.
		DownloadGranted = Unrestricted,
		Allowed = Unrestricted,
	}
}
