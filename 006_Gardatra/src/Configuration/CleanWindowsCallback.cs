namespace Gardatra.Configuration
{
  /// <summary>
  /// Delegate to prototype callback methods to clean window classes
  /// </summary>
  /// <seealso cref="AutostartMarshalled.CleanWindowsCallback"/>
  public delegate bool CleanWindowsCallback(System.Guid id);
}
