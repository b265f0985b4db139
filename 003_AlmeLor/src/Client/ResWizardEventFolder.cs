namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of twenty-four values numbered 0 to 23 in declared order. Members
    /// prefixed Description, MultipleFolders, Drive and FolderDoNotMatch sit in runs, and inserting
    /// or reordering any member shifts the numbers of all members after it.
    /// </summary>
    internal enum ResWizardEventFolder
    {
        Title,
        FolderIsEmpty,
        PhotoCountExceeded,
        DescriptionFirstPicture,
        DescriptionFirstPictureNA,
        DescriptionLastPicture,
        DescriptionLastPictureNA,
        DescriptionNoPicture,
        DescriptionPictureCount,
        DescriptionNoFolder,
        DescriptionFolder,
        DescriptionFolderNotAvailable,
        Loading,
        InvalidPicture,
        NoPicture,
        AccessDenied,
        MultipleFoldersTitle,
        MultipleFoldersDescription,
        MultipleFoldersSuffix,
        DriveInformation,
        DriveRemovable,
        DriveUnknown,
        FolderDoNotMatchTitle,
        FolderDoNotMatchDescription
    }
}
