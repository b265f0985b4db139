/*
 * Lists color modes numbered consecutively from 0 to 4, with NaturalColor first.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum MinoltaColorMode
    {
        NaturalColor = 0,
        BlackAndWhite = 1,
        VividColor = 2,
        Solarization = 3,
        AdobeRGB = 4,
    }
}
