/*
 * Lists focus modes 0 to 2, with Manual as 2.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2FocusMode
    {
        AfS = 0,
        AfC = 1,
        Manual = 2
    }
}
