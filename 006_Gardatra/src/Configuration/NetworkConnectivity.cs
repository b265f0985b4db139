namespace Gardatra.Configuration
{
  /// <summary>
  /// Enumerates the different types of a network connection
  /// </summary>
  public enum NetworkConnectivity
  {
    /// <summary>
    /// A network connected to another host without any proper interface.
    /// </summary>
    AdHoc,

    /// <summary>
    /// A local network managed by a RAS
    /// </summary>
    Managed,

    /// <summary>
    /// An unmanaged network, where no central host validates the connections
    /// </summary>
    Unmanaged,

    /// <summary>
    /// Unknown type of network
    /// </summary>
    Unknown
  }
}
