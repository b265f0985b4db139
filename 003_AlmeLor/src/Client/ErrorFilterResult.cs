/*
 * Declares an internal enum of three values numbered 0 to 2 in declared order.
 */
namespace AlmeLor.Client
{
    internal enum ErrorFilterResult
    {
        None,
        Silent,
        Report
    }
}
