/*
 * Keeps Guid values in a growable array and offers list operations on them. A version counter
 * makes enumerators fail after any change. The first count slots of items hold values, and the
 * array grows by doubling in EnsureCapacity and is resized through the Capacity setter. The static
 * Synchronized and ReadOnly methods build wrappers through the protected Tag constructor, which
 * leaves the wrapper's own items null. Each wrapper forwards its overridden members to the wrapped
 * collection: SyncGuidCollection does so under a reader-writer lock, and ReadOnlyGuidCollection
 * forwards reads and throws NotSupportedException on changes.
 */
namespace Gardatra.Collections
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Threading;

	#endregion

	[Serializable]
	public class GuidCollection : IList 
	{
		#region Fields
		/// <summary>
		/// Size used by the parameterless constructor, by Clear, when growth starts from an empty
		/// array, and when Capacity is set to zero.
		/// </summary>
		private const int DefaultCapacity = 16;
		/// <summary>
		/// Number of slots in items that hold values; slots past it are unused.
		/// </summary>
		private int count = 0;

		//Because our collection is growable, we need to mark some
		//of our members as non-serializable.  This is because we don't
		//want it to be part of the object state (since it'll grow and
		//shrink as we need).
		[NonSerialized]
		private int version = 0;
		/// <summary>
		/// In a plain collection its length is the capacity and is at least count.
		/// </summary>
		private Guid[] items;
		#endregion

		#region Construction
		public static GuidCollection Synchronized(GuidCollection list) 
		{
			if (list == null)
				throw new ArgumentNullException("list");

			// The wrapper keeps a reference to list, so changes made through the wrapper reach
			// list itself.
			return new SyncGuidCollection(list);
		}

		public static GuidCollection ReadOnly(GuidCollection list) 
		{
			if (list == null)
				throw new ArgumentNullException("list");

			// The wrapper keeps a reference to list, so changes made directly to list stay visible
			// through it.
			return new ReadOnlyGuidCollection(list);
		}

		public GuidCollection()
		{
			items = new Guid[DefaultCapacity];
		}

		public GuidCollection(Int32 capacity)
		{
			// A capacity of zero is accepted, and the first Add then grows the array to
			// DefaultCapacity.
			items = new Guid[capacity];
		}

		public GuidCollection(GuidCollection c)
		{
			// The array is sized to exactly c.Count, but InternalAddRange's check (0 + n >= n)
			// still calls EnsureCapacity, which doubles it, so copying 5 items leaves a capacity
			// of 10.
			items = new Guid[c.Count];
			InternalAddRange(c);
		}

		public GuidCollection(Guid[] a)
		{
			// Follows the same path as the copy constructor: InternalAddRange grows the exact-size
			// array before it copies.
			items = new Guid[a.Length];
			InternalAddRange(a);
		}
		#endregion

		#region Static

		/// <summary>
		/// Used by the wrapper classes. Any tag other than Inheritor throws, and items stays null
		/// because a wrapper keeps its values in the collection it wraps.
		/// </summary>
		protected GuidCollection(Tag tag) 
		{
			if (tag != Tag.Inheritor)
				throw new ArgumentOutOfRangeException("tag");
			items = null;
		}

		#endregion

		#region Properties


		public virtual Int32 Count {
			get { 
				return count; 
			}
		}

		public virtual void CopyTo(Guid[] array) {
			this.CopyTo(array, 0);
		}
    
		public virtual void CopyTo(Guid[] array, Int32 start) {
			// GetUpperBound(0) + 1 - start is the room left after start, so a 10-slot array with
			// start 4 has room for 6 items.
			if (count > array.GetUpperBound(0) + 1 - start) {
				throw new System.ArgumentException("Destination array was not long enough.");
			}

			Array.Copy(items, 0, array, start, count);
		}

		public virtual Boolean IsSynchronized {
			get { 
				// Reports the backing array's flag, not any locking of this collection;
				// SyncGuidCollection overrides it to return true.
				return items.IsSynchronized; 
			}
		}

		public virtual Object SyncRoot {
			// The wrappers return the wrapped collection's SyncRoot, so every view of one
			// collection shares one root object.
			get { return items.SyncRoot; }
		}

		public virtual Guid this[Int32 index] {
			get { 
				// Only indexes 0 to count - 1 pass, so unused slots past count can't be read or
				// written.
				ValidateIndex(index); 

				return items[index]; 
			}
			set { 
				ValidateIndex(index);
		
				// Raising version makes any open enumerator throw on its next MoveNext.
				++version;
				items[index] = value;
			}
		}

		public virtual Int32 Add(Guid item)
		{
			// Grows only when the array is full, so a full 16-slot array becomes 32.
			if (count == items.Length)
				EnsureCapacity(count + 1);

			items[count] = item;
			// unchecked lets version wrap around instead of throwing in a checked build;
			// enumerators compare it only for equality.
			unchecked { ++version; ++count; }

			return count - 1;
		}

		public virtual void Clear()
		{
			++version;
			// Replaces the array instead of clearing it, so capacity returns to DefaultCapacity.
			items = new Guid[DefaultCapacity];
			count = 0;
		}

		public virtual Boolean Contains(Guid item)
		{
			for (Int32 i = 0; i != count; ++i)
			{
				if (GuidUtility.Equals(items[i], item))
					return true;
			}
			return false;
		}

		public virtual Int32 IndexOf(Guid item)
		{
			for (Int32 i = 0; i != count; ++i)
			{
				if (GuidUtility.Equals(items[i], item))
					return i;
			}
			return -1;
		}
		
		public virtual void Insert(Int32 index, Guid item)
		{
			ValidateIndex(index, true); // Note: Insert allows Count as an index.
			if (count == items.Length)
				EnsureCapacity(count + 1);

			if (index < count)
			{
				// Shifts the tail right by one before writing, so with count 3 and index 1, the
				// items at 1 and 2 move to 2 and 3.
				Array.Copy(items, index, items, index + 1, count - index);
			}
			items[index] = item;
			
			count += 1;
			version += 1;
		}

		public virtual void Remove(Guid item) 
		{
			// Removes only the first match that IndexOf finds.
			Int32 i = IndexOf(item);
			if (i < 0)
				throw new System.ArgumentException("Cannot remove the specified item because it was not found in the specified Collection.");

			++version;
			RemoveAt(i);
		}

		public virtual void RemoveAt(Int32 index)
		{
			ValidateIndex(index); // Note: Removal requires an exact index

			// count is lowered first so that count - index is the number of items after index;
			// with count 4 and index 1, the items at 2 and 3 move to 1 and 2.
			count -= 1;
			if (index < count)
			{
				Array.Copy(items, index + 1, items, index, count - index);
			}
			// Copies a default Guid into the slot that just fell out of use, leaving Guid.Empty
			// there.
			Guid[] tmp = new Guid[1];
			Array.Copy(tmp, 0, items, count, 1);

			++version;
		}

		public virtual Boolean IsFixedSize {
			get { 
				return false; }
		}

		public virtual Boolean IsReadOnly {
			get { 
				return false; 
			}
		}

		/// <summary>
		/// The enumerator reads through this collection's indexer and checks version on each
		/// MoveNext.
		/// </summary>
		public virtual IGuidCollectionEnumerator GetEnumerator() {
			return new Enumerator(this); 
		}

		public virtual Int32 Capacity {
			get { 
				return items.Length; 
			}
			set {
				// A capacity below count is raised to count, so no stored item is lost.
				if (value < count)
					value = count;

				if (value != items.Length)
				{
					// A value of zero, reachable when count is zero, resets the array to
					// DefaultCapacity instead of an empty one, so TrimToSize on an empty
					// collection leaves 16 slots.
					if (value > 0)
					{
						Guid[] newItems = new Guid[value];
						Array.Copy(items, newItems, count);
						items = newItems;
					}
					else
					{
						items = new Guid[DefaultCapacity];
					}
				}
			}
		}

		public virtual Int32 AddRange(GuidCollection x) 
		{ 
			return InternalAddRange(x);
		}

		public virtual Int32 AddRange(Guid[] x) 
		{
			return InternalAddRange(x);
		}

		public virtual void TrimToSize()
		{
			// Shrinks the array to count through the Capacity setter, which applies its own zero
			// rule.
			this.Capacity = count;
		}
		#endregion

		#region Helper functions
		private Int32 InternalAddRange(GuidCollection x)
		{
			// Growth goes through EnsureCapacity, so adding 40 items to 10 in a 16-slot array
			// doubles to 32, finds that below 50, and uses 50.
			if (count + x.Count >= items.Length)
				EnsureCapacity(count + x.Count);

			// Copies through the source's CopyTo, so x may be a plain collection or a wrapper.
			x.CopyTo(items, this.count);
			count += x.Count;
			++version;

			// Returns the new count, not the index of the first added item.
			return count;
		}

		private Int32 InternalAddRange(Guid[] x)
		{
			if (count + x.Length >= items.Length)
				EnsureCapacity(count + x.Length);

			Array.Copy(x, 0, items, this.count, x.Length);
			count += x.Length;
			++version;

			return count;
		}

		private void ValidateIndex(Int32 i) 
		{ 
			ValidateIndex(i, false); 
		}

		private void ValidateIndex(Int32 i, Boolean allowEqualEnd) 
		{
			// With allowEqualEnd the upper bound is count, so Insert can append at the end;
			// otherwise it is count - 1.
			Int32 max = (allowEqualEnd) ? (count) : (count-1);

			if (i<0 || i > max) 
			{
				throw new ArgumentOutOfRangeException("Index was out of range.  Must be non-negative and less than the size of the collection.", (Object)i, "Specified argument was out of the range of valid values.");
			}
		}

		private void EnsureCapacity(Int32 min)
		{
			// Doubles the current length, or starts at DefaultCapacity from an empty array, and
			// takes min if that is still larger.
			Int32 newCapacity = (items.Length == 0) ? DefaultCapacity : items.Length * 2;
			if (newCapacity < min)
				newCapacity = min;
			this.Capacity = newCapacity;
		}
		#endregion

		#region Explicit interface stuff

		void System.Collections.ICollection.CopyTo(Array array, Int32 start) 
		{ 
			// The cast throws InvalidCastException when array is not a Guid[].
			this.CopyTo((Guid[])array, start);  
		}

		Object IList.this[Int32 i] {
			get { 
				return this[i]; 
			}
			set { 
				// The unboxing cast throws for null and for values that are not Guid.
				this[i] = (Guid)value; 
			}
		}
		Int32 IList.Add(Object x) { 
			return this.Add((Guid)x); 
		}
		Boolean IList.Contains(Object x) { 
			return this.Contains((Guid)x); 
		}
		Int32 IList.IndexOf(Object x) { 
			return this.IndexOf((Guid)x); 
		}
		void IList.Insert(Int32 pos, Object x) { 
			this.Insert(pos, (Guid)x); 
		}
		void IList.Remove(Object x) { 
			this.Remove((Guid)x); 
		}
		void IList.RemoveAt(Int32 pos) { 
			this.RemoveAt(pos); 
		}
		IEnumerator IEnumerable.GetEnumerator() { 
			return (IEnumerator)(this.GetEnumerator()); 
		}

		#endregion

		#region Inner Classes
		
		/// <summary>
		/// Starts before the first item. MoveNext checks version and advances, and Current reads
		/// through the collection's indexer, so reading Current before MoveNext or past the end
		/// throws from ValidateIndex.
		/// </summary>
		private class Enumerator: System.Collections.IEnumerator, IGuidCollectionEnumerator {
			
			private GuidCollection m_collection;
			private int m_index;
			private int m_version;

			internal Enumerator (GuidCollection tc) {
				m_collection = tc;
				m_index      = -1;
				// Snapshot of version taken at creation; any later change makes MoveNext throw.
				m_version    = tc.version;
			}

			public Guid Current 
			{ 
				get {
					return m_collection[m_index];
				}
			}

			public Boolean MoveNext() {
				if (m_version != m_collection.version) {
					throw new System.InvalidOperationException("Collection was modified; enumeration operation may not execute.");
				}

				++m_index;
				return (m_index < m_collection.Count) ? true : false;
			}

			public void Reset() {
				// Only rewinds the index; the version snapshot stays as it was taken at creation.
				m_index = -1;
			}

			Object IEnumerator.Current { 
				get { 
					return Current; 
				}
			}
		}

		#region class SyncGuidCollection

		/// <summary>
		/// Reads take the reader lock, so they can run together, while changes take the writer lock
		/// and run alone. Each call locks on its own, so a sequence such as Contains followed by
		/// Add is not one atomic step.
		/// </summary>
		[Serializable()]
		private class SyncGuidCollection : GuidCollection, IDeserializationCallback
		{
			/// <summary>
			/// An infinite timeout means a busy lock is waited for until it is released.
			/// </summary>
			private const Int32 timeout = Timeout.Infinite;
			private GuidCollection collection;
			/// <summary>
			/// The lock isn't serialized, and the field initializer doesn't run on deserialization,
			/// so OnDeserialization creates a new lock.
			/// </summary>
			[NonSerialized()]
			private ReaderWriterLock readWriteLock = new ReaderWriterLock();

			internal SyncGuidCollection(GuidCollection list)
				: base(Tag.Inheritor) 
			{
				this.collection = list;
			}

			void IDeserializationCallback.OnDeserialization(Object sender) 
			{
				if (readWriteLock == null)
					readWriteLock = new ReaderWriterLock();
			}

			public override void CopyTo(Guid[] array)
			{
				readWriteLock.AcquireReaderLock(timeout); 
 
				try
				{ collection.CopyTo(array); } 
				finally 
				{ readWriteLock.ReleaseReaderLock(); }
			}

			public override void CopyTo(Guid[] array, Int32 start) 
			{
				readWriteLock.AcquireReaderLock(timeout); 
 
				try
				{ collection.CopyTo(array, start); } 
				finally 
				{ readWriteLock.ReleaseReaderLock(); }
			}

			public override Int32 Count
			{
				get 
				{
					readWriteLock.AcquireReaderLock(timeout); 
 
					try
					{ return collection.Count; } 
					finally 
					{ readWriteLock.ReleaseReaderLock(); }
				}
			}

			public override Boolean IsSynchronized
			{
				// Returns true without asking the wrapped collection, unlike the read-only
				// wrapper.
				get { return true; }
			}

			public override Object SyncRoot
			{
				get { return collection.SyncRoot; }
			}

			public override Guid this[Int32 i]
			{
				get {
					readWriteLock.AcquireReaderLock(timeout); 
 
					try
					{ return collection[i]; } 
					finally 
					{ readWriteLock.ReleaseReaderLock(); }
				}
				set {
					readWriteLock.AcquireWriterLock(timeout);

					try
					{ collection[i] = value; }
					finally 
					{ readWriteLock.ReleaseWriterLock(); }
				}
			}

			public override Int32 Add(Guid x)
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ return collection.Add(x); } 
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}

			public override void Clear()
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ collection.Clear(); }
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}

			public override Boolean Contains(Guid x)
			{
				readWriteLock.AcquireReaderLock(timeout); 
 
				try
				{ return collection.Contains(x); } 
				finally 
				{ readWriteLock.ReleaseReaderLock(); }
			}

			public override Int32 IndexOf(Guid x)
			{
				readWriteLock.AcquireReaderLock(timeout); 
 
				try
				{ return collection.IndexOf(x); } 
				finally 
				{ readWriteLock.ReleaseReaderLock(); }
			}

			public override void Insert(Int32 pos, Guid x)
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ collection.Insert(pos, x); }
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}

			public override void Remove(Guid x)
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ collection.Remove(x); }
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}

			public override void RemoveAt(Int32 pos)
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ collection.RemoveAt(pos); }
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}

			public override Boolean IsFixedSize
			{
				get { return collection.IsFixedSize; }
			}

			public override Boolean IsReadOnly
			{
				get { return collection.IsReadOnly; }
			}

			public override IGuidCollectionEnumerator GetEnumerator() 
			{
				readWriteLock.AcquireReaderLock(timeout); 
 
				// The lock covers only creating the enumerator; moving through it afterwards takes
				// no lock. A change made through this wrapper still makes its MoveNext throw
				// through the shared version.
				try
				{ return collection.GetEnumerator(); }
				finally 
				{ readWriteLock.ReleaseReaderLock(); }
			}

			public override Int32 Capacity
			{
				get {
					readWriteLock.AcquireReaderLock(timeout); 
 
					try
					{ return collection.Capacity; } 
					finally 
					{ readWriteLock.ReleaseReaderLock(); }
				}
				set {
					readWriteLock.AcquireWriterLock(timeout);

					try
					{ collection.Capacity = value; }
					finally 
					{ readWriteLock.ReleaseWriterLock(); }
				}
			}

			/// <summary>
			/// The whole range is added under one writer lock, so readers using this wrapper never
			/// see a partly added range.
			/// </summary>
			public override Int32 AddRange(GuidCollection x) 
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ return collection.AddRange(x); }
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}
			
			public override Int32 AddRange(Guid[] x)
			{
				readWriteLock.AcquireWriterLock(timeout);

				try
				{ return collection.AddRange(x); }
				finally 
				{ readWriteLock.ReleaseWriterLock(); }
			}
		}

		#endregion

		#region class ReadOnlyGuidCollection
		
			/// <summary>
			/// Change members throw NotSupportedException, and reads go straight to the wrapped
			/// collection without copying, so later changes to it show through.
			/// </summary>
			private class ReadOnlyGuidCollection : GuidCollection 
			{
			private GuidCollection collection;

			internal ReadOnlyGuidCollection(GuidCollection list)
				: base(Tag.Inheritor) 
			{
				this.collection = list;
			}

			public override void CopyTo(Guid[] array)
			{
				collection.CopyTo(array);
			}

			public override void CopyTo(Guid[] array, Int32 start) 
			{
				collection.CopyTo(array, start);
			}

			public override Int32 Count
			{
				get { return collection.Count; }
			}

			public override Boolean IsSynchronized
			{
				// Reports the wrapped collection's value, so wrapping a synchronized collection
				// reports true.
				get { return collection.IsSynchronized; }
			}

			public override Object SyncRoot
			{
				get { return collection.SyncRoot; }
			}

			public override Guid this[Int32 i]
			{
				get { return collection[i]; }
				set { throw new NotSupportedException("This is a Read Only Collection and can not be modified"); }
			}

			public override Int32 Add(Guid x)
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}

			public override void Clear()
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}

			public override Boolean Contains(Guid x)
			{
				return collection.Contains(x);
			}

			public override Int32 IndexOf(Guid x)
			{
				return collection.IndexOf(x);
			}

			public override void Insert(Int32 pos, Guid x)
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}

			public override void Remove(Guid x)
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}

			public override void RemoveAt(Int32 pos)
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}

			public override Boolean IsFixedSize
			{
				// Reports a fixed size whatever the wrapped collection reports.
				get { return true; }
			}

			public override Boolean IsReadOnly
			{
				get { return true; }
			}

			public override IGuidCollectionEnumerator GetEnumerator() 
			{
				// Hands out the wrapped collection's enumerator, which still throws if that
				// collection changes during enumeration.
				return collection.GetEnumerator();
			}
			
			public override Int32 Capacity
			{
				get {
					return collection.Capacity;
				}
				set {
					throw new NotSupportedException("This is a Read Only Collection and can not be modified");
				}
			}

			public override Int32 AddRange(GuidCollection x) 
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}
			
			public override Int32 AddRange(Guid[] x)
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}
		}
		#endregion

		/// <summary>
		/// Inheritor is the only value; it tells the protected constructor apart from the public
		/// ones.
		/// </summary>
		protected enum Tag : int
		{
			Inheritor = 0,
		}
		#endregion
	}
}
