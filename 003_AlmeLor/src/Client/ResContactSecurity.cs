namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of three values numbered 0 to 2.
    /// </summary>
    internal enum ResContactSecurity
    {
        Edit,
        Authorized,
        Denied
    }
}
