namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of thirty-one values numbered 0 to 30 in declared order. Related
    /// members sit together, such as the network entries from NetworkActivity at 19 and the
    /// download and upload groups after it; inserting a member anywhere shifts the numbers of all
    /// members that follow.
    /// </summary>
    internal enum ResHome
    {
        NoAccount,
        CreateAccount,
        CreateAccountTooltip,
        Disconnected,
        Connect,
        ConnectTooltip,
        Alerts,
        News,
        NoPhotoShared,
        SharePhotos,
        SharePhotosTooltip,
        NewPhotos,
        AskAuthorization,
        Reply,
        NewSubmission,
        StatisticsSharing,
        StatisticsAccess,
        StatisticsEvents,
        StatisticsNoEvent,
        NetworkActivity,
        NetworkSpeed,
        NetworkInactive,
        NetworkWaiting,
        Download,
        DownloadDetails,
        DownloadDetailsSource,
        DownloadDetailsThumbnails,
        Upload,
        UploadDetails,
        UploadDetailsSource,
        UploadDetailsThumbnails
    }
}
