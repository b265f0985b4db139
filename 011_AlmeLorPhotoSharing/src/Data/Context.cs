/*
 * Keeps one process-wide context, reached through Current, that owns the data storage, settings,
 * account list, open session and session and connectivity state. Create sets Current and loads
 * storage; Close disposes storage and clears Current; PauseContext and ResumeContext tear down and
 * rebuild storage around a session. Other code reports changes through the internal Notify
 * methods. Each calls a private On method that drops the event when no session is open or the item
 * is no longer in the session's collections, then raises the public event. Session state and
 * connectivity changes are posted through the synchronizing object with BeginInvoke, so listeners
 * run on that object's thread.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Threading;

using Gardatra;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;
using Gardatra.AlmeLor.P2P;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.WebServices;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Implements ISynchronizeInvoke by forwarding to the synchronizing object given at creation,
	/// so code can marshal onto that thread through the context itself.
	/// </summary>
	public sealed class Context : ISynchronizeInvoke, IDisposable
	{
		private Settings settings;
		private Session session;
		private AccountInfoCollection accounts;

		// Serialized data
		private DataStorage dataStorage = new DataStorage();

		// Context state
		private SessionState sessionState = SessionState.NoSession;
		/// <summary>
		/// Local time of the last accepted call to SetSessionState; it stays default until the
		/// first state change.
		/// </summary>
		private DateTime sessionStateChangeDate;
		private ISynchronizeInvoke synchronizingObject;
		private ServiceController serviceController = new ServiceController();

		/// <summary>
		/// Bit flags combined in UpdateConnectivity; Unknown only lasts until the first update,
		/// which treats it as Full.
		/// </summary>
		private Connectivity connectivity = Connectivity.Unknown;
		/// <summary>
		/// Guards connectivity for the getter and UpdateConnectivity, which may run on different
		/// threads.
		/// </summary>
		private object connectivityLock = new object();

		/// <summary>
		/// Directory of the loaded database file, set by LoadDataStorage.
		/// </summary>
		private string path;

		/// <summary>
		/// Assigned by each Create call and set to null by Close; NotifyConnectivityChanged uses
		/// null here to ignore late events.
		/// </summary>
		private static Context current = null;

		/// <summary>
		/// Current is assigned before loading, so it is already set while storage initializes.
		/// Context.current.Settings is read rather than the parameter because the constructor
		/// substitutes default Settings when null is passed.
		/// </summary>
		public static Context Create(ISynchronizeInvoke synchronizingObject,
			string databaseFile, Settings settings)
		{
			Context.current = new Context(synchronizingObject, settings);
			Context.current.LoadDataStorage(databaseFile, false, Context.current.Settings.ConvertDatabase);
			return Context.current;
		}

		public static Context Current
		{
			get
			{
				return current;
			}
		}

		/// <summary>
		/// A null settings argument becomes a default Settings instance, so the Settings property
		/// is never null after construction.
		/// </summary>
		private Context(ISynchronizeInvoke synchronizingObject, Settings settings)
		{
			this.synchronizingObject = synchronizingObject;

			if (settings != null)
			{
				this.settings = settings;
			}
			else
			{
				this.settings = new Settings();
			}
		}

		void IDisposable.Dispose()
		{
			this.Close();
		}

		/// <summary>
		/// Returns false when no synchronizing object was given, so callers run inline.
		/// BeginInvoke, EndInvoke and Invoke below forward straight to the synchronizing object.
		/// </summary>
		public bool InvokeRequired
		{
			get
			{
				if (this.SynchronizeObject == null)
				{
					return false;
				}
				else
				{
					return this.SynchronizeObject.InvokeRequired;
				}
			}
		}

		#region Session lifetime
		public Settings	Settings
		{
			get
			{
				return settings;
			}
			set
			{
				// Setting goes through UpdateSettings with reconnect true. Assigning while
				// connected can therefore disconnect and reconnect the session or restart P2P.
				UpdateSettings(value, true);
			}
		}

		public Session Session
		{
			get
			{
				return session;
			}
		}

		public AccountInfoCollection Accounts
		{
			get
			{
				return accounts;
			}
		}

		public ISynchronizeInvoke SynchronizeObject
		{
			get
			{
				return synchronizingObject;
			}
		}
		
		public SessionState SessionState
		{
			get
			{
				return sessionState;
			}
		}

		public DateTime SessionStateChangeDate
		{
			get
			{
				return this.sessionStateChangeDate;
			}
		}

		public Connectivity Connectivity
		{
			get
			{
				lock (this.connectivityLock)
				{
					return this.connectivity;
				}
			}
		}
		#endregion

		#region Bandwidth
		/// <summary>
		/// Both bandwidth values are static on PeerConnection, not state of this context.
		/// </summary>
		public int DownloadBandwidth
		{
			get { return PeerConnection.DownloadBandwidth; }
		}

		public int UploadBandwidth
		{
			get { return PeerConnection.UploadBandwidth; }
		}
		#endregion

		public string Path
		{
			get { return this.path; }
		}

		/// <summary>
		/// Queries the statistics table on every read.
		/// </summary>
		public int ServiceUserCount
		{
			get { return dataStorage.ServiceStatisticsTable.GetUserCount(); }
		}

		public IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			return this.SynchronizeObject.BeginInvoke(method, args);
		}

		public object EndInvoke(IAsyncResult result)
		{
			return this.SynchronizeObject.EndInvoke(result);
		}

		public object Invoke(Delegate method, params object[] args)
		{
			return this.SynchronizeObject.Invoke(method, args);
		}

		/// <summary>
		/// Disposes storage and clears Current but leaves any open session as it is; PauseContext
		/// is the path that disconnects and closes the session first.
		/// </summary>
		public void Close()
		{
			this.dataStorage.Dispose();
			Context.current = null;
		}

		#region Class method factories
		/// <summary>
		/// Each factory call returns a new controller; the caller drives it.
		/// </summary>
		public CreateAccountController CreateAccount()
		{
			return new CreateAccountController();
		}

		public RetrieveAccountController RetrieveAccount()
		{
			return new RetrieveAccountController();
		}

		/// <summary>
		/// Runs the removal immediately rather than returning a controller.
		/// </summary>
		public void RemoveAccount(AccountInfo accountInfo)
		{
			new RemoveAccountController(accountInfo).Remove();
		}

		/// <summary>
		/// Only one session may be open at a time. The session moves to Offline, not Connected;
		/// connecting is a separate Session.Connect call. The state event is posted asynchronously,
		/// so it fires after this returns.
		/// </summary>
		public Session OpenSession(AccountInfo account)
		{
			if (this.session != null)
				throw new InvalidOperationException();
            if (account == null)
    			throw new ArgumentNullException("account");

			session = new Session(account);
			SetSessionState(SessionState.Offline, ChangeReason.LocalRequest, ServerDisconnectReason.None);
			return session;
		}

		/// <summary>
		/// The session is closed before the state becomes NoSession, and the field is cleared last.
		/// </summary>
		public void CloseSession()
		{
			if (session == null)
				throw new InvalidOperationException();
			
			session.Close();
			SetSessionState(SessionState.NoSession, ChangeReason.LocalRequest, ServerDisconnectReason.None);
			session = null;
		}

		/// <summary>
		/// The order matters: disconnect only when Connected, then close the session, then dispose
		/// storage. The check after CloseSession throws if a session is still present, so storage
		/// is never disposed under a live session.
		/// </summary>
		public void PauseContext()
		{
			if (this.SessionState == SessionState.Connected)
				this.Session.Disconnect();
			if (this.Session != null)
				this.CloseSession();
			if (this.Session != null)
				throw new InvalidOperationException();
			this.DataStorage.Dispose();
		}

		/// <summary>
		/// Storage must be rebuilt here because PauseContext disposed the previous instance. Unlike
		/// Create, conversion is never forced (forceConvert false).
		/// </summary>
		public void ResumeContext(string databaseFile, AccountInfo accountInfo, bool isOnline)
		{
			if (this.Session != null)
				throw new InvalidOperationException();

			this.dataStorage = new DataStorage();
			this.LoadDataStorage(databaseFile, false, false);

			if (accountInfo != null)
				this.OpenSession(accountInfo);
			// isOnline needs a non-null accountInfo, because Connect is called on the session
			// opened just above. Connect runs on a thread-pool thread through the delegate's
			// BeginInvoke, so this method returns without waiting for the connection.
			if (isOnline)
				new ThreadStart(this.Session.Connect).BeginInvoke(null, null);
		}

		/// <summary>
		/// With a session open, the controller is seeded with that account's email. Otherwise it is
		/// created blank.
		/// </summary>
		public RetrievePasswordController RetrievePassword()
		{
			if (this.session != null)
				return RetrievePassword(this.session.AccountInfo);
			else
				return new RetrievePasswordController();
		}

		public RetrievePasswordController RetrievePassword(AccountInfo info)
		{
			return new RetrievePasswordController(info.Email);
		}

		public void ForgetPassword(AccountInfo info)
		{
			new ForgetPasswordController(info).Clear();
		}

		/// <summary>
		/// Only builds the controller; nothing is restored until the caller runs it.
		/// </summary>
		public RestoreController RestoreDatabase(string databaseFilePath, string backupDatabaseFilePath)
		{
			return new RestoreController(databaseFilePath, backupDatabaseFilePath);
		}
		#endregion

		#region Context observable members
		/// <summary>
		/// Signature used by SetSessionState to post NotifySessionStateChanged through BeginInvoke.
		/// </summary>
		private delegate void SessionStateDelegate(SessionStateEventArgs e);
		private SessionStateEventHandler sessionStateEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event SessionStateEventHandler SessionStateChanged
		{
			// MethodImplOptions.Synchronized locks the instance during add and remove, so
			// concurrent subscriptions do not overwrite each other's change to the delegate field.
			// Every event below uses the same pattern.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sessionStateEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sessionStateEventHandler -= value;
			}
		}

		/// <summary>
		/// No session filter here, so NoSession transitions still reach subscribers.
		/// </summary>
		private void OnSessionStateChanged(SessionStateEventArgs e)
		{
			if (sessionStateEventHandler != null)
			{
				sessionStateEventHandler(this, e);
			}
		}

		/// <summary>
		/// OneWay is the remoting attribute for fire-and-forget calls. These notify methods return
		/// nothing to the poster.
		/// </summary>
		[OneWay]
		private void NotifySessionStateChanged(SessionStateEventArgs e)
		{
			OnSessionStateChanged(e);
		}

		private ContactStatusEventHandler contactStatusEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event ContactStatusEventHandler ContactStatusChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				contactStatusEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				contactStatusEventHandler -= value;
			}
		}

		/// <summary>
		/// Drops status changes for contacts not in the open session's contact list, such as
		/// contacts of an account that was just closed.
		/// </summary>
		private void OnContactStatusChanged(ContactStatusEventArgs e)
		{
			if (Session == null || !Session.ContactList.Contacts.Contains(e.Contact))
				return;

			if (this.contactStatusEventHandler != null)
			{
				this.contactStatusEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyContactStatusChanged(ContactStatusEventArgs e)
		{
			this.OnContactStatusChanged(e);
		}

		private EventHandler profileChangedEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event EventHandler ProfileChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.profileChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.profileChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Filtered only on an open session; the arguments carry no item to check.
		/// </summary>
		private void OnProfileChanged(EventArgs e)
		{
			if (Session == null)
				return;

			if (this.profileChangedEventHandler != null)
			{
				this.profileChangedEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyProfileChanged(EventArgs e)
		{
			this.OnProfileChanged(e);
		}

		private MultipleTrustedIdentitiesEventHandler multipleTrustedIdentitiesEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event MultipleTrustedIdentitiesEventHandler MultipleTrustedIdentitiesChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.multipleTrustedIdentitiesEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.multipleTrustedIdentitiesEventHandler -= value;
			}
		}

		private void OnMultipleTrustedIdentitiesChanged(MultipleTrustedIdentitiesEventArgs e)
		{
			if (Session == null)
				return;

			if (this.multipleTrustedIdentitiesEventHandler != null)
			{
				this.multipleTrustedIdentitiesEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyMultipleTrustedIdentitiesChanged(MultipleTrustedIdentitiesEventArgs e)
		{
			this.OnMultipleTrustedIdentitiesChanged(e);
		}

		private TrustedIdentityEventHandler trustedIdentityEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event TrustedIdentityEventHandler TrustedIdentityChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.trustedIdentityEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.trustedIdentityEventHandler -= value;
			}
		}

		/// <summary>
		/// Delete actions pass even though the identity is already gone from TrustedIdentities.
		/// Every other action requires the identity to still be listed. For example, an Add for an
		/// identity removed meanwhile is dropped, while its Delete still reaches subscribers.
		/// </summary>
		private void OnTrustedIdentityChanged(TrustedIdentityEventArgs e)
		{
			if (Session == null || (e.Action != ItemAction.Delete && !Session.ContactList.TrustedIdentities.Contains(e.Identity)))
				return;

			if (this.trustedIdentityEventHandler != null)
			{
				this.trustedIdentityEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyTrustedIdentityChanged(TrustedIdentityEventArgs e)
		{
			this.OnTrustedIdentityChanged(e);
		}

		private IncomingInvitationEventHandler incomingInvitationEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event IncomingInvitationEventHandler IncomingInvitationChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.incomingInvitationEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.incomingInvitationEventHandler -= value;
			}
		}

		/// <summary>
		/// Same rule as trusted identities: deletes pass, other actions need the invitation still
		/// in IncomingInvitations.
		/// </summary>
		private void OnIncomingInvitationChanged(IncomingInvitationEventArgs e)
		{
			if (Session == null || (e.Action != ItemAction.Delete && !Session.ContactList.IncomingInvitations.Contains(e.IncomingInvitation)))
				return;

			if (this.incomingInvitationEventHandler != null)
			{
				this.incomingInvitationEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyIncomingInvitationChanged(IncomingInvitationEventArgs e)
		{
			this.OnIncomingInvitationChanged(e);
		}

		private MultipleIncomingInvitationsEventHandler multipleIncomingInvitationsEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event MultipleIncomingInvitationsEventHandler MultipleIncomingInvitationsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.multipleIncomingInvitationsEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.multipleIncomingInvitationsEventHandler -= value;
			}
		}

		private void OnMultipleIncomingInvitationsChanged(MultipleIncomingInvitationsEventArgs e)
		{
			if (Session == null)
				return;

			if (this.multipleIncomingInvitationsEventHandler != null)
			{
				this.multipleIncomingInvitationsEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyMultipleIncomingInvitationsChanged(MultipleIncomingInvitationsEventArgs e)
		{
			this.OnMultipleIncomingInvitationsChanged(e);
		}

		private GroupEventHandler groupEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event GroupEventHandler GroupChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.groupEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.groupEventHandler -= value;
			}
		}

		/// <summary>
		/// Same rule: deletes pass, other actions need the group still in the session's groups.
		/// </summary>
		private void OnGroupChanged(GroupEventArgs e)
		{
			if (Session == null || (e.Action != ItemAction.Delete && !Session.ContactList.Groups.Contains(e.Group)))
				return;

			if (this.groupEventHandler != null)
			{
				this.groupEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyGroupChanged(GroupEventArgs e)
		{
			this.OnGroupChanged(e);
		}

		private ConnectivityEventHandler connectivityEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event ConnectivityEventHandler ConnectivityChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.connectivityEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.connectivityEventHandler -= value;
			}
		}

		private void OnConnectivityChanged(ConnectivityEventArgs e)
		{
			if (Session == null)
				return;

			if (this.connectivityEventHandler != null)
			{
				this.connectivityEventHandler(this, e);
			}
		}

		/// <summary>
		/// Connectivity events arrive through BeginInvoke from UpdateConnectivity, and Close may
		/// have cleared Current in between; such late events are ignored.
		/// </summary>
		[OneWay]
		internal void NotifyConnectivityChanged(ConnectivityEventArgs e)
		{
			if(Current == null)
				return;
			
			this.OnConnectivityChanged(e);
		}

		private ExceptionEventHandler errorEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event ExceptionEventHandler ErrorOccurred
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.errorEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.errorEventHandler -= value;
			}
		}

		/// <summary>
		/// No session filter, so errors are reported even when no session is open.
		/// </summary>
		private void OnErrorOccurred(ExceptionEventArgs e)
		{
			if (this.errorEventHandler != null)
			{
				this.errorEventHandler(this, e);
			}
		}

		/// <summary>
		/// Packs the begin and end times into a TimeRange on the event arguments.
		/// </summary>
		[OneWay]
		internal void NotifyErrorOccurred(Exception error, DateTime begin, DateTime end)
		{
			OnErrorOccurred(new ExceptionEventArgs(error, new TimeRange(begin, end)));
		}

		private InstantMessageEventHandler instantMessageEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event InstantMessageEventHandler InstantMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.instantMessageEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.instantMessageEventHandler -= value;
			}
		}

		/// <summary>
		/// Messages from senders not in the open session's contacts are dropped.
		/// </summary>
		private void OnInstantMessage(InstantMessageEventArgs e)
		{
			if (Session == null || !Session.ContactList.Contacts.Contains(e.Contact))
				return;

			if (this.instantMessageEventHandler != null)
			{
				this.instantMessageEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyInstantMessage(InstantMessageEventArgs e)
		{
			this.OnInstantMessage(e);
		}

		private SubmissionEventHandler submissionEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event SubmissionEventHandler SubmissionChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.submissionEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.submissionEventHandler -= value;
			}
		}

		/// <summary>
		/// Deletes pass; other actions need the submission still in Session.Submissions.
		/// </summary>
		private void OnSubmissionChanged(SubmissionEventArgs e)
		{
			if (Session == null || (e.Action != ItemAction.Delete && !Session.Submissions.Contains(e.Submission)))
				return;

			if (this.submissionEventHandler != null)
			{
				this.submissionEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifySubmissionChanged(SubmissionEventArgs e)
		{
			this.OnSubmissionChanged(e);
		}

		private MultipleSubmissionsEventHandler multipleSubmissionsEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event MultipleSubmissionsEventHandler MultipleSubmissionsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.multipleSubmissionsEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.multipleSubmissionsEventHandler -= value;
			}
		}

		/// <summary>
		/// For non-delete actions the event arguments are changed in place: submissions no longer
		/// in the session are removed from e.Submissions. For example, three submissions with one
		/// unshared reach subscribers as two; if all are gone the event is not raised. Delete
		/// actions pass unfiltered.
		/// </summary>
		private void OnMultipleSubmissionsChanged(MultipleSubmissionsEventArgs e)
		{
			if (Session == null)
				return;

			if (e.Action != ItemAction.Delete)
			{
				// Iterates a copy because removing from e.Submissions while enumerating it would
				// invalidate the enumerator.
				SubmissionCollection removeSubmissions = new SubmissionCollection(e.Submissions);
				foreach (Submission submission in removeSubmissions)
				{
					if (!Session.Submissions.Contains(submission))
						e.Submissions.Remove(submission);
				}

				if (e.Submissions.Count == 0)
					return;
			}

			if (this.multipleSubmissionsEventHandler != null)
			{
				this.multipleSubmissionsEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyMultipleSubmissionsChanged(MultipleSubmissionsEventArgs e)
		{
			this.OnMultipleSubmissionsChanged(e);
		}

		private PhotoAvailableEventHandler photoAvailableEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event PhotoAvailableEventHandler PhotoAvailable
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.photoAvailableEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.photoAvailableEventHandler -= value;
			}
		}

		/// <summary>
		/// Besides the submission check, the photo id must still resolve inside its submission.
		/// </summary>
		private void OnPhotoAvailable(PhotoAvailableEventArgs e)
		{
			// Remember that we can be UNSHARING this submission when we are in the middle of a a photo upload
			// This will result in the submission having been removed (or removed and re-added). We need to double
			// check that the photo is being returned here before we pass the event to the UI
			if (Session == null || !Session.Submissions.Contains(e.Photo.Submission) || e.Photo.Submission.GetPhoto(e.Photo.PhotoId) == null)
				return;

			if (this.photoAvailableEventHandler != null)
			{
				this.photoAvailableEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifyPhotoAvailable(PhotoAvailableEventArgs e)
		{
			this.OnPhotoAvailable(e);
		}

		private SubmissionAvailableEventHandler submissionAvailableEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event SubmissionAvailableEventHandler SubmissionAvailable
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.submissionAvailableEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.submissionAvailableEventHandler -= value;
			}
		}

		/// <summary>
		/// Dropped when the submission is no longer part of the open session.
		/// </summary>
		private void OnSubmissionAvailable(SubmissionAvailableEventArgs e)
		{
			if (Session == null || !Session.Submissions.Contains(e.Submission))
				return;

			if (this.submissionAvailableEventHandler != null)
			{
				this.submissionAvailableEventHandler(this, e);
			}
		}

		[OneWay]
		internal void NotifySubmissionAvailable(SubmissionAvailableEventArgs e)
		{
			this.OnSubmissionAvailable(e);
		}

		private SubmissionMovedEventHandler submissionMovedEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event SubmissionMovedEventHandler SubmissionMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.submissionMovedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.submissionMovedEventHandler -= value;
			}
		}

		/// <summary>
		/// Unlike most notifications this one has no OneWay attribute; it is filtered only on an
		/// open session.
		/// </summary>
		private void OnSubmissionMoved(SubmissionMovedEventArgs e)
		{
			if (Session == null)
				return;

			if (this.submissionMovedEventHandler != null)
			{
				submissionMovedEventHandler(this, e);
			}
		}

		internal void NotifySubmissionMoved(SubmissionMovedEventArgs e)
		{
			this.OnSubmissionMoved(e);
		}

		private QuotaEventHandler quotaEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event QuotaEventHandler QuotaExceeded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.quotaEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.quotaEventHandler -= value;
			}
		}
		private void OnQuotaExceeded(QuotaEventArgs e)
		{
			if (Session == null)
				return;

			if (this.quotaEventHandler != null)
			{
				this.quotaEventHandler(this, e);
			}
		}

		internal void NotifyQuotaExceeded(QuotaEventArgs e)
		{
			this.OnQuotaExceeded(e);
		}

		private DownloadInfoEventHandler downloadInfoEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event DownloadInfoEventHandler DownloadInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.downloadInfoEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.downloadInfoEventHandler -= value;
			}
		}

		/// <summary>
		/// The gate is SessionState Connected rather than an open session, so events arriving while
		/// Offline or NoSession are discarded.
		/// </summary>
		private void OnDownloadInfoChanged(DownloadInfoEventArgs e)
		{
			// Don't display messages when offline
			if (SessionState != SessionState.Connected)
				return;

			if (this.downloadInfoEventHandler != null)
			{
				this.downloadInfoEventHandler(this, e);
			}
		}

		internal void NotifyDownloadInfoChanged(DownloadInfoEventArgs e)
		{
			this.OnDownloadInfoChanged(e);
		}

		private UploadInfoEventHandler uploadInfoEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event UploadInfoEventHandler UploadInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.uploadInfoEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.uploadInfoEventHandler -= value;
			}
		}

		/// <summary>
		/// Same Connected gate as download info.
		/// </summary>
		private void OnUploadInfoChanged(UploadInfoEventArgs e)
		{
			// Don't display messages when offline
			if (SessionState != SessionState.Connected)
				return;

			if (this.uploadInfoEventHandler != null)
			{
				this.uploadInfoEventHandler(this, e);
			}
		}

		internal void NotifyUploadInfoChanged(UploadInfoEventArgs e)
		{
			this.OnUploadInfoChanged(e);
		}

		private SourceRequestEventHandler sourceRequestEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event SourceRequestEventHandler SourceRequestChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.sourceRequestEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.sourceRequestEventHandler -= value;
			}
		}

		private void OnSourceRequestChanged(SourceRequestEventArgs e)
		{
			if (Session == null)
				return;

			if (this.sourceRequestEventHandler != null)
			{
				this.sourceRequestEventHandler(this, e);
			}
		}

		internal void NotifySourceRequestChanged(SourceRequestEventArgs e)
		{
			this.OnSourceRequestChanged(e);
		}

		/// <summary>
		/// Forwards to OnAccountConvertionStep, which drops the step when no session is open.
		/// </summary>
		[OneWay]
		internal void NotifyAccountConversionStep(ConversionStepEventArgs e)
		{
			this.OnAccountConvertionStep(e);
		}

		private ConversionStepEventHandler conversionStepEventHandler;
		/// <summary>
		/// For internal use only.
		/// </summary>
		public event ConversionStepEventHandler AccountConversionStep
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.conversionStepEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.conversionStepEventHandler -= value;
			}
		}

		private void OnAccountConvertionStep(ConversionStepEventArgs e)
		{
			if (Session == null)
				return;

			if (this.conversionStepEventHandler != null)
			{
				this.conversionStepEventHandler(this, e);
			}
		}
		#endregion

		#region Internal members
		/// <summary>
		/// ResumeContext replaces this instance, and PauseContext disposes it. A reference kept
		/// across a pause points to a disposed storage.
		/// </summary>
		internal DataStorage DataStorage
		{
			get { return this.dataStorage; }
		}

		internal ServiceController ServiceController
		{
			get { return this.serviceController; }
		}
		#endregion

		#region Utility methods
		/// <summary>
		/// When reconnect is true and the session is Connected, differences in DataImportant
		/// settings force a session reconnect. Otherwise, differences in P2PImportant settings
		/// restart a running P2P context. In every other case the settings are simply replaced.
		/// </summary>
		internal void UpdateSettings(Settings newSettings, bool reconnect)
		{
			if (reconnect && this.sessionState == SessionState.Connected)
			{
				P2PContext p2pContext = P2PContext.Current;

				bool sessionNeedsReconnect = !(settings.Equals(newSettings, SettingsCriteria.DataImportant));
				// A reconnect takes precedence: P2P is only restarted when the session itself does
				// not need reconnecting, and only if a P2P context exists.
				bool p2pNeedsRestart = !sessionNeedsReconnect && p2pContext != null && !settings.Equals(newSettings, SettingsCriteria.P2PImportant);
				if (sessionNeedsReconnect)
				{
					Session.Disconnect();
				}
				else if (p2pNeedsRestart)
				{
					p2pContext.Stop();
				}

				// Stored between stopping and starting so that P2P or the session picks up the new
				// settings when restarted.
				this.settings = newSettings;

				if (p2pNeedsRestart)
					p2pContext.Start();
				else if (sessionNeedsReconnect)
					new ThreadStart(Session.Connect).BeginInvoke(null, null);
			}
			else
			{
				this.settings = newSettings;
			}
		}

		/// <summary>
		/// A repeated state is ignored unless the reason is Error. Repeated error reports therefore
		/// each raise an event, for example Offline to Offline with Error.
		/// </summary>
		internal void SetSessionState(SessionState newState, ChangeReason reason, ServerDisconnectReason serverDisconnectReason)
		{
			if (newState == sessionState && reason != ChangeReason.Error)
				return;

			// The arguments are built before the field is overwritten so they carry the previous
			// state.
			SessionStateEventArgs e = new SessionStateEventArgs(sessionState, newState, reason, serverDisconnectReason);
			sessionState = newState;
			sessionStateChangeDate = DateTime.Now;

			// Hack to make sure we are not blocked.
			Context.Current.BeginInvoke(new SessionStateDelegate(NotifySessionStateChanged), new object[] { e });
		}


		/// <summary>
		/// Setting value true ORs modifiedConnectivity into the flags, and false masks it out. The
		/// event fires only when the flags actually change. A first call while Unknown starts from
		/// Full.
		/// </summary>
		internal void UpdateConnectivity(Connectivity modifiedConnectivity, bool value)
		{
			bool fireEvent = false;

			Connectivity newConnectivity;
			lock (this.connectivityLock)
			{
				if (this.connectivity == Connectivity.Unknown)
				{
					this.connectivity = Connectivity.Full;
				}

				if (value)
				{
					newConnectivity = this.connectivity | modifiedConnectivity;
				}
				else
				{
					newConnectivity = this.connectivity & ~modifiedConnectivity;
				}

				if (newConnectivity != this.connectivity)
				{
					fireEvent = true;
				}

				this.connectivity = newConnectivity;
			}

			// Forward status to contacts
			if (P2PContext.Current != null)
			{
				// Built from the field after the lock is released. It is sent to every servant on
				// each call, even when the flags did not change. The Firewalled bit maps to a
				// Firewalled peer status and anything else to OK.
				MsgUpdatePeerStatus msg = new MsgUpdatePeerStatus(
					(connectivity & Connectivity.Firewalled) != 0 ? Gardatra.AlmeLor.P2P.ContactStatus.Firewalled : Gardatra.AlmeLor.P2P.ContactStatus.OK);

				foreach (Servant servant in P2PContext.Current.PeerManager.GetServants())
					servant.SendMessage(msg);
			}


			// Posted through the synchronizing object with the connectivity as it stands after
			// this update.
			if (fireEvent)
			{
				Context.Current.BeginInvoke(new ConnectivityChangeDelegate(Context.Current.NotifyConnectivityChanged),
					new object[] { new ConnectivityEventArgs(this.connectivity, modifiedConnectivity, value) });
			}
		}

		/// <summary>
		/// Path is taken from the database file's directory before initializing. Accounts are
		/// reloaded afterwards, so the list always matches the storage just opened.
		/// </summary>
		private void LoadDataStorage(string databaseFile, bool forceCreate, bool forceConvert)
		{
			this.path = System.IO.Path.GetDirectoryName(databaseFile);
			dataStorage.Initialize(databaseFile, forceCreate, forceConvert);
			accounts = DataStorage.AccountsTable.GetAccounts();
		}
		#endregion

		#region Delegates
		/// <summary>
		/// Signature used by UpdateConnectivity to post NotifyConnectivityChanged.
		/// </summary>
		private delegate void ConnectivityChangeDelegate(ConnectivityEventArgs e);
		#endregion
	}
}
