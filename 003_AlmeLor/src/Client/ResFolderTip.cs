namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of five values numbered 0 to 4.
    /// </summary>
    internal enum ResFolderTip
    {
        SharedFolder,
        DisplayFolder,
        AuthorFolder,
        UserFolder,
        DownloadFolder
    }
}
