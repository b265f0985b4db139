/*
 * Lists two white balance settings: Auto (0) and WhitePreset (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon2WhiteBalance
	{
		Auto = 0,
		WhitePreset = 1
	}
}
