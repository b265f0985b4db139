namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, Remove, equal to 0.
    /// </summary>
    internal enum ResBadPixels
    {
        Remove
    }
}
