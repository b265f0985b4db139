using System;
using System.Collections;
using System.IO;
using Gardatra.IO;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Maps the database file page by page. Pages are cached while the file is open; a page is in
	/// use while its reference count is above zero. Every page handed out for writing is first
	/// given to the transaction log, which keeps its original image.
	/// </summary>
	internal class Pager : IDisposable
	{
		/// <summary>
		/// One page is 64K: a multiple of the mapping granularity, and every offset in it fits
		/// the 16 bits an Address stores.
		/// </summary>
		internal const int PageSize = 65536;

		private FileMapping fileMapping;
		private TransactionLog transactionLog;
		private int pageCount;
		private Hashtable pages = new Hashtable();

		private Pager(FileMapping fileMapping, int pageCount, TransactionLog transactionLog)
		{
			this.fileMapping = fileMapping;
			this.pageCount = pageCount;
			this.transactionLog = transactionLog;
		}

		public static Pager Create(string fileName, int initialPageCount, TransactionLog transactionLog)
		{
			if (initialPageCount < 0)
				throw new ArgumentOutOfRangeException("initialPageCount");

			// Page 0 holds the database header, so a file has at least one page.
			int pageCount = Math.Max(initialPageCount, 1);
			return new Pager(FileMapping.Create(fileName, (long)pageCount * PageSize), pageCount, transactionLog);
		}

		public static Pager Open(string fileName, TransactionLog transactionLog)
		{
			if (!System.IO.File.Exists(fileName))
				throw new FileNotFoundException(null, fileName);

			FileMapping fileMapping = FileMapping.OpenWrite(fileName);
			return new Pager(fileMapping, (int)(fileMapping.Size / PageSize), transactionLog);
		}

		public void Dispose()
		{
			if (this.fileMapping != null)
			{
				this.UnmapAll();
				this.pages.Clear();
				this.fileMapping.Close();
				this.fileMapping = null;
			}
		}

		internal FileMapping FileMapping
		{
			get { return this.fileMapping; }
		}

		public int PageCount
		{
			get { return this.pageCount; }
		}

		/// <summary>
		/// Returns the page with one more reference, mapping its view when needed.
		/// </summary>
		internal Page InternalGetPage(int index)
		{
			if (index < 0 || index >= this.pageCount)
				throw new ArgumentOutOfRangeException("index");

			Page page = (Page)this.pages[index];
			if (page == null)
			{
				page = new Page(this, index);
				this.pages[index] = page;
			}
			else
			{
				page.AddRef();
			}

			page.MapView();
			return page;
		}

		public IReadOnlyPage GetPage(int index)
		{
			return this.InternalGetPage(index);
		}

		public IPage GetWritePage(int index)
		{
			Page page = this.InternalGetPage(index);
			this.transactionLog.LogPage(page);
			return page;
		}

		public IReadOnlySubPage GetSubPage(Address address, SubPageSize subPageSize)
		{
			return new SubPage(this.InternalGetPage(address.Page), address, subPageSize);
		}

		public ISubPage GetWriteSubPage(Address address, SubPageSize subPageSize)
		{
			return new SubPage((Page)this.GetWritePage(address.Page), address, subPageSize);
		}

		public ISubPage GetWriteSubPage(IReadOnlySubPage subPage)
		{
			return this.GetWriteSubPage(subPage.Address, subPage.SubPageSize);
		}

		/// <summary>
		/// Unmaps the cached pages and forgets those not in use; pages still in use get a fresh
		/// view, so their holders go on working.
		/// </summary>
		public void ClosePages()
		{
			this.UnmapAll();
			this.RemapPagesInUse();
		}

		/// <summary>
		/// Grows or shrinks the file to the given number of pages. The mapping cannot change size
		/// while views are open, so all views are closed first.
		/// </summary>
		public void SetSize(int pageCount)
		{
			this.UnmapAll();
			this.fileMapping.SetSize((long)pageCount * PageSize);
			this.pageCount = pageCount;
			this.RemapPagesInUse();
		}

		private void UnmapAll()
		{
			foreach (Page page in this.pages.Values)
			{
				page.UnmapView();
			}
		}

		private void RemapPagesInUse()
		{
			Hashtable inUse = new Hashtable();
			foreach (Page page in this.pages.Values)
			{
				if (page.ReferenceCount > 0 && page.Index < this.pageCount)
				{
					page.MapView();
					inUse[page.Index] = page;
				}
			}
			this.pages = inUse;
		}
	}
}
