namespace Gardatra.Drawing
{
    /// <summary>
    /// Image Utility Error
    /// </summary>
    internal enum ResImageUtilityError : int
    {
        /// <summary>
        /// Members take implicit values 0, 1 and 2, so inserting or reordering shifts them.
        /// </summary>
        UnknownContentAlignment,
        JpegNotFound,
        UnknownTransformation
    }
}
