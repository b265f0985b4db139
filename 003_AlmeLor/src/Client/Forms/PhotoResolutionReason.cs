using System.Windows.Forms;
using Gardatra.Drawing;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Summary description for SelectPhotoForm.
	/// </summary>
	public enum PhotoResolutionReason
	{
		/// <summary>
		/// Why a photo resolution is being chosen: for an email or for the clipboard.
		/// </summary>
		Email,
		Clipboard
	}
}
