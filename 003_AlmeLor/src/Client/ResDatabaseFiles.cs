namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum with one value, BugReportMessage, equal to 0.
    /// </summary>
    internal enum ResDatabaseFiles
    {
        BugReportMessage
    }
}
