using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Platform subtypes, this enumeration can be queried before the
	///  call to the method <see cref="Gardatra.Configuration.Environment.GetPlatformSubType()">GetPlatformSubType(..)</see>.
	/// </summary>
	public enum PlatformSubType : int
	{
		/// <summary>
		/// Unknown operating system subtype.
		/// </summary>
		Unknown			= 0x00000000,
		/// <summary>
		/// Microsoft Windows operating system.
		/// </summary>
		Workstation		= 0x00000001,		// VER_NT_WORKSTATION
		/// <summary>
		/// Primary domain controller operating system.
		/// </summary>
		DomainController	= 0x00000002,		// VER_NT_DOMAIN_CONTROLLER
		/// <summary>Server operating system.
		/// </summary>
		Server				= 0x00000003		// VER_NT_SERVER

	}
}
