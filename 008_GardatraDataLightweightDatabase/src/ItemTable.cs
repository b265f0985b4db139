/*
 * Stores fixed-size buckets in a chain of pages. A 64-byte header sub-page holds the first page
 * index at offset 0 and the bucket size at offset 4. Each data page keeps, at 0, 4 and 6, the next
 * page index, the offset of its first free run and its free bucket count, with buckets starting at
 * offset 8. The free runs form an ascending in-page list, and each run stores its next-run offset
 * and its length in buckets. A lazily built CacheEntry list mirrors the chain, and the first
 * change in each transaction logs a TransactionState.
 */
using System;
using System.Collections;

namespace Gardatra.Data.LightweightDatabase
{
	class ItemTable : BucketTable
	{
		#region TransactionState

		/// <summary>
		/// Captures firstPage when a transaction first changes the table. Rollback restores it and
		/// drops the cache so the cache is rebuilt from the pages. Both outcomes clear the saved
		/// flag so the next transaction logs fresh state.
		/// </summary>
		private class TransactionState : IHistoryItem
		{
			private ItemTable table;
			private int firstPage;

			public TransactionState(ItemTable table)
			{
				this.table = table;
				firstPage = table.firstPage;
			}

			#region IHistoryItem Members

			public void Rollback()
			{
				table.firstPage = firstPage;
				table.cache = null;
				table.transactionStateSaved = false;
			}

			public void Commit()
			{
				table.transactionStateSaved = false;
			}

			#endregion
		}

		#endregion

		#region CacheEntry

		/// <summary>
		/// Mirrors one chained page's next pointer and free count. Entries are added only as far as
		/// a walk needs them.
		/// </summary>
		private class CacheEntry
		{
			public CacheEntry Next;
			public int PageIndex;
			public int NextPageIndex;
			public int FreeBlocks;
		}
		CacheEntry cache;

		#endregion

		private const SubPageSize HeaderSubPageSize = SubPageSize.SubPage64;
		private const int HeaderSize = 8;
		private const int FirstPageOffset = 0;
		private const int BucketSizeOffset = 4;

		private Address headerSubPageAddress;
		private int bucketSize, bucketsPerPage;
		private int firstPage;
		private bool transactionStateSaved;

		public static ItemTable Create(Header header, int bucketSize)
		{
			// A freed bucket holds a two-byte next offset and a two-byte run length, so a bucket
			// needs at least 4 bytes.
			if (bucketSize < 4 || bucketSize > Pager.PageSize - HeaderSize)
				throw new ArgumentOutOfRangeException("bucketSize");

			Address headerSubPageAddress;
			// The sub-page is released once allocated, and only its address is kept. Initialize
			// then writes firstPage, which is still 0, and the bucket size.
			using (ISubPage headerSubPage = header.AllocateSubPage(HeaderSubPageSize))
				headerSubPageAddress = headerSubPage.Address;

			ItemTable table = new ItemTable(header, headerSubPageAddress, bucketSize);
			table.Initialize();
			return table;
		}

		public static ItemTable Open(Header header, Address headerSubPageAddress)
		{
			ItemTable table = new ItemTable(header, headerSubPageAddress);
			table.Load();
			return table;
		}

		public int BucketSize
		{
			get
			{
				return bucketSize;
			}
		}

		public Bucket AddItem()
		{
			SaveState();

			return new Bucket(this, AllocateBlock(), bucketSize);
		}

		public void RemoveItem(Address address)
		{
			SaveState();

			using (IPage page = pager.GetWritePage(address.Page))
				FreeBlock(page, address);
		}

		public IEnumerable GetAllItems()
		{
			return new AllItemsEnumerable(this);
		}

		private ItemTable(Header header, Address headerSubPageAddress)
		{
			this.header = header;
			pager = header.Pager;
			this.headerSubPageAddress = headerSubPageAddress;
		}

		private ItemTable(Header header, Address headerSubPageAddress, int bucketSize)
			: this(header, headerSubPageAddress)
		{
			this.bucketSize = bucketSize;
			UpdateBucketInfo();
		}

		private void Initialize()
		{
			using (ISubPage header = pager.GetWriteSubPage(headerSubPageAddress, HeaderSubPageSize))
			{
				header.WriteInt32(FirstPageOffset, firstPage);
				header.WriteUInt16(BucketSizeOffset, (ushort)bucketSize);
			}
		}

