namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of eleven values numbered from 0 in declared order, so reordering
    /// changes their numbers.
    /// </summary>
    internal enum ResAddPhotoBlogWizard
    {
        Title,
        GetAccountTitle,
        GetAccountAction,
        SelectBlogTitle,
        SelectBlogListTitle,
        SelectBlogLinkName,
        SelectBlogNoSelection,
        SelectBlogAlreadyRegistered,
        SelectBlogError,
        EndOkTitle,
        EndOkDescription
    }
}
