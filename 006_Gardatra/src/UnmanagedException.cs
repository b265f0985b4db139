using System;

namespace Gardatra
{
  /// <summary>
  /// Represents an unmanaged Win32 exception
  /// </summary>
  public class UnmanagedException : Exception
  {
    /// <summary>
    /// Only code in this assembly can create this exception; other code can only catch it.
    /// </summary>
    internal UnmanagedException(string message) : base(message)
    {
    }
  }
}
