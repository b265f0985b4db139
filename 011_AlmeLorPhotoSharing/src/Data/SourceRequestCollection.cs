using System;
using System.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SourceRequestCollection.
/// </summary>
public class SourceRequestCollection: System.Collections.ReadOnlyCollectionBase
{
	#region Construction.

	/// <summary>
	/// Constructor.
	/// </summary>
	internal SourceRequestCollection()
	{
	}

	#endregion

	/// <summary>
	/// Holds the requests indexed by their photo ID.
	/// </summary>
	private IdedList requests = new IdedList();

	#region Properties.

	/// <summary>
	/// Returns a item by index.
	/// </summary>
	public SourceRequest this[int index]
	{
		get
		{
			// Positional access goes through the inner list, which keeps insertion order.
			return (SourceRequest)InnerList[index];
		}
	}

	/// <summary>
	/// Returns a item by ID.
	/// </summary>
	public SourceRequest this[Guid photoId]
	{
		get
		{
			// ID lookup goes through the separate IdedList, so both stores must always hold the
			// same items.
			return (SourceRequest)requests[photoId];
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Returns true, if the item with teh specified ID is contained.
	/// </summary>
	public bool Contains(Guid photoId)
	{
		return requests.Contains(photoId);
	}

	/// <summary>
	/// Adds a source request to the collection.
	/// </summary>
	/// <param name="request">The source request to add.</param>
	internal void Add(SourceRequest request)
	{
		// Every change must update both lists, or index and ID lookups will disagree.
		InnerList.Add(request);
		requests.Add(request);
	}

	/// <summary>
	/// Removes a source request from the collection.
	/// </summary>
	/// <param name="request">The request to remove.</param>
	internal void Remove(SourceRequest request)
	{
		InnerList.Remove(request);
		requests.Remove(request);
	}

	/// <summary>
	/// Clears the collection.
	/// </summary>
	internal void Clear()
	{
		InnerList.Clear();
		requests.Clear();
	}

	#endregion
}
}
