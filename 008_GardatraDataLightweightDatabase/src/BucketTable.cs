namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Base of the tables that hand out buckets (ItemTable, BlobTable): the database header they
	/// allocate from and the pager the buckets read and write through.
	/// </summary>
	internal abstract class BucketTable
	{
		protected Header header;
		protected Pager pager;

		internal Pager Pager
		{
			get { return this.pager; }
		}
	}
}
