namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, NoDetailsAvailable, equal to 0.
    /// </summary>
    internal enum ResPendingInvitation
    {
        NoDetailsAvailable
    }
}
