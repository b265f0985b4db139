/*
 * Lists image adjustments 0 to 3, with Auto as 0.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2ImageAdjustment
    {
        Auto = 0,
        Normal = 1,
        Contrast = 2,
        BW = 3
    }
}
