namespace Gardatra.Configuration
{
  /// <summary>
  /// Represents the method that will handle an <see cref="AutostartInstaller.QueryProcessCloseBegin"/>
  /// or <see cref="AutostartInstaller.QueryProcessCloseEnd"/> event of a <see cref="AutostartInstaller"/>.
  /// </summary>
  public delegate void CloseProcessInstallerEventHandler(object sender, CloseProcessInstallerEventArgs e);

  /// <summary>
  /// Data of the event raised before a running instance is closed; a handler may cancel.
  /// </summary>
  public class CloseProcessInstallerEventArgs : System.ComponentModel.CancelEventArgs
  {
    private Gardatra.Processes.Process process;

    public CloseProcessInstallerEventArgs(Gardatra.Processes.Process process)
    {
      this.process = process;
    }

    public Gardatra.Processes.Process Process
    {
      get { return process; }
    }
  }
}
