/*
 * Numbers a three-by-three grid row by row, from 1 at top-left to 9 at bottom-right; 0xffff means
 * none.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxAutoAutofocusPoint
    {
        TopLeft = 0x1,
        TopCenter = 0x2,
        TopRight = 0x3,
        Left = 0x4,
        Center = 0x5,
        Right = 0x6,
        BottonLeft = 0x7,
        BottomCenter = 0x8,
        BottomRight = 0x9,
        None = 0xffff
    }
}
