namespace Gardatra.Configuration
{
  /// <summary>
  /// Enumerates the types of a file-item
  /// </summary>
  public enum FileItemType
  {
    /// <summary>
    /// No type
    /// </summary>
    None,

    /// <summary>
    /// Simple file
    /// </summary>
    File,

    /// <summary>
    /// Directory
    /// </summary>
    Directory,

    /// <summary>
    /// Shortcut
    /// </summary>
    Shortcut
  }
}