		private void Load()
		{
			using (IReadOnlySubPage header = pager.GetSubPage(headerSubPageAddress, HeaderSubPageSize))
			{
				firstPage = header.ReadInt32(FirstPageOffset);
				bucketSize = header.ReadUInt16(BucketSizeOffset);
			}
			UpdateBucketInfo();
		}

		/// <summary>
		/// Reads each page's next pointer before freeing that page, and only then moves along the
		/// chain. The header sub-page is freed last.
		/// </summary>
		internal void Delete()
		{
			SaveState();

			// Free page chain
			int pageIndex = firstPage; 
			while (pageIndex != 0)
			{
				using (IPage tableItemDataPage = pager.GetWritePage(pageIndex))
				{
					int nextPageIndex = tableItemDataPage.ReadInt32(0);
					header.FreePage(tableItemDataPage);
					pageIndex = nextPageIndex;
				}
			}

			// Free sub page
			using (ISubPage headerSubPage = pager.GetWriteSubPage(headerSubPageAddress, SubPageSize.SubPage64))
				header.FreeSubPage(headerSubPage);
		}

		internal Address HeaderSubPageAddress
		{
			get
			{
				return headerSubPageAddress;
			}
		}

		/// <summary>
		/// Walks the cache to the entry for the block's page, extending the cache as it goes, and
		/// keeps the previous entry for unlinking. It expects blockPage to be one of this table's
		/// chained pages.
		/// </summary>
		private void FreeBlock(IPage blockPage, Address blockAddress)
		{
			// Find in list
			CacheEntry entry = cache;
			CacheEntry previousEntry = null;

			if ((entry == null) && (firstPage != 0))
			{
				cache = entry = new CacheEntry();
				entry.PageIndex = firstPage;
				using (IReadOnlyPage page = pager.GetPage(entry.PageIndex))
				{
					entry.NextPageIndex = page.ReadInt32(0);
					entry.FreeBlocks = page.ReadUInt16(6);
				}
			}
			while (entry != null)
			{
				if ((entry.Next == null) && (entry.NextPageIndex != 0))
				{
					entry.Next = new CacheEntry();
					entry.Next.PageIndex = entry.NextPageIndex;
					using (IReadOnlyPage page = pager.GetPage(entry.Next.PageIndex))
					{
						entry.Next.NextPageIndex = page.ReadInt32(0);
						entry.Next.FreeBlocks = page.ReadUInt16(6);
					}
				}

				if (entry.PageIndex == blockPage.Index)
					break;
				previousEntry = entry;
				entry = entry.Next;
			}

			// Update cached
			if (++entry.FreeBlocks == bucketsPerPage)
			{
				// Remove from list with next page pointers
				if (previousEntry == null)
				{
					// The page has become entirely free, so it leaves the chain. If it was first,
					// the header's firstPage is rewritten. Otherwise the previous page's next
					// pointer now skips it.
					firstPage = entry.NextPageIndex;
					cache = entry.Next;
					using (ISubPage header = pager.GetWriteSubPage(headerSubPageAddress, HeaderSubPageSize))
						header.WriteInt32(FirstPageOffset, firstPage);
				}
				else
				{
					previousEntry.Next = entry.Next;
					previousEntry.NextPageIndex = entry.NextPageIndex;
					using (IPage previousPage = pager.GetWritePage(previousEntry.PageIndex))
						previousPage.WriteInt32(0, previousEntry.NextPageIndex);
				}

				// Add to free list
				header.FreePage(blockPage);
			}
			else
			{
				// Add to list of buckets
				// Three cases, before current block or after current block, with current block as first free in page or to the right of other block. Merge blocks accordingly
				// Search for insertion point

				for (int blockOffset = 4; blockOffset != 0;)
				{
					// If end of free block list
					int nextBlockOffset = blockPage.ReadUInt16(blockOffset);
					// The free list ends here, so the block is appended or extends the last run.
					// When the list is empty, blockOffset is still 4 and its count slot is the
					// page's stored free count of zero, so the block becomes the only run.
					if (nextBlockOffset == 0)
					{
						// If block is adjacent below
						int blockCount = blockPage.ReadUInt16(blockOffset + 2);
						// For example, with bucketSize 16, a run at 8 of two buckets ends at 40,
						// so freeing offset 40 grows it to three.
						if (blockOffset + (blockCount * bucketSize) == blockAddress.Offset)
						{
							// Merge these blocks
							blockPage.WriteUInt16(blockOffset + 2, (ushort)(blockCount + 1));
						}
						else
						{
							// Last in free block list
							blockPage.WriteUInt16(blockOffset, (ushort)blockAddress.Offset);
							blockPage.WriteUInt16(blockAddress.Offset, 0);
							blockPage.WriteUInt16(blockAddress.Offset + 2, 1);
						}
						break;
					}
					// This is the first run that lies beyond the freed block, so the block is
					// inserted between blockOffset and this run.
					if (nextBlockOffset > blockAddress.Offset)
					{
						// If first in free list
						if (blockOffset < HeaderSize)
						{
							// If block is adjacent above
							if (blockAddress.Offset + bucketSize == nextBlockOffset)
							{
								// The freed block touches the following run and takes it over. The
								// new run starts at the freed block, inherits that run's next
								// pointer and holds its count plus one.
								int nextNextBlockOffset = blockPage.ReadUInt16(nextBlockOffset);
								int nextBlockCount = blockPage.ReadUInt16(nextBlockOffset + 2);

								blockPage.WriteUInt16(blockAddress.Offset, (ushort)nextNextBlockOffset);
								blockPage.WriteUInt16(blockAddress.Offset + 2, (ushort)(nextBlockCount + 1));
							}
							else
							{
								blockPage.WriteUInt16(blockAddress.Offset, (ushort)nextBlockOffset);
								blockPage.WriteUInt16(blockAddress.Offset + 2, 1);
							}

							// Update first block offset in list header
							blockPage.WriteUInt16(4, (ushort)blockAddress.Offset);
							break;
						}
			
						// If block is adjacent below
						int blockCount = blockPage.ReadUInt16(blockOffset + 2);
						// The freed block extends the previous run. If it also touches the
						// following run, all three join, with a count of the previous run plus one
						// plus the following run.
						if (blockOffset + (blockCount * bucketSize) == blockAddress.Offset)
						{
							// If block is adjacent above
							if (blockAddress.Offset + bucketSize == nextBlockOffset)
							{
								int nextNextBlockOffset = blockPage.ReadUInt16(nextBlockOffset);
								int nextBlockCount = blockPage.ReadUInt16(nextBlockOffset + 2);
								blockPage.WriteUInt16(blockOffset, (ushort)nextNextBlockOffset);

								blockPage.WriteUInt16(blockOffset + 2, (ushort)(blockCount + 1 + nextBlockCount));
							}
							else
							{
								blockPage.WriteUInt16(blockOffset + 2, (ushort)(blockCount + 1));
							}
							// No update needed for first block offset in list header
							break;
						}

						// If block is adjacent above
						blockPage.WriteUInt16(blockOffset, (ushort)blockAddress.Offset);
						// The previous run now points at the freed block. That block either
						// absorbs a following run it touches or starts a new one-bucket run.
						if (blockAddress.Offset + bucketSize == nextBlockOffset)
						{
							int nextNextBlockOffset = blockPage.ReadUInt16(nextBlockOffset);
							int nextBlockCount = blockPage.ReadUInt16(nextBlockOffset + 2);

							blockPage.WriteUInt16(blockAddress.Offset, (ushort)nextNextBlockOffset);
							blockPage.WriteUInt16(blockAddress.Offset + 2, (ushort)(nextBlockCount + 1));
							break;
						}
						else
						{
							blockPage.WriteUInt16(blockAddress.Offset, (ushort)nextBlockOffset);
							blockPage.WriteUInt16(blockAddress.Offset + 2, 1);
						}
						break;
					}
					blockOffset = nextBlockOffset;
				}
				// Update cached free blocks
				blockPage.WriteUInt16(6, (ushort)entry.FreeBlocks);
			}
		}

