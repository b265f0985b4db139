/*
 * Lists auxiliary lens settings 0 to 2, with Off as 0.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2AuxiliaryLens
    {
        Off = 0x0,
        Fisheye2 = 0x1,
        WideAdapter = 0x2
    }
}
