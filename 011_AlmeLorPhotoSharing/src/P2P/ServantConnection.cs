/*
 * Wraps one peer-to-peer connection to a remote servant and turns its protocol messages into
 * actions on the local session, contacts, submissions and transfer managers. Incoming messages
 * leave the connection's event unprocessed, go to the peer manager's queue and come back through
 * ProcessMessage, which sends each one to a handler by its id. Handlers that touch session or
 * contact data hand their work to the GUI thread through Context.Current, using Invoke when they
 * must wait and BeginInvoke otherwise. Handshake order matters: Initialize sends the client
 * version, the peer's version reply sets the protocol level and triggers sending our submission
 * list. Each side may then judge the link useless, and the connection closes once both sides
 * agree.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Messaging;
using Gardatra.AlmeLor.P2P;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Helpers;
using ContactStatus = AlmeLor.PhotoSharing.Data.ContactStatus;

namespace AlmeLor.PhotoSharing.P2P
{
	internal sealed class ServantConnection : IConnection, IP2PMessageHandler
	{
		/// <summary>
		/// The remote peer this connection serves; handlers check its contact state and forward
		/// transfers to its upload and download managers.
		/// </summary>
		private Servant servant;
		private PeerConnection connection;
		ProtocolVersion protocolVersion;
		string clientDescription;
		/// <summary>
		/// Remote peer's flags such as AcceptsGuests; set by the constructor and replaced by each
		/// UpdatePeerStatus message.
		/// </summary>
		private ServantStatus status;
		/// <summary>
		/// Set by the first Close call or by a non-useless Disconnect from the peer; it decides
		/// which branch a later Close call takes.
		/// </summary>
		private bool closed;

		/// <summary>
		/// Collects which sides have judged the link useless; the connection closes only when both
		/// bits are set.
		/// </summary>
		private UselessNess useless = UselessNess.None;
		[Flags]
		enum UselessNess
		{
			None		= 0x00,
			Remote		= 0x01,
			Local		= 0x02,
			All			= 0x03,
		}

		/// <summary>
		/// Subscribes to the connection's events right away, so state changes and messages arriving
		/// before Initialize already reach this object.
		/// </summary>
		public ServantConnection(PeerConnection connection, Servant servant, ServantStatus status)
		{
			this.servant = servant;
			this.connection = connection;
			this.status = status;
			connection.ConnectionStateChanged += new EventHandler(connection_ConnectionStateChanged);
			connection.MessageReceived += new P2PMessageEventHandler(connection_MessageReceived);
		}

		public PeerConnection Connection
		{
			get {return this.connection;}
		}

		public IPEndPoint EndPoint
		{
			get {return (IPEndPoint) connection.RemoteEndPoint;}
		}

		public string ServantName
		{
			get {return servant.FriendlyName;}
		}

		public Servant Servant
		{
			get {return servant;}
		}

		public ServantStatus Status
		{
			get {return this.status;}
		}

		public ProtocolVersion ProtocolVersion
		{
			get {return connection.Version;}
		}

		public int MessageCount
		{
			get {return connection.MessageCount;}
		}

		public string ClientDescription
		{
			get {return clientDescription;}
		}

		public bool IsClosed
		{
			get
			{
				// Only Connected and Connecting count as open; Waiting, Closed and any other state
				// report the connection as closed.
				switch (connection.ConnectionState)
				{
					case P2PConnectionState.Connected:
					case P2PConnectionState.Connecting:
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Initializes the connection. Sends the commont client version message.
		/// </summary>

		public void Initialize(bool remote)
		{
			// Only the side given remote as true sends the version greeting; the other side's
			// ProcessClientVersion answers with the submission list.
			if (remote)
			{
			    P2PSettings settings = P2PContext.Current.Settings;
                // A servant with no contact is shown the localized anonymous name when the
                // AnonymousServant setting is on; otherwise the local nickname is sent.
                string name = settings.AnonymousServant && servant.Contact == null ? Messages.Message[ResServant.Anonymous] : 
                    P2PContext.Current.Nickname;
		        connection.SendMessage(new MsgClientVersion(ProtocolVersion.Current, settings.ApplicationDescription, name));
			}
			// The servant is marked online whether or not a greeting was sent.
			servant.SetOnlineStatus(true, ContactStatus.None, true);
		}

		public void SendMessage(P2PMessage message)
		{
			try
			{
				// Messages needing a newer protocol than the peer's are dropped silently. Until
				// the peer's version arrives the field is still Unknown, so Version1 is assumed: a
				// message whose MinProtocol is above Version1 sent before the handshake is
				// discarded, not queued.
				if (message.MinProtocol > (protocolVersion != ProtocolVersion.Unknown ? protocolVersion : ProtocolVersion.Version1)) return;
				if (connection != null)
				{
					connection.SendMessage(message);
				}
			}
			catch {}
		}

		/// <summary>
		/// The first call detaches both handlers and sends a normal Disconnect but leaves the
		/// connection open; only a call made after closed is set closes the connection itself.
		/// </summary>
		public void Close()
		{
			if (!closed)
			{
				closed = true;
				try
				{
					connection.ConnectionStateChanged -= new EventHandler(connection_ConnectionStateChanged);
					connection.MessageReceived -= new P2PMessageEventHandler(connection_MessageReceived);
					// SendMessage applies the protocol check, so a Disconnect needing a newer
					// version than the peer's is not sent at all.
					SendMessage(new MsgDisconnect(DisconnectReason.Normal));
				}
				catch{}
			}
            else
            {
                connection.Close();
            }
		}

		/// <summary>
		/// Forwards to the connection's own wait with the given timeout and returns its result
		/// unchanged.
		/// </summary>
		public bool WaitEmpty(TimeSpan timeout)
		{
			return connection.WaitEmpty(timeout);
		}

		#region IP2PMessageHandler Members

		/// <summary>
		/// Called by whoever drains the peer manager's queue to resume reading, since
		/// connection_MessageReceived turns automatic receiving off.
		/// </summary>
		void IP2PMessageHandler.ReceiveMessages()
		{
			this.connection.ReceiveMessages();
		}

		#endregion

		/// <summary>
		/// Runs for each message the peer manager dequeues; ids not listed are ignored, and any
		/// exception from a cast or a handler is swallowed so one bad message does not escape the
		/// caller.
		/// </summary>
		public void ProcessMessage(P2PMessage message)
		{
			try
			{
				switch (message.Id)
				{
					case MessageIdentifier.ClientVersion:
						ProcessClientVersion((MsgClientVersion) message);
						break;
					case MessageIdentifier.Disconnect:
						ProcessDisconnect((MsgDisconnect) message);
						break;
					case MessageIdentifier.SubmissionList:
						ProcessSubmissionList((MsgSubmissionList) message);
						break;
					case MessageIdentifier.UpdatePeerStatus:
						ProcessUpdatePeerState((MsgUpdatePeerStatus) message);
						break;
					case MessageIdentifier.UserIconChanged:
						this.ProcessUserIconChanged((MsgUserIconChanged) message);
						break;
					case MessageIdentifier.UpdateProfile:
						this.ProcessUpdateProfile((MsgUpdateProfile) message);
						break;

					case MessageIdentifier.GetPhotoData:
						ProcessGetPhotoData((MsgGetPhotoData) message);
						break;
					case MessageIdentifier.GetSubmissionData:
						ProcessGetSubmissionData((MsgGetSubmissionData) message);
						break;
					case MessageIdentifier.ProposeData:
						ProcessProposeData((MsgProposeData) message);
						break;
					case MessageIdentifier.AcceptData:
						ProcessAcceptData((MsgAcceptData) message);
						break;
					case MessageIdentifier.AbortData:
						ProcessAbortData((MsgAbortData) message);
						break;
					case MessageIdentifier.DataQueued:
						ProcessDataQueued((MsgDataQueued) message);
						break;
					case MessageIdentifier.RemoveData:
						ProcessRemoveData((MsgRemoveData) message);
						break;
					case MessageIdentifier.SendData:
						ProcessSendData((MsgSendData) message);
						break;
					case MessageIdentifier.UpdateData:
						ProcessUpdateData((MsgUpdateData) message);
						break;
					case MessageIdentifier.BoostData:
						ProcessBoostData((MsgBoostData) message);
						break;
					case MessageIdentifier.NewSubmission:
						ProcessNewSubmission((MsgNewSubmission) message);
						break;
					case MessageIdentifier.ModifySubmission:
						this.ProcessModifySubmission((MsgModifySubmission) message);
						break;
					case MessageIdentifier.ModifySubmissionAccessRights:
						this.ProcessModifySubmissionAccessRights((MsgModifySubmissionAccessRights) message);
						break;
					case MessageIdentifier.RemoveSubmission:
						ProcessRemoveSubmission((MsgRemoveSubmission) message);
						break;
					case MessageIdentifier.RemoveContact:
						this.ProcessRemoveContact((MsgRemoveContact) message);
						break;
					case MessageIdentifier.SendMessage:
						this.ProcessSendMessage((MsgSendMessage) message);
						break;
				}
			}
			catch {}
		}

		/// <summary>
		/// Runs later on the GUI thread, so it checks the session state again before asking the
		/// service controller to reconnect to the servant.
		/// </summary>
		private static void RequestConnection(Guid servantId)
		{
			try
			{
				Context context = Context.Current;
				if ((context != null) && (context.SessionState == SessionState.Connected))
				{
					context.ServiceController.RequestConnection(servantId);
				}
			}
			catch {}
		}

		#region Incomming messages

		private void ProcessDisconnect(MsgDisconnect message)
		{
			// A Useless reason only records the remote vote; the connection stays open unless the
			// local side has already voted too.
			if (message.Reason == DisconnectReason.Useless)
			{
                this.useless |= UselessNess.Remote;
                if (this.useless == UselessNess.All)
                {
                    this.CloseForUselessness();
                }
			}
            else
            {
                // Any other reason ends the session with this peer: closed is set so a later Close
                // only shuts the connection, and all servant state is cleaned.
                this.closed = true;
                this.servant.CleanState(Servant.CleanOptions.All);
            }
		}

        /// <summary>
        /// Detaches both handlers before closing, so the resulting Closed state change does not
        /// reach connection_ConnectionStateChanged and no reconnect is requested.
        /// </summary>
        private void CloseForUselessness()
        {
            this.servant.CloseForUselessness();
            this.connection.ConnectionStateChanged -= new EventHandler(connection_ConnectionStateChanged);
            this.connection.MessageReceived -= new P2PMessageEventHandler(connection_MessageReceived);
            this.connection.Close();            
        }

		private void ProcessClientVersion(MsgClientVersion message)
		{
			// The protocol is stored here and on the connection; from now on SendMessage filters
			// against the peer's real version.
			this.protocolVersion = message.Protocol;
			this.clientDescription = message.ClientDescription;
			this.connection.Version = message.Protocol;
			this.servant.SetFriendlyName(message.ClientFriendlyName);

			// The submission list is built synchronously on the GUI thread because it reads the
			// session's submissions; the reply goes out only after that returns.
			MsgSubmissionList submissions = (MsgSubmissionList) Context.Current.Invoke(
				new CreateSubmissionListMessageDelegate(CreateSubmissionListMessage));
			SendMessage(submissions);
		}

		private delegate MsgSubmissionList CreateSubmissionListMessageDelegate();

		private MsgSubmissionList CreateSubmissionListMessage()
		{
			/* This code runs in the GUI thread */

			MsgSubmissionList message = new MsgSubmissionList();

			// Without a context an empty list is still returned and sent.
			if (Context.Current == null) return message;

			foreach (Submission submission in Context.Current.Session.Submissions)
			{
				message.Submissions.Add(submission.SubmissionId);
			}

			return message;
		}

		private void ProcessSubmissionList(MsgSubmissionList message)
		{
			// Handled asynchronously on the GUI thread, so the network thread does not wait for
			// the needs check.
			Context.Current.BeginInvoke(new RequestUserDelegate(this.RequestUser), this.servant, message.Submissions);
		}

		private delegate void RequestUserDelegate(Servant servant, GuidCollection submissionIds);

		private void RequestUser(Servant userServant, GuidCollection submissionIds)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			// The peer's offered submissions are recorded as available from this user before
			// asking whether any are needed.
			Context.Current.DataStorage.SubmissionAvailabilitiesTable.Add(userServant.UserId, submissionIds);

			bool sucess = Context.Current.Session.Needs.RequestUser(userServant, submissionIds);
			// The local vote for uselessness needs all three: nothing requested, the servant is
			// not a contact, and the peer's status lacks AcceptsGuests.
			if (!sucess && !userServant.IsContact && (this.status & ServantStatus.AcceptsGuests) == 0)
			{
				// no need ;)
                this.useless |= UselessNess.Local;
                // If the remote side already voted (Remote = 0x01), adding Local (0x02) gives All
                // (0x03) and the link closes without sending anything; otherwise the peer is told
                // Useless so it can add its own vote.
                if (this.useless == UselessNess.All)
                {
                    this.CloseForUselessness();
                }
                else
                {
				    MsgDisconnect msg = new MsgDisconnect(DisconnectReason.Useless);
				    this.Servant.SendMessage(msg);
                }
			}
		}

		private void ProcessUpdatePeerState(MsgUpdatePeerStatus message)
		{
			// The wire status is converted to ServantStatus through its integer value, replacing
			// the stored flags.
			this.status = (ServantStatus) (int)message.Status;

			// Only for a non-contact peer without AcceptsGuests, and only if both sides have
			// already voted useless, is the connection closed here.
			if (!this.Servant.IsContact && ((this.status & ServantStatus.AcceptsGuests) == 0))
			{
                if (this.useless == UselessNess.All)
                {
                    CloseForUselessness();
                }
			}
		}

		private void ProcessRemoveContact(MsgRemoveContact messsage)
		{
			// Contact-only messages from a non-contact servant are dropped on the network thread;
			// the GUI-side handler checks again because the contact state can change before the
			// queued call runs.
			if (!this.servant.IsContact) return;

			Context.Current.BeginInvoke(new NotifyRemoveContactDelegate(this.NotifyRemoveContact), 
				messsage.ContactId, messsage.Reason);
		}

		private delegate void NotifyRemoveContactDelegate(Guid contactId, RemoveReason reason);

		private void ProcessSendMessage(MsgSendMessage message)
		{
			if (!this.servant.IsContact) return;

			Context.Current.BeginInvoke(new NotifySendMessageDelegate(this.NotifySendMessage), message.Message);
		}

		private delegate void NotifySendMessageDelegate(String text);

		private void ProcessUserIconChanged(MsgUserIconChanged message)
		{
			// A userless or non-contact peer cannot change icons; the same check is repeated in
			// both GUI-side methods.
			if (!this.servant.IsContact) return;

			/* Run delegate in this thread, because the stream might no longer exist once the message is processed */
			Context.Current.Invoke(new UserIconChangedDelegate(this.SyncProcessUserIconChanged), 
				message.UserIconVersion, message.UserIconStream);

			// The notification is queued only after the synchronous update has returned, so
			// listeners see the stored icon.
			Context.Current.BeginInvoke(new VoidDelegate(this.NotifyUserIconChanged));
		}

		private delegate void UserIconChangedDelegate(byte userIconVersion, Stream userIconStream);

		private delegate void VoidDelegate();

		private void SyncProcessUserIconChanged(byte userIconVersion, Stream userIconStream)
		{
			if (!this.servant.IsContact) return;

			// Raises the local account's icon version before storing the new icon under the
			// contact's user id; the message's version byte is passed in but not read.
			AccountHelper.IncrementUserIconVersion(Context.Current.Session.AccountInfo);
			UserIconHelper.UpdateUserIcon(this.servant.Contact.UserId, userIconStream);
		}

		private void ProcessUpdateProfile(MsgUpdateProfile message)
		{
			if (!this.servant.IsContact) return;

			Context.Current.Invoke(new SyncUpdateProfileDelegate(this.SyncProcessUpdateProfile), message);

			Context.Current.BeginInvoke(new VoidDelegate(this.NotifyUpdateProfile));
		}

		private delegate void SyncUpdateProfileDelegate(MsgUpdateProfile message);

		private void SyncProcessUpdateProfile(MsgUpdateProfile message)
		{
			if (!this.servant.IsContact) return;

			// User id, user number and icon version come from the existing contact; only names and
			// country come from the message.
			Contact contact = this.servant.Contact;
			ContactInfo contactInfo = new ContactInfo(contact.UserId, message.Nickname, message.FirstName,
				message.LastName, new RegionInfo(message.Country), 
				contact.UserNumber, contact.UserIconVersion);
			ContactHelper.UpdateContact(contact, contactInfo);
		}

		private void NotifyUpdateProfile()
		{
			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			if (!this.servant.IsContact) return;

			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(this.servant.Contact,
				ItemAction.Modify, ChangeReason.RemoteRequest));
		}

		[OneWay]
		private void ProcessNewSubmission(MsgNewSubmission message)
		{
			if ((Context.Current == null) || (Context.Current.Session == null)) return;
			if (!this.Servant.IsContact) return;

			// When called off the GUI thread the method re-queues itself there and returns; the
			// second run passes the same checks again and does the work.
			if (Context.Current.InvokeRequired)
			{
				Context.Current.BeginInvoke(new NewSubmissionDelegate(this.ProcessNewSubmission), message);
				return;
			}

			SubmissionInfo submissionInfo = new SubmissionInfo();
			// The author is always this servant's contact, whatever the message says, so a peer
			// can only add submissions in its own name.
			submissionInfo.SetAuthorId(this.Servant.Contact.UserId);
			submissionInfo.SetEventId(message.EventId);
			submissionInfo.SetEventName(message.EventName);
			submissionInfo.SetEventDate(EventHelper.CreateTimeRange(message.EventDate, message.EventLength));
			submissionInfo.SetSubmissionId(message.SubmissionId);
			submissionInfo.SetLastChange(message.LastChange);
			submissionInfo.SetAccessRightsChange(message.LastAccessRightsChange);
			submissionInfo.SetFlags(message.Flags);
			submissionInfo.SetLoaded(false);

			// Only id and date of each photo are taken; the submission is marked not loaded, so
			// data is fetched later.
			PhotoInfoCollection photos = new PhotoInfoCollection();
			foreach (PhotoDescription photoInfo in message.Photos)
			{
				PhotoInfo photo = new PhotoInfo();
				photo.PhotoId = photoInfo.PhotoId;
				photo.Date = photoInfo.Date;
				photos.Add(photo);
			}

			bool addedNewSubmission = this.Servant.Contact.AddSubmissionByRemoteUser(submissionInfo, photos);

			// When the submission is new locally, other servants listed in the message get a
			// one-entry submission list, which sends them into their RequestUser path for it.
			if (addedNewSubmission)
			{
				MsgSubmissionList submissions = new MsgSubmissionList();
				submissions.Submissions.Add(message.SubmissionId);

				foreach (ServantDescription servantInfo in message.Servants)
				{
					// Skips the local user and this peer, which already know the submission.
					if ((servantInfo.ServantId != P2PContext.Current.UserId) &&
						(servantInfo.ServantId != Servant.UserId))
					{
						Servant missingServant = P2PContext.Current.PeerManager.GetServant(servantInfo.ServantId);
						if (missingServant != null)
						{
							missingServant.SendMessage(submissions);
						}
					}
				}
			}

			// Every listed servant gets a connect attempt, whether or not the submission was new
			// and whether or not it was already messaged above.
			foreach (ServantDescription servantInfo in message.Servants)
			{
				P2PContext.Current.PeerManager.Connect(
					new IPEndPoint(servantInfo.Address, servantInfo.Port), servantInfo.ServantId, 
					null, (ServantStatus) (int) servantInfo.Status);
			}
		}

		private delegate void NewSubmissionDelegate(MsgNewSubmission message);

		private void ProcessRemoveSubmission(MsgRemoveSubmission message)
		{
			if (!this.Servant.IsContact) return;
	
			// Unlike new submissions, removal runs directly when already on the GUI thread and is
			// only queued otherwise.
			if (Context.Current.InvokeRequired)
			{
				Context.Current.BeginInvoke(new RemoveSubmissionDelegate(this.NotifyRemoveSubmission), message.SubmissionId);
			}
			else
			{
				this.NotifyRemoveSubmission(message.SubmissionId);
			}
		}


		private delegate void RemoveSubmissionDelegate(Guid submissionId);

		private void ProcessModifySubmission(MsgModifySubmission message)
		{
			// No contact check here; it happens in NotifyModifySubmission on the GUI thread. The
			// author id is taken from this servant, not from the message.
			SubmissionInfo submissionInfo = new SubmissionInfo();
			submissionInfo.SetSubmissionId(message.SubmissionId);
			submissionInfo.SetAuthorId(this.servant.UserId);
			submissionInfo.SetEventId(message.EventId);
			submissionInfo.SetEventName(message.EventName);
			submissionInfo.SetEventDate(EventHelper.CreateTimeRange(message.EventDate, message.EventLength));
			submissionInfo.SetLastChange(message.LastChange);
			submissionInfo.SetAccessRightsChange(message.LastAccessRightsChange);
			submissionInfo.SetFlags(message.Flags);

			// Null stays null when the message carries no new photos, so the receiver can tell no
			// list from an empty one.
			PhotoInfoCollection newPhotos = null;
			if (message.NewPhotos != null)
			{
				newPhotos = new PhotoInfoCollection();
				foreach (PhotoDescription photoInfo in message.NewPhotos)
				{
					PhotoInfo photo = new PhotoInfo();
					photo.PhotoId = photoInfo.PhotoId;
					photo.Date = photoInfo.Date;
					newPhotos.Add(photo);
				}
			}

			Context.Current.BeginInvoke(new ModifySubmissionDelegate(this.NotifyModifySubmission), 
				submissionInfo, newPhotos, message.ReceivedFromVersion98);
		}


		private delegate void ModifySubmissionDelegate(SubmissionInfo submissionInfo, PhotoInfoCollection newPhotos,
			bool receivedFromVersion98);

		private void ProcessModifySubmissionAccessRights(MsgModifySubmissionAccessRights message)
		{
			// Only id, rights-change time and flags are filled; the other fields stay at their
			// defaults.
			SubmissionInfo submissionInfo = new SubmissionInfo();
			submissionInfo.SetSubmissionId(message.SubmissionId);
			submissionInfo.SetAccessRightsChange(message.LastAccessRightsChange);
			submissionInfo.SetFlags(message.Flags);

			Context.Current.BeginInvoke(new ModifySubmissionAccessRightsDelegate(this.NotifyModifySubmissionAccessRights), 
				submissionInfo);
		}

		private delegate void ModifySubmissionAccessRightsDelegate(SubmissionInfo submissionInfo);

		#region Download/Upload

		/// <summary>
		/// Transfer messages below are forwarded synchronously on the network thread to the
		/// servant's managers; only proposals go to the GUI thread.
		/// </summary>
		private void ProcessGetSubmissionData(MsgGetSubmissionData message)
		{
			servant.UploadManager.AddSubmissionRequest(message);
		}

		private void ProcessGetPhotoData(MsgGetPhotoData message)
		{
			servant.UploadManager.AddSourceRequest(message);
		}

		private void ProcessAcceptData(MsgAcceptData message)
		{
			servant.UploadManager.SetResponseAccepted(message);
		}

		private void ProcessUpdateData(MsgUpdateData message)
		{
			this.servant.UploadManager.UpdateData(message);
		}

		private void ProcessRemoveData(MsgRemoveData message)
		{
			this.servant.UploadManager.RemoveData(message.ClientCookie, message.PhotoId);
		}

		private void ProcessBoostData(MsgBoostData message)
		{
			this.servant.UploadManager.BoostData(message);
		}

		private void ProcessProposeData(MsgProposeData message)
		{
			Context context = Context.Current;
			// Without a context the proposal is dropped and no answer is sent from here.
			if (context == null) return;

			context.BeginInvoke(new ProposeDataDelegate(this.ProposeData), message);
		}

		private delegate void ProposeDataDelegate(MsgProposeData message);

		private void ProcessDataQueued(MsgDataQueued message)
		{
			servant.DownloadManager.SetDataQueued(message);
		}

		private void ProcessSendData(MsgSendData message)
		{
			servant.DownloadManager.ProcessSendData(message);
		}

		private void ProcessAbortData(MsgAbortData message)
		{
			servant.DownloadManager.AbortData(message);
		}

		#endregion Download/Upload

		#endregion Incomming messages

		#region Notify input

		[OneWay]
		private void NotifyRemoveContact(Guid contactId, RemoveReason reason)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			if (!this.servant.IsContact) return;

			// The contact must exist and be this servant's own contact, so a peer can only remove
			// itself from the list.
			Contact contact = Context.Current.Session.ContactList.Contacts[contactId];
			if ((contact == null) || (contact.UserId != this.servant.Contact.UserId)) return;
			contact.RemoveByRemoteUser();
		}

		[OneWay]
		private void NotifySendMessage(String text)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			// No contact check here, unlike the other contact-only handlers; only session presence
			// is checked.
			this.Servant.Contact.NotifyInstantMessage(text);
		}

		[OneWay]
		private void NotifyRemoveSubmission(Guid submissionId)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			Submission submission = Context.Current.Session.Submissions[submissionId];
			// Removal happens only if the submission exists and its author is this peer; unknown
			// ids are ignored.
			if ((submission != null) && (submission.Author.Id == this.servant.UserId))
			{
				submission.RemoveByRemoteUser();
			}
		}

		[OneWay]
		private void NotifyModifySubmission(SubmissionInfo submissionInfo, PhotoInfoCollection newPhotos,
			bool receivedFromVersion98)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;
			if (!this.servant.IsContact) return;

			// The version-98 flag from the message is passed on unchanged to the contact.
			this.Servant.Contact.RenameSubmissionByRemoteUser(submissionInfo, newPhotos, receivedFromVersion98);
		}

		[OneWay]
		private void NotifyModifySubmissionAccessRights(SubmissionInfo submissionInfo)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;
			if (!this.servant.IsContact) return;

			this.Servant.Contact.ModifySubmissionAccessRightsByRemoteUser(submissionInfo);
		}

		private void NotifyUserIconChanged()
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			if (!this.servant.IsContact) return;

			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(this.servant.Contact, 
				ItemAction.Modify, ChangeReason.RemoteRequest));
		}

		#endregion

		#region OOB processing

		// The connection's message processing thread might be the only thread that can send messages to the remote
		// peer. Don't block it by decrypting data for the remote peer. 
		// It performs incredible well in a VPN and would probably be no differenet than just blocking here, but
		// it's the right thing to do

		[OneWay]
		private void ProposeData(MsgProposeData message)
		{
			/* This code runs in the GUI thread */

			if ((Context.Current == null) || (Context.Current.Session == null)) return;

			// Accepting or refusing a download runs on the GUI thread, leaving the connection's
			// thread free to keep sending.
			servant.DownloadManager.QueryAcceptDownload(message);
		}

		#endregion

		#region Connection events

		private void connection_ConnectionStateChanged(object sender, EventArgs e)
		{
			switch (this.connection.ConnectionState)
			{
				case P2PConnectionState.Closed:
				{
					// A reconnect is requested only if the servant reports the loss as handled and
					// the session is still connected.
					if (!servant.OnConnectionLost(this)) return;
					Context context = Context.Current;
					if ((context != null) && (context.SessionState == SessionState.Connected))
					{
						// The reconnect request is queued to the GUI thread, and RequestConnection
						// checks the session state again when it runs.
						context.BeginInvoke(new RequestConnectionDelegate(RequestConnection), this.servant.UserId);
					}
					return;
				}
				case P2PConnectionState.Waiting:
					break;
				case P2PConnectionState.Connected:
					return;
				case P2PConnectionState.Connecting:
					return;
				default:
					break;
			}

			// Waiting and unknown states count as a lost connection but never lead to a reconnect
			// request.
			this.servant.OnConnectionLost(this);
		}

		private delegate void RequestConnectionDelegate(Guid servantId);

		private void connection_MessageReceived(object sender, P2PMessageEventArgs e)
		{
			// Automatic receiving and disposal are turned off because the message is processed
			// later from the peer manager's queue; receiving resumes through
			// IP2PMessageHandler.ReceiveMessages.
			e.AutoReceiveMessages = false;
			e.AutoDispose = false;
			P2PContext.Current.PeerManager.EnqueueMessage(this, e.Message);
		}

		#endregion

	}
}
