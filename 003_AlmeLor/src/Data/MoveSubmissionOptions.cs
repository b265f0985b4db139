using System;

namespace AlmeLor.Data
{
	/// <summary>
	/// Changes applied when a submission is moved.
	/// </summary>
	[Flags]
	public enum MoveSubmissionOptions
	{
		/// <summary>
		/// Bit flags; Rename | ChangeDate is 3 and applies both changes.
		/// </summary>
		None = 0,
		Rename = 1,
		ChangeDate = 2,
	}
}
