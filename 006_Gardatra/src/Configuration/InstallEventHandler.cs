namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.InstallationItemBegin"/>
  /// or <see cref="AutostartInstaller.InstallationItemEnd"/> event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void InstallEventHandler(object sender, InstallEventArgs e);
}
