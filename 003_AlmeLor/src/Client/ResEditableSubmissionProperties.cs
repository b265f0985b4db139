namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of fourteen values numbered 0 to 13 in declared order, so
    /// reordering changes their numbers.
    /// </summary>
    internal enum ResEditableSubmissionProperties
    {
        Searching,
        Loading,
        NoFolder,
        AllSourcesValid,
        NoSourceValid,
        SomeSourcesValid,
        SearchAllPhotos,
        NoSourceFound,
        RepairFailed,
        RepairSuccess,
        SomeSourcesNotFound,
        AllSourcesFound,
        MissingSourceFolder,
        MissingSource
    }
}
