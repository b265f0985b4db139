using System;

namespace Gardatra.Collections
{
  /// <summary>
  /// Interface that identifies classes to have an <see cref="Guid"/> identifier
  /// </summary>
  public interface IIded
  {
    /// <summary>
    /// Get the identifier of the instance
    /// </summary>
    /// <value><see cref="Guid"/> instance</value>
    Guid Id { get; }
  }
}
