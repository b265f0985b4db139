namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.QueryProcessCloseBegin"/>
  /// or <see cref="AutostartInstaller.QueryProcessCloseEnd"/> event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void CloseProcessInstallerEventHandler(object sender, CloseProcessInstallerEventArgs e);
}
