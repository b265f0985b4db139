using System;
using System.Collections;

namespace Gardatra.Collections
{
  /// <summary>
  /// Interface for a generic dictionary indexed by guids
  /// </summary>
  public interface IGuidDictionary : IDictionary
  {
    /// <summary>
    /// Add an object to the dictionary
    /// </summary>
    /// <param name="key">Id of the element to insert</param>
    /// <param name="value">Element to insert</param>
    void Add(Guid key, object value);

    /// <summary>
    /// Get if an item id is in the dictionary
    /// </summary>
    /// <param name="key">Id to search for</param>
    /// <returns>true if an item with this id is 
    /// in the guid collection</returns>
    bool Contains(Guid key);
    
    /// <summary>
    /// Get an enumerator on this collection
    /// </summary>
    /// <returns>Enumerator on this collection</returns>
    new IGuidDictionaryEnumerator GetEnumerator();

    /// <summary>
    /// Remove a guid item from the guid collection
    /// </summary>
    /// <param name="key">Id of the key</param>
    void Remove(Guid key);

    /// <summary>
    /// Gets or sets an item with an id in a guid collection
    /// </summary>
    /// <param name="key">Key of the item to get</param>
    /// <returns>Item with the given id</returns>
    new object this[Guid key]
    {
      // This Guid-keyed indexer hides the object-keyed indexer of IDictionary, so an implementer
      // has to provide both.
      get;
      set;
    }
  }
}
