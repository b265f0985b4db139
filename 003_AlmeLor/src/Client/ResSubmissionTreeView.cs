namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of six values, three tab and tooltip pairs.
    /// </summary>
    internal enum ResSubmissionTreeView
    {
        ContactsTab,
        ContactsTabToolTip,
        EventsTab,
        EventsTabToolTip,
        PhotosTab,
        PhotosTabToolTip
    }
}
