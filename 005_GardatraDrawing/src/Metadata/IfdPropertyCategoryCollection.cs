using System;
using System.Collections;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Represents a collection of IfdPropertyCategory values.
	/// </summary>
	public class IfdPropertyCategoryCollection : CollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the IfdPropertyCategoryCollection class.
		/// </summary>
		public IfdPropertyCategoryCollection() { }

		/// <summary>
		/// Initializes a new instance of the IfdPropertyCategoryCollection class, based on another collection.
		/// </summary>
		/// <param name="collection">A ICollection from which to initialize the collection.</param>
		public IfdPropertyCategoryCollection( ICollection collection )
		{
			// Every element must unbox as IfdPropertyCategory; any other element type throws
			// InvalidCastException while the collection is partly filled.
			foreach( IfdPropertyCategory category in collection )
			{
				this.Add( category );
			}
		}

		/// <summary>
		/// Adds a IfdPropertyCategory object to the end of the collection, where it is assigned an index.
		/// </summary>
		/// <param name="category">The IfdPropertyCategory to add.</param>
		/// <returns>The zero-based index of the IfdPropertyCategory object that is added to the collection.</returns>
		public int Add( IfdPropertyCategory category )
		{
			// Duplicates are allowed; Add never checks Contains first.
			return InnerList.Add( category );
		}

		/// <summary>
		/// Removes a IfdPropertyCategory value from the collection. 
		/// </summary>
		/// <param name="category">The IfdPropertyCategory to remove.</param>
		public void Remove( IfdPropertyCategory category )
		{
			// Removes only the first matching occurrence; nothing happens if the value is absent.
			InnerList.Remove( category );
		}

		/// <summary>
		/// Gets a value indicating whether a value of type IfdPropertyCategory is a member of the collection. 
		/// </summary>
		/// <param name="category">The IfdPropertyCategory value to check for.</param>
		/// <returns>
		/// true if hte IfdPropertyCategory is a member of the collection. Otherwise, false.
		/// </returns>
		public bool Contains( IfdPropertyCategory category )
		{
			// Enum values are boxed, so Contains compares by value through Equals.
			return InnerList.Contains( category );
		}

		/// <summary>
		/// Searches for an IfdPropertyCategory value in the collection and gets the zero-based index of the first occurrence within the collection.
		/// </summary>
		/// <param name="category">The IfdPropertyCategory to look for.</param>
		/// <returns>The zero-based index of the first occurrence of category in the whole IfdPropertyCategoryCollection, if found; otherwise, -1.</returns>
		public int IndexOf( IfdPropertyCategory category )
		{
			return InnerList.IndexOf( category );
		}

		/// <summary>
		/// Copies the elements of the IfdPropertyCategoryCollection to an arrayof IfdPropertyCategory values, starting at a particular index.
		/// </summary>
		/// <param name="array">The one-dimensional array of IfdPropertyCategory values that is the destination of the values copied from IfdPropertyCategoryCollection.</param>
		/// <param name="index">The index in array at which copying begins. </param>
		public void CopyTo( IfdPropertyCategory[] array, int index )
		{
			// Throws if the array is too small for Count items from index onward.
			InnerList.CopyTo( array, index );
		}

		/// <summary>
		/// Gets a IfdPropertyCategory at the specified index.
		/// </summary>
		public IfdPropertyCategory this[int index]
		{
			// The setter is absent, so items are replaced only by Remove and Add.
			get { return (IfdPropertyCategory)InnerList[index]; }
		}
	}
}
