using System;
using System.Collections;

namespace Gardatra.Collections
{
  /// <summary>
  /// Enumerator on a IGuidDictionary
  /// </summary>
  /// <seealso cref="IGuidDictionary"/>
  public interface IGuidDictionaryEnumerator : IDictionaryEnumerator
  {
    /// <summary>
    /// Get the current key as a Guid instance
    /// </summary>
    Guid Key { get; }
  }
}
