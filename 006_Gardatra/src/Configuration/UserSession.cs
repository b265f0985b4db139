using System;
using Debug = System.Diagnostics.Debug;
using Environment = System.Environment;
using Directory = System.IO.Directory;
using SpecialFolder = System.Environment.SpecialFolder;
using Path = System.IO.Path;
using Gardatra.IO;
using CommonSpecialFolder = Gardatra.IO.SpecialFolder;
using GardatraInterop = Gardatra.Configuration.Interop;
using System.Security;
using System.Security.Principal;
using Microsoft.Win32;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents an object for accessing session-specific information.
	/// </summary>
	public sealed class UserSession
	{
		#region Variables

		/// <summary>
		/// Single shared instance; it is created lazily by Current and cleared when the last
		/// subscription is released, so the next subscriber gets a fresh instance.
		/// </summary>
		static UserSession session;
		/// <summary>
		/// Guards the delegate fields so that checking for the first handler and combining are one
		/// step with respect to other adders and removers.
		/// </summary>
		object eventLock = new object();
		/// <summary>
		/// Counts active registrations across all session events, so the SENS subscriptions are
		/// created once and released only when no event has handlers left.
		/// </summary>
		ReferenceCount references =  new ReferenceCount(false);

		#region Session Events

		UserSessionEventHandler sessionLock;
		UserSessionEventHandler sessionUnlock;
		UserSessionEventHandler open;
		UserSessionEventHandler close;
		UserSessionEventHandler shellStart;
		UserSessionEventHandler disconnect;
		UserSessionEventHandler reconnect;
		UserSessionEventHandler screenSaverStart;
		UserSessionEventHandler screenSaverStop;

		#endregion

		#region Subscription Objects

		GardatraInterop.LogonSensSubscription subscription;
		GardatraInterop.LogonSensSubscriptionEx subscriptionEx;

		#endregion

		#endregion
		#region Methods

		/// <summary>
		/// Adds a handler to one of the session event fields, and subscribes to the system
		/// notifications when that field goes from no handlers to one.
		/// </summary>
		private void RegisterEvent(
			ref UserSessionEventHandler handler,
			UserSessionEventHandler value)
		{
			// The null check and the combine must happen under the same lock, otherwise two first
			// subscribers could both register or neither could.
			lock (eventLock)
			{
				// Register the event notifications on the first handler.
				if (handler == null)
					RegisterSubscription();

				// The field is passed by ref so the combined delegate is written back into the
				// instance field and not into a copy.
				handler = (UserSessionEventHandler)
					Delegate.Combine(handler, value);
			}
		}
		/// <summary>
		/// Removes a handler and releases the subscription reference when that event has no
		/// handlers left. Removing a handler that was never added leaves the field unchanged.
		/// </summary>
		private void UnregisterEvent(
			ref UserSessionEventHandler handler,
			UserSessionEventHandler value)
		{
			lock (eventLock)
			{
				// Delegate.Remove returns null once the last handler is removed, and that null is
				// what the next check depends on.
				if (handler == null)
					return;

				handler = (UserSessionEventHandler)Delegate.Remove(handler, value);

				// Unregister the event notifications if there are no more handlers.
				if (handler == null)
					UnregisterSubscription();
			}
		}

		#region Subscriptions

		/// <summary>
		/// Each event that gains its first handler calls this once. Only the call that moves the
		/// count off zero creates the subscription objects.
		/// </summary>
		private void RegisterSubscription()
		{
			lock (references)
			{
				// Increment is taken to report true only on the first reference, so later events
				// reuse the existing subscriptions.
				if (references.Increment())
				{
					subscription = new GardatraInterop.LogonSensSubscription();
					subscriptionEx = new GardatraInterop.LogonSensSubscriptionEx();
				}
			}
		}
		/// <summary>
		/// Pairs with RegisterSubscription. Only the call that brings the count back to zero
		/// disposes the subscriptions.
		/// </summary>
		private void UnregisterSubscription()
		{
			lock (references)
			{
				if (references.Decrement())
				{
					if (subscription != null)
					{
						subscription.Dispose();
						subscription = null;
					}

					if (subscriptionEx != null)
					{
						subscriptionEx.Dispose();
						subscriptionEx = null;
					}

					// Drops the singleton so the next access to Current builds a new instance with
					// empty handler fields.
					session = null;
				}
			}
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Lazily created without a lock, so two threads hitting this at the same time could each
		/// build an instance.
		/// </summary>
		internal static UserSession Current
		{
			get
			{
				if (session == null)
					session = new UserSession();

				return session;
			}
		}

		#region Special Information

		/// <summary>
		/// Gets a value is representing whether the current user has administrative permission
		/// on the current system.
		/// </summary>
		/// <remarks>
		/// To check that the current user has a certain privilage on the system
		/// use the method
		/// <see cref="System.Security.Principal.WindowsPrincipal.IsInRole(System.Security.Principal.WindowsBuiltInRole)">WindowsPrincipal.IsInRole(WindowsBuiltInRole)</see>,
		/// and pass <see cref="System.Security.Principal.WindowsBuiltInRole.Administrator">Administrator</see>
		/// as the <i>role</i> argument.
		/// </remarks>
		public static bool HasAdministrativeRegistryPermission
		{
			// Probes for rights by opening HKLM\Software for writing. Only a SecurityException
			// maps to false, and any other failure propagates to the caller.
			get
			{
				try
				{
					// The key is only opened to see whether the open is allowed; its value is
					// never used.
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software", true))
						return true;
				}
				catch (SecurityException)
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Gets a value representing whether the user is an administrator.
		/// </summary>
		public static bool IsAdministrator
		{
			// Any failure while querying the identity or the role is reported as not an
			// administrator, never thrown.
			get
			{
				try
				{
					WindowsIdentity identity = WindowsIdentity.GetCurrent();

					// Make sure the user is autheticated.
					if (identity == null || !identity.IsAuthenticated)
						return false;

					// Check if the user part of the administrator group.
					WindowsPrincipal principal = new WindowsPrincipal(identity);
					// Under UAC a filtered token can report false here even for a member of the
					// Administrators group.
					return principal.IsInRole(WindowsBuiltInRole.Administrator);
				}
				catch
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Gets the file path to the user's account picture.
		/// </summary>
		public static string AccountPictureFilePath
		{
			// Returns null when the key or the value is missing or the lookup fails. A null key
			// makes GetValue throw, and the catch turns that into null.
			get
			{
				try
				{
					WindowsIdentity identity = WindowsIdentity.GetCurrent();
					// The account name is appended to the registry path as a subkey.
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
						@"SOFTWARE\Microsoft\Windows\CurrentVersion\Hints\" + identity.Name))
					{
						return key.GetValue("PictureSource", null) as string;
					}
				}
				catch { }

				return null;
			}
		}
		/// <summary>
		/// Gets the default account pictures folder, or <b>null</b>
		/// if the default folder of the account pictures does not exist.
		/// </summary>
		public static string DefaultAccountPicturesFolderPath
		{
			get
			{
				// Resolved under the all-users application data folder, so the result is the same
				// for every user on the machine.
				string path = Path.Combine(
					Folder.GetFolderPath(CommonSpecialFolder.CommonApplicationData),
					@"Microsoft\User Account Pictures\Default Pictures");

				if (Directory.Exists(path))
					return path;

				return null;
			}
		}

		#endregion
		#region Events

		/// <summary>
		/// Occurs when the session of the user has been opened.
		/// </summary>
		public static event UserSessionEventHandler Open
		{
			// Every session event accessor goes through Current, so subscribing to any event also
			// creates the singleton if it does not exist.
			add { Current.RegisterEvent(ref Current.open, value); }
			remove { Current.UnregisterEvent(ref Current.open, value); }
		}
		/// <summary>
		/// Occurs when the session of the user has been closed.
		/// </summary>
		public static event UserSessionEventHandler Close
		{
			add { Current.RegisterEvent(ref Current.close, value); }
			remove { Current.UnregisterEvent(ref Current.close, value); }
		}
		/// <summary>
		/// Occurs when the Windows shell has been started.
		/// </summary>
		public static event UserSessionEventHandler ShellStart
		{
			add { Current.RegisterEvent(ref Current.shellStart, value); }
			remove { Current.UnregisterEvent(ref Current.shellStart, value); }
		}
		/// <summary>
		/// Occurs when the current session of the user is locked.
		/// </summary>
		public static event UserSessionEventHandler Lock
		{
			add { Current.RegisterEvent(ref Current.sessionLock, value); }
			remove { Current.UnregisterEvent(ref Current.sessionLock, value); }
		}
		/// <summary>
		/// Occurs when the current session of the user is unlocked.
		/// </summary>
		public static event UserSessionEventHandler Unlock
		{
			add { Current.RegisterEvent(ref Current.sessionUnlock, value); }
			remove { Current.UnregisterEvent(ref Current.sessionUnlock, value); }
		}
		/// <summary>
		/// Occurs when the screen saver for the current session has been activated.
		/// </summary>
		public static event UserSessionEventHandler ScreenSaverStart
		{
			add { Current.RegisterEvent(ref Current.screenSaverStart, value); }
			remove { Current.UnregisterEvent(ref Current.screenSaverStart, value); }
		}
		/// <summary>
		/// Occurs when the screen saver for the current session has been deactivated.
		/// </summary>
		public static event UserSessionEventHandler ScreenSaverStop
		{
			add { Current.RegisterEvent(ref Current.screenSaverStop, value); }
			remove { Current.UnregisterEvent(ref Current.screenSaverStop, value); }
		}
		/// <summary>
		/// Occurs when the remote session of the user has been disconnected.
		/// </summary>
		public static event UserSessionEventHandler Disconnect
		{
			add { Current.RegisterEvent(ref Current.disconnect, value); }
			remove { Current.UnregisterEvent(ref Current.disconnect, value); }
		}
		/// <summary>
		/// Occurs when the remote session of the user has been reconnected.
		/// </summary>
		public static event UserSessionEventHandler Reconnect
		{
			add { Current.RegisterEvent(ref Current.reconnect, value); }
			remove { Current.UnregisterEvent(ref Current.reconnect, value); }
		}

		#endregion

		#endregion

		#region Event Invokers

		/// <summary>
		/// Invokes <see cref="Lock"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnLocked(object sender, UserSessionEventArgs e)
		{
			// Raised with this instance as the sender; the sender argument is ignored. The same
			// applies to every invoker below.
			if (sessionLock != null)
				sessionLock(this, e);
		}
		/// <summary>
		/// Invokes <see cref="Unlock"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnUnlocked(object sender, UserSessionEventArgs e)
		{
			if (sessionUnlock != null)
				sessionUnlock(this, e);
		}
		/// <summary>
		/// Invokes <see cref="Open"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnOpened(object sender, UserSessionEventArgs e)
		{
			if (open != null)
				open(this, e);
		}
		/// <summary>
		/// Invokes <see cref="Close"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnClosed(object sender, UserSessionEventArgs e)
		{
			if (close != null)
				close(this, e);
		}
		/// <summary>
		/// Invokes <see cref="Disconnect"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnDisconnected(object sender, UserSessionEventArgs e)
		{
			if (disconnect != null)
				disconnect(this, e);
		}
		/// <summary>
		/// Invokes <see cref="Reconnect"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnReconnected(object sender, UserSessionEventArgs e)
		{
			if (reconnect != null)
				reconnect(this, e);
		}
		/// <summary>
		/// Invokes <see cref="ScreenSaverStart"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnScreenSaverStarted(object sender, UserSessionEventArgs e)
		{
			if (screenSaverStart != null)
				screenSaverStart(this, e);
		}
		/// <summary>
		/// Invokes <see cref="ScreenSaverStop"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnScreenSaverStopped(object sender, UserSessionEventArgs e)
		{
			if (screenSaverStop != null)
				screenSaverStop(this, e);
		}
		/// <summary>
		/// Invokes <see cref="ShellStart"/>.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A <see cref="UserSessionEventArgs"/> that stores the event's data.</param>
		internal void OnShellStarted(object sender, UserSessionEventArgs e)
		{
			if (shellStart != null)
				shellStart(this, e);
		}

		#endregion
	}
}
