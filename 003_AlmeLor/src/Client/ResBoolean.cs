namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of two values, Yes as 0 and No as 1.
    /// </summary>
    internal enum ResBoolean
    {
        Yes,
        No
    }
}
