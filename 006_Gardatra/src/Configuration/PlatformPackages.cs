using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Flags to express the Windows platform packages
	///  that are available on a Windows operating system.
	/// </summary>
	/// <remarks>This enumeration is similar to [http://msdn2.microsoft.com/en-us/library/ms724834.aspx RTL_OSVERSIONINFOEX::wSuiteMask].</remarks>
	/// <seealso cref="Gardatra.Configuration.PlatformType"/>
	[Flags]
	public enum PlatformPackages
	{
		/// <summary>
		/// No platform package is available.
		/// </summary>
		None		= 0x00000000,
		/// <summary>
		/// Small Business Server package.
		/// </summary>
		SmallBusiness		= 0x00000001,
		/// <summary>
		/// Enterprise edition of a Windows server operating system.
		/// </summary>
		Enterprise			= 0x00000002,
		/// <summary>
		/// BackOffice components package.
		/// </summary>
		BackOffice			= 0x00000004,
		/// <summary>
		/// Communications server package.
		/// </summary>
		Communications		= 0x00000008,
		/// <summary>
		/// Window operating system has been upgraded with the remote administration mode
		/// enabled (e.g. Windows XP or Windows Vista that support the Remote Desktop Connection (RDP) feature).
		/// </summary>
		Terminal			= 0x00000010,

		/// <summary>
		/// These values follow the Windows suite mask bits, so each must stay a distinct single
		/// bit; renumbering breaks the mapping from the system value.
		/// </summary>
		SmallBusinessRestricted		= 0x00000020,
		EmbeddedNT					= 0x00000040,
		DataCenter					= 0x00000080,
		SingleUseRts				= 0x00000100,
		Personal					= 0x00000200,
		Blade						= 0x00000400,
		EmbeddedRestricted			= 0x00000800,

		/// <summary>
		/// Values are tested as flags, so a combined mask such as Terminal | Personal (0x210) is
		/// valid input.
		/// </summary>
		SecurityAppliance			= 0x00001000
	}
}
