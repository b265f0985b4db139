/*
 * Decides what an inbound connection accepted by the Listener becomes, based on the first message
 * it sends. Received messages are queued on the PeerManager with this filter as their handler, and
 * the queue calls ProcessMessage back. A peer connect is authenticated and handed to the
 * PeerManager, a server connect is validated and handed to the ServerManager, and any other
 * message closes the connection. A one-shot 30 second timer closes the connection if nothing is
 * processed first. The AcquireFilter flag makes sure only one of Close, the timeout or the first
 * message acts; HTTP requests are answered with 501 and the connection is closed.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System;
   using System.Threading;
   using System.Security.Cryptography;
   using System.IO;
   using System.Net;
   using System.Collections.Specialized;

   using Gardatra;
   using Gardatra.Net;
   using Gardatra.Binary;
   using Gardatra.AlmeLor.P2P;
   using AlmeLor.PhotoSharing.Data;
   using AlmeLor.PhotoSharing.Configuration;

   //*******************************************************
   // ConnectionFilter Class

   internal sealed class ConnectionFilter : IP2PMessageHandler
   {
      /// <summary>
      /// Time the connection has to deliver a first message before TimeOutCallback closes it.
      /// </summary>
      private static readonly TimeSpan TimeOut = TimeSpan.FromSeconds(30);

      private Listener listener;
      private PeerConnection connection;
      private Timer timer;
      /// <summary>
      /// Guards filtered, which AcquireFilter sets only once; whichever path sets it first (Close,
      /// timeout or ProcessMessage) is the only one that acts on the connection.
      /// </summary>
      private object filteredLock = new object();
      private bool filtered;

      internal ConnectionFilter(Listener listener, PeerConnection connection)
      {
         this.listener = listener;
         this.connection = connection;

         // These handlers are removed again in Detach by building delegates to the same methods,
         // which compare equal, so unsubscribing matches these subscriptions.
         connection.ConnectionStateChanged += new EventHandler(Connection_ConnectionStateChanged);
         connection.MessageReceived += new P2PMessageEventHandler(Connection_MessageReceived);
         connection.HttpRequestReceived += new HttpRequestEventHandler(Connection_HttpRequestReceived);

         // A due time of TimeOut with a period of zero makes the callback fire once, not
         // repeatedly.
         timer = new Timer(new TimerCallback(TimeOutCallback), null, TimeOut, TimeSpan.Zero);
      }

      //*******************************************************
      // Close

      public void Close()
      {
         // A false result means the timer or the first message has already taken over the
         // connection, so nothing more is done here.
         if (AcquireFilter())
         {
            InternalClose();
         }
      }

      #region IP2PMessageHandler Members

      //*******************************************************
      // ReceiveMessages

      void IP2PMessageHandler.ReceiveMessages()
      {
         // Connection_MessageReceived turns AutoReceiveMessages off, and this interface call is
         // how receiving on the connection is resumed.
         connection.ReceiveMessages();
      }

      //*******************************************************
      // ProcessMessage

      void IP2PMessageHandler.ProcessMessage(P2PMessage message)
      {
         // Only the first message reaches the switch; any message processed after a timeout, a
         // Close or an earlier message is dropped here.
         if (!AcquireFilter())
         {
            return;
         }
         // Detaching before the dispatch stops the timer, takes the filter out of the listener's
         // Filters and unhooks its handlers, so the manager that takes the connection gets its
         // later events alone.
         Detach();

         // Exceptions raised while handling the message are caught and dropped, so none reach the
         // code that called ProcessMessage.
         try
         {
            switch (message.Id)
            {
               case MessageIdentifier.PeerConnect:
                  ProcessPeerConnection((MsgPeerConnect)message);
                  break;

               case MessageIdentifier.ServerConnect:
                  ProcessServerConnection((MsgServerConnect)message);
                  break;

               case MessageIdentifier.Disconnect:
                  ProcessDisconnection((MsgDisconnect)message);
                  break;

               default:
                  // An unexpected first message ends the connection. InternalClose calls Detach a
                  // second time, which has no further effect.
                  InternalClose();
                  break;
            }
         }
         catch
         {}
      }

      #endregion

      //*******************************************************
      // TimeOutCallback

      private void TimeOutCallback(object state)
      {
         // Fires when no message was processed within TimeOut; AcquireFilter keeps it from closing
         // a connection already handed on.
         if (AcquireFilter())
         {
            InternalClose();
         }
      }

      //*******************************************************
      // Connection_MessageReceived

      private void Connection_MessageReceived(object sender, P2PMessageEventArgs e)
      {
         // Both automatic behaviours are turned off before the message is queued, so the message
         // is handed on to the queue rather than disposed, and receiving waits for
         // ReceiveMessages.
         e.AutoReceiveMessages = false;
         e.AutoDispose = false;
         // Passes this filter as the IP2PMessageHandler, so the queue later calls ProcessMessage
         // and ReceiveMessages on it.
         P2PContext.Current.PeerManager.EnqueueMessage(this, e.Message);
      }

      //*******************************************************
      // Connection_ConnectionStateChanged

      private void Connection_ConnectionStateChanged(object sender, EventArgs e)
      {
         // A failed or closed connection is closed here, but the filter stays in Filters until the
         // timer fires and InternalClose detaches it.
         switch (connection.ConnectionState)
         {
            case P2PConnectionState.ConnectionFailed:
            case P2PConnectionState.ConnectionClosed:
               connection.Close();
               break;
         }
      }

      //*******************************************************
      // Connection_HttpRequestReceived

      private void Connection_HttpRequestReceived(object sender, HttpRequestEventArgs e)
      {
         // HTTP requests are answered whenever they arrive, independent of the filtered flag.
         ProcessHttpRequest(e.ProtocolVersion, e.Method, e.RawUri);
      }

      #region Peer request

      //*******************************************************
      // ProcessPeerConnection

      private void ProcessPeerConnection(MsgPeerConnect message)
      {
         // AuthenticateUser signals failure with Guid.Empty.
         Guid userId = AuthenticateUser(message);

         if (userId == Guid.Empty)
         {
            SendDisconnect(DisconnectReason.AuthenticationError);
            return;
         }
         P2PContext.Current.PeerManager.AddConnection(
            connection, userId,
            new IPEndPoint(((IPEndPoint)connection.RemoteEndPoint).Address, message.Port),
            (ServantStatus)(byte)message.Status);
      }

      #endregion

      #region Server request

      //*******************************************************
      // ProcessServerConnection

      private void ProcessServerConnection(MsgServerConnect message)
      {
         // The server must present evidence that the SecurityManager accepts, or it is sent an
         // authentication-error disconnect.
         if (!P2PContext.Current.SecurityManager.Validate(message.Evidence))
         {
            SendDisconnect(DisconnectReason.AuthenticationError);
            return;
         }
         // The connection's version is overridden only when the server announces something other
         // than the default.
         if (message.ServerVersion != ProtocolVersion.P2PDefault)
         {
            connection.Version = message.ServerVersion;
         }
         P2PContext.Current.ServerManager.AddConnection(connection);
      }

      #endregion

      //*******************************************************
      // ProcessDisconnection

      private void ProcessDisconnection(MsgDisconnect message)
      {
         // The peer asked to disconnect, so the connection is simply closed.
         connection.Close();
      }

      //*******************************************************
      // ProcessHttpRequest

      private void ProcessHttpRequest(Version protocolVersion, string method, Uri rawUri)
      {
         // Every HTTP response names this application in the Server header and announces that the
         // connection will close.
         NameValueCollection responseHeaders = new NameValueCollection();
         responseHeaders.Add("Server", P2PContext.Current.Settings.ApplicationDescription);
         responseHeaders.Add("Connection", "close");

         // Not Implemented
         using (MemoryStream responseData = new MemoryStream())
         {
            // Sends an empty body with status 501, then closes the connection.
            connection.SendHttpResponse(protocolVersion, HttpStatusCode.NotImplemented, responseData, responseHeaders);
         }
         connection.Close();
      }

      //*******************************************************
      // AuthenticateUser

      private Guid AuthenticateUser(MsgPeerConnect message)
      {
         // The message must carry this user's own id; otherwise authentication fails without
         // checking the name and password.
         if (P2PContext.Current.UserId != message.UserId)
         {
            return Guid.Empty;
         }
         // Credentials are first looked up in the cache. On a miss, the session authenticates them
         // remotely, and a success is cached so that later connects with the same name and
         // password skip the remote check.
         Guid userId = P2PContext.Current.CredentialCache.FindCredential(message.Username, message.Password);

         if (userId == Guid.Empty)
         {
            userId = Context.Current.Session.AuthenticateRemoteUser(message.Username, message.Password);

            if (userId != Guid.Empty)
            {
               P2PContext.Current.CredentialCache.CacheCredential(userId, message.Username, message.Password);
            }
         }
         if (userId == Guid.Empty)
         {
            return Guid.Empty;
         }

         return userId;
      }

      //*******************************************************
      // InternalClose

      private void InternalClose()
      {
         // Detach runs first so that state changes raised by Close no longer reach this filter.
         Detach();
         connection.Close();
      }

      //*******************************************************
      // Detach

      private void Detach()
      {
         // Running this twice, as the default branch of ProcessMessage does, has no further
         // effect: the timer is already disposed, Remove of a missing item does nothing, and
         // removing an absent handler does nothing.
         timer.Dispose();
         listener.Filters.Remove(this);
         connection.ConnectionStateChanged -= new EventHandler(Connection_ConnectionStateChanged);
         connection.MessageReceived -= new P2PMessageEventHandler(Connection_MessageReceived);
         connection.HttpRequestReceived -= new HttpRequestEventHandler(Connection_HttpRequestReceived);
      }

      //*******************************************************
      // SendDisconnect

      private void SendDisconnect(DisconnectReason reason)
      {
         // The disconnect message carries the reason and is sent before the connection is closed.
         MsgDisconnect msg = new MsgDisconnect(reason);

         connection.SendMessage(msg);
         connection.Close();
      }

      //*******************************************************
      // AcquireFilter

      private bool AcquireFilter()
      {
         // Check-and-set under the lock, so that when the timer thread and the message queue race,
         // exactly one caller receives true.
         bool result = false;

         lock (filteredLock)
         {
            if (!filtered)
            {
               filtered = true;
               result = true;
            }
         }
         return result;
      }
   }
}
