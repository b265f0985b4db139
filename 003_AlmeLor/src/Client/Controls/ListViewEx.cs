using System.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Content;
using Gardatra.Util;
using Gardatra.Globalization;
using Gardatra.Threading;
using Gardatra.Authentication;

using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls
{
	#region Delegates

	/// <summary>
	/// Raised with NewPhotoEventArgs when a photo is added to a list view.
	/// </summary>
	public delegate void NewPhotoEventHandler(object sender, NewPhotoEventArgs e);

	#endregion
}
