/*
 * Gender values with explicit numbers; zero, the default, means Unspecified.
 */
namespace Gardatra.Net.WindowsAddressBook
{
    public enum Gender
    {
        Female = 2,
        Male = 1,
        Unspecified = 0
    }
}
