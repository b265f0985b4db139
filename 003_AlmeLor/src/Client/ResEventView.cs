namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of six values, three single-date and three interval forms,
    /// numbered 0 to 5.
    /// </summary>
    internal enum ResEventView
    {
        LongDateSingleFormat,
        MediumDateSingleFormat,
        ShortDateSingleFormat,
        LongDateIntervalFormat,
        MediumDateIntervalFormat,
        ShortDateIntervalFormat
    }
}
