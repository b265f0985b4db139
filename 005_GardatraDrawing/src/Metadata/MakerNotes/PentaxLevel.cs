/*
 * Grades a setting on five steps, from Low 0 to High 4.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxLevel
    {
        Low = 0x0,
        MediumLow = 0x1,
        Normal = 0x2,
        MediumHigh = 0x3,
        High = 0x4
    }
}
