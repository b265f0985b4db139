namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of two values, Separator 0 and TooManyItems 1.
    /// </summary>
    internal enum ResList
    {
        Separator,
        TooManyItems
    }
}
