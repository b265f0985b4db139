/*
 * Declares only the handler delegate for events that carry a NewPhotoEventArgs.
 */
using System.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Threading;

using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls
{
	#region Delegates

	public delegate void NewPhotoEventHandler(object sender, NewPhotoEventArgs e);

	#endregion
}
