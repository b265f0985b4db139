namespace Gardatra.Net
{
	/// <summary>
	/// Defines where the MailContact info comes from.
	/// </summary>
	public enum MailContactType
	{
		/// <summary>
		/// The contact is loaded from the MSN Messenger.
		/// </summary>
		MsnMessenger,

		/// <summary>
		/// The contact is loaded from Microsoft Outlook.
		/// </summary>
		Outlook,

		/// <summary>
		/// The contact is loaded from Microsoft Outlook Express.
		/// </summary>
		OutlookExpress
	}
}
