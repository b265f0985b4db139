using System;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents the method that will handle events dealing with the power resume status.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.PowerResumeEventArgs">PowerResumeEventArgs</see> data structure.</param>
	/// <remarks>The currently signed on user must have sufficient credentials to
	///  receive event notifications from the SENS power event service.</remarks>
	/// <example><para>The following example subscribes to the power event notification,
	/// by using the <see cref="Gardatra.Configuration.PowerResumeEvent.Initialize()">Initialize</see>
	/// method.</para>
	/// <code lang="cs">
	/// // ...
	/// 
	/// PowerResumeEvent powerResumeEvent = new PowerResumeEvent();
	/// powerResumeEvent.PowerResume += new PowerResumeEventHandler(powerResume_PowerResume);
	/// powerResumeEvent.Initialize();
	/// 
	/// // ...
	/// 
	/// static void powerResume_PowerResume(object sender, PowerResumeEventArgs e)
	/// {
	/// 	System.Diagnostics.Debug.WriteLine(String.Format("MachineName={0}, Battery={1}\n", e.MachineName, e.PowerOnBattery.ToString()));
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Gardatra.Configuration.PowerResumeEvent"/>
	public delegate void PowerResumeEventHandler(object sender, PowerResumeEventArgs e);

}
