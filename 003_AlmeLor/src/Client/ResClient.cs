namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of eleven values numbered 0 to 10, so inserting a member shifts
    /// later numbers.
    /// </summary>
    internal enum ResClient
    {
        NotUntrustedContact,
        NotMailRequest,
        NotGroup,
        NotContact,
        NotAccessRight,
        InvalidPassword,
        PasswordDoesNotMatch,
        LogonFailed,
        FamilyGroupName,
        FriendsGroupName,
        InvalidState
    }
}
