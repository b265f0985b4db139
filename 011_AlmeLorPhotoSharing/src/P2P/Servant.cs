/*
 * Holds one remote peer's state: up to two connections with one slot per initiator, a pending
 * connection request, an optional contact, display names, and upload and download managers. Slots
 * and the request change only under connectionLock, and most properties read through
 * BestConnection, which picks between the two slots. Connect starts a ConnectionRequest and
 * SetConnection installs a live connection. OnConnectionLost and OnConnectionRequestFailed call
 * CleanState once nothing usable is left. CleanState shuts transfers, removes the servant from
 * PeerManager, clears availabilities, closes connections and reports offline, each step chosen by
 * CleanOptions flags. Online status reaches the contact only when one is set.
 */
namespace AlmeLor.PhotoSharing.P2P
{
	using System;
	using System.Net;
	using System.Security;
	using System.Threading;

	using Gardatra;
	using Gardatra.Collections;
	using Gardatra.AlmeLor.P2P;
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.PhotoSharing.P2P.FileTransfer;
	using ContactStatus = AlmeLor.PhotoSharing.Data.ContactStatus;

	/// <summary>
	/// Represents a remote user.
	/// </summary>
	internal sealed class Servant : IIded
	{
		/// <summary>
		/// Combinable flags for CleanState. All leaves out ShutDown, which skips availability
		/// removal and makes the offline report silent.
		/// </summary>
		[Flags]
		internal enum CleanOptions
		{
			None = 0,
			CloseConnection = 0x1,
			CleanP2P = 0x2,
			Disconnect = 0x4,
			ShutDown = 0x8,
			All = CloseConnection | CleanP2P | Disconnect,
		}

		public Servant(Guid userId)
		{
			this.userId = userId;
			this.uploadManager = new ServantUploadManager(this);
			this.downloadManager = new ServantDownloadManager(this);
		}

		public Servant(Contact contact) : this(contact.UserId)
		{
			this.contact = contact;
		}

