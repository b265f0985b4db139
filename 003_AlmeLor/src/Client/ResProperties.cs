namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, NotAvailable, equal to 0.
    /// </summary>
    internal enum ResProperties
    {
        NotAvailable
    }
}
