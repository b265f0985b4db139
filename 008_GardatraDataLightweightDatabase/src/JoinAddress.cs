/*
 * Locates one inner-join row as two table-and-address pairs, one for the driving side and one for
 * the joined side. InnerJoinDataTable splits the pair so that each table can add its own bucket.
 */
namespace Gardatra.Data.LightweightDatabase
{
	internal class JoinAddress : LogicalAddress
	{
		/// <summary>
		/// The driving side may be either the join's left or right table, depending on which column
		/// the Select used.
		/// </summary>
		private IBucketProvider selectTable;
		private LogicalAddress selectAddress;
		private IBucketProvider joinedTable;
		private LogicalAddress joinedAddress;

		internal JoinAddress(IBucketProvider selectTable, LogicalAddress selectAddress, IBucketProvider joinedTable, LogicalAddress joinedAddress)
		{
			this.selectTable = selectTable;
			this.selectAddress = selectAddress;
			this.joinedTable = joinedTable;
			this.joinedAddress = joinedAddress;
		}

		public IBucketProvider SelectTable
		{
			get
			{
				return selectTable;
			}
		}

		public LogicalAddress SelectAddress
		{
			get
			{
				return selectAddress;
			}
		}

		public IBucketProvider JoinedTable
		{
			get
			{
				return joinedTable;
			}
		}

		public LogicalAddress JoinedAddress
		{
			get
			{
				return joinedAddress;
			}
		}
	}
}
