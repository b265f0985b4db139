namespace Gardatra.Data.LightweightDatabase
{
    using System.Collections;

    /// <summary>
    /// Represents a collection of <see cref="DataColumn"/> objects in a <see cref="Gardatra.Data.LightweightDatabase.DataTable"/> and a <see cref="Gardatra.Data.LightweightDatabase.ViewTable"/>.
    /// </summary>
    public class DataColumnCollection : ReadOnlyCollectionBase
    {
        /// <summary>
        /// Name lookup, case-sensitive. InnerList keeps the columns in the order they were added.
        /// </summary>
        private Hashtable innerHashtable = new Hashtable();

        /// <summary>
        /// Initializes a new instance of <see cref="DataColumnCollection"/> class.
        /// </summary>
        internal DataColumnCollection() { }

        /// <summary>
        /// Initializes a new instance of <see cref="DataColumnCollection"/> class with the specified <see cref="DataColumn"/> objects.
        /// </summary>
        /// <param name="columns">An array of <see cref="DataColumn"/> objects.</param>
        internal DataColumnCollection(DataColumn[] columns)
        {
            base.InnerList.AddRange(columns);
            for (int i = 0; i < columns.Length; i++)
            {
                DataColumn column = columns[i];
                // Hashtable.Add throws ArgumentException on a repeated column name.
                innerHashtable.Add(column.Name, column);
            }
        }

        internal void Add(DataColumn column)
        {
            Add(column.Name, column);
        }

        internal void Add(string name, DataColumn column)
        {
            base.InnerList.Add(column);
            innerHashtable.Add(name, column);
        }

        /// <summary>
        /// Gets the <see cref="DataColumn"/> at the specified index in this collection.
        /// </summary>
        /// <value>A <see cref="DataColumn"/> object in this collection.</value>
        public DataColumn this[int index] { get { return (DataColumn)base.InnerList[index]; } }
        /// <summary>
        /// Gets the <see cref="DataColumn"/> in this collection with the specified name.
        /// </summary>
        /// <value>A <see cref="DataColumn"/> object in this collection.</value>
        public DataColumn this[string name] { get { return (DataColumn)innerHashtable[name]; } }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            // Walks the inner list, so the order follows the position order of the
            // int indexer.
            return base.InnerList.GetEnumerator();
        }
    }
}
