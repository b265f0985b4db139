using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents the method that will handle events dealing with the
	///  installed Windows operating system version.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.VersionInstallerEventArgs">VersionInstallerEventArgs</see> data structure.</param>
	/// <remarks>The currently signed on user must have sufficient credentials to
	///  receive event notifications from the SENS message event service.</remarks>
	/// <example><para>The following example subscribes to the version event notification,
	/// by using the <see cref="Gardatra.Configuration.VersionInstallerEvent.Initialize()">Initialize</see>
	/// method.</para>
	/// <code lang="cs">
	/// // ...
	/// 
	/// VersionInstallerEvent versionInstallerEvent = new VersionInstallerEvent();
	/// versionInstallerEvent.VersionInstaller += new VersionInstallerEventHandler(versionInstaller_VersionInstaller);
	/// versionInstallerEvent.Initialize();
	/// 
	/// // ...
	/// 
	/// static void versionInstaller_VersionInstaller(object sender, VersionInstallerEventArgs e)
	/// {
	/// 	System.Diagnostics.Debug.WriteLine(String.Format("MachineName={0}, ProductType={1}\n", e.MachineName, e.ProductType.ToString()));
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Gardatra.Configuration.VersionInstallerEvent"/>
	public delegate void VersionInstallerEventHandler(object sender, VersionInstallerEventArgs e);
}
