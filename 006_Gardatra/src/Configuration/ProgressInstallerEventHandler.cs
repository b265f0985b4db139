using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents the method that will handle events dealing with the Windows Installer
	///  progress install concept.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.ProgressInstallerEventArgs">ProgressInstallerEventArgs</see> data structure.</param>
	/// <remarks>
	/// <para>The currently signed on user must have sufficient credentials to
	///  receive event notifications from the SENS Windows Installer progress event service.</para>
	/// </remarks>
	/// <example><para>The following example subscribes to the Windows Installer progress event notification,
	/// by using the <see cref="Gardatra.Configuration.ProgressInstallerEvent.Initialize()">Initialize</see>
	/// method.</para>
	/// <code lang="cs">
	/// // ...
	/// 
	/// ProgressInstallerEvent progressInstallerEvent = new ProgressInstallerEvent();
	/// progressInstallerEvent.ProgressInstaller += new ProgressInstallerEventHandler(progressInstaller_ProgressInstaller);
	/// progressInstallerEvent.Initialize();
	/// 
	/// // ...
	/// 
	/// static void progressInstaller_ProgressInstaller(object sender, ProgressInstallerEventArgs e)
	/// {
	/// 	System.Diagnostics.Debug.WriteLine(String.Format("MachineName={0}, Power={1}\n", e.MachineName, e.PowerState.ToString()));
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Gardatra.Configuration.ProgressInstallerEvent"/>
	public delegate void ProgressInstallerEventHandler(object sender, ProgressInstallerEventArgs e);

}
