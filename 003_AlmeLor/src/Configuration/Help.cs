namespace AlmeLor.Configuration
{
	/// <summary>
	/// Anchors inside help topics.
	/// </summary>
	public enum HelpAnchor
	{
		/// <summary>
		/// None is 0, meaning no anchor inside the topic.
		/// </summary>
		None,
		ChoosePhotos,
		EventDate,
		EventName,
		EventAuthorizations,
		PhotoShared,
		SearchContact,
		InviteContact,
		SelectContact,
		AddToGroups,
		SendContacts,
		ContactAdded,
	}

	/// <summary>
	/// Help categories.
	/// </summary>
	public enum HelpCategory
	{
		/// <summary>
		/// Default is 0 so an unset category means the general help.
		/// </summary>
		Default,
		Settings,
	}

	/// <summary>
	/// Help topics.
	/// </summary>
	public enum HelpTopic
	{
		/// <summary>
		/// Default is 0, the general topic; the rest name the help page shown.
		/// </summary>
		Default,
		SharePhotos,
		AddContact,
		BrowsePhotos,
		Settings,
		Account,
		Interface,
		PhotoSharing,
		Connection,
		Cache,
		SendMessage,
	}
}
