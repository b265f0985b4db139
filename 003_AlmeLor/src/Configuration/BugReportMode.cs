using AlmeLor.Diagnostics;

namespace AlmeLor.Configuration
{
	/// <summary>
	/// The stored "BugReport" setting: how error reports are sent, as the send mode of
	/// <see cref="LogReportFlags"/>.
	/// </summary>
	internal enum BugReportMode
	{
		Never = LogReportFlags.NeverSend,
		Ask = LogReportFlags.AskBeforeSending | LogReportFlags.ShowDialog,
		Always = LogReportFlags.AlwaysSend,
	}
}
