namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of nine values numbered 0 to 8, so reordering changes their
    /// numbers.
    /// </summary>
    internal enum ResPictureView
    {
        RemoveAllMessage,
        RemoveOneMessage,
        SubmissionDescription,
        EventDescription,
        PhotoTitle,
        Downloading,
        HiddenPhoto,
        NotConnected,
        CopyToClipboard
    }
}
