namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of fifteen values numbered 0 to 14 in declared order; the
    /// source-related members occupy 10 to 14, and inserting a member before them shifts their
    /// numbers.
    /// </summary>
    internal enum ResPhotoProperties
    {
        ChangeReference,
        RepairReference,
        DimensionsFormat,
        AllFilesFilter,
        FileDoNotMatch,
        VisibleDetailName,
        LocallySharedDetailName,
        CameraDetailName,
        LicenseDetailName,
        WatermarkDetailName,
        SourceDocumentDetailName,
        SourceAvailableDetailName,
        SourceFileDetailName,
        SourceFormatDetailName,
        SourceSharedDetailName
    }
}
