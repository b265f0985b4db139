namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of fifteen values numbered 0 to 14 in declared order; the five
    /// date and time format members close the list at 10 to 14.
    /// </summary>
    internal enum ResThumbnailsView
    {
        OpenSourceTooltip,
        RequestSourceTooltip,
        SourceQueuedTooltip,
        SourceDownloadingTooltip,
        SourceLockedTooltip,
        PhotoTooltip,
        EventHiddenTooltip,
        BrowsePhotoTooltip,
        RepairSourceTooltip,
        ItemIndexFormat,
        LongDateLongTimeFormat,
        MediumDateLongTimeFormat,
        MediumDateMediumTimeFormat,
        MediumDateShortTimeFormat,
        ShortDateShortTimeFormat
    }
}
