namespace AlmeLor.Configuration
{
	/// <summary>
	/// Well known folders and files used by the application.
	/// </summary>
	public enum SpecialPath
	{
		/// <summary>
		/// The cache entries come in pairs, a plain file and a Binary form.
		/// </summary>
		LocalApplicationSettings,
		LocalApplicationSettingsFile,
		UserApplicationSettings,
		UniqueNameCache,
		BinaryUniqueNameCache,
		StateCache,
		BinaryStateCache,
		DownloadsFile,
		SourceDownloadFolder,
		UserStorageFolder,
		InstallFolder,
	}
}
