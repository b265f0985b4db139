/*
 * Lists metering modes 0 to 2, with MultiSegment as 0.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxMeteringMode
    {
        MultiSegment = 0x0,
        CenterWeighted = 0x1,
        Spot = 0x2
    }
}
