/*
 * Immutable pair of a total and a visible count; the hidden count is their difference, and Empty
 * holds zero for both.
 */
namespace AlmeLor.PhotoSharing.Data
{
	public struct VisibilitySummary
	{
		public static readonly VisibilitySummary Empty = new VisibilitySummary(0, 0);

		private int totalCount;
		private int visibleCount;

		public VisibilitySummary(int totalCount, int visibleCount)
		{
			this.totalCount = totalCount;
			this.visibleCount = visibleCount;
		}

		public int TotalCount
		{
			get { return totalCount; }
		}

		public int VisibleCount
		{
			get { return visibleCount; }
		}

		public int HiddenCount
		{
			get { return totalCount - visibleCount; }
		}
	}
}
