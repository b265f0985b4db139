namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of four values numbered 0 to 3.
    /// </summary>
    internal enum ResContactChat
    {
        NotSent,
        OfflineFormat,
        ContactOffline,
        ContactOnline
    }
}
