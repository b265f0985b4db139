/*
 * Lists white balance settings numbered 0 to 6, with Auto first.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1WhiteBalance
	{
		Auto = 0,
		Preset = 1,
		DayLight = 2,
		Incandescense = 3,
		Fluorescence = 4,
		Cloudy = 5,
		SpeedLight = 6
	}
}
