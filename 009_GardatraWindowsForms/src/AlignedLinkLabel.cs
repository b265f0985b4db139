using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// A link label whose text shows at its TextAlign under Mono too. Mono's LinkLabel moves the
	/// text and link areas, which libgdiplus has already measured at that alignment, by the
	/// alignment once more, so text not aligned top left is clipped away and its links answer
	/// clicks where nothing is drawn. Where there is no Windows, Mono's LinkLabel is told top left
	/// for that placement and keeps the areas as measured; the text is still drawn aligned.
	/// </summary>
	public class AlignedLinkLabel : LinkLabel
	{
		public override ContentAlignment TextAlign
		{
			get { return Win32.IsWindows ? base.TextAlign : ContentAlignment.TopLeft; }
			set { base.TextAlign = value; }
		}
	}
}
