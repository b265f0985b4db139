namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of two values, Title 0 and NameShownFor 1.
    /// </summary>
    internal enum ResContactName
    {
        Title,
        NameShownFor
    }
}
