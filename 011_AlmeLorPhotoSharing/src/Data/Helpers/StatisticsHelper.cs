/*
 * Passes a user count to the service statistics table, reached through the data storage of the
 * shared helper context.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers
{
    using AlmeLor.PhotoSharing;
    using AlmeLor.PhotoSharing.Data;
    using AlmeLor.PhotoSharing.Data.DataAccess;

    internal sealed class StatisticsHelper : AlmeLor.PhotoSharing.Data.Helpers.Helper
    {
        public static void UpdateUserCount(int userCount)
        {
            // The table is looked up on every call, so Helper.Context must already be set.
            ServiceStatisticsTable serviceStatisticsTable = Helper.Context.DataStorage.ServiceStatisticsTable;
            serviceStatisticsTable.UpdateUserCount(userCount);
        }
    }
}
