/*
 * Read-only collection of IIded items kept in an IdedList. Lookup by Guid, enumeration, copying
 * and synchronization are all passed to that list. Derived classes fill it through InnerList, and
 * IsReadOnly always reports true.
 */
namespace Gardatra.Collections
{
	using System;
	using System.Collections;

	/// <summary>
	/// Base of the read-only collections of <see cref="IIded"/> items: derived classes fill
	/// <see cref="InnerList"/>, callers only read.
	/// </summary>
	[Serializable]
	public abstract class IdedReadOnlyCollectionBase : ICollection
	{
		/// <summary>
		/// Null until the capacity constructor sets it or InnerList is first read.
		/// </summary>
		private IdedList innerList;

		protected IdedReadOnlyCollectionBase()
		{
		}

		protected IdedReadOnlyCollectionBase(int capacity, float loadFactor)
		{
			this.innerList = new IdedList(capacity, loadFactor);
		}

		protected IdedList InnerList
		{
			get
			{
				// Created on demand so that the parameterless constructor needs no list.
				if (this.innerList == null)
					this.innerList = new IdedList();
				return this.innerList;
			}
		}

		public IIded this[Guid id]
		{
			get { return this.InnerList[id]; }
		}

		public virtual ICollection Ids
		{
			get { return this.InnerList.Ids; }
		}

		public virtual bool Contains(Guid id)
		{
			return this.InnerList.Contains(id);
		}

		public virtual bool Contains(IIded value)
		{
			return this.InnerList.Contains(value);
		}

		public virtual bool IsReadOnly
		{
			get { return true; }
		}

		public virtual int Count
		{
			get { return this.InnerList.Count; }
		}

		public virtual bool IsSynchronized
		{
			get { return this.InnerList.IsSynchronized; }
		}

		public virtual object SyncRoot
		{
			get { return this.InnerList.SyncRoot; }
		}

		public virtual void CopyTo(Array array, int index)
		{
			this.InnerList.CopyTo(array, index);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.InnerList.GetEnumerator();
		}
	}
}
