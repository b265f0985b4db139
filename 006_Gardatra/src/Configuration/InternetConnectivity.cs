namespace Gardatra.Configuration
{
  /// <summary>
  /// Specifies the internet connectivity of an installer item
  /// </summary>
  public enum InternetConnectivity
  {
    /// <summary>
    /// The application has no information about it. This can happen for
    /// platform-specific items that we do not handle currently, or for
    /// old installers.
    /// </summary>
    Unknown,

    /// <summary>
    /// The application has no internet accessibility.
    /// </summary>
    No,

    /// <summary>
    /// The application has internet accessibility.
    /// </summary>
    Yes
  }
}
