namespace Gardatra.Drawing
{
    /// <summary>
    /// Format type
    /// </summary>
    public enum ImageFormatType : int
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// GDI+
        /// </summary>
        GdiPlus,

        /// <summary>
        /// DigitalNegative
        /// </summary>
        DigitalNegative
    }
}
