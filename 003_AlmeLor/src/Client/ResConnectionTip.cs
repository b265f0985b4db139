namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of seven values, 0 to 6; Last is an alias sharing
    /// MaintenanceText's value 6.
    /// </summary>
    internal enum ResConnectionTip
    {
        NoSessionLink,
        OfflineLink,
        ConnectingLink,
        NoSessionText,
        OfflineText,
        ConnectingText,
        MaintenanceText,
        /// <summary>
        /// Last adds no value of its own, so a member added after MaintenanceText needs Last
        /// repointed to it.
        /// </summary>
        Last = MaintenanceText
    }
}
