namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, Title, equal to 0.
    /// </summary>
    internal enum ResWizardAccount
    {
        Title
    }
}
