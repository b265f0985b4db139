/*
 * Numbers raw processing steps 1 to 7; the default value 0 matches no name.
 */
namespace Gardatra.Drawing.Raw
{
    public enum RawImageOperation
    {
        FileLoading = 1,
        ColorCalibration = 2,
        Interpolation = 3,
        ColorTransform = 4,
        Flipping = 5,
        Histogram = 6,
        GammaCorrection = 7
    }
}
