using System.Collections;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// A collection of read-only <see cref="DataTable" /> objects.
	/// </summary>
	public class DataTableCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// The hashtable gives lookup by name, while the inner list keeps insertion order for
		/// lookup by index; both must hold the same tables.
		/// </summary>
		private Hashtable innerHashtable = new Hashtable();

		/// <summary>
		/// Gets a <see cref="DataTable" /> specified by its name.
		/// </summary>
		public DataTable this[string name]
		{
			get
			{
				return (DataTable)this.innerHashtable[name];
			}
		}

		/// <summary>
		/// Gets the <see cref="DataTable" /> at the specified index within the collection.
		/// </summary>
		public DataTable this[int index]
		{
			get
			{
				return (DataTable)this.InnerList[index];
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableCollection" /> class.
		/// </summary>
		internal DataTableCollection()
		{
		}

		/// <summary>
		/// Adds a <see cref="DataTable" /> to the collection.
		/// </summary>
		/// <param name="name">A value that is used to index data tables within the
		/// underlying <see cref="System.Collections.Hashtable" />.</param>
		/// <param name="value">The object to add to the inner list.</param>
		internal void Add(string name, DataTable value)
		{
			// The hashtable is updated first so a duplicate name throws before anything is added
			// to the list.
			this.innerHashtable.Add(name, value);
			try
			{
				this.InnerList.Add((object)value);
			}
			catch
			{
				// If adding to the list fails, the name is removed again so the two collections
				// stay in step.
				this.innerHashtable.Remove(name);
				throw;
			}
		}

		/// <summary>
		/// Removes a <see cref="DataTable" /> from the collection.
		/// </summary>
		/// <param name="name">A value that is used to index data tables within the
		/// underlying <see cref="System.Collections.Hashtable" />.</param>
		internal void Remove(string name)
		{
			DataTable value = (DataTable)this.innerHashtable[name];
			// Removing an unknown name does nothing.
			if (value != null)
			{
				this.innerHashtable.Remove(name);
				this.InnerList.Remove(value);
			}
		}

		/// <summary>
		/// Clears all data tables from the collection.
		/// </summary>
		internal void Clear()
		{
			this.innerHashtable.Clear();
			this.InnerList.Clear();
		}

		/// <summary>
		/// Determines whether a specified data table exists within the collection.
		/// </summary>
		/// <param name="table">The <see cref="DataTable" /> to locate.</param>
		/// <returns><i>true</i> if the <see cref="DataTable" /> exists.</returns>
		internal bool Contains(DataTable table)
		{
			// Searches the values linearly, so this takes time proportional to the number of
			// tables.
			return this.innerHashtable.ContainsValue(table);
		}

		/// <summary>
		/// Determines whether a specified data table exists within the collection.
		/// </summary>
		/// <param name="name">The name of the <see cref="DataTable" /> to locate.</param>
		/// <returns><i>true</i> if the <see cref="DataTable" /> exists.</returns>
		public bool Contains(string name)
		{
			return this.innerHashtable.Contains(name);
		}
	}
}
