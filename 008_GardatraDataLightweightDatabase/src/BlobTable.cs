/*
 * Gives each variable-size value its own storage block: the smallest sub-page that fits the value
 * plus its 18-byte header, or else a whole page. All blocks of the table are threaded into a list
 * anchored in a header sub-page. Callers get a Bucket whose address points past the block header,
 * and GetItem and RemoveItem step back by that header size to find the block. Adding inserts at
 * the head of the list, removing unlinks in place, and Delete walks the list to free everything
 * before freeing the header sub-page.
 */
namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Storage of a table's variable-size values (Text and Blob columns). Each blob has a sub-page
	/// of its own, or a whole page when it does not fit the largest sub-page. Blob layout: bucket
	/// size at 0 (4 bytes), storage kind at 4 (a SubPageSize, or 255 for a whole page), previous
	/// blob at 6, next blob at 12, then the bucket from 18. The blobs of a table form a doubly
	/// linked list whose head is in the table's 64-byte header sub-page, so Delete frees them all.
	/// </summary>
	internal class BlobTable : BucketTable
	{
		private const SubPageSize HeaderSubPageSize = SubPageSize.SubPage64;
		/// <summary>
		/// The header sub-page holds only the list head, and Address.Zero there means the table has
		/// no blobs.
		/// </summary>
		private const int FirstBlobOffset = 0;

		private const int BucketSizeOffset = 0;
		private const int KindOffset = 4;
		private const int PreviousOffset = 6;
		private const int NextOffset = 12;
		private const int BlobHeaderSize = 18;
		private const byte WholePage = 255;

		private Address headerSubPageAddress;

		private BlobTable(Header header, Address headerSubPageAddress)
		{
			this.header = header;
			this.pager = header.Pager;
			this.headerSubPageAddress = headerSubPageAddress;
		}

		public static BlobTable Create(Header header)
		{
			Address address;
			using (ISubPage headerSubPage = header.AllocateSubPage(HeaderSubPageSize))
			{
				headerSubPage.WriteAddress(FirstBlobOffset, Address.Zero);
				address = headerSubPage.Address;
			}
			return new BlobTable(header, address);
		}

		public static BlobTable Open(Header header, Address headerSubPageAddress)
		{
			return new BlobTable(header, headerSubPageAddress);
		}

		internal Address HeaderSubPageAddress
		{
			get { return this.headerSubPageAddress; }
		}

		public Bucket AddItem(int bucketSize)
		{
			// For example, bucketSize 100 needs 118 bytes. Anything over Pager.PageSize is
			// refused, so one value never spans pages.
			int size = bucketSize + BlobHeaderSize;
			if (bucketSize < 0 || size > Pager.PageSize)
				throw new System.ArgumentOutOfRangeException("bucketSize");

			SubPageSize subPageSize = SubPageSize.SubPage64;
			// Walks the enum upward from the smallest size and stops at the first size that fits,
			// or at MaxValue, which may still be too small.
			while (subPageSize < SubPageSize.MaxValue && SubPage.GetSubPageSize(subPageSize) < size)
				subPageSize++;

			IPage blob;
			byte kind;
			// Checked again because the loop can end at MaxValue without a fit; that case takes a
			// whole page, marked WholePage in the kind byte.
			if (SubPage.GetSubPageSize(subPageSize) >= size)
			{
				blob = this.header.AllocateSubPage(subPageSize);
				// The kind byte stores the enum value, so Free can reopen the sub-page with the
				// size it was allocated with.
				kind = (byte)subPageSize;
			}
			else
			{
				blob = this.header.Allocate();
				kind = WholePage;
			}

			Address blobAddress = blob.Address;
			using (blob)
			using (ISubPage headerSubPage = this.pager.GetWriteSubPage(this.headerSubPageAddress, HeaderSubPageSize))
			{
				// The new blob becomes the list head. Its previous is zero and its next is the old
				// head, and the old head's previous is pointed back at it before the header is
				// updated.
				Address next = headerSubPage.ReadAddress(FirstBlobOffset);
				blob.WriteInt32(BucketSizeOffset, bucketSize);
				blob.WriteByte(KindOffset, kind);
				blob.WriteAddress(PreviousOffset, Address.Zero);
				blob.WriteAddress(NextOffset, next);
				if (next != Address.Zero)
				{
					using (IPage nextPage = this.pager.GetWritePage(next.Page))
						nextPage.WriteAddress(next.Offset + PreviousOffset, blobAddress);
				}
				headerSubPage.WriteAddress(FirstBlobOffset, blobAddress);
			}

			// The bucket starts after the 18-byte blob header, so callers never see the header.
			return new Bucket(this, blobAddress + BlobHeaderSize, bucketSize);
		}

		public Bucket GetItem(Address address)
		{
			// Steps back from the bucket address to the blob header to read the stored bucket
			// size.
			Address blobAddress = address + (-BlobHeaderSize);
			using (IReadOnlyPage page = this.pager.GetPage(blobAddress.Page))
				return new Bucket(this, address, page.ReadInt32(blobAddress.Offset + BucketSizeOffset));
		}

		public void RemoveItem(Address address)
		{
			this.Free(address + (-BlobHeaderSize), true);
		}

		internal void Delete()
		{
			Address blobAddress;
			using (IReadOnlySubPage headerSubPage = this.pager.GetSubPage(this.headerSubPageAddress, HeaderSubPageSize))
				blobAddress = headerSubPage.ReadAddress(FirstBlobOffset);

			while (blobAddress != Address.Zero)
			{
				Address next;
				using (IReadOnlyPage page = this.pager.GetPage(blobAddress.Page))
					next = page.ReadAddress(blobAddress.Offset + NextOffset);
				this.Free(blobAddress, false);
				blobAddress = next;
			}

			using (ISubPage headerSubPage = this.pager.GetWriteSubPage(this.headerSubPageAddress, HeaderSubPageSize))
				this.header.FreeSubPage(headerSubPage);
		}

		/// <summary>
		/// Gives a blob's storage back to the header, unlinking it first when asked.
		/// </summary>
		private void Free(Address blobAddress, bool unlink)
		{
			using (IPage page = this.pager.GetWritePage(blobAddress.Page))
			{
				if (unlink)
				{
					// A zero previous means the blob is the list head, so the header sub-page
					// takes its next; otherwise the previous blob's next is rewritten. The next
					// blob, if any, then gets this blob's previous, so both directions stay
					// consistent.
					Address previous = page.ReadAddress(blobAddress.Offset + PreviousOffset);
					Address next = page.ReadAddress(blobAddress.Offset + NextOffset);

					if (previous == Address.Zero)
					{
						using (ISubPage headerSubPage = this.pager.GetWriteSubPage(this.headerSubPageAddress, HeaderSubPageSize))
							headerSubPage.WriteAddress(FirstBlobOffset, next);
					}
					else
					{
						using (IPage previousPage = this.pager.GetWritePage(previous.Page))
							previousPage.WriteAddress(previous.Offset + NextOffset, next);
					}

					if (next != Address.Zero)
					{
						using (IPage nextPage = this.pager.GetWritePage(next.Page))
							nextPage.WriteAddress(next.Offset + PreviousOffset, previous);
					}
				}

				// Read from the still-open page after unlinking. A sub-page kind is cast back to
				// SubPageSize to reopen exactly the sub-page that was allocated.
				byte kind = page.ReadByte(blobAddress.Offset + KindOffset);
				if (kind == WholePage)
				{
					this.header.FreePage(page);
				}
				else
				{
					using (ISubPage subPage = this.pager.GetWriteSubPage(blobAddress, (SubPageSize)kind))
						this.header.FreeSubPage(subPage);
				}
			}
		}

		public void DumpPages(Diagnostics.PageDumpCollection dumps, DataTable table, Database database)
		{
			// Only the header sub-page is registered with the dumps; the blobs themselves are not
			// added here.
			Diagnostics.SubPagePageDump headerPageDump = dumps.GetSubPagePage(this.headerSubPageAddress, HeaderSubPageSize);
			headerPageDump.Subpages.SetSubPage(this.headerSubPageAddress.Offset, new Diagnostics.BlobHeaderSubPageDump(this.headerSubPageAddress.Offset, table));
		}
	}
}
