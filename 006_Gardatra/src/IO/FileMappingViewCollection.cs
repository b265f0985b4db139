using System;
using System.Collections;

namespace Gardatra.IO
{
	/// <summary>
	/// Class that represents a list of <b>FileMappingView</b>.
	/// </summary>
	public class FileMappingViewCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Only FileMapping adds or removes views; other callers see a read-only list.
		/// </summary>
		internal FileMappingViewCollection() 
		{
		}
	
		/// <summary>
		/// Adds a view to the collection.
		/// </summary>
		/// <param name="view">View to add</param>
		internal void Add(FileMappingView view)
		{
			InnerList.Add(view);
		}

		/// <summary>
		/// Removes a view from the collection.
		/// </summary>
		/// <param name="view">View to remove</param>
		internal void Remove(FileMappingView view)
		{
			// Removing a view that is not in the list does nothing, so disposing a view after its
			// mapping has cleared the list is harmless.
			InnerList.Remove(view);
		}
        
		/// <summary>
		/// Removes all views from the collection.
		/// </summary>
		internal void Clear()
		{
			InnerList.Clear();
		}

		/// <summary>
		/// Copyies the content of the collection to an array.
		/// </summary>
		/// <param name="array">Array which will contain the views</param>
		/// <param name="index">First position to write in the array</param>
		public void CopyTo(FileMappingView[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}

		/// <summary>
		/// File mapping view at the specified index.
		/// </summary>
		public FileMappingView this[int index]
		{
			get
			{
				return (FileMappingView) InnerList[index];
			} 
		}

	}
}
