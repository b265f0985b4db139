namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of six values numbered 0 to 5.
    /// </summary>
    internal enum ResDownloads
    {
        Description,
        SizeNotApplicable,
        StateWaiting,
        StateLoading,
        StateCompleted,
        ClearCompletedMessage
    }
}
