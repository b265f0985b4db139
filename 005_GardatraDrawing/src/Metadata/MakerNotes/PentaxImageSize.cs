/*
 * Names a single image size value, Full, as 1.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxImageSize
    {
        Full = 0x1
    }
}
