/*
 * Holds one account's local data for a session: contacts, events and submissions loaded from user
 * storage at construction, plus its own need, quota and network-activity managers. BeginConnect
 * moves the context from Offline to Connecting and hands AsyncBeginConnect and
 * BeginConnectCallback to a ConnectAsyncResult. AsyncBeginConnect logs on, creates the P2P
 * context, starts needs and synchronizes, and BeginConnectCallback saves or clears the password.
 * EndConnect either queues Connected and starts P2P, or tears down P2P, the service controller and
 * the proxies and queues Offline with a mapped reason. Disconnect shuts each part down in its own
 * try block, then sets Offline.
 */
using System;
using System.Security.Permissions;
using System.Threading;
using System.Web.Services.Protocols;

using Gardatra;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.Collections;

#region AlmeLor.PhotoSharing.Data.Session
namespace AlmeLor.PhotoSharing.Data
{
	public class Session
	{
		/// <summary>
		/// Carries the password and the remind flag from BeginConnect to AsyncBeginConnect and
		/// BeginConnectCallback.
		/// </summary>
		private class ConnectAsyncResult : BaseAsyncResult
		{
			public ConnectAsyncResult(string password, bool remindPassword, AsyncCallback asyncMethod, AsyncCallback syncMethodCallback, AsyncCallback callback, Object state) :
				base(asyncMethod, syncMethodCallback, callback, state)
			{
				this.password = password;
				this.remindPassword = remindPassword;
			}

			public string Password
			{
				get
				{
					return this.password;
				}
			}
			public bool RemindPassword
			{
				get
				{
					return this.remindPassword;
				}
			}

			private string password;
			private bool remindPassword;
		}

		public AccountInfo AccountInfo
		{
			get
			{
				return accountInfo;
			}
		}

		public User User
		{
			get
			{
				return this.contactList.User;
			}
		}

		public SubmissionCollection Submissions
		{
			get
			{
				return this.submissions;
			}
		}

		public ContactList ContactList
		{
			get
			{
				return this.contactList;
			}
		}

		public EventCollection Events
		{
			get
			{
				return this.events;
			}
		}

		public Context Context
		{
			get
			{
				return Data.Context.Current;
			}
		}