		/// <summary>
		/// Takes a bucket from the first chained page with a free bucket. If there is none, it
		/// formats a new page at the end of the chain, or as the first page when the table is
		/// empty, hands out its bucket at offset 8 and makes the rest of the page one free run.
		/// </summary>
		private Address AllocateBlock()
		{
			Address address;

			CacheEntry entry = cache;
			CacheEntry previousEntry = null;
			// Find page with free blocks
			if ((entry == null) && (firstPage != 0))
			{
				cache = entry = new CacheEntry();
				entry.PageIndex = firstPage;
				using (IReadOnlyPage page = pager.GetPage(entry.PageIndex))
				{
					entry.NextPageIndex = page.ReadInt32(0);
					entry.FreeBlocks = page.ReadUInt16(6);
				}
			}
			while (entry != null)
			{
				if (entry.FreeBlocks > 0)
					break;

				if ((entry.Next == null) && (entry.NextPageIndex != 0))
				{
					entry.Next = new CacheEntry();
					entry.Next.PageIndex = entry.NextPageIndex;
					using (IReadOnlyPage page = pager.GetPage(entry.Next.PageIndex))
					{
						entry.Next.NextPageIndex = page.ReadInt32(0);
						entry.Next.FreeBlocks = page.ReadUInt16(6);
					}
				}
				previousEntry = entry;
				entry = entry.Next;
			}

			if (entry == null)
			{
				// Allocate a new page and link it into the list
				using (IPage itemPage = header.Allocate())
				{
					entry = new CacheEntry();
					entry.FreeBlocks = bucketsPerPage - 1;
					entry.PageIndex = itemPage.Index;

					if (previousEntry != null)
					{
						previousEntry.Next = entry;
						previousEntry.NextPageIndex = entry.PageIndex;
						using (IPage previousItemPage = pager.GetWritePage(previousEntry.PageIndex))
							previousItemPage.WriteInt32(0, entry.PageIndex);
					}
					else
					{
						// Table is empty
						cache = entry;
						firstPage = entry.PageIndex;
						using (ISubPage header = pager.GetWriteSubPage(headerSubPageAddress, HeaderSubPageSize))
							header.WriteInt32(FirstPageOffset, firstPage);
					}

					itemPage.WriteInt32(0, 0); // Last page does not point to further pages
					// If a page holds only one bucket, no free run remains, so the pointer is 0.
					itemPage.WriteUInt16(4, (ushort)(entry.FreeBlocks == 0 ? 0 : HeaderSize + bucketSize)); // Update pointer to next free block
					itemPage.WriteUInt16(6, (ushort)entry.FreeBlocks);

					if (entry.FreeBlocks > 0)
					{
						itemPage.WriteUInt16(HeaderSize + bucketSize, 0); // Next block = null
						itemPage.WriteUInt16(HeaderSize + bucketSize + 2, (ushort)entry.FreeBlocks); // Blocks in page
					}

					// Return upper block
					address = new Address(itemPage.Index, HeaderSize);
				}
			}
			else
			{
				// Grab the first block for the user
				using (IPage itemPage = pager.GetWritePage(entry.PageIndex))
				{
					// Hands out the first bucket of the first run. For example, with bucketSize
					// 16, taking offset 40 from a run of three moves the run header to 56 with a
					// count of two, and 56 becomes the page's first free offset.
					int blockOffset = itemPage.ReadUInt16(4);
					int nextBlockOffset = itemPage.ReadUInt16(blockOffset);
					int blockCount = itemPage.ReadUInt16(blockOffset + 2);

					if (--blockCount == 0)
					{
						itemPage.WriteUInt16(4, (ushort)nextBlockOffset);
					}
					else
					{
						int nextBlockCountPosition = blockOffset + bucketSize;
						itemPage.WriteUInt16(nextBlockCountPosition, (ushort)nextBlockOffset);
						itemPage.WriteUInt16(nextBlockCountPosition + 2, (ushort)blockCount);
						itemPage.WriteUInt16(4, (ushort)nextBlockCountPosition);
					}
					address = new Address(itemPage.Index, blockOffset);

					itemPage.WriteUInt16(6, (ushort)--entry.FreeBlocks);
				}
			}
			return address;
		}

