/*
 * Lists image adjustments 0 to 4, with Normal as 0.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1ImageAdjustment
	{
		Normal = 0,
		BrightnessHigh = 1,
		BrightnessLow = 2,
		ContrastHigh = 3,
		ContrastLow = 4
	}
}
