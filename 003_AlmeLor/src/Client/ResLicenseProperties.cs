namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of two values, MailSubject 0 and MailBody 1.
    /// </summary>
    internal enum ResLicenseProperties
    {
        MailSubject,
        MailBody
    }
}
