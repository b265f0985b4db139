namespace Gardatra.Collections
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;

	/// <summary>
	/// List of <see cref="IIded"/> items keyed by their id; enumeration keeps the order of
	/// insertion. Adding a second item with an id already held throws ArgumentException.
	/// </summary>
	[Serializable]
	public class IdedList : IIdedList
	{
		private OrderedDictionary items;

		public IdedList()
		{
			this.items = new OrderedDictionary();
		}

		public IdedList(int capacity)
		{
			this.items = new OrderedDictionary(capacity);
		}

		public IdedList(int capacity, float loadFactor) : this(capacity)
		{
		}

		public void Clear()
		{
			this.items.Clear();
		}

		public void Add(IIded value)
		{
			this.items.Add(value.Id, value);
		}

		public void Remove(Guid id)
		{
			this.items.Remove(id);
		}

		public void Remove(IIded value)
		{
			this.items.Remove(value.Id);
		}

		public bool Contains(Guid id)
		{
			return this.items.Contains(id);
		}

		public bool Contains(IIded value)
		{
			return this.items.Contains(value.Id);
		}

		/// <summary>
		/// Returns null when no item has this id.
		/// </summary>
		public IIded this[Guid id]
		{
			get { return (IIded)this.items[id]; }
			set { this.items[id] = value; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public ICollection Ids
		{
			get { return this.items.Keys; }
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this; }
		}

		public void CopyTo(Array array, int index)
		{
			this.items.Values.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.Values.GetEnumerator();
		}
	}
}
