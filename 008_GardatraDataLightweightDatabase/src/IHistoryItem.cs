/*
 * A recorded change that can be rolled back or committed.
 */
namespace Gardatra.Data.LightweightDatabase
{
	internal interface IHistoryItem
	{
		void Rollback ();
		void Commit ();
	}
}
