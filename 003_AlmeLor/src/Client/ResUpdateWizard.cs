namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of thirteen values numbered 0 to 12 in declared order, so
    /// reordering changes their numbers.
    /// </summary>
    internal enum ResUpdateWizard
    {
        Title,
        UpdateNowTitle,
        UpdateNowDescription,
        UpdateNowUpdate,
        UpdateNowRemindMeLater,
        DownloadTitle,
        DownloadDescription,
        DownloadAction,
        InstallTitle,
        InstallDescription,
        InstallAction,
        EndErrorTitle,
        EndErrorDescription
    }
}
