namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.BeginProcess"/>
  /// or <see cref="AutostartInstaller.EndProcess"/> event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void FileItemInstallerEventHandler(object sender, FileItemInstallerEventArgs e);
}