		/// <summary>
		/// True as soon as one submission is unseen, not an EditableSubmission, visible and, after
		/// masking with LoadStateMask, Loaded.
		/// </summary>
		public bool HasNewSubmissions
		{
			get
			{
				foreach (Submission submission in this.submissions)
				{
					if (!submission.Seen && !(submission is EditableSubmission)
						&& submission.Visible && ((submission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded))
					{
						return true;
					}
				}

				return false;
			}
		}

		public SourceRequestCollection SourceRequests
		{
			get
			{
				return this.needs.SourceRequests;
			}
		}

		public DownloadInfoCollection Downloads
		{
			get
			{
				return this.networkActivityInfo.Downloads;
			}
		}

		public UploadInfoCollection Uploads
		{
			get
			{
				return this.networkActivityInfo.Uploads;
			}
		}

		public QuotaManager Quotas
		{
			get
			{
				return this.quotas;
			}
		}

		internal UserStorage UserStorage
		{
			get
			{
				return userStorage;
			}
		}

		internal NeedManager Needs
		{
			get
			{
				return this.needs;
			}
		}

		internal NetworkActivityInfo NetworkActivityInfo
		{
			get
			{
				return this.networkActivityInfo;
			}
		}

		internal Session(AccountInfo accountInfo)
		{
			if (accountInfo == null)
			{
				throw new ArgumentNullException("accountInfo should not be null");
			}

			this.accountInfo = accountInfo;

			DataStorage dataStorage = this.Context.DataStorage;

			// Read before GetUserStorage; the value goes to Synchronizer and becomes true after
			// the first successful synchronization.
			this.initialized = dataStorage.IsUserStorageInitialized(accountInfo);
			this.userStorage = dataStorage.GetUserStorage(accountInfo);
			this.contactList = ContactHelper.GetContactList(accountInfo, this.userStorage);
			this.events = EventHelper.GetEvents(this.userStorage);
			// Needs the events and the contact list's authors, so it must stay after those two
			// loads.
			this.submissions = SubmissionHelper.GetSubmissions(this.userStorage, this.events, this.contactList.Authors);
		}

		/// <summary>
		/// Disconnects only while Connected or Connecting; in any other state nothing happens.
		/// </summary>
		internal void Close()
		{
			if ((this.Context.SessionState == SessionState.Connected) || (this.Context.SessionState == SessionState.Connecting))
			{
				this.Disconnect();
			}
		}

		[System.Runtime.Remoting.Messaging.OneWay]
		internal void Connect()
		{
			IAsyncResult result = this.BeginConnect(null, null);
			result.AsyncWaitHandle.WaitOne();
			this.EndConnect(result);
		}

		private IAsyncResult BeginConnect(AsyncCallback callback, Object state)
		{
			return this.BeginConnect(this.AccountInfo.Password, true, callback, state);
		}

		public IAsyncResult BeginConnect(string password, bool remindPassword, AsyncCallback callback, Object state)
		{
			// Any state other than Offline throws, so a second connect cannot start while one is
			// in progress or connected.
			if (this.Context.SessionState != SessionState.Offline)
			{
				throw new ServerConnectionException();
			}

			this.Context.SetSessionState(SessionState.Connecting, ChangeReason.LocalRequest, ServerDisconnectReason.None);

			AsyncCallback asyncMethod = new AsyncCallback(this.AsyncBeginConnect);
			ConnectAsyncResult connectAsyncResult = new ConnectAsyncResult(password, remindPassword, asyncMethod, new AsyncCallback(this.BeginConnectCallback), callback, state);
			return connectAsyncResult.BeginInvoke();
		}

		public void EndConnect(IAsyncResult asyncResult)
		{
			ConnectAsyncResult connectAsyncResult = (ConnectAsyncResult)asyncResult;

			ServerDisconnectReason serverDisconnectReason = ServerDisconnectReason.None;
			bool connected = false;
			try
			{
				connectAsyncResult.EndInvoke();
				connected = true;
			}
			catch (Exception ex)
			{
				// A failed connect becomes a reason through GetServerDisconnectReason; the bare
				// catch below also catches exceptions that do not derive from Exception.
				serverDisconnectReason = GetServerDisconnectReason(ex);
			}
			catch
			{
			}

			if (connected)
			{
				// The state change is queued on the context thread, and P2P starting does not wait
				// for it.
				this.Context.BeginInvoke(new SessionStateDelegate(this.Context.SetSessionState), new object[] {SessionState.Connected, ChangeReason.LocalRequest, ServerDisconnectReason.None});
				P2P.P2PContext.Current.BeginStart();
			}
			else
			{
				// Each teardown step has its own try block, so a failure in one does not skip the
				// rest.
				try
				{
					if (P2P.P2PContext.Current != null)
						P2P.P2PContext.Current.Stop();
				}
				catch
				{
				}

				try
				{
					this.Context.ServiceController.Reset();
				}
				catch
				{
				}

				try
				{
					WebProxy.ResetProxies();
				}
				catch
				{
				}

				P2PProxy.ResetP2PProxies();

				this.Context.BeginInvoke(new SessionStateDelegate(this.Context.SetSessionState), new object[] {SessionState.Offline, ChangeReason.Error, serverDisconnectReason});
			}
		}

		/// <summary>
		/// The first match wins in this order: maintenance, unsupported version, account not found,
		/// banned. If none is in the exception chain, the result is None.
		/// </summary>
		internal static ServerDisconnectReason GetServerDisconnectReason(Exception ex)
		{
			ServerDisconnectReason serverDisconnectReason = ServerDisconnectReason.None;

			if (ExceptionUtility.HasInnerType(ex, typeof(WebServices.ServerMaintenanceException)))
			{
				serverDisconnectReason = ServerDisconnectReason.Maintenance;
			}
			else if (ExceptionUtility.HasInnerType(ex, typeof(VersionNoLongerSupportedException)))
			{
				serverDisconnectReason = ServerDisconnectReason.VersionNoLongerSupported;
			}
			else if (ExceptionUtility.HasInnerType(ex, typeof(AccountNotFoundException)))
			{
				serverDisconnectReason = ServerDisconnectReason.AccountNotFound;
			}
			else if (ExceptionUtility.HasInnerType(ex, typeof(BannedUserException)))
			{
				serverDisconnectReason = ServerDisconnectReason.UserBanned;
			}
			return serverDisconnectReason;
		}

		public void Disconnect()
		{
			this.Disconnect(ChangeReason.LocalRequest, ServerDisconnectReason.None);
		}

		internal void Disconnect(ChangeReason reason, ServerDisconnectReason serverDisconnectReason)
		{
			IAsyncResult result = null;
			try
			{
				// Logoff is started first so it runs while the other parts shut down; EndLogoff
				// waits for it near the end.
				result = this.Context.ServiceController.BeginLogoff();
			}
			catch
			{
			}

			try
			{
				this.needs.Shutdown();
			}
			catch
			{
			}

			try
			{
				if (P2P.P2PContext.Current != null)
					P2P.P2PContext.Current.Stop();
			}
			catch
			{
			}

			try
			{
				this.networkActivityInfo.Clear();
			}
			catch
			{

			}

			try
			{
				WebProxy.ResetProxies();
			}
			catch
			{
			}

			P2PProxy.ResetP2PProxies();
			
			try
			{
				if (result != null)
				{
					this.Context.ServiceController.EndLogoff(result);
				}
			}
			catch
			{
			}

			// Set directly here, unlike EndConnect, which queues the change through BeginInvoke.
			this.Context.SetSessionState(SessionState.Offline, reason, serverDisconnectReason);
		}

		[System.Runtime.Remoting.Messaging.OneWay]
		public void CheckConnection()
		{
			// Calls from other threads are sent to the context thread and wait there; the check
			// itself runs only on that thread.
			if (Data.Context.Current.InvokeRequired)
			{
				Data.Context.Current.Invoke(new ThreadStart(this.CheckConnection), new object[0]);
				return;
			}

			this.Context.ServiceController.CheckConnection();
		}

		public SortedSubmissionCollection GetSortedSubmissions(bool sortAscending)
		{
			return this.submissions.SortByDate(sortAscending);
		}

		public SortedEventCollection GetSortedEvents(bool sortAscending)
		{
			return this.events.SortByDate(sortAscending);
		}

		public Photo GetPhoto(Guid photoId)
		{
			return UserStorage.PhotosTable.GetPhoto(photoId);
		}

		private delegate void SessionStateDelegate(SessionState newSessionState, ChangeReason reason, ServerDisconnectReason serverDisconnectReason);

		private AccountInfo accountInfo;
		private NeedManager needs = new NeedManager();
		private QuotaManager quotas = new QuotaManager();
		private NetworkActivityInfo networkActivityInfo = new NetworkActivityInfo();
		private ContactList contactList;
		private EventCollection events;
		private SubmissionCollection submissions;
		private UserStorage userStorage;
		private bool initialized;

		private void AsyncBeginConnect(IAsyncResult asyncResult)
		{
			ConnectAsyncResult connectAsyncResult = (ConnectAsyncResult)asyncResult;
			// Steps run in order: logon, P2P context creation on the context thread, need manager
			// start, then synchronization. An exception stops the later steps and leaves
			// initialized unchanged.
			this.Context.ServiceController.Logon(this.accountInfo.Email, connectAsyncResult.Password);
			this.Context.Invoke(new ThreadStart(P2P.P2PContext.Create));
			this.needs.Start();
			Synchronizer synchronizer = new Synchronizer(AlmeLor.PhotoSharing.Data.Context.Current.Path, this.initialized);
			synchronizer.Synchronize();
			this.initialized = true;
		}

		private void BeginConnectCallback(IAsyncResult asyncResult)
		{
			ConnectAsyncResult connectAsyncResult = (ConnectAsyncResult)asyncResult;
			// On failure the state goes to Offline with the mapped reason, and the saved password
			// is not touched.
			if (connectAsyncResult.Exception != null)
			{
				this.Context.SetSessionState(SessionState.Offline, ChangeReason.Error, GetServerDisconnectReason(connectAsyncResult.Exception));
				return;
			}

			if (connectAsyncResult.RemindPassword)
			{
				AccountHelper.UpdatePassword(this.User.AccountInfo, connectAsyncResult.Password);
			}
			else
			{
				// Without the remind flag, String.Empty is stored in place of the password.
				AccountHelper.UpdatePassword(this.User.AccountInfo, String.Empty);
			}

			this.Context.SetSessionState(SessionState.Connected, ChangeReason.LocalRequest, ServerDisconnectReason.None);
		}

		internal Guid AuthenticateRemoteUser(byte[] username, byte[] password)
		{
			return Context.ServiceController.AuthenticateUser(username, password);
		}
	}
}
#endregion AlmeLor.PhotoSharing.Data.Session
