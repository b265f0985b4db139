namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of fourteen values numbered 0 to 13 in declared order; the three
    /// status members close the list at 11 to 13, so inserting earlier shifts them.
    /// </summary>
    internal enum ResPersonProperties
    {
        Description,
        AlmeLorUsersDetailName,
        UserNumberDetailName,
        CountryDetailName,
        GrantedEventsDetailName,
        GrantedPhotosDetailName,
        CamerasDetailName,
        StatusDetailName,
        HiddenEventsDetailName,
        HiddenPhotosDetailName,
        GroupsDetailName,
        OfflineStatus,
        OnlineStatus,
        FirewalledStatus
    }
}
