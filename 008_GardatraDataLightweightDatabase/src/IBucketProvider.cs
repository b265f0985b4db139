/*
 * Extends the table contract with adding a row under a logical address.
 */
namespace Gardatra.Data.LightweightDatabase
{
	internal interface IBucketProvider : IDataTable, IColumnProvider
	{
		void AddBucket(DataRow dataRow, LogicalAddress address);
	}
}
