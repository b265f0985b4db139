namespace AlmeLor.Client.Helpers
{
	/// <summary>
	/// Images shown in view headers.
	/// </summary>
	internal enum HeaderImage
	{
		/// <summary>
		/// One image per header kind; the list differs from ViewMode.
		/// </summary>
		Contact,
		IncomingInvitation,
		PendingInvitation,
		Event,
		Submission,
		MyPhotos,
		Month,
		Year,
		HomePage,
		DownloadsPage,
		NetworkActivity,
		NoSession,
		Photo,
	}
}
