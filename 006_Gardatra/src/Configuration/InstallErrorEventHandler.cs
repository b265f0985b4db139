namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an
  /// <see cref="AutostartInstaller.UpdateProcessError"/> event of a
  /// <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void InstallErrorEventHandler(object sender,
    InstallErrorEventArgs e);
}
