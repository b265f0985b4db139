/*
 * Holds the set of server links in one ConnectionCollection. Connect dials a new link,
 * AddConnection wraps one that is already open, and Stop closes and forgets them all while locking
 * the collection's SyncRoot.
 */
using System.Collections; 
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Configuration; 
using Gardatra.AlmeLor.P2P; 

namespace AlmeLor.PhotoSharing.P2P
{
	internal sealed class ServerManager
	{
		private ConnectionCollection connections = new ConnectionCollection();

		public ConnectionCollection Connections 
		{
			get 
			{
				return connections;
			}
		}

        /// <summary>
        /// Connect the server.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="port">Port the server connection.</param>
		public void Connect (string serverName, int port)
		{		
			ServerConnection connection = new ServerConnection ();
			// Added before Connect runs, so if Connect throws the link stays in the collection and
			// Stop still closes it.
			connections.Add (connection);
			connection.Connect(serverName, port);
		}

		public void AddConnection(PeerConnection connection)
		{
			ServerConnection serverConnection = new ServerConnection(connection);
			connections.Add (serverConnection);
			
			connection.SendMessage(new MsgClientVersion(P2PConstants.ProtocolVersion, P2PContext.Current.Settings.ApplicationDescription, P2PContext.Current.Nickname));
		}

		public void Stop()
		{
            try
            {
                ICollection toKill;
			
                // Copies and clears under the lock, then closes outside it, so no Close runs while
                // SyncRoot is held. Each close failure is swallowed so the remaining links still
                // get closed.
                lock (((ICollection)this.connections).SyncRoot)
                {
                    toKill = new ArrayList( this.connections );
                    this.connections.Clear();
                }	

                foreach(IConnection connection in toKill)
                {
                    try {connection.Close();}
                    catch {}
                }
            }
            catch{}
		}
	}
}
