using System;

namespace AlmeLor.Diagnostics
{
	/// <summary>
	/// How log reports are sent.
	/// </summary>
	[Flags]
	public enum LogReportFlags
	{
		None = 0,

		/// <summary>
		/// NeverSend equals None (0); test the send mode with flags &amp; SendMask.
		/// </summary>
		NeverSend = 0x00,
		AskBeforeSending = 0x01,
		AlwaysSend = 0x02,
		SendMask = 0x0F,

		/// <summary>
		/// Upper four bits hold options independent of the send mode, e.g. AskBeforeSending |
		/// ShowDialog is 0x11.
		/// </summary>
		ShowDialog = 0x10,
		DoNotFinalizeOnCancel = 0x20,
		Log = 0x40,
		Force = 0x80,
		OptionsMask = 0xF0,
	}
}
