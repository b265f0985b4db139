using System.Collections;

namespace Gardatra.Data.LightweightDatabase.Diagnostics
{
	/// <summary>
	/// A map of the database file: what each page holds, filled by the DumpPages methods of the
	/// tables and indexes.
	/// </summary>
	internal class PageDumpCollection
	{
		private Hashtable pages = new Hashtable();

		public PageDump this[int pageIndex]
		{
			get { return (PageDump)this.pages[pageIndex]; }
			set { this.pages[pageIndex] = value; }
		}

		public int Count
		{
			get { return this.pages.Count; }
		}

		/// <summary>
		/// Returns the dump of the page cut in sub-pages that holds the address, creating it when
		/// the page has none yet.
		/// </summary>
		public SubPagePageDump GetSubPagePage(Address address, SubPageSize subPageSize)
		{
			SubPagePageDump dump = this[address.Page] as SubPagePageDump;
			if (dump == null)
			{
				dump = new SubPagePageDump(address.Page, subPageSize);
				this[address.Page] = dump;
			}
			return dump;
		}
	}

	/// <summary>
	/// What one page holds.
	/// </summary>
	internal class PageDump
	{
		private int pageIndex;
		private string description;

		public PageDump(int pageIndex, string description)
		{
			this.pageIndex = pageIndex;
			this.description = description;
		}

		public int PageIndex
		{
			get { return this.pageIndex; }
		}

		public override string ToString()
		{
			return this.description;
		}
	}

	/// <summary>
	/// A page cut in sub-pages, with what each used sub-page holds.
	/// </summary>
	internal class SubPagePageDump : PageDump
	{
		private SubPageDumpCollection subpages = new SubPageDumpCollection();

		public SubPagePageDump(int pageIndex, SubPageSize subPageSize)
			: base(pageIndex, "Sub-pages of " + SubPage.GetSubPageSize(subPageSize) + " bytes")
		{
		}

		public SubPageDumpCollection Subpages
		{
			get { return this.subpages; }
		}
	}

	internal class SubPageDumpCollection
	{
		private Hashtable subpages = new Hashtable();

		public SubPageDump this[int offset]
		{
			get { return (SubPageDump)this.subpages[offset]; }
		}

		public void SetSubPage(int offset, SubPageDump dump)
		{
			this.subpages[offset] = dump;
		}
	}

	/// <summary>
	/// What one sub-page holds.
	/// </summary>
	internal class SubPageDump
	{
		private int offset;
		private string description;

		public SubPageDump(int offset, string description)
		{
			this.offset = offset;
			this.description = description;
		}

		public int Offset
		{
			get { return this.offset; }
		}

		public override string ToString()
		{
			return this.description;
		}
	}

	internal class TableItemHeaderSubPageDump : SubPageDump
	{
		public TableItemHeaderSubPageDump(int offset, DataTable table, int bucketSize)
			: base(offset, "Item table header of " + table.Name + ", rows of " + bucketSize + " bytes")
		{
		}
	}

	internal class TableItemPageDump : PageDump
	{
		public TableItemPageDump(Database database, int pageIndex, DataTable table)
			: base(pageIndex, "Rows of " + table.Name)
		{
		}
	}

	internal class BlobHeaderSubPageDump : SubPageDump
	{
		public BlobHeaderSubPageDump(int offset, DataTable table)
			: base(offset, "Blob table header of " + table.Name)
		{
		}
	}

	internal class SecondaryIndexHeaderSubPageDump : SubPageDump
	{
		public SecondaryIndexHeaderSubPageDump(int offset, DataColumn column)
			: base(offset, "Index header of " + column.Name)
		{
		}
	}

	internal class SecondaryIndexLevelSubPageDump : SubPageDump
	{
		public SecondaryIndexLevelSubPageDump(int offset, DataColumn column)
			: base(offset, "Index level of " + column.Name)
		{
		}
	}

	internal class SecondaryIndexOverflowSubPageDump : SubPageDump
	{
		public SecondaryIndexOverflowSubPageDump(int offset, DataColumn column)
			: base(offset, "Index duplicates of " + column.Name)
		{
		}
	}
}
