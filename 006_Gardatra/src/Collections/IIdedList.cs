using System;
using System.Collections;

namespace Gardatra.Collections
{
  /// <summary>
  /// Generic collection of objects identified by a <see cref="Guid"/> identifier
  /// </summary>
  public interface IIdedList : ICollection
  {
    /// <summary>
    /// Remove all the elements of the collection
    /// </summary>
    void Clear();

    /// <summary>
    /// Add an item to a guid collection
    /// </summary>
    /// <param name="value">Item to insert</param>
    void Add(IIded value);

    /// <summary>
    /// Remove a guid item from the guid collection, based on its id
    /// </summary>
    /// <param name="id">Id of the item to remove</param>
    void Remove(Guid id);

    /// <summary>
    /// Remove a guid item from the guid collection
    /// </summary>
    /// <param name="value">Item to remove</param>
    void Remove(IIded value);

    /// <summary>
    /// Get if an item id is in the guid collection
    /// </summary>
    /// <param name="id">Id to search for</param>
    /// <returns>true if an item with this id is 
    /// in the guid collection</returns>
    bool Contains(Guid id);

    
    /// <summary>
    /// Get if an item is in the guid collection
    /// </summary>
    /// <param name="value">Value to search for</param>
    /// <returns>true if the item is in the guid collection</returns>
    bool Contains(IIded value);

    /// <summary>
    /// Gets an item with an id in a guid collection
    /// </summary>
    /// <param name="id">Id of the item to get</param>
    /// <returns>Item with the given id</returns>
    IIded this[Guid id]
    {
      // The list exposes a read-only lookup by id; adding and removing go through Add and Remove.
      get;
    }

    /// <summary>
    /// Get a value indicating if the collection is read-only
    /// </summary>
    bool IsReadOnly { get; }

    /// <summary>
    /// Get a collection of all the guid of the guid list
    /// </summary>
    ICollection Ids { get; }
  }
}
