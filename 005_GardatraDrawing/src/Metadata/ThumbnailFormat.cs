/*
 * Names thumbnail encodings; RawRgb is 0, so it is the default value.
 */
namespace Gardatra.Drawing.Metadata
{
    public enum ThumbnailFormat
    {
        RawRgb = 0,
        Jpeg = 1
    };
}
