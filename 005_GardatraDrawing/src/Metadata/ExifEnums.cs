/*
 * Named thresholding, white balance and sRGB rendering intent settings, each member pinned to an
 * explicit integer code.
 */
namespace Gardatra.Drawing.Metadata
{
	public enum ExifThreshHolding
	{
		/// <summary>
		/// Numbering starts at 1, so this enum's default value of zero matches no named member.
		/// </summary>
		None			= 1,
		Ordered			= 2,
		Randomized		= 3
	}

	public enum ExifWhiteBalance
	{
		Auto			= 0,
		Manual			= 1
	}

	public enum ExifsRgbRenderingIntent
	{
		Perceptual				= 0,
		RelativeColorimetric	= 1,
		Saturation				= 2,
		AbsoluteColorimetric	= 3
	}
}
