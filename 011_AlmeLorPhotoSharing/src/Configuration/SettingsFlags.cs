using System;

namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Flags describing service settings.
	/// </summary>
	[Flags]
	public enum SettingsFlags
	{
		/// <summary>No flag.</summary>
		None=0x0,

		/// <summary>The DNS cache is automatically invalidated after various operations, some users have reported this may improve the resolution performance in some cases.</summary>
		AutoFlushDnsCache=0x1,
    
		/// <summary>Check inconsistent events (and fix them) when navigating to a day.</summary>
		CheckIncompleteEvents=0x2,
	}
}
