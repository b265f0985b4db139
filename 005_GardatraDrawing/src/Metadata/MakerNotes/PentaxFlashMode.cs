/*
 * Modes from AutoFired onward set bit 0x100 and earlier ones don't; OnRedEye 260 is 0x104.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxFlashMode
    {
        AutoNotFired = 0,
        Off = 1,
        AutoRedEyeNotFired = 3,
        AutoFired = 0x100,
        On = 0x102,
        AutoRedEyeFired = 0x103,
        OnRedEye = 260,
        OnSoft = 0x108
    }
}
