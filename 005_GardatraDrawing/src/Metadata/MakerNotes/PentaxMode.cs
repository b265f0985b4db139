/*
 * Lists camera modes 0 to 2: Auto, NightScene and Manual.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxMode
    {
        Auto = 0x0,
        NightScene = 0x1,
        Manual = 0x2
    }
}
