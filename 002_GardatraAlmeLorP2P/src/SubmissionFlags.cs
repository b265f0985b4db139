using System;

namespace Gardatra.AlmeLor
{
	/// <summary>
	/// Access rights of a submission, carried by the submission messages and the service.
	/// </summary>
	[Flags]
	public enum SubmissionFlags
	{
		/// <summary>
		/// Only the author may fetch the source files of the submission's photos; the others
		/// get thumbnails and displays only.
		/// </summary>
		NoSourceAccess = 0x0001,
		/// <summary>
		/// Names under which callers set and test <see cref="NoSourceAccess"/>.
		/// </summary>
		RestrictSourceAccess = NoSourceAccess,
		SourceRestricted = NoSourceAccess,
		PrivateSource = NoSourceAccess,
		NoSourceTransfer = NoSourceAccess,
		SourceDestination = NoSourceAccess,
		Private = NoSourceAccess,
		Restricted = NoSourceAccess,
		Locked = NoSourceAccess,
		/// <summary>
		/// The submission's files are encrypted and are not shared with peers.
		/// </summary>
		Encrypted = 0x0002
	}
}
