namespace Gardatra.Configuration
{
	/// <summary>
	/// Defines the power operations that merely cause transitions between Working state and System Sleep states.
	///  Any device operations that were started before this operation was initiated can continue to finish.
	///  The system can then enter system sleep states such as standby or hibernation at any convenient time.
	/// </summary>
	public enum PowerSuspendReason : int
	{
		/// <summary>
		/// Indicates that the system was switching to standby state.
		/// </summary>
		Standby		= 0x00000000,
		/// <summary>
		/// Indicates that the system was switching to suspend state.
		/// </summary>
		Suspend		= 0x00000001,
		/// <summary>
		/// Indicates that the system was running low on battery power.
		/// </summary>
		Critical	= 0x00000002,
		/// <summary>
		/// Indicates that the system was entering a sleep state automatically.
		/// </summary>
		Automatic	= 0x00000003
	}
}
