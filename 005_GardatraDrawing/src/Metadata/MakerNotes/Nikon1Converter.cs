/*
 * Names two Converter values: None (0) and FishEye (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1Converter
	{
		None = 0,
		FishEye = 1
	}
}
