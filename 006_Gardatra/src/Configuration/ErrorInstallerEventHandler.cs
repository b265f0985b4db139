namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.Error"/>
  /// event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void ErrorInstallerEventHandler(object sender, ErrorInstallerEventArgs e);
}
