using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents the method that will handle events dealing with the power management
	///  concepts, according to the request new power state.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.PowerOperationEventArgs">PowerOperationEventArgs</see> data structure.</param>
	/// <remarks>The currently signed on user must have sufficient credentials to
	///  receive event notifications from the SENS power event service.</remarks>
	/// <example><para>The following example subscribes to the power event notification,
	/// by using the <see cref="Gardatra.Configuration.PowerOperationEvent.Initialize()">Initialize</see>
	/// method.</para>
	/// <code lang="cs">
	/// // ...
	/// 
	/// PowerOperationEvent powerOperationEvent = new PowerOperationEvent();
	/// powerOperationEvent.PowerOperation += new PowerOperationEventHandler(powerOperation_PowerOperation);
	/// powerOperationEvent.Initialize();
	/// 
	/// // ...
	/// 
	/// static void powerOperation_PowerOperation(object sender, PowerOperationEventArgs e)
	/// {
	/// 	System.Diagnostics.Debug.WriteLine(String.Format("MachineName={0}, Battery={1}\n", e.MachineName, e.PowerOnBattery.ToString()));
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Gardatra.Configuration.PowerOperationEvent"/>
	public delegate void PowerOperationEventHandler(object sender, PowerOperationEventArgs e);

}
