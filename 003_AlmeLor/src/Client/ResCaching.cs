namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, QuotaExceeded, equal to 0.
    /// </summary>
    internal enum ResCaching
    {
        QuotaExceeded
    }
}
