using Gardatra.Configuration;

namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.AppPhaseIn"/>
  /// or <see cref="AutostartInstaller.AppPhaseOut"/> event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void AutostartInstallerEventHandler(object sender, AutostartInstallerEventArgs e);

  /// <summary>
  /// Data of the event raised before the autostart entry of one user is written or removed.
  /// </summary>
  public class AutostartInstallerEventArgs : System.EventArgs
  {
    private string user;
    private string applicationFile;
    private bool autostart;

    public AutostartInstallerEventArgs(string user, string applicationFile, bool autostart)
    {
      this.user = user;
      this.applicationFile = applicationFile;
      this.autostart = autostart;
    }

    /// <summary>
    /// Registry identifier of the user whose entry changes.
    /// </summary>
    public string User
    {
      get { return user; }
    }

    public string ApplicationFile
    {
      get { return applicationFile; }
    }

    /// <summary>
    /// True when the entry is written, false when it is removed.
    /// </summary>
    public bool Autostart
    {
      get { return autostart; }
    }
  }
}
