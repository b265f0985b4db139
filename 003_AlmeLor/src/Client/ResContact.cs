namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of two values, Description 0 and FullName 1.
    /// </summary>
    internal enum ResContact
    {
        Description,
        FullName
    }
}
