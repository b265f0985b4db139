namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of three values numbered 0 to 2.
    /// </summary>
    internal enum ResSearchEvent
    {
        NoWordMessage,
        NotConnected,
        NoResult
    }
}
