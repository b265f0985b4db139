namespace AlmeLor.Uninstaller
{
	/// <summary>
	/// Message keys used by the install configuration file.
	/// </summary>
	internal enum ResInstallXml
	{
		/// <summary>
		/// Member names pair with the "ResInstallXml." prefix added in GetResource.
		/// </summary>
		ApplicationTitle = 0,
		HelpTitle = 1,
		UninstallTitle = 2,
	}
}
