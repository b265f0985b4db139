/*
 * Makes an outgoing connection to a servant. Connect creates a peer-connect message through the
 * SecurityManager and hands it to a new PeerConnection, then connects either directly or through a
 * proxy. A later state change either passes the connection to the PeerManager once it is
 * connected, or closes it and reports the failure to the servant. Equality and hashing follow the
 * underlying PeerConnection, so a request compares equal to a ServantConnection that wraps the
 * same connection.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System;
   using System.Net;

   using Gardatra;
   using Gardatra.Net;
   using Gardatra.AlmeLor.P2P;
   using AlmeLor.PhotoSharing.Configuration;

   //*******************************************************
   // ConnectionRequest Class

   internal sealed class ConnectionRequest
   {
      private IPEndPoint endPoint;
      private string servantName;
      private Servant servant;
      private ServantStatus status;
      /// <summary>
      /// Created once per request; its identity is what Equals and GetHashCode compare.
      /// </summary>
      private PeerConnection connection = new PeerConnection();

      //*******************************************************
      // Constructor

      public ConnectionRequest(Servant servant)
      {
         this.servant = servant;
      }

      //*******************************************************
      // Connection

      public PeerConnection Connection
      {
         get { return connection; }
      }

      //*******************************************************
      // ServantName

      public string ServantName
      {
         get
         {
            // Only a successful lookup is cached. If the lookup fails, the IP text is returned
            // without being stored, so the next call tries again. For example, a host name
            // pc12.home.lan becomes pc12, and a name without dots is kept whole.
            if (servantName == null)
            {
               try
               {
                  // Needs EndPoint, which Connect sets. The reverse DNS lookup throws when it
                  // fails, and the catch handles that.
                  string hostName = System.Net.Dns.GetHostByAddress(EndPoint.Address).HostName;
                  int position = hostName.IndexOf('.');

                  if (position >= 0)
                  {
                     servantName = hostName.Substring(0, position);
                  }
                  else
                  {
                     servantName = hostName;
                  }
               }
               catch
               {
                  return EndPoint.Address.ToString();
               }
            }
            return servantName;
         }
      }

      //*******************************************************
      // EndPoint

      public IPEndPoint EndPoint
      {
         get { return endPoint; }
      }

      //*******************************************************
      // Connect

      public bool Connect(IPEndPoint remoteEndPoint, ServantStatus servantStatus)
      {
         bool result = false;

         // Kept for OnConnected, which registers the peer under this end point and status.
         endPoint = remoteEndPoint;
         status = servantStatus;

         // The handler is subscribed before connecting so that an early Connected or
         // ConnectionFailed state is not missed.
         connection.ConnectionStateChanged += new EventHandler(Connection_ConnectionStateChanged);
         // When no message can be created, nothing is sent, no connection is attempted and the
         // result stays false.
         MsgPeerConnect msg = P2PContext.Current.SecurityManager.CreatePeerConnectMessage(servant.UserId);
         if (msg != null)
         {
            // The peer-connect message is handed to the connection before Connect is called.
            connection.SendMessage(msg);
            try
            {
               // NeedTcpProxy starts out true in P2PContext and changes only through
               // SetNeedTcpProxy.
               if (P2PContext.Current.NeedTcpProxy)
               {
                  connection.Connect(remoteEndPoint, P2PProxy.GetP2PProxy(remoteEndPoint.Address.ToString(), remoteEndPoint.Port));
               }
               else
               {
                  connection.Connect(remoteEndPoint, TcpProxySettings.None);
               }
               // True only means that Connect returned without throwing; OnConnected or
               // OnConnectionFailed report the actual outcome.
               result = true;
            }
            catch
            {}
         }
         return result;
      }

      //*******************************************************
      // Stop

      public void Stop()
      {
         connection.Close();
      }

      //*******************************************************
      // SendMessage

      public void SendMessage(P2PMessage message)
      {
         connection.SendMessage(message);
      }

      //*******************************************************
      // Equals

      public bool Equals(ServantConnection servantConnection)
      {
         // A null servant connection never matches.
         if (servantConnection == null)
         {
            return false;
         }
         return connection.Equals(servantConnection.Connection);
      }

      //*******************************************************
      // Equals

      public override bool Equals(object obj)
      {
         // Either a request or a ServantConnection matches when it wraps the same PeerConnection.
         // Any other object falls back to reference equality.
         ConnectionRequest request = obj as ConnectionRequest;
         ServantConnection connection = obj as ServantConnection;

         if (request != null)
         {
            return this.connection.Equals(request.Connection);
         }

         if (connection != null)
         {
            return this.connection.Equals(connection.Connection);
         }
         return base.Equals(obj);
      }

      //*******************************************************
      // GetHashCode

      public override int GetHashCode()
      {
         // Matches Equals by hashing the same PeerConnection.
         return connection.GetHashCode();
      }

      //*******************************************************
      // Connection_ConnectionStateChanged

      private void Connection_ConnectionStateChanged(object sender, EventArgs e)
      {
         // Other states are ignored; only Connected and the two end states settle the request.
         switch (connection.ConnectionState)
         {
            case P2PConnectionState.ConnectionFailed:
            case P2PConnectionState.ConnectionClosed:
               OnConnectionFailed();
               break;

            case P2PConnectionState.Connected:
               OnConnected();
               break;
         }
      }

      //*******************************************************
      // OnConnected

      private void OnConnected()
      {
         // Unsubscribing first ensures the request reacts only once, even if the connection
         // changes state again later.
         connection.ConnectionStateChanged -= new EventHandler(Connection_ConnectionStateChanged);

         // From here the PeerManager owns the connection, registered under the servant's user id
         // and the end point and status stored by Connect.
         P2PContext.Current.PeerManager.AddConnection(connection, servant.UserId, endPoint, status);
      }

      //*******************************************************
      // OnConnectionFailed

      private void OnConnectionFailed()
      {
         connection.ConnectionStateChanged -= new EventHandler(Connection_ConnectionStateChanged);

         connection.Close();
         // The servant is told only after the connection is closed.
         servant.OnConnectionRequestFailed(this);
      }
   }
}
