namespace Gardatra.Drawing.Jpeg
{
	/// <summary>
	/// Tags of the Exif segment of a JPEG file, by the numbers they are stored under.
	/// </summary>
	public enum JpegIfdPropertyTag
	{
		TagMakerNote = 0x927C
	}
}
