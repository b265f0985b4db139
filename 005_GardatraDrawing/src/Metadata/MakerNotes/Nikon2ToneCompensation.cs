/*
 * Lists tone compensation settings 0 to 4; Normal is last.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2ToneCompensation
    {
        Auto = 0,
        Cs = 1,
        Low = 2,
        High = 3,
        Normal = 4
    }
}
