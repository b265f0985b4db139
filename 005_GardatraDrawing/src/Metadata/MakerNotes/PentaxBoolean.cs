/*
 * Maps a yes/no flag stored as a number: No is 0, Yes is 1.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxBoolean
    {
        No = 0x0,
        Yes = 0x1
    }
}
