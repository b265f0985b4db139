namespace AlmeLor.Client.Helpers
{
	/// <summary>
	/// Kind of content displayed in the main view.
	/// </summary>
	internal enum ViewMode
	{
		/// <summary>
		/// Home is 0, the default view of an unset field.
		/// </summary>
		Home,
		Downloads,
		MailInvitation,
		PendingInvitation,
		IncomingInvitation,
		Contact,
		User,
		Submission,
		OwnerSubmission,
		Event,
		Month,
		Year,
		NetworkActivity,
	}
}
