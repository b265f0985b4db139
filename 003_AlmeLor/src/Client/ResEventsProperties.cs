namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of eighteen values numbered 0 to 17 in declared order. Nearly all
    /// end in DetailName, apart from AuthorsDetailFormat; inserting or reordering members changes
    /// the numbers of every member after the change.
    /// </summary>
    internal enum ResEventsProperties
    {
        DateDetailName,
        BeginDetailName,
        EndDetailName,
        PhotosDetailName,
        SubmissionsDetailName,
        AuthorsDetailName,
        AuthorsDetailFormat,
        HiddenPhotosDetailName,
        HiddenSubmissionsDetailName,
        LastModifiedDetailName,
        AvailableDetailName,
        AccessRightsDetailName,
        LocallySharedDetailName,
        LocalCreationDetailName,
        SourceFoldersDetailName,
        SourceFilesLocationDetailName,
        SourcesSharedDetailName,
        SourceFilesAvailableDetailName
    }
}
