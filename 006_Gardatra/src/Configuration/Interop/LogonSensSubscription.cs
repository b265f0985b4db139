/*
 * Subscribes objects to SENS event classes through the COM+ event system. Subscribe fills an
 * EventSubscription object with the event class, the interface, this object as the live
 * subscriber, per-user delivery and the current user's SID, then stores it. Dispose removes it by
 * its subscription ID. The two sealed subscribers subscribe in their constructors and forward each
 * callback to UserSession.Current.
 */
using System;
using System.Runtime.InteropServices;
using Gardatra.Runtime.InteropServices.Interop;

namespace Gardatra.Configuration.Interop
{
	/// <summary>
	/// The COM+ event system that stores SENS subscriptions.
	/// </summary>
	[
		ComImport,
		Guid("4E14FB9F-2E22-11D1-9964-00C04FBBB345"),
		InterfaceType(ComInterfaceType.InterfaceIsDual)
	]
	internal interface IEventSystem
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object Query([In, MarshalAs(UnmanagedType.BStr)] string progID, [In, MarshalAs(UnmanagedType.BStr)] string queryCriteria, out int errorIndex);

		[DispId(2)]
		void Store([In, MarshalAs(UnmanagedType.BStr)] string progID, [In, MarshalAs(UnmanagedType.IUnknown)] object eventObject);

		/// <summary>
		/// Removes every subscription that matches the query criteria; errorIndex reports where a
		/// malformed query failed.
		/// </summary>
		[DispId(3)]
		void Remove([In, MarshalAs(UnmanagedType.BStr)] string progID, [In, MarshalAs(UnmanagedType.BStr)] string queryCriteria, out int errorIndex);
	}

	/// <summary>
	/// Creating this coclass with new activates the COM object; the cast to the interface then
	/// queries for it.
	/// </summary>
	[ComImport, Guid("4E14FBA2-2E22-11D1-9964-00C04FBBB345")]
	internal class CEventSystem
	{
	}

	[ComImport, Guid("7542E960-79C7-11D1-88F9-0080C7D771BF")]
	internal class CEventSubscription
	{
	}

	/// <summary>
	/// Transient subscription of one object to a SENS event class in the COM+ event system; the
	/// subscription lives until <see cref="Dispose"/>.
	/// </summary>
	internal abstract class SensSubscription : IDisposable
	{
		private const string SubscriptionProgId = "EventSystem.EventSubscription";
		/// <summary>
		/// A fresh braced GUID for each instance, so Dispose removes only this instance's
		/// subscription.
		/// </summary>
		private string subscriptionId = Guid.NewGuid().ToString("B");

		protected void Subscribe(Guid eventClassId, Guid interfaceId, string name)
		{
			IEventSystem eventSystem = (IEventSystem)new CEventSystem();
			IEventSubscription subscription = (IEventSubscription)new CEventSubscription();
			subscription.SubscriptionID = subscriptionId;
			subscription.SubscriptionName = name;
			subscription.EventClassID = eventClassId.ToString("B");
			subscription.InterfaceID = interfaceId.ToString("B");
			// A transient subscription: the event system calls this live object, which is why the
			// subclasses are ComVisible.
			subscription.SubscriberInterface = this;
			// PerUser together with OwnerSID limits delivery to events of this user's session.
			subscription.PerUser = 1;
			subscription.OwnerSID = System.Security.Principal.WindowsIdentity.GetCurrent().User.Value;
			eventSystem.Store(SubscriptionProgId, subscription);
		}

		public void Dispose()
		{
			int errorIndex;
			IEventSystem eventSystem = (IEventSystem)new CEventSystem();
			// The criteria string has the form SubscriptionID={guid}. Nothing guards repeat calls,
			// so each Dispose sends another Remove.
			eventSystem.Remove(SubscriptionProgId, "SubscriptionID=" + subscriptionId, out errorIndex);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Receives the SENS logon events (logon, logoff, shell, lock, screen saver) and raises them
	/// on <see cref="UserSession"/>.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	internal sealed class LogonSensSubscription : SensSubscription, ISensLogon
	{
		private static readonly Guid EventClassId = new Guid("D5978630-5B9F-11D1-8DD2-00AA004ABD5E");

		public LogonSensSubscription()
		{
			// typeof(...).GUID reads the Guid attribute of the imported interface.
			Subscribe(EventClassId, typeof(ISensLogon).GUID, "Gardatra logon subscription");
		}

		public void Logon(string bstrUserName)
		{
			// Each callback wraps the user name in UserSessionEventArgs and passes this object as
			// the sender.
			UserSession.Current.OnOpened(this, new UserSessionEventArgs(bstrUserName));
		}

		public void Logoff(string bstrUserName)
		{
			UserSession.Current.OnClosed(this, new UserSessionEventArgs(bstrUserName));
		}

		public void StartShell(string bstrUserName)
		{
			UserSession.Current.OnShellStarted(this, new UserSessionEventArgs(bstrUserName));
		}

		public void DisplayLock(string bstrUserName)
		{
			UserSession.Current.OnLocked(this, new UserSessionEventArgs(bstrUserName));
		}

		public void DisplayUnlock(string bstrUserName)
		{
			UserSession.Current.OnUnlocked(this, new UserSessionEventArgs(bstrUserName));
		}

		public void StartScreenSaver(string bstrUserName)
		{
			UserSession.Current.OnScreenSaverStarted(this, new UserSessionEventArgs(bstrUserName));
		}

		public void StopScreenSaver(string bstrUserName)
		{
			UserSession.Current.OnScreenSaverStopped(this, new UserSessionEventArgs(bstrUserName));
		}
	}

	/// <summary>
	/// Receives the SENS session events (disconnect, reconnect) and raises them on
	/// <see cref="UserSession"/>.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	internal sealed class LogonSensSubscriptionEx : SensSubscription, ISensLogon2
	{
		private static readonly Guid EventClassId = new Guid("D5978650-5B9F-11D1-8DD2-00AA004ABD5E");

		public LogonSensSubscriptionEx()
		{
			Subscribe(EventClassId, typeof(ISensLogon2).GUID, "Gardatra session subscription");
		}

		/// <summary>
		/// Left empty; logon and logoff reach UserSession through LogonSensSubscription. Every
		/// method here drops dwSessionId.
		/// </summary>
		public void Logon(string bstrUserName, uint dwSessionId)
		{
		}

		public void Logoff(string bstrUserName, uint dwSessionId)
		{
		}

		public void SessionDisconnect(string bstrUserName, uint dwSessionId)
		{
			UserSession.Current.OnDisconnected(this, new UserSessionEventArgs(bstrUserName));
		}

		public void SessionReconnect(string bstrUserName, uint dwSessionId)
		{
			UserSession.Current.OnReconnected(this, new UserSessionEventArgs(bstrUserName));
		}

		public void PostShell(string bstrUserName, uint dwSessionId)
		{
		}
	}
}
