namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of two values, Title 0 and InvalidController 1.
    /// </summary>
    internal enum ResWizardAccessRights
    {
        Title,
        InvalidController
    }
}
