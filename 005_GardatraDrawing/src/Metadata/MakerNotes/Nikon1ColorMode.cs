/*
 * Lists two color modes, with Color as 1; 0 has no name.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1ColorMode
	{
		Color = 1,
		BlackAndWhite = 2
	}
}
