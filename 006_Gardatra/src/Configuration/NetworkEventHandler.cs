using System;
using System.Runtime.Remoting;
using System.Runtime.ConstrainedExecution;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Configuration.Interop;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Delegate invoked in the event that the SENS service detects a change in
	/// the availability of network connections.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.NetworkEventArgs">NetworkEventArgs</see> data structure.</param>
	/// <remarks><para>The currently signed on user must have sufficient credentials to
	///  receive event notifications from the SENS network event service.</para>
	/// <para>The usual use of events in Microsoft .NET techology is not possible using
	/// SENS. Instead, this solution is provided. See CComObjectRootEx class [http://msdn2.microsoft.com/en-us/library/k3x9t1a5.aspx].</para>
	/// </remarks>
	/// <example><para>The following example subscribes to the network event notification, by using the
	/// <see cref="Gardatra.Configuration.NetworkEvent.Initialize()">Initialize</see> method.</para>
	/// <code lang="cs">
	/// // ...
	/// 
	/// NetworkEvent networkEvent = new NetworkEvent();
	/// networkEvent.NetworkEvent += new NetworkEventHandler(networkEvent_NetworkEvent);
	/// networkEvent.Initialize();
	/// 
	/// // ...
	/// 
	/// static void networkEvent_NetworkEvent(object sender, NetworkEventArgs e)
	/// {
	/// 	System.Diagnostics.Debug.WriteLine(String.Format("MachineName={0}, IsConnected={1}, ConnectionType={2}, ConnectionName={3}\n", e.MachineName, e.IsConnected.ToString(), e.ConnectionType.ToString(), e.ConnectionName));
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Gardatra.Configuration.NetworkEvent"/>
	public delegate void NetworkEventHandler(object sender, NetworkEventArgs e);

}
