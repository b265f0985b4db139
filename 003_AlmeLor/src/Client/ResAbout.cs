/*
 * Declares an internal enum with a single value, Version, equal to 0.
 */
namespace AlmeLor.Client
{
    internal enum ResAbout
    {
        Version
    }
}
