namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of ten values, five button and tooltip pairs, numbered 0 to 9.
    /// </summary>
    internal enum ResMainForm
    {
        HomeButton,
        HomeToolTip,
        SharePhotosButton,
        SharePhotosToolTip,
        AddContactsButton,
        AddContactsToolTip,
        DownloadsButton,
        DownloadsToolTip,
        HelpButton,
        HelpToolTip
    }
}
