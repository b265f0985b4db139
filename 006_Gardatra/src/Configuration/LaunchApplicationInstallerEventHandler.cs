namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.LaunchedApplication"/>
  /// event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void LaunchApplicationInstallerEventHandler(object sender, LaunchApplicationInstallerEventArgs e);
}
