using Gardatra.Configuration;

namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.AppPhaseIn"/>
  /// or <see cref="AutostartInstaller.AppPhaseOut"/> event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void AutostartInstallerEventHandler(object sender, AutostartInstallerEventArgs e);
}
