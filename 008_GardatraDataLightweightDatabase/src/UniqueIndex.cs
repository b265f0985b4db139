/*
 * Wraps a B-tree secondary index, refuses a second item for a key and keeps an item count in its
 * own header sub-page. Lookups and enumeration go straight to the tree. Adds and removals first
 * ask the tree for the key's first item, and they change the count only when the tree changes, so
 * the count follows the number of keys held. Create and Open both hand the tree to the
 * constructor. Delete frees the tree before the header, and DumpPages dumps the header before the
 * tree.
 */
using System;
using System.Collections;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// An index that holds each key at most once and counts its items. The keys are kept in a
	/// B-tree index; the 64-byte header sub-page holds that tree's header address at 0 and the
	/// item count at 6.
	/// </summary>
	internal class UniqueIndex : Index
	{
		private const SubPageSize HeaderSubPageSize = SubPageSize.SubPage64;
		/// <summary>
		/// An Address is stored at TreeOffset, and the count follows it at ItemCountOffset, both
		/// inside the 64-byte header.
		/// </summary>
		private const int TreeOffset = 0;
		private const int ItemCountOffset = 6;

		private BTreeSecondaryIndex tree;

		private UniqueIndex(Header header, Address headerSubPageAddress, BTreeSecondaryIndex tree)
			: base(header, headerSubPageAddress, tree.keyComparer)
		{
			this.tree = tree;
		}

		/// <summary>
		/// Keys never repeat, so the tree gets the smallest duplicate sub-pages whatever the
		/// capacity.
		/// </summary>
		public static UniqueIndex Create(Header header, IKeyComparer keyComparer, int capacity)
		{
			// The tree is created first so that its header address can be stored in this index's
			// header sub-page.
			BTreeSecondaryIndex tree = BTreeSecondaryIndex.Create(header, keyComparer, SubPageSize.SubPage64);
			Address address;
			using (ISubPage headerSubPage = header.AllocateSubPage(HeaderSubPageSize))
			{
				headerSubPage.WriteAddress(TreeOffset, tree.HeaderSubPageAddress);
				headerSubPage.WriteInt32(ItemCountOffset, 0);
				address = headerSubPage.Address;
			}
			return new UniqueIndex(header, address, tree);
		}

		public static UniqueIndex Open(Header header, Address headerSubPageAddress)
		{
			Address treeAddress;
			// Only the tree address is read here. ItemCount reads the count from the sub-page each
			// time, so the count is never cached in memory.
			using (IReadOnlySubPage headerSubPage = header.Pager.GetSubPage(headerSubPageAddress, HeaderSubPageSize))
				treeAddress = headerSubPage.ReadAddress(TreeOffset);
			return new UniqueIndex(header, headerSubPageAddress, BTreeSecondaryIndex.Open(header, treeAddress));
		}

		public int ItemCount
		{
			get
			{
				using (IReadOnlySubPage headerSubPage = this.pager.GetSubPage(this.headerSubPageAddress, HeaderSubPageSize))
					return headerSubPage.ReadInt32(ItemCountOffset);
			}
		}

		private void AddToItemCount(int count)
		{
			// The read and the write happen on the same write sub-page, so the change applies to
			// the stored value; for example, a count of 5 with -1 stores 4.
			using (ISubPage headerSubPage = this.pager.GetWriteSubPage(this.headerSubPageAddress, HeaderSubPageSize))
				headerSubPage.WriteInt32(ItemCountOffset, headerSubPage.ReadInt32(ItemCountOffset) + count);
		}

		public override IndexType Type
		{
			get { return IndexType.UniqueIndex; }
		}

		public override void AddItem(object key, Address itemAddress)
		{
			// An existing key makes the add throw before the tree or the count is touched, so a
			// failed add leaves both unchanged.
			if (this.tree.GetFirstItem(key) != Address.Zero)
				throw new ArgumentException("The key already exists in the unique index.", "key");

			this.tree.AddItem(key, itemAddress);
			this.AddToItemCount(1);
		}

		public override Address GetFirstItem(object key)
		{
			return this.tree.GetFirstItem(key);
		}

		public override IEnumerable GetItems(object key)
		{
			return this.tree.GetItems(key);
		}

		public override IEnumerable GetItems(DataTable table, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state)
		{
			return this.tree.GetItems(table, keyCallback, selectCallback, state);
		}

		public override IEnumerable GetAllItems()
		{
			return this.tree.GetAllItems();
		}

		public override void RemoveItem(object key, Address itemAddress)
		{
			// Removes only when the given address is the key's stored item. A wrong address or a
			// missing key does nothing and raises no error.
			if (this.tree.GetFirstItem(key) == itemAddress)
			{
				this.tree.RemoveItem(key, itemAddress);
				this.AddToItemCount(-1);
			}
		}

		public override void RemoveKey(object key)
		{
			// The count drops by one, since a key here holds at most one item.
			if (this.tree.GetFirstItem(key) != Address.Zero)
			{
				this.tree.RemoveKey(key);
				this.AddToItemCount(-1);
			}
		}

		internal override void Delete()
		{
			// The tree's storage is freed first, and then the header sub-page that held its
			// address.
			this.tree.Delete();
			using (ISubPage headerSubPage = this.pager.GetWriteSubPage(this.headerSubPageAddress, HeaderSubPageSize))
				this.header.FreeSubPage(headerSubPage);
		}

		internal override void DumpPages(Diagnostics.PageDumpCollection dumps, DataColumn column, Database database)
		{
			Diagnostics.SubPagePageDump headerPageDump = dumps.GetSubPagePage(this.headerSubPageAddress, HeaderSubPageSize);
			headerPageDump.Subpages.SetSubPage(this.headerSubPageAddress.Offset, new Diagnostics.SecondaryIndexHeaderSubPageDump(this.headerSubPageAddress.Offset, column));
			this.tree.DumpPages(dumps, column, database);
		}
	}
}