		public ConnectionInitiator Initiator
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				if(connection != null)
					return connection.Connection.Initiator;
				return ConnectionInitiator.Local;
			}
		}

		/// <summary>
		/// Slots are indexed by the connection's Initiator. When both are filled,
		/// GuidUtility.Compare of the remote id against the local id decides: greater prefers slot
		/// 1, otherwise slot 0, and a closed preferred slot falls back to the other one.
		/// </summary>
		private ServantConnection BestConnection
		{
			get
			{
				// No other connection
				if(this.connections[1] == null)
					return this.connections[0];

				// Only secondary connection, use that
				if(this.connections[0] == null)
					return this.connections[1];

				// Use the connection of the user with the smallest GUId
				if(GuidUtility.Compare(this.userId, P2PContext.Current.UserId) > 0)
				{
					if(this.connections[1].IsClosed)
						return this.connections[0];
					return this.connections[1];
				}

				// Use the connection of the user with the smallest GUId
				if(this.connections[0].IsClosed)
					return this.connections[1];
				return this.connections[0];
			}
		}

		public IPEndPoint EndPoint
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				if(connection != null)
					return connection.EndPoint;
				return null;
			}
		}

		public ServantStatus Status
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				if(connection != null)
					return connection.Status;
				return ServantStatus.Application;
			}
		}

		public Guid UserId
		{
			get
			{
				return this.userId;
			}
		}

		Guid IIded.Id
		{
			get
			{
				return this.UserId;
			}
		}

		public ServantUploadManager UploadManager
		{
			get
			{
				return this.uploadManager;
			}
		}

		public ServantDownloadManager DownloadManager
		{
			get
			{
				return this.downloadManager;
			}
		}

		/// <summary>
		/// Falls back in this order: the contact's display name, a name set through
		/// SetFriendlyName, then a cached reverse-DNS host name or the raw IP text if lookup fails.
		/// The anonymous text is used when there is no connection or its endpoint cannot be read.
		/// The host name stays cached until CleanState closes connections.
		/// </summary>
		public string FriendlyName
		{
			get
			{
				if(this.contact == null)
				{
					if(this.friendlyName != null && this.friendlyName.Length != 0)
						return this.friendlyName;
					if(this.hostName == null)
					{
						ServantConnection connection = this.BestConnection;
						if(connection != null)
						{
							try
							{
								IPEndPoint endPoint = connection.EndPoint;
								try
								{
									this.hostName = Dns.GetHostByAddress(endPoint.Address).HostName;
								}
								catch
								{
									this.hostName = endPoint.Address.ToString();
								}
							}
							catch
							{
								return Messages.Message[ResServant.Anonymous];
							}
						}
						else
							return Messages.Message[ResServant.Anonymous];
					}
					return this.hostName;
				}
				return this.contact.DisplayName;
			}
		}

		public bool IsContact
		{
			get
			{
				return this.contact != null;
			}
		}

		public Contact Contact
		{
			get
			{
				return this.contact;
			}
		}

		public int MessageCount
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				if(connection != null)
					return connection.MessageCount;
				return 0;
			}
		}

		public ProtocolVersion ProtocolVersion
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				if(connection != null)
					return connection.ProtocolVersion;
				return ProtocolVersion.Invalid;
			}
		}

		public string ClientDescription
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				if(connection != null)
					return connection.ClientDescription;
				return string.Empty;
			}
		}

		/// <summary>
		/// Also false when the preferred connection exists but is closed.
		/// </summary>
		public bool HasConnection
		{
			get
			{
				ServantConnection connection = this.BestConnection;
				return connection != null && !connection.IsClosed;
			}
		}

		/// <summary>
		/// Returns true without a new attempt while a request is pending or a slot is filled. The
		/// endpoint and status are kept so SendMessage can reconnect later. The request's Connect
		/// runs outside the lock, and a failure triggers a full CleanState.
		/// </summary>
		public bool Connect(IPEndPoint remoteEndPoint, ServantStatus status)
		{
			lock(this.connectionLock)
			{
				if(this.connectionRequest != null || this.BestConnection != null)
					return true;
				this.connectionRequest = new ConnectionRequest(this);
				this.endPoint = remoteEndPoint;
				this.servantStatus = status;
			}
			bool result = this.connectionRequest.Connect(remoteEndPoint, status);
			if(!result)
				this.CleanState(Servant.CleanOptions.All);
			return result;
		}

		public void SendMessage(P2PMessage message)
		{
			this.SendMessage(message, true);
		}

		/// <summary>
		/// A reconnect is tried only after CloseForUselessness and only when neither a connection
		/// nor a request exists. The message goes to the connection first, else to the pending
		/// request; with neither, it is not sent.
		/// </summary>
		public void SendMessage(P2PMessage message, bool reconnect)
		{
			ServantConnection connection = this.BestConnection;
			ConnectionRequest request = this.connectionRequest;

			if(reconnect && this.useless && connection == null && request == null)
			{
				this.Connect(this.endPoint, this.servantStatus);
				request = this.connectionRequest;
			}

			if(connection != null)
				connection.SendMessage(message);
			else if(request != null)
				request.SendMessage(message);
		}

		/// <summary>
		/// Requires a connection, since BestConnection is used without a null check.
		/// </summary>
		public bool WaitEmpty(TimeSpan timeout)
		{
			return this.BestConnection.WaitEmpty(timeout);
		}

		/// <summary>
		/// No CloseConnection flag is passed, so the slots and pending request stay as they are.
		/// ShutDown keeps availabilities and makes the offline status change silent.
		/// </summary>
		public void CloseConnection()
		{
			ServantConnection connection = this.BestConnection;
			if(connection != null)
				connection.Close();
			this.CleanState(Servant.CleanOptions.CleanP2P | Servant.CleanOptions.Disconnect | Servant.CleanOptions.ShutDown);
		}

		/// <summary>
		/// Each step catches its own exception so the later steps still run, and everything
		/// collected is thrown together at the end.
		/// </summary>
		internal void CleanState(Servant.CleanOptions options)
		{
			ExceptionCollection exceptions = new ExceptionCollection();

			#region Clean P2P
			if((options & CleanOptions.CleanP2P) == CleanOptions.CleanP2P)
			{
				try
				{
					this.DownloadManager.ShutdownDownloads();
				}
				catch(Exception exception)
				{
					exceptions.Add(exception);
				}
				try
				{
					this.UploadManager.ShutdownServantUploads();
				}
				catch(Exception exception)
				{
					exceptions.Add(exception);
				}
			}
			#endregion

			#region Disconnect, P2P disconnect, change display and remove availabilities
			P2PContext context = P2PContext.Current;
			if(context != null)
			{
				// Remove from P2P context (blocking call, does not raise events)
				if((options & Servant.CleanOptions.Disconnect) == Servant.CleanOptions.Disconnect)
				{
					try
					{
						context.PeerManager.RemoveServant(this);
					}
					catch(Exception exception)
					{
						exceptions.Add(exception);
					}
				}
				// Availabilities are removed through Context.Invoke, except during shutdown.
				if((options & CleanOptions.CleanP2P) == CleanOptions.CleanP2P && (options & CleanOptions.ShutDown) != CleanOptions.ShutDown)
				{
					try
					{
						Context.Current.Invoke(new ThreadStart(this.RemoveAvailabilities));
					}
					catch(Exception exception)
					{
						exceptions.Add(exception);
					}
				}
			}
			#endregion

			#region Reset sub-classes
			try
			{
				#region Close connections
				if((options & CleanOptions.CloseConnection) == CleanOptions.CloseConnection)
				{
					ServantConnection[] previousConnections;
					ConnectionRequest previousConnectionRequest;
					// Slots and request are swapped out under the lock, and the old ones are
					// closed after it is released.
					lock(this.connectionLock)
					{
						previousConnections = this.connections;
						this.connections = new ServantConnection[2];
						previousConnectionRequest = this.connectionRequest;
						this.connectionRequest = null;
					}
					if(previousConnections[0] != null)
						previousConnections[0].Close();
					if(previousConnections[1] != null)
						previousConnections[1].Close();
					if(previousConnectionRequest != null)
						previousConnectionRequest.Stop();

					this.friendlyName = null;
					this.hostName = null;
				}
				#endregion
			}
			catch(Exception exception)
			{
				exceptions.Add(exception);
			}
			#endregion

			#region Set status as offline
			if((options & CleanOptions.Disconnect) == CleanOptions.Disconnect)
			{
				try
				{
					// notify is false when ShutDown is set.
					this.SetOnlineStatus(false, ContactStatus.None, (options & CleanOptions.ShutDown) != CleanOptions.ShutDown);
				}
				catch(Exception exception)
				{
					exceptions.Add(exception);
				}
			}
			#endregion

			exceptions.ThrowIfNotEmpty();
		}

		private void RemoveAvailabilities()
		{
			Context context = Context.Current;
			if(context == null)
				return;

			context.DataStorage.SubmissionAvailabilitiesTable.RemoveServant(this.userId);
		}

		internal void SetOnlineStatus(bool isOnline, ContactStatus status, bool notify)
		{
			if(this.contact != null)
				this.NotifyOnlineStatusChanged(isOnline, status, notify);
		}

		internal void SetFriendlyName(string value)
		{
			this.friendlyName = value;
		}

		/// <summary>
		/// Returns true only when the servant was fully cleaned. If the other slot still holds an
		/// open connection, only the lost connection's slot is emptied. Example: a lost slot-0
		/// connection beside an open slot-1 connection just empties slot 0.
		/// </summary>
		internal bool OnConnectionLost(ServantConnection connection)
		{
			bool cleanState;
			lock(this.connectionLock)
			{
				// A connection whose slot holds another was already replaced.
				ServantConnection slotConnection = this.connections[(int)connection.Connection.Initiator];
				if(slotConnection != null && !object.ReferenceEquals(slotConnection, connection))
					return false;
				ServantConnection otherConnection = this.connections[1 - (int)connection.Connection.Initiator];
				cleanState = otherConnection == null || otherConnection.IsClosed;
				if(!cleanState)
					this.connections[(int)connection.Connection.Initiator] = null;
			}
			if(cleanState)
			{
				this.CleanState(Servant.CleanOptions.All);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ignored unless the failed request is still the current one; a full clean follows only
		/// when no connection exists either.
		/// </summary>
		internal void OnConnectionRequestFailed(ConnectionRequest request)
		{
			bool cleanState;
			lock(this.connectionLock)
			{
				if(object.ReferenceEquals(request, this.connectionRequest))
				{
					cleanState = this.BestConnection == null;
					this.connectionRequest = null;
				}
				else
					cleanState = false;
			}
			if(cleanState)
				this.CleanState(Servant.CleanOptions.All);
		}

		/// <summary>
		/// Drops both slots without closing them and cleans transfers and availabilities while
		/// connectionLock is held. The useless flag lets SendMessage reconnect later.
		/// </summary>
		internal void CloseForUselessness()
		{
			lock(this.connectionLock)
			{
				this.useless = true;
				this.connections = new ServantConnection[2];
				this.CleanState(Servant.CleanOptions.CleanP2P);
			}
		}

		internal void SetContact(Contact value)
		{
			this.contact = value;
		}

		/// <summary>
		/// Puts the connection in the slot for its Initiator and clears the pending request when it
		/// equals the new connection. The replaced connection is closed outside the lock, with
		/// transfers cleaned first if it had already closed. The new connection is then sent the
		/// local version and a name, and the servant is marked online with notification.
		/// </summary>
		internal void SetConnection(PeerConnection newConnection, IPEndPoint newEndPoint, ServantStatus newServantStatus)
		{
			ServantConnection connection;
			ServantConnection newServantConnection;
			lock(this.connectionLock)
			{
				this.endPoint = newEndPoint;
				this.servantStatus = newServantStatus;

				// Replace
				connection = this.connections[(int)newConnection.Initiator];
				newServantConnection = new ServantConnection(newConnection, this, newServantStatus);
				this.connections[(int)newConnection.Initiator] = newServantConnection;

				// Replace connection request
				if(this.connectionRequest != null && this.connectionRequest.Equals(newServantConnection))
					this.connectionRequest = null;
			}
			if(connection != null)
			{
				// Just in case the shutdown code has not been executed yet
				if(connection.IsClosed)
					this.CleanState(Servant.CleanOptions.CleanP2P);
				// Shutdown previous connection
				connection.Close();
			}

			// Send information
			P2PSettings settings = P2PContext.Current.Settings;

			string name;
			// Non-contacts get the anonymous text instead of the nickname when the
			// AnonymousServant setting is on.
			if(this.contact == null && settings.AnonymousServant)
				name = Messages.Message[ResServant.Anonymous];
			else
				name = P2PContext.Current.Nickname;

			newConnection.SendMessage(new MsgClientVersion(ProtocolVersion.Current, settings.ApplicationDescription, name));
			this.SetOnlineStatus(true, Servant.ServantStatusToContactStatus(newServantStatus), true);
		}

		/// <summary>
		/// Web maps to Web plus Firewalled; any unlisted value gives None.
		/// </summary>
		internal static ContactStatus ServantStatusToContactStatus(Gardatra.AlmeLor.P2P.ContactStatus servantStatus)
		{
			switch(servantStatus)
			{
				case Gardatra.AlmeLor.P2P.ContactStatus.Application:
					return ContactStatus.Application;
				case Gardatra.AlmeLor.P2P.ContactStatus.ApplicationFirewalled:
					return ContactStatus.Application | ContactStatus.Firewalled;
				case Gardatra.AlmeLor.P2P.ContactStatus.Web:
					return ContactStatus.Web | ContactStatus.Firewalled;
				default:
					return ContactStatus.None;
			}
		}

		/// <summary>
		/// Values other than the two application statuses give None.
		/// </summary>
		internal static ContactStatus ServantStatusToContactStatus(ServantStatus servantStatus)
		{
			switch(servantStatus)
			{
				case ServantStatus.Application:
					return ContactStatus.Application;
				case ServantStatus.ApplicationFirewalled:
					return ContactStatus.Application | ContactStatus.Firewalled;
				default:
					return ContactStatus.None;
			}
		}

		private void NotifyOnlineStatusChanged(bool isOnline, ContactStatus status, bool notify)
		{
			if(Context.Current == null)
				return;
			this.contact.SetOnlineStatus(isOnline, status, notify);
		}

		/// <summary>
		/// Two slots indexed by the Initiator value, replaced as a whole in CleanState and
		/// CloseForUselessness.
		/// </summary>
		private ServantConnection[] connections = new ServantConnection[2];
		private ConnectionRequest connectionRequest;
		private Contact contact;
		private string friendlyName;
		private string hostName;
		private IPEndPoint endPoint;
		private ServantStatus servantStatus;
		/// <summary>
		/// Set only by CloseForUselessness and never cleared in this class; it enables the
		/// reconnect in SendMessage.
		/// </summary>
		private bool useless;

		private readonly object connectionLock = new object();
		private readonly Guid userId;
		private readonly ServantUploadManager uploadManager;
		private readonly ServantDownloadManager downloadManager;
	}
}
