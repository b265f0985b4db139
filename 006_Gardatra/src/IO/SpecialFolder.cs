namespace Gardatra.IO
{
	/// <summary>
	/// Enumerates the Microsoft Windows special folders that can
	///  be used by the application.
	/// </summary>
	/// <seealso cref="Gardatra.IO.Directory.GetSpecialFolder()"/>
	public enum SpecialFolder : int
	{
		/// <summary>
		/// The virtual folder that represents the Microsoft Windows desktop, the root of the namespace.
		/// </summary>
		DesktopNamespace                 = 0x00000000,
		/// <summary>
		/// The virtual folder that represents the Internet.
		/// </summary>
		InternetNamespace                = 0x00000001,
		/// <summary>
		/// The file system directory that contains the user's program groups (which are also file system directories).
		/// </summary>
		ProgramsGroup                    = 0x00000002,
		/// <summary>
		/// The file system directory that contains the Control Panel programs.
		/// </summary>
		ControlPanel                     = 0x00000003,
		/// <summary>
		/// The virtual folder that contains installed printers.
		/// </summary>
		PrintersNamespace                = 0x00000004,
		/// <summary>
		/// The file system directory that serves as a common repository for
		///  document files. A typical path is C:\Documents and Settings\username\My Documents.
		/// </summary>
		PersonalDocuments                = 0x00000005,
		/// <summary>
		/// The file system directory that serves as a common repository for Favorites items.
		/// </summary>
		Favorites                        = 0x00000006,
		/// <summary>
		/// The file system directory that contains the programs and folders that
		///  automatically start when the user logs on.
		/// </summary>
		StartupGroup                     = 0x00000007,
		/// <summary>
		/// The file system directory that contains the user's most recently used documents.
		/// </summary>
		RecentDocuments                  = 0x00000008,
		/// <summary>
		/// The file system directory that contains Send To menu items.
		/// </summary>
		SendToItems                      = 0x00000009,
		/// <summary>
		/// The virtual folder that represents the Recycle Bin, which appears on the desktop.
		/// </summary>
		RecycleBin                       = 0x0000000A,
		/// <summary>
		/// The file system directory that contains Start menu items.
		/// </summary>
		StartMenu                       = 0x0000000B,
		/// <summary>
		/// Identical to CSIDL_PERSONAL.
		/// </summary>
		PersonalDocumentsNamespace       = 0x0000000C,
		/// <summary>
		/// Values equal the shell CSIDL numbers and are passed through as they stand; gaps in the
		/// sequence are intentional, so do not renumber to close them.
		/// </summary>
		PersonalMusic                    = 0x0000000D,
		PersonalVideo                    = 0x0000000E,
		DesktopFolder                    = 0x00000010,
		ComputerNamespace                = 0x00000011,
		NetworkNeighborhoodNamespace     = 0x00000012,
		NetworkPlaces                    = 0x00000013,
		Fonts                            = 0x00000014,
		Templates                        = 0x00000015,
		CommonStartMenu                  = 0x00000016,
		CommonProgramsGroup              = 0x00000017,
		CommonStartupGroup               = 0x00000018,
		CommonDesktopDirectory           = 0x00000019,
		ApplicationData                  = 0x0000001A,

		/// <summary>
		/// Entries from here on keep their numeric identities; inserting a member without an
		/// explicit value would shift nothing, but editing a value changes which folder is
		/// requested.
		/// </summary>
		PrintersNeighborhood             = 0x0000001B,
		LocalApplicationData             = 0x0000001C,
		NonLocalizedStartupGroup         = 0x0000001D,
		CommonNonLocalizedStartupGroup   = 0x0000001E,
		CommonFavorites                  = 0x0000001F,
		InternetCache                    = 0x00000020,
		InternetCookies                  = 0x00000021,
		InternetHistory                  = 0x00000022,
		CommonApplicationData            = 0x00000023,
		WindowsDirectory                 = 0x00000024,
		SystemDirectory                  = 0x00000025,
		ProgramFiles                     = 0x00000026,
		PersonalPictures                 = 0x00000027,


		/// <summary>
		/// The values 0x29 and 0x2A are skipped, so numbering resumes at 0x2B below.
		/// </summary>
		PersonalProfile                  = 0x00000028,


		/// <summary>
		/// 0x2C is skipped as well.
		/// </summary>
		SharedProgramFiles               = 0x0000002B,


		CommonTemplates                  = 0x0000002D,
		CommonDocuments                  = 0x0000002E,
		CommonAdministrationTools        = 0x0000002F,
		AdministrationTools              = 0x00000030,

		/// <summary>
		/// The range 0x31 to 0x34 is skipped; later values are also sparse (0x38 to 0x3A and 0x3C
		/// to 0x3D are absent).
		/// </summary>
		CommonMusic                      = 0x00000035,
		CommonPictures                   = 0x00000036,
		CommonVideo                      = 0x00000037,
		CDBurnArea                       = 0x0000003B,
		Profiles                         = 0x0000003E,
		Personal                         = PersonalDocuments,
		MyPictures                       = PersonalPictures,
		LocalAppData                     = LocalApplicationData,
		Desktop                          = DesktopNamespace,
		MyComputer                       = ComputerNamespace,
		Network                          = NetworkNeighborhoodNamespace,
		Recent                           = RecentDocuments,
		/// <summary>
		/// No folder.
		/// </summary>
		Undefined                        = -1
	}
}