		private void UpdateBucketInfo()
		{
			// The page minus its 8-byte header, divided by the bucket size, with the remainder
			// unused. For example, a 4096-byte page with 100-byte buckets would hold 40 buckets
			// and leave 88 bytes spare.
			bucketsPerPage = (Pager.PageSize - HeaderSize) / bucketSize;
		}

		private TransactionLog TransactionLog
		{
			get
			{
				return header.TransactionLog;
			}
		}

		/// <summary>
		/// Only the first change after a commit or rollback logs state, so a rollback returns to
		/// the start of the transaction.
		/// </summary>
		private void SaveState()
		{
			if (transactionStateSaved)
				return;
			TransactionLog.AddHistoryItem(new TransactionState(this));
			transactionStateSaved = true;
		}

		#region AllItemsEnumerable

		private class AllItemsEnumerable : IEnumerable
		{
			private ItemTable items;
			public AllItemsEnumerable(ItemTable items)
			{
				this.items = items;
			}

			#region IEnumerable Members

			public IEnumerator GetEnumerator()
			{
				return new AllItemsEnumerator(items);
			}

			#endregion
		}

		#endregion

		#region AllItemsEnumerator

		/// <summary>
		/// Visits every used bucket by stepping through each page in bucket-size steps and jumping
		/// over free runs in list order. The starting values make the first MoveNext load
		/// firstPage. Current is valid only after MoveNext has returned true.
		/// </summary>
		private class AllItemsEnumerator : IEnumerator
		{
			private ItemTable items;

