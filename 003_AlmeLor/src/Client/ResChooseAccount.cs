namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of nine values numbered 0 to 8, so reordering changes their
    /// numbers.
    /// </summary>
    internal enum ResChooseAccount
    {
        TypePasswordTitle,
        AccountNotFound,
        RetrievalFailed,
        UserBanned,
        UnsupportedVersion,
        AccountNotFoundTitle,
        RetrievalFailedTitle,
        UserBannedTitle,
        UnsupportedVersionTitle
    }
}
