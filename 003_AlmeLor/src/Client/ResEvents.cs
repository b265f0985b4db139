namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of eighteen values numbered 0 to 17 in declared order; inserting a
    /// member shifts the numbers of every later one.
    /// </summary>
    internal enum ResEvents
    {
        EventTitle,
        ShortSubmission,
        LongSubmission,
        ShortEvent,
        LongEvent,
        PhotosCount,
        PhotosDownloadCount,
        PhotoDisplayName,
        PhotoDetails,
        Everyone,
        Nobody,
        BeginDate,
        EndDate,
        UserSubmissionTooltip,
        SubmissionTooltip,
        EventTooltip,
        SourceAccessGranted,
        SourceAccessDenied
    }
}
