/*
 * Lists two ISO settings: Manual (0) and Auto (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2IsoSettingEx
    {
        Manual = 0,
        Auto = 1
    };
}
