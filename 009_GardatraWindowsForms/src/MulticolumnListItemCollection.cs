/*
 * A typed CollectionBase of MulticolumnListItem that the list uses both for its items and for its
 * selection. With manageItems true, inserts attach items to the list through SetList, and removals
 * and Clear detach them; with false it only holds references. Every insert, removal and clear ends
 * in list.InternalUpdate, so each change repaints unless the list is inside BeginUpdate/EndUpdate.
 */
using System;
using System.Collections;

namespace Gardatra.Windows.Forms
{
	public class MulticolumnListItemCollection : CollectionBase
	{
		MulticolumnList list;
		bool manageItems;

		internal MulticolumnListItemCollection(MulticolumnList list, bool manageItems)
		{
			this.list = list;
			this.manageItems = manageItems;
		}

		/// <summary>
		/// Replaces the target's contents, adding items one by one through the target's Add so its
		/// ordering and hooks apply to each.
		/// </summary>
		public void CopyTo(MulticolumnListItemCollection collection)
		{
			collection.Clear();

			foreach (MulticolumnListItem item in base.InnerList)
			{
				collection.Add(item);
			}
		}

		public void CopyTo(MulticolumnListItem[] array, int index)
		{
			base.List.CopyTo(array, index);
		}

		/// <summary>
		/// With a ListItemSorter, inserts where BinarySearch points: a miss returning -3 gives
		/// insertion point ~(-3) = 2, and an equal item found at 4 inserts at 4. Insert ignores the
		/// sorter.
		/// </summary>
		public int Add(MulticolumnListItem item)
		{
			if (list.ListItemSorter == null)
			{
				return base.List.Add(item);
			}
			else
			{
				int index = InnerList.BinarySearch(item, list.ListItemSorter);
				if (index < 0)
				{
					index = ~index;
				}
				base.List.Insert(index, item);
				return index;
			}
		}

		public void Insert(int index, MulticolumnListItem item)
		{
			base.List.Insert(index, item);
		}

		public void Remove(MulticolumnListItem item)
		{
			base.List.Remove(item);
		}

		public MulticolumnListItem this[int index]
		{
			get
			{
				return (MulticolumnListItem) InnerList[index];
			}
		}

		public bool Contains(MulticolumnListItem item)
		{
			return base.InnerList.Contains(item);
		}

		internal int IndexOf(MulticolumnListItem item)
		{
			return base.InnerList.IndexOf(item);
		}

		protected override void OnValidate(Object value)
		{
			if (!(value is MulticolumnListItem))
			{
				throw new ArgumentException(Messages.Message[ResErrors.InvalidValueType], "value");
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			if (manageItems)
			{
				((MulticolumnListItem) value).SetList(list);
			}
			list.InternalUpdate();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if (manageItems)
			{
				((MulticolumnListItem) value).SetList(null);
			}
			list.InternalUpdate();
		}

		/// <summary>
		/// CollectionBase empties InnerList before calling OnClearComplete, so items are detached
		/// in OnClear while they are still present.
		/// </summary>
		protected override void OnClear()
		{
			if (manageItems)
			{
				foreach (MulticolumnListItem item in base.InnerList)
				{
					item.SetList(null);
				}
			}
		}

		protected override void OnClearComplete()
		{
			list.InternalUpdate();
		}

		internal void Sort()
		{
			base.InnerList.Sort(list.ListItemSorter);
		}
	}
}
