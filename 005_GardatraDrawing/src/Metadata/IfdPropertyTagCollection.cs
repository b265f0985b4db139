using System;
using System.Collections;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Represents a collection of IfdPropertyTag values.
	/// </summary>
	public class IfdPropertyTagCollection : CollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the IfdPropertyTagCollection class.
		/// </summary>
		public IfdPropertyTagCollection() { }

		/// <summary>
		/// Initializes a new instance of the IfdPropertyTagCollection class, based on another collection.
		/// </summary>
		/// <param name="collection">A ICollection from which to initialize the collection.</param>
		public IfdPropertyTagCollection( ICollection collection )
		{
			// Every element must unbox as IfdPropertyTag; any other type throws partway through
			// filling.
			foreach( IfdPropertyTag tag in collection )
			{
				this.Add( tag );
			}
		}

		/// <summary>
		/// Adds a IfdPropertyTag object to the end of the collection, where it is assigned an index.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag to add.</param>
		/// <returns>The zero-based index of the IfdPropertyTag object that is added to the collection.</returns>
		public int Add( IfdPropertyTag tag )
		{
			// Duplicates are allowed; the same tag may be added more than once.
			return InnerList.Add( tag );
		}

		/// <summary>
		/// Removes a IfdPropertyTag value from the collection. 
		/// </summary>
		/// <param name="tag">The IfdPropertyTag to remove.</param>
		public void Remove( IfdPropertyTag tag )
		{
			// Removes only the first occurrence, and does nothing when the tag is absent.
			InnerList.Remove( tag );
		}

		/// <summary>
		/// Gets a value indicating whether a value of type IfdPropertyTag is a member of the collection. 
		/// </summary>
		/// <param name="tag">The IfdPropertyTag value to check for.</param>
		/// <returns>
		/// true if hte IfdPropertyTag is a member of the collection. Otherwise, false.
		/// </returns>
		public bool Contains( IfdPropertyTag tag )
		{
			// Boxed enum values compare by value.
			return InnerList.Contains( tag );
		}

		/// <summary>
		/// Searches for an IfdPropertyTag value in the collection and gets the zero-based index of the first occurrence within the collection.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag to look for.</param>
		/// <returns>The zero-based index of the first occurrence of tag in the whole IfdPropertyTagCollection, if found; otherwise, -1.</returns>
		public int IndexOf( IfdPropertyTag tag )
		{
			return InnerList.IndexOf( tag );
		}

		/// <summary>
		/// Copies the elements of the IfdPropertyTagCollection to an arrayof IfdPropertyTag values, starting at a particular index.
		/// </summary>
		/// <param name="array">The one-dimensional array of IfdPropertyTag values that is the destination of the values copied from IfdPropertyTagCollection.</param>
		/// <param name="arrayIndex">The index in array at which copying begins. </param>
		public void CopyTo( IfdPropertyTag[] array, int arrayIndex )
		{
			// Throws if the array cannot hold Count items from arrayIndex onward.
			InnerList.CopyTo( array, arrayIndex );
		}

		/// <summary>
		/// Gets a IfdPropertyTag at the specified index.
		/// </summary>
		public IfdPropertyTag this[int index]
		{
			// Read-only indexer; a bad index throws ArgumentOutOfRangeException from the inner
			// list.
			get { return (IfdPropertyTag)InnerList[index]; }
		}
	}
}
