namespace Gardatra.Configuration
{
  /// <summary>
  /// Parsing style for a command-line
  /// </summary>
  public enum CommandLineStyle
  {
    /// <summary>
    /// Windows-style command-line, where named argument are preceded by either '-' or '/', and each argument value follow an equal character ('=')
    /// </summary>
    Windows,
    /// <summary>
    /// Unix-style command-line, where named argument are preceded by '-', and each argument value follow a space character
    /// </summary>
    Unix,
    /// <summary>
    /// Unix-style command-line, where named argument are preceded by '--', and each argument value follow an equal character ('=')
    /// </summary>
    UnixLong
  }
}
