/*
 * Lists quality settings 0 to 4, from Good to Raw.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxQuality
    {
        Good = 0,
        Better = 1,
        Best = 2,
        Tiff = 3,
        Raw = 4
    }
}
