/*
 * Lists two sharpness settings: Auto (0) and High (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2Sharpness
    {
        Auto = 0,
        High = 1
    }
}
