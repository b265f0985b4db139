namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of six values numbered 0 to 5.
    /// </summary>
    internal enum ResNotLoadedPhotoView
    {
        PhotoNotLoaded,
        PhotoLoading,
        PhotoLink,
        EventNotLoaded,
        EventLoading,
        EventLink
    }
}
