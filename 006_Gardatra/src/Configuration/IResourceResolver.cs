using System;

namespace Gardatra.Configuration
{
  /// <summary>
  /// Interface for objects that resolves a resource from its name
  /// </summary>
  public interface IResourceResolver
  {
    /// <summary>
    /// Get a resource string described by a name
    /// </summary>
    /// <param name="name">Name of the resource</param>
    /// <returns>String resource with the given name</returns>
    string GetResource(string name);
  }
}
