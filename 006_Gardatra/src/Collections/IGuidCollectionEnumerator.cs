using System;

namespace Gardatra.Collections
{
  /// <summary>
  /// Enumerator for a list of <see cref="Guid"/> ids
  /// </summary>
  public interface IGuidCollectionEnumerator
  {
    /// <summary>
    /// Get the current item id
    /// </summary>
    Guid Current { get; }

    /// <summary>
    /// Move the enumerator the next identifier
    /// </summary>
    /// <returns>true if the operation succeeded</returns>
    bool MoveNext();

    /// <summary>
    /// Reset the enumerator to its initial position
    /// </summary>
    void Reset();
  }
}
