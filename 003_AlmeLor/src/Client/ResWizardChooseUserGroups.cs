namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, NoContact, equal to 0.
    /// </summary>
    internal enum ResWizardChooseUserGroups
    {
        NoContact
    }
}
