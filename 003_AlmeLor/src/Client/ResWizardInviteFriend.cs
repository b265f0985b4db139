namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of four values numbered 0 to 3.
    /// </summary>
    internal enum ResWizardInviteFriend
    {
        Title,
        NoEmailAddress,
        InvalidEmailAddress,
        RequestAlreadySent
    }
}
