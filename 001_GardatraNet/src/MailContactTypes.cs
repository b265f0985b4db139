using System;

namespace Gardatra.Net
{
	/// <summary>
	/// Defines where the MailContact info comes from.
	/// </summary>
	[Flags]
	public enum MailContactTypes
	{
		None			= 0,
		MsnMessenger	= 1,
		Outlook			= 2,
		OutlookExpress	= 4,
		/// <summary>
		/// All is the OR of the three sources, 1|2|4; any new source needs its own bit and an
		/// update to this mask.
		/// </summary>
		All				= 0x7,
		/// <summary>
		/// Other names callers use for <see cref="MsnMessenger"/> and <see cref="Outlook"/>.
		/// </summary>
		Msn				= MsnMessenger,
		OutlookContact	= Outlook
	}
}
