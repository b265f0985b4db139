namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of ten values numbered 0 to 9; the trailing comma after the last
    /// member is legal C#.
    /// </summary>
    internal enum ResPostPhotoBlogWizard
    {
        Title,
        ConfigurePhotosTitle,
        PublishTitle,
        PublishAction,
        PublishNote,
        EndOkTitle,
        EndOkListTitle,
        EndOkLinkName,
        EndErrorTitle,
        EndErrorDescription,
    }
}
