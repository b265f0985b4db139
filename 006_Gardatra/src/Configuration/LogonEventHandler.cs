namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle a <see cref="AutostartInstaller.StartLogonUI"/>
  /// event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void LogonEventHandler(object sender, LogonEventArgs e);
}
