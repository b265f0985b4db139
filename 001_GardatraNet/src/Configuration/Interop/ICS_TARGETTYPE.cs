namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// Specifies the type of the pszTargetNameOrAddress member of the ICS_TARGETUNION union.
	/// </summary>
	internal enum ICS_TARGETTYPE
	{
		/// <summary>
		/// The pszTargetNameOrAddress member of the <see cref="ICS_TARGETUNION"/> struct contains an name.
		/// </summary>
		ICSTT_NAME		= 0,
		/// <summary>
		/// The pszTargetNameOrAddress member of the <see cref="ICS_TARGETUNION"/> struct contains an ip address.
		/// </summary>
		ICSTT_IPADDRESS	= 1
	}
}
