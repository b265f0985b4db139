/*
 * Lists white balance settings 0 to 5, with Auto first and Manual last.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxWhiteBalance
    {
        Auto = 0x0,
        Daylight = 0x1,
        Shade = 0x2,
        Fluorescent = 0x3,
        Tungsten = 0x4,
        Manual = 0x5
    }
}
