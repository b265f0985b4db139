namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of eight values numbered 0 to 7 in order.
    /// </summary>
    internal enum ResChoosePhotos
    {
        NotAvailable,
        ThumbnailNotLoadedMessage,
        ThumbnailTooltip,
        FolderDetailsNone,
        FolderDetails,
        InvalidPicture,
        SizeDescription,
        Loading
    }
}
