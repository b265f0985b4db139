/*
 * Lists modes 1 to 4, then 0xfffe and 0xffff; 0 has no name.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxWhiteBalanceMode
    {
        AutoDaylight = 0x1,
        AutoShade = 0x2,
        AutoFlash = 0x3,
        AutoTungsten = 0x4,
        PresetFireworks = 0xfffe,
        UserSelected = 0xffff
    }
}
