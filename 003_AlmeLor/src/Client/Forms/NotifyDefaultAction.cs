using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Summary description for NotifyForm.
	/// </summary>
	public enum NotifyDefaultAction
	{
		/// <summary>
		/// Action applied when a notification closes without the user choosing.
		/// </summary>
		Discard,
		Validate,
		/// <summary>
		/// The notification calls its event when the user clicks it; left alone, it closes without it.
		/// </summary>
		CallEvent
	}
}
