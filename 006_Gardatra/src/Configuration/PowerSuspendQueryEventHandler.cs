using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents the method that will handle events dealing with the power suspend status.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.PowerSuspendQueryEventArgs">PowerSuspendQueryEventArgs</see> data structure.</param>
	/// <remarks>The currently signed on user must have sufficient credentials to
	///  receive event notifications from the SENS power event service.</remarks>
	/// <example><para>The following example subscribes to the power event notification,
	/// by using the <see cref="Gardatra.Configuration.PowerSuspendQueryEvent.Initialize()">Initialize</see>
	/// method.</para>
	/// <code lang="cs">
	/// // ...
	/// 
	/// PowerSuspendQueryEvent powerSuspendQueryEvent = new PowerSuspendQueryEvent();
	/// powerSuspendQueryEvent.PowerSuspendQuery += new PowerSuspendQueryEventHandler(powerSuspendQuery_PowerSuspendQuery);
	/// powerSuspendQueryEvent.Initialize();
	/// 
	/// // ...
	/// 
	/// static void powerSuspendQuery_PowerSuspendQuery(object sender, PowerSuspendQueryEventArgs e)
	/// {
	/// 	System.Diagnostics.Debug.WriteLine(String.Format("MachineName={0}, Battery={1}\n", e.MachineName, e.PowerOnBattery.ToString()));
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Gardatra.Configuration.PowerSuspendQueryEvent"/>
	public delegate void PowerSuspendQueryEventHandler(object sender, PowerSuspendQueryEventArgs e);

}
