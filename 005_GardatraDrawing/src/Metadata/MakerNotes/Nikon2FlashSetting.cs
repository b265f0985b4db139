/*
 * Lists two flash settings: Normal (0) and RedEye (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2FlashSetting
    {
        Normal = 0,
        RedEye = 1
    }
}
