namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of nine values numbered 0 to 8.
    /// </summary>
    internal enum ResWizardBackup
    {
        Title,
        WelcomeTitle,
        WelcomeDescription,
        WaitAction,
        WaitTitle,
        OkTitle,
        OkDescription,
        ErrorTitle,
        ErrorDescription
    }
}
