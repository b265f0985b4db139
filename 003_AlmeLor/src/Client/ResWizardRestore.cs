namespace AlmeLor.Client
{
    /// <summary>
    /// Keys for the restore wizard's account, wait, success and error pages.
    /// </summary>
    internal enum ResWizardRestore
    {
        Title,
        AccountsTitle,
        AccountsDescription,
        AccountsList,
        WaitAction,
        WaitTitle,
        OkTitle,
        OkDescription,
        ErrorTitle,
        ErrorDescription
    }
}
