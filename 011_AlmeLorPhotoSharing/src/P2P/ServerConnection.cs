/*
 * Runs one client-side link to the central server. The link is set up either by dialling out in
 * Connect, which tries a direct connection before a proxy, or by wrapping a PeerConnection that is
 * already open; either way it then sends login and version messages. Incoming messages are not
 * handled on the receiving path: connection_MessageReceived queues each one with this object at
 * the peer manager. ProcessMessage then routes it by id. Contact lists start peer connections on a
 * worker thread, invitation and registration notices are posted through Context.Current to update
 * the session contact list, and disconnect notices change service or connectivity state.
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using System.Net; 
using System.Runtime.Remoting.Messaging;
using AlmeLor.PhotoSharing.Data;	
using Helpers = AlmeLor.PhotoSharing.Data.Helpers;
using ContactStatus = AlmeLor.PhotoSharing.Data.ContactStatus;
using AlmeLor.PhotoSharing.Configuration;
using Gardatra.AlmeLor.P2P;

namespace AlmeLor.PhotoSharing.P2P 
{
	internal sealed class ServerConnection : IConnection, IP2PMessageHandler
	{	
		/// <summary>
		/// The underlying link, set either by the wrapping constructor or by Connect; Close,
		/// ReceiveMessages and the state handler all use it, so one of those two must have run
		/// first.
		/// </summary>
		PeerConnection connection;

		/// <summary>
		/// Leaves the link unset; Connect has to be called before any other member.
		/// </summary>
		internal ServerConnection()
		{    
		}

		/// <summary>
		/// Hooks both events before sending anything, so a reply to the version message cannot
		/// arrive unobserved. It then announces the protocol version, the application description
		/// and the local nickname.
		/// </summary>
		internal ServerConnection(PeerConnection connection)
		{
			this.connection = connection;
			
            connection.MessageReceived += new P2PMessageEventHandler (connection_MessageReceived);
			connection.ConnectionStateChanged += new EventHandler (Connection_OnConnectionStateChanged);
			connection.SendMessage(new MsgClientVersion(P2PConstants.ProtocolVersion, P2PContext.Current.Settings.ApplicationDescription, P2PContext.Current.Nickname));
		}

		public void Connect (string hostname, int port)
		{			
			this.connection = new PeerConnection();
			this.connection.MessageReceived += new P2PMessageEventHandler (connection_MessageReceived);
			this.connection.ConnectionStateChanged += new EventHandler (Connection_OnConnectionStateChanged);

			// Starts true so that the proxy path runs if the direct attempt is disabled or throws;
			// it becomes false only when the direct Connect returns normally.
			bool needTcpProxy = true;
			if(P2PContext.Current.Settings.UseP2PProxyOnlyIfNeeded)
			{
				// Any exception from the direct attempt is swallowed and leaves needTcpProxy true.
				// An exception from the proxy attempt below is not caught and leaves Connect
				// before anything is recorded or sent.
				try
				{
					this.connection.Connect (hostname, port, Gardatra.Net.TcpProxySettings.None, true); 
					needTcpProxy = false;
				}
				catch
				{
				}
			}
			
			if(needTcpProxy)
			{
				this.connection.Connect (hostname, port, AlmeLor.PhotoSharing.Configuration.P2PProxy.GetP2PProxy(hostname, port)); 
			}
		
			// Records in the shared P2PContext which path succeeded; this is reached only after
			// one of the two connects returned.
			P2PContext.Current.SetNeedTcpProxy (needTcpProxy);
	
			// Login
			MsgClientConnect msg = P2PContext.Current.SecurityManager.CreateConnectionMessage();
			// The login message goes out before the version message. Unlike the wrapping
			// constructor, the version sent here carries no nickname.
			connection.SendMessage(msg);

			connection.SendMessage(new MsgClientVersion(P2PConstants.ProtocolVersion, P2PContext.Current.Settings.ApplicationDescription, null));
		}
		
		public void Close ()
		{
			// If the link then reports Closed, Connection_OnConnectionStateChanged detaches both
			// handlers.
			this.connection.Close ();
		}
		
		void IP2PMessageHandler.ReceiveMessages()
		{
			// The only way receiving resumes after a message, because connection_MessageReceived
			// switches automatic receiving off.
			this.connection.ReceiveMessages();
		}

		#region Message Processing
		/// <summary>
		/// Dispatches on message.Id; ids without a case are ignored. Any exception from a handler
		/// is swallowed here, including a bad cast, a null Context.Current or an invalid country,
		/// so the caller never sees it.
		/// </summary>
		void IP2PMessageHandler.ProcessMessage (P2PMessage message)
		{
			try
			{
				switch (message.Id)
				{	
					case (MessageIdentifier.ContactList):
						// Runs on a thread-pool thread through the delegate's BeginInvoke, so
						// connecting to many peers does not hold up this dispatch. The
						// ContactCollection is built from the session's contacts here, before the
						// hand-off.
						new ProcessOnlineContactsDelegate(this.ProcessOnlineContacts).BeginInvoke((MsgContacts)message, new ContactCollection(Context.Current.Session.ContactList.Contacts),null, null);
						break;

					case (MessageIdentifier.ServerProtocolVersion):
						this.ProcessServerProtocolVersion((MsgServerProtocolVersion)message);
						break;

					case (MessageIdentifier.Disconnect):
						this.ProcessDisconnect((MsgDisconnect)message);
						break;
						
					case (MessageIdentifier.KeepConnected):
						this.ProcessKeepConnected((MsgKeepConnected)message);
						break;
						
					case (MessageIdentifier.IncomingInvitation):
						this.ProcessIncomingInvitation((MsgIncomingInvitation)message);
						break;

					case (MessageIdentifier.AcceptedInvitation):
						this.ProcessAcceptInvitation((MsgAcceptInvitation)message);
						break;

					case (MessageIdentifier.RefusedInvitation):
						this.ProcessRefuseInvitation((MsgRefuseInvitation)message);
						break;

					case (MessageIdentifier.UserRegistered):
						this.ProcessUserRegistered((MsgUserRegistered)message);
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Matches ProcessOnlineContacts so that it can be started asynchronously.
		/// </summary>
		delegate void ProcessOnlineContactsDelegate(MsgContacts message, ContactCollection contacts);

		/// <summary>
		/// Connects to every listed contact and every other peer whose status has neither the
		/// Offline nor the TrialOver flag set. For example, a peer reporting TrialOver is skipped
		/// even when Offline is clear. Contacts also get their entry from the collection, looked up
		/// by ContactId; other peers have no such entry.
		/// </summary>
		[OneWay]
		void ProcessOnlineContacts (MsgContacts message,  ContactCollection contacts)
		{	
			foreach (ContactDescription contact in message.Contacts)
			{
				if((((ServantStatus)contact.Status & ServantStatus.Offline) != ServantStatus.Offline) && (((ServantStatus)contact.Status & ServantStatus.TrialOver) != ServantStatus.TrialOver))
				{								
					IPEndPoint remoteIPEndPoint = new IPEndPoint(contact.IPAddress, contact.Port);
					// The status is narrowed to a byte before the final cast, so only its low
					// eight bits reach the peer manager, while the filter above tested the full
					// value.
					P2PContext.Current.PeerManager.Connect(remoteIPEndPoint, contact.ContactId, contacts[contact.ContactId], (ServantStatus)(byte)contact.Status);
				}
			}

			foreach (ContactDescription otherPeer in message.OtherPeers)
			{
				if((((ServantStatus)otherPeer.Status & ServantStatus.Offline) != ServantStatus.Offline) && (((ServantStatus)otherPeer.Status & ServantStatus.TrialOver) != ServantStatus.TrialOver))
				{				
					IPEndPoint remoteIPEndPoint = new IPEndPoint(otherPeer.IPAddress, otherPeer.Port);
					P2PContext.Current.PeerManager.Connect(remoteIPEndPoint, otherPeer.ContactId, (ServantStatus)(byte)otherPeer.Status);
				}
			}
		}

		void ProcessKeepConnected (MsgKeepConnected message)
		{
			Context context = Context.Current;
			if(null == context) return;

			// A keep-connected notice sets the firewalled connectivity flag to true; a GoodBye
			// disconnect sets it back to false. Nothing happens when no Context exists.
			context.UpdateConnectivity (Connectivity.Firewalled, true);
		}

		void ProcessIncomingInvitation (MsgIncomingInvitation message)
		{	
			Helpers.IncomingInvitationInfo invitationInfo = new Helpers.IncomingInvitationInfo();
			
			invitationInfo.UserId = message.UserId;
			invitationInfo.MessageId = message.MessageId;
			invitationInfo.Nickname  = message.Nickname;
			invitationInfo.FirstName = message.FirstName;
			invitationInfo.LastName  = message.LastName;
			// RegionInfo throws for a null or unknown country name. That ends this method before
			// anything is posted, and ProcessMessage swallows the exception, so the invitation is
			// dropped.
			invitationInfo.Country   = new RegionInfo(message.Country);
			invitationInfo.Text = message.Message;
			invitationInfo.UserNumber = message.UserNumber;
			
			// The contact-list change is handed to Context.Current.BeginInvoke instead of being
			// made on this thread. The info object is filled first, so the posted call needs
			// nothing from the message.
			Context.Current.BeginInvoke(new NotifyIncomingInvitationDelegate(NotifyIncomingInvitation), new object[] {invitationInfo});
		}

		delegate void NotifyIncomingInvitationDelegate(Helpers.IncomingInvitationInfo invitationInfo);

        /// <summary>
        /// Add incoming invitation to the session contact list. This method 
        /// never throws exception and always returns.
        /// </summary>
        /// <param name="invitationInfo"></param>
		[OneWay()]
		void NotifyIncomingInvitation(Helpers.IncomingInvitationInfo invitationInfo)
		{
			// The session may be gone by the time the posted call runs, so both Context and
			// Session are checked.
			if(Context.Current == null || Context.Current.Session == null) 
				return;
				
			Context.Current.Session.ContactList.AddIncomingInvitationFromServer(invitationInfo);
		}
		
		void ProcessDisconnect (MsgDisconnect message)
		{
			Context context = Context.Current;
			if(null == context) return;

			// DuplicateName and MaintenanceMode pass shutdown to the service controller with the
			// matching ServerDisconnectReason and return without calling Close here. GoodBye first
			// resets connectivity and the user's status. Every reason except those first two ends
			// in Close.
			if(message.Reason == DisconnectReason.DuplicateName)
			{
				context.ServiceController.Disconnect(ChangeReason.RemoteRequest, ServerDisconnectReason.OtherConnection);
				return;
			}
			else if(message.Reason == DisconnectReason.MaintenanceMode)
			{
				context.ServiceController.Disconnect(ChangeReason.RemoteRequest, ServerDisconnectReason.Maintenance);
				return;
			}
			else if(message.Reason == DisconnectReason.GoodBye)
			{
				context.UpdateConnectivity(Connectivity.Firewalled, false);
				context.Session.User.SetStatus(ContactStatus.Application);				
			}

			Close();
		}		

		void ProcessAcceptInvitation(MsgAcceptInvitation message)
		{
			// Uses Invoke, where the other notifications use BeginInvoke, and does not check
			// Context.Current; a null there throws and ProcessMessage swallows it.
			Context.Current.Invoke(new NotifyAcceptInvitationDelegate(NotifyAcceptInvitation), new object[] {message});
		}

		delegate void NotifyAcceptInvitationDelegate(MsgAcceptInvitation message);

        /// <summary>
        /// NotifyAcceptInvitation is called, when an invited user (pending invitation) 
        /// accepted an incoming contact invitation. This method is called
        /// in the UI thread because it manipulates forms.
        /// </summary>
        /// <param name="message">Invitation acceptance answer message.</param>
		void NotifyAcceptInvitation(MsgAcceptInvitation message)
		{		
			PendingInvitation invitation 
                = Context.Current.Session.ContactList.PendingInvitations.GetByMessageId(message.MessageId);			
			
			// An unknown MessageId, such as an invitation that is no longer pending, is ignored.
			if(invitation == null) return;
			invitation.AcceptedByRemoteUser(message);			
		}

		void ProcessRefuseInvitation(MsgRefuseInvitation message)
		{
			Context.Current.BeginInvoke(new NotifyRefuseInvitationDelegate(NotifyRefuseInvitation), new object[] {message.MessageId, message.Reason});
		}


		delegate void NotifyRefuseInvitationDelegate(Guid messageId, RefuseReason reason);
		
        /// <summary>
        /// NotifyRefuseInvitation is called, when an invited user (pending invitation) 
        /// refused an incoming contact invitation.
        /// </summary>
        /// <param name="messageId">Message Id</param>
        /// <param name="reason">Reason of refusal</param>
		[OneWay()]
		void NotifyRefuseInvitation(Guid messageId, RefuseReason reason)
		{
			if(Context.Current == null || Context.Current.Session == null)
				return;

			// A Cancel is first matched against invitations this user received: if an incoming one
			// has the same MessageId, it is marked cancelled and the method returns. Otherwise,
			// and for every other reason, the id is looked up among this user's pending
			// invitations.
			if(reason == RefuseReason.Cancel)
				foreach(IncomingInvitation incoming in Context.Current.Session.ContactList.IncomingInvitations)
					if(incoming.MessageId == messageId)
					{
						incoming.CanceledByRemoteUser();
						return;
					}

			PendingInvitation invitation 
                = Context.Current.Session.ContactList.PendingInvitations.GetByMessageId(messageId);			
			
            if(invitation == null) 
                return;

			invitation.RefusedByRemoteUser();
		}

        void ProcessUserRegistered(MsgUserRegistered message)
        {
            Context.Current.BeginInvoke(new NotifyUserRegisteredDelegate(NotifyUserRegistered), new object[] {message});
        }		

        delegate void NotifyUserRegisteredDelegate(MsgUserRegistered message);

        /// <summary>
        /// User from mail-invited user list registered himself to the system.
        /// </summary>
        /// <param name="message">Message containing registered user info.</param>
        [OneWay()]
        void NotifyUserRegistered(MsgUserRegistered message)
        {
            if(Context.Current == null || Context.Current.Session == null)
                return;        
    
            // Looked up by the registered user's id; with no matching mail invitation there is
            // nothing to update.
            MailInvitation invitation = Context.Current.Session.ContactList.MailInvitations[message.UserId];

            if(invitation == null) 
                return;
            
            invitation.UserRegistered(message.Nickname, message.FirstName, message.LastName, message.Country, message.UserNumber);
        }

		void ProcessServerProtocolVersion(MsgServerProtocolVersion message)
		{
			// Stores the server's protocol version on the link itself.
			this.connection.Version = message.Version;
		}
		#endregion

		/// <summary>
		/// Clears automatic receive and dispose on the event args, so the message outlives this
		/// handler and reading resumes only through ReceiveMessages. The message is then queued
		/// with this object as its handler.
		/// </summary>
		private void connection_MessageReceived(object sender, P2PMessageEventArgs e)
		{	
			e.AutoReceiveMessages = false;
			e.AutoDispose = false;
			P2PContext.Current.PeerManager.EnqueueMessage(this, e.Message);
		}

		private void Connection_OnConnectionStateChanged(object sender, EventArgs e)
		{			
			// Detaches both handlers once the link is Closed or Broken; other states keep them
			// attached. Removing with a new delegate works because delegates to the same target
			// and method compare equal.
			if(this.connection.ConnectionState == P2PConnectionState.Closed || this.connection.ConnectionState == P2PConnectionState.Broken)
			{
				this.connection.ConnectionStateChanged -= new EventHandler (Connection_OnConnectionStateChanged);
				this.connection.MessageReceived -= new P2PMessageEventHandler (connection_MessageReceived);
			}
		}
	}
}