			private Pager pager; 
			private readonly int bucketSize, lastItemOffset;
			private int itemOffset, nextFreeBlockOffset, pageIndex = -1;

			public AllItemsEnumerator(ItemTable items)
			{
				this.items = items;
				pager = items.Pager;
				bucketSize = items.BucketSize;
				// The offset just past a page's last bucket. Reaching it means the next page comes
				// next.
				lastItemOffset = HeaderSize + items.bucketsPerPage * bucketSize;
				itemOffset = lastItemOffset;
			}

			#region IEnumerator Members

			public bool MoveNext()
			{
				do
				{
					// If next page
					if (itemOffset == lastItemOffset)
					{
						if (pageIndex == -1)
						{
							pageIndex = items.firstPage;
						}
						else
						{
							using (IReadOnlyPage page = pager.GetPage(pageIndex))
								pageIndex = page.ReadInt32(0);
						}

						if (pageIndex == 0)
							return false;

						using (IReadOnlyPage page = pager.GetPage(pageIndex))
							nextFreeBlockOffset = page.ReadUInt16(4);
						
						//Start at first bucket
						itemOffset = HeaderSize;
					}
					else
					{
						itemOffset += bucketSize;
					}
					// Runs are kept ascending, and freeing merges adjacent runs. So only the next
					// run can start here, and the offset after it is either in use or the page
					// end. For example, with 16-byte buckets, a run of two at 24 jumps to 56.
					if (itemOffset == nextFreeBlockOffset)
					{
						using (IReadOnlyPage page = pager.GetPage(pageIndex))
						{
							int tempNextFreeBlockOffset = nextFreeBlockOffset;
							nextFreeBlockOffset = page.ReadUInt16(tempNextFreeBlockOffset);
							int blockCount = page.ReadUInt16(tempNextFreeBlockOffset + 2);
							itemOffset += bucketSize * blockCount; //Go to next used
						}
					}
				} while (itemOffset == lastItemOffset);

				return true;
			}

			public void Reset()
			{
				itemOffset = lastItemOffset;
				pageIndex = -1;
			}

			public object Current
			{
				get
				{
					return new PhysicalAddress(new Address(pageIndex, itemOffset));
				}
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Reads the first page and the bucket size from the header sub-page, not from fields,
		/// records a dump for the header, then records one for each data page along the chain.
		/// </summary>
		public void DumpPages(Diagnostics.PageDumpCollection dumps, DataTable table, Database database)
		{
			int firstPage;
			int bucketSize;

			using (IReadOnlySubPage headerItemPage = pager.GetSubPage(headerSubPageAddress, SubPageSize.SubPage64))
			{
				firstPage = headerItemPage.ReadInt32(0);
				bucketSize = headerItemPage.ReadUInt16(4);
			}

			// Header header page
			Diagnostics.SubPagePageDump headerItemPageDump = dumps.GetSubPagePage(headerSubPageAddress, SubPageSize.SubPage64);
			headerItemPageDump.Subpages.SetSubPage(headerSubPageAddress.Offset, new Diagnostics.TableItemHeaderSubPageDump(headerSubPageAddress.Offset, table, bucketSize));

			for (int dataPageIndex = firstPage; dataPageIndex != 0; )
			{
				int nextDataPageIndex;
				using (IReadOnlyPage tableItemDataPage = pager.GetPage(dataPageIndex))
					nextDataPageIndex = tableItemDataPage.ReadInt32(0);

				//Table item data page
				dumps[dataPageIndex] = new Diagnostics.TableItemPageDump(database, dataPageIndex, table);

				dataPageIndex = nextDataPageIndex;
			}
		}
	}
}
