using System;
using System.IO;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// The database header on page 0, and the allocator of pages, sub-pages and table records.
	/// Layout of page 0: signature "CODB" at 0, engine version (major, minor: 2 bytes each) at 4,
	/// database version (major, minor, build, revision: 4 bytes each) at 8, page grow at 24, first
	/// free page at 28, count of pages ever handed out at 32, first table at 82 (see Database), and
	/// from 88 the first free sub-page of each SubPageSize, 6 bytes each.
	/// Free pages link through their first 4 bytes, free sub-pages through their first 6 bytes.
	/// Sub-pages are cut in halves from 64K pages, so each one is aligned on its own size.
	/// Nothing of the allocator is kept in memory, so a rollback of page 0 is all it needs.
	/// </summary>
	internal class Header
	{
		private static readonly byte[] Signature = new byte[] { (byte)'C', (byte)'O', (byte)'D', (byte)'B' };
		private static readonly Version engineVersion = new Version(1, 0);

		private const int EngineVersionOffset = 4;
		private const int DatabaseVersionOffset = 8;
		private const int PageGrowOffset = 24;
		private const int FreePageOffset = 28;
		private const int UsedPageCountOffset = 32;
		private const int FreeSubPagesOffset = 88;

		/// <summary>
		/// Fixed part of a table record: next table, name, items, blobs, column count; see
		/// Database.CreateTable.
		/// </summary>
		private const int TableColumnCountOffset = 6 + 128 + 6 + 6;
		private const int TableRecordSize = TableColumnCountOffset + 2;
		private const int TableColumnRecordSize = 32 + 2 + 2 + 1 + 1 + 4 + 6;

		private Pager pager;
		private TransactionLog transactionLog;
		private Version databaseVersion;
		private int pageGrow;

		private Header(Pager pager, TransactionLog transactionLog)
		{
			this.pager = pager;
			this.transactionLog = transactionLog;
		}

		public static Header Create(Pager pager, Version databaseVersion, int pageGrow, TransactionLog transactionLog)
		{
			if (databaseVersion == null)
				throw new ArgumentNullException("databaseVersion");
			if (pageGrow < 0)
				throw new ArgumentOutOfRangeException("pageGrow");

			using (IPage page = pager.GetWritePage(0))
			{
				page.Write(Signature, 0, Signature.Length);
				page.WriteUInt16(EngineVersionOffset, (ushort)engineVersion.Major);
				page.WriteUInt16(EngineVersionOffset + 2, (ushort)engineVersion.Minor);
				page.WriteInt32(DatabaseVersionOffset, databaseVersion.Major);
				page.WriteInt32(DatabaseVersionOffset + 4, databaseVersion.Minor);
				page.WriteInt32(DatabaseVersionOffset + 8, databaseVersion.Build);
				page.WriteInt32(DatabaseVersionOffset + 12, databaseVersion.Revision);
				page.WriteInt32(PageGrowOffset, pageGrow);
				page.WriteInt32(FreePageOffset, 0);
				page.WriteInt32(UsedPageCountOffset, 1);
			}

			Header header = new Header(pager, transactionLog);
			header.Reload();
			return header;
		}

		public static Header Open(Pager pager, TransactionLog transactionLog)
		{
			if (pager.PageCount == 0)
				throw new InvalidDataException();

			using (IReadOnlyPage page = pager.GetPage(0))
			{
				if (!page.Compare(Signature, 0, Signature.Length))
					throw new InvalidDataException();
			}

			Header header = new Header(pager, transactionLog);
			header.Reload();
			return header;
		}

		/// <summary>
		/// Reads the fixed values again, e.g. after the log restored page 0.
		/// </summary>
		public void Reload()
		{
			using (IReadOnlyPage page = this.pager.GetPage(0))
			{
				int major = page.ReadInt32(DatabaseVersionOffset);
				int minor = page.ReadInt32(DatabaseVersionOffset + 4);
				int build = page.ReadInt32(DatabaseVersionOffset + 8);
				int revision = page.ReadInt32(DatabaseVersionOffset + 12);

				// Version keeps -1 for the parts it was not given, and takes them only as absent.
				if (build < 0)
					this.databaseVersion = new Version(major, minor);
				else if (revision < 0)
					this.databaseVersion = new Version(major, minor, build);
				else
					this.databaseVersion = new Version(major, minor, build, revision);

				this.pageGrow = page.ReadInt32(PageGrowOffset);
			}
		}

		public Pager Pager
		{
			get { return this.pager; }
		}

		public TransactionLog TransactionLog
		{
			get { return this.transactionLog; }
		}

		public Version DatabaseVersion
		{
			get { return this.databaseVersion; }
		}

		public Version EngineVersion
		{
			get { return engineVersion; }
		}

		/// <summary>
		/// Hands out a page for writing: a freed one if any, else the next one never used, growing
		/// the file by the page grow count when it is full.
		/// </summary>
		public IPage Allocate()
		{
			int index;

			using (IPage root = this.pager.GetWritePage(0))
			{
				index = root.ReadInt32(FreePageOffset);
				if (index != 0)
				{
					using (IReadOnlyPage freePage = this.pager.GetPage(index))
						root.WriteInt32(FreePageOffset, freePage.ReadInt32(0));
				}
				else
				{
					index = root.ReadInt32(UsedPageCountOffset);
					if (index >= this.pager.PageCount)
						this.pager.SetSize(index + Math.Max(this.pageGrow, 1));
					root.WriteInt32(UsedPageCountOffset, index + 1);
				}
			}

			return this.pager.GetWritePage(index);
		}

		public void FreePage(IPage page)
		{
			using (IPage root = this.pager.GetWritePage(0))
			{
				page.WriteInt32(0, root.ReadInt32(FreePageOffset));
				root.WriteInt32(FreePageOffset, page.Index);
			}
		}

		/// <summary>
		/// Hands out a sub-page for writing: a freed one of that size if any, else the lower half of
		/// a new sub-page of twice the size, whose upper half is kept free.
		/// </summary>
		public ISubPage AllocateSubPage(SubPageSize subPageSize)
		{
			Address address;
			int listOffset = FreeSubPagesOffset + 6 * (int)subPageSize;

			using (IPage root = this.pager.GetWritePage(0))
			{
				address = root.ReadAddress(listOffset);
				if (address != Address.Zero)
				{
					using (IReadOnlySubPage freeSubPage = this.pager.GetSubPage(address, subPageSize))
						root.WriteAddress(listOffset, freeSubPage.ReadAddress(0));
				}
			}

			if (address == Address.Zero)
			{
				int size = SubPage.GetSubPageSize(subPageSize);
				int end;

				if (subPageSize == SubPageSize.MaxValue)
				{
					using (IPage page = this.Allocate())
						address = page.Address;
					end = Pager.PageSize;
				}
				else
				{
					using (ISubPage larger = this.AllocateSubPage(subPageSize + 1))
						address = larger.Address;
					end = address.Offset + 2 * size;
				}

				for (int offset = address.Offset + size; offset < end; offset += size)
					this.PushFreeSubPage(new Address(address.Page, offset), subPageSize);
			}

			return this.pager.GetWriteSubPage(address, subPageSize);
		}

		public void FreeSubPage(ISubPage subPage)
		{
			this.PushFreeSubPage(subPage.Address, subPage.SubPageSize);
		}

		private void PushFreeSubPage(Address address, SubPageSize subPageSize)
		{
			int listOffset = FreeSubPagesOffset + 6 * (int)subPageSize;

			using (IPage root = this.pager.GetWritePage(0))
			using (ISubPage subPage = this.pager.GetWriteSubPage(address, subPageSize))
			{
				subPage.WriteAddress(0, root.ReadAddress(listOffset));
				root.WriteAddress(listOffset, address);
			}
		}

		/// <summary>
		/// Allocates the record of a table with its columns (see Database.CreateTable) in a sub-page.
		/// </summary>
		public Address AllocateTable(int size)
		{
			using (ISubPage subPage = this.AllocateSubPage(GetTableSubPageSize(size)))
				return subPage.Address;
		}

		/// <summary>
		/// Frees a table record; its size follows from the column count stored in it.
		/// </summary>
		public void FreeTable(IPage page, Address tableAddress)
		{
			int columnCount = page.ReadUInt16(tableAddress.Offset + TableColumnCountOffset);
			SubPageSize subPageSize = GetTableSubPageSize(TableRecordSize + TableColumnRecordSize * columnCount);

			using (ISubPage subPage = this.pager.GetWriteSubPage(tableAddress, subPageSize))
				this.FreeSubPage(subPage);
		}

		private static SubPageSize GetTableSubPageSize(int size)
		{
			for (SubPageSize subPageSize = SubPageSize.SubPage64; subPageSize <= SubPageSize.MaxValue; subPageSize++)
			{
				if (SubPage.GetSubPageSize(subPageSize) >= size)
					return subPageSize;
			}
			throw new ArgumentOutOfRangeException("size");
		}
	}
}
