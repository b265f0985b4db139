namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of thirteen values numbered 0 to 12 in declared order, so
    /// inserting a member shifts later numbers.
    /// </summary>
    internal enum ResSubmissionsTree
    {
        NoSubmission,
        CurrentUserTooltip,
        ContactTooltip,
        RequestingContactNoMessageTooltip,
        RequestingContactTooltip,
        PendingRequestTooltip,
        MailRequestTooltip,
        MonthTooltip,
        YearTooltip,
        PerContactSubmission,
        PerEventSubmission,
        ContactOnline,
        ContactOffline
    }
}
