/*
 * Lists two color modes: Color (0) and BW (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2ColorMode
    {
        Color = 0,
        BW = 1
    }
}
