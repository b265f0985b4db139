using System;
using System.Collections;

namespace Gardatra.Collections {
    /// <summary>
    /// A strongly-typed collection of Ided objects.
    /// </summary>
    [Serializable]
    public abstract class IdedCollectionBase: IIdedList, ICollection {
        #region Fields
        /// <summary>
        /// Created lazily by InnerList when the parameterless constructor was used.
        /// </summary>
        private IdedList innerList;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IdedCollectionBase"/> class.
        /// </summary>
        protected IdedCollectionBase() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdedCollectionBase"/> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        /// <param name="loadFactor">The load factor.</param>
        protected IdedCollectionBase(int capacity, float loadFactor) {
            this.innerList = new IdedList(capacity, loadFactor);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Direct access to the store. Changes made through it skip the OnValidate, OnAdd and
        /// OnRemove hooks.
        /// </summary>
        protected IdedList InnerList {
            get {
                if (this.innerList == null) {
                    this.innerList = new IdedList();
                }
                return this.innerList;
            }
        }

        /// <summary>
        /// Returns this collection as IIdedList, so derived classes that add or remove through it
        /// run the hooks.
        /// </summary>
        protected IIdedList List {
            get { return this; }
        }

        /// <summary>
        /// Gets the first element of the collection.
        /// </summary>
        public virtual IIded First {
            // Returns null for an empty collection.
            get {
                IEnumerator enumerator = GetEnumerator();
                if (enumerator.MoveNext()) {
                    return (IIded)enumerator.Current;
                }
                return null;
            }
        }
        #endregion

        #region Methods
        #region Miscellaneous
        /// <summary>
        /// Removes all elements.
        /// </summary>
        public virtual void Clear() {
            // OnClear runs first, so if it throws nothing is cleared. OnClearComplete runs only
            // after the clear succeeded.
            this.OnClear();
            this.InnerList.Clear();
            this.OnClearComplete();
        }
        #endregion

        #region IIdedList Members
        #region Adding
        void IIdedList.Add(IIded value) {
            // Validation and OnAdd run before the store changes, so either can veto the add by
            // throwing.
            OnValidate(value);
            this.OnAdd(value);
            InnerList.Add(value);
            // If OnAddComplete throws, the value is taken out of InnerList again and the exception
            // rethrown, leaving the item out.
            try {
                OnAddComplete(value);
            } catch {
                InnerList.Remove(value);
                throw;
            }
        }
        #endregion

        #region Removing
        /// <summary>
        /// Removes the element with the specified value from the collection.
        /// </summary>
        /// <param name="id">The Id of the element to remove.</param>
        public virtual void Remove(Guid id) {
            // Look up the stored object first so the hooks receive it rather than just the id.
            IIded value = InnerList[id];

            OnValidate(value);

            OnRemove(value);
            this.InnerList.Remove(id);
            // Unlike Add, a throwing OnRemoveComplete does not undo the removal.
            OnRemoveComplete(value);
        }

        void IIdedList.Remove(IIded value) {
            OnValidate(value);

            OnRemove(value);
            // Removal is by value.Id, so whatever item is stored under that id is removed. A null
            // value fails here, since the default OnValidate does not check it.
            this.InnerList.Remove(value.Id);
            OnRemoveComplete(value);
        }
        #endregion

        #region Containing
        /// <summary>
        /// Determines whether the collection contains an element with the specified id.
        /// </summary>
        /// <param name="id">The Id of the item to find in the collection.</param>
        public virtual bool Contains(Guid id) {
            return this.InnerList.Contains(id);
        }

        /// <summary>
        /// Determines whether the collection contains a specific value.
        /// </summary>
        /// <param name="value">The value to find in the collection.</param>
        public virtual bool Contains(IIded value) {
            return this.InnerList.Contains(value);
        }

        IIded IIdedList.this[Guid id] {
            get { return InnerList[id]; }
        }
        #endregion

        #region Collection Properties
        public virtual bool IsReadOnly {
            get {
                return InnerList.IsReadOnly;
            }
        }
        #endregion

        #region ICollection Maps
        public ICollection Ids {
            get { return this.InnerList.Ids; }
        }
        #endregion
        #endregion

        #region ICollection Members
        #region Collection Properties
        public virtual bool IsSynchronized {
            get { return this.InnerList.IsSynchronized; }
        }

        /// <summary>
        /// Gets the number of elements actually contained in the collection.
        /// </summary>
        public virtual int Count {
            get { return this.InnerList.Count; }
        }
        #endregion

        #region Methods
        public virtual void CopyTo(Array array, int index) {
            this.InnerList.CopyTo(array, index);
        }
        #endregion

        public virtual object SyncRoot {
            get { return this.InnerList.SyncRoot; }
        }
        #endregion

        #region IEnumerable Members
        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>A <see cref="IEnumerator"/> which can be used to iterate through the collection.</returns>
        public virtual IEnumerator GetEnumerator() {
            return this.InnerList.GetEnumerator();
        }
        #endregion

        #region Collection Events
        #region Clear Events
        /// <summary>
        /// Performs additional custom processes before clearing the contents of the <see cref="IIdedList"/> instance.
        /// </summary>
        protected virtual void OnClear() {
        }

        /// <summary>
        /// Performs additional custom processes after clearing the contents of the <see cref="IIdedList"/> instance.
        /// </summary>
        protected virtual void OnClearComplete() {
        }
        #endregion

        #region Validate Events
        /// <summary>
        /// Performs additional custom processes before validating a value.
        /// </summary>
        /// <param name="value">The parameter-specific value to validate.</param>
        protected virtual void OnValidate(IIded value) {
        }
        #endregion

        #region Add Events
        /// <summary>
        /// Performs additional custom processes before adding a value to the <see cref="IIdedList"/> instance.
        /// </summary>
        /// <param name="value">The value to add.</param>
        protected virtual void OnAdd(IIded value) {
        }

        /// <summary>
        /// Performs additional custom processes after adding a value to the <see cref="IIdedList"/> instance.
        /// </summary>
        /// <param name="value">The value to add.</param>
        protected virtual void OnAddComplete(IIded value) {
        }
        #endregion

        #region Remove Events
        /// <summary>
        /// Performs additional custom processes before removing a value from the <see cref="IIdedList"/> instance.
        /// </summary>
        /// <param name="value">The value to remove.</param>
        protected virtual void OnRemove(IIded value) {
        }

        /// <summary>
        /// Performs additional custom processes after removing a value from the <see cref="IIdedList"/> instance.
        /// </summary>
        /// <param name="value">The value to remove.</param>
        protected virtual void OnRemoveComplete(IIded value) {
        }
        #endregion
        #endregion
        #endregion
    }
}
