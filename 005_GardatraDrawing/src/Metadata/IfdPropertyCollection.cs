using System;
using System.Collections;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Holds the properties of one image file directory, each reachable by its tag.
	/// </summary>
	public abstract class IfdPropertyCollection : ICollection
	{
		private ArrayList properties = new ArrayList();
		private Hashtable tags = new Hashtable();

		/// <summary>
		/// Gets the property with the given tag, or null when the collection does not hold it.
		/// </summary>
		public IfdProperty this[Enum tag]
		{
			get { return (IfdProperty)tags[tag]; }
		}

		/// <summary>
		/// Returns whether the collection holds a property with the given tag.
		/// </summary>
		public bool Contains(Enum tag)
		{
			return tags.ContainsKey(tag);
		}

		/// <summary>
		/// Adds a property; the first property of a tag stays the one found by the tag.
		/// </summary>
		protected internal void Add(IfdProperty property)
		{
			properties.Add(property);
			if (!tags.ContainsKey(property.Tag))
			{
				tags.Add(property.Tag, property);
			}
		}

		/// <summary>
		/// Gets the name of the property descriptor for a tag.
		/// </summary>
		internal static string GetName(Enum tag)
		{
			return tag.ToString();
		}

		public int Count
		{
			get { return properties.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return properties.SyncRoot; }
		}

		public void CopyTo(Array array, int index)
		{
			properties.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return properties.GetEnumerator();
		}
	}
}
