/*
 * Accepts incoming TCP connections on an IPv4 endpoint and raises Accept for each one, wrapped in
 * a PeerConnection. Listen binds the socket, starts listening and posts the first asynchronous
 * accept. Each Socket_Accept callback at once posts the next accept and hands the new socket to
 * ProcessAccept through a separate delegate invocation. Close ends the loop by closing the socket,
 * which makes the pending accept fail with ObjectDisposedException. The callback then sets
 * terminateEvent, which Close waits on before releasing it.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;

namespace Gardatra.AlmeLor.P2P
{
    public sealed class Listener : IDisposable
    {
        private delegate void SocketDelegate( Socket socket );

        private Socket socket;
        /// <summary>
        /// Set once the accept loop has ended, whether through Close or through an error. Close
        /// blocks on it.
        /// </summary>
        private ManualResetEvent terminateEvent = new ManualResetEvent ( false );
        private ListenerState state = ListenerState.Uninitialized;

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            this.Close();
        }

        #endregion

        public ListenerState State
        {
            get
            {
                return this.state;
            }
        }

        public void Close()
        {
            // Deallocate the socket
            if ( this.socket != null )
            {
                try
                {
                    this.socket.Close();
                }
                catch
                {
                }
            }

            if ( this.terminateEvent != null )
            {
                // An uninitialized listener never started an accept loop, so nothing would ever
                // set the event, and waiting would block forever.
                if ( this.state != ListenerState.Uninitialized )
                {
                    this.terminateEvent.WaitOne();
                }
                this.terminateEvent.Close();
                this.terminateEvent = null;
            }

            this.socket = null;
        }

        /// <summary>
        /// Can be called only once, because any state other than Uninitialized throws
        /// InvalidOperationException. On failure the state becomes Error, the event is set so Close
        /// does not wait, and the exception is rethrown.
        /// </summary>
        public void Listen( IPEndPoint localEndPoint, int queueSize )
        {
            if ( this.state != ListenerState.Uninitialized )
            {
				throw new InvalidOperationException();
			}

			try 
			{ 
                this.socket = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
                this.socket.Bind( localEndPoint );
                
                try 
                { 
                    // A failure to set ReuseAddress is ignored, and listening goes ahead without
                    // it.
                    this.socket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true );
                } 
                catch {}

                this.socket.Listen( queueSize );
                this.socket.BeginAccept( new AsyncCallback( Socket_Accept ), null );
                this.UpdateState( ListenerState.Listening );
			}
			catch
			{
                // The state is assigned directly, so StateChanged is not raised for this failure.
                this.state = ListenerState.Error;
                this.terminateEvent.Set();
                throw;
			}
        }

        /// <summary>
        /// Occurs when an incoming connection has been accepted.
        /// </summary>
        public event AcceptConnectionEventHandler Accept;

        /// <summary>
        /// Raises the Accept event.
        /// </summary>
        /// <param name="e">
        /// An AcceptConnectionEventArgs containing the accepted connection.
        /// </param>
        private void OnAccept( AcceptConnectionEventArgs e )
        {
            AcceptConnectionEventHandler handler = Accept;

            if ( handler != null )
            {
                handler( this, e );
            }
        }

        public event EventHandler StateChanged;
        
        private void OnStateChanged( EventArgs e )
        {
            EventHandler handler = StateChanged;

            if ( handler != null )
            {
                handler( this, e );
            }
        }

        /// <summary>
        /// The next accept is posted before the accepted socket is processed, so a slow handshake
        /// does not hold up other clients. A SocketException on one accept only triggers a retry.
        /// ObjectDisposedException means Close ran, so the listener moves to Closed; any other
        /// failure moves it to Error. Both of those end the loop.
        /// </summary>
        private void Socket_Accept( IAsyncResult result )
        {
            try
            {
                Socket newSocket = this.socket.EndAccept( result );

                // Move to the next socket object before processing the stream we just received
                this.socket.BeginAccept( new AsyncCallback( this.Socket_Accept ), null );

                // Process it asynchronously so that, if blocking, like in the case of TCP, it doesn't delay the next accept being done.
                SocketDelegate socketDelegate = new SocketDelegate( this.ProcessAccept );
                socketDelegate.BeginInvoke( newSocket, null, null );
            }
            catch ( ObjectDisposedException )
            {
                this.UpdateState( ListenerState.Closed );
                this.terminateEvent.Set();
            }
            catch ( SocketException )
            {
                try
                {
                    this.socket.BeginAccept( new AsyncCallback( this.Socket_Accept ), null );
                }
                catch ( ObjectDisposedException )
                {
                    this.UpdateState( ListenerState.Closed );
                    this.terminateEvent.Set();
                }
                catch
                {
                    this.UpdateState( ListenerState.Error );
                    this.terminateEvent.Set();
                }
            }
            catch
            {
                this.UpdateState( ListenerState.Error );
                this.terminateEvent.Set();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke. Only connections that reach Connected
        /// are announced, and StartReceive is called after the Accept handlers return, so the
        /// handlers run before receiving starts. Any exception, including one thrown by a handler,
        /// is swallowed.
        /// </summary>
        [OneWay]
        private void ProcessAccept( Socket baseSocket )
        {
            try
            {
                PeerConnection newSocket = new PeerConnection( baseSocket );

                if ( newSocket.ConnectionState == P2PConnectionState.Connected )
                {
                    OnAccept( new AcceptConnectionEventArgs( newSocket ) );
                    newSocket.StartReceive();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// StateChanged is raised on whichever thread changes the state, often an accept callback
        /// thread.
        /// </summary>
        private void UpdateState( ListenerState listenerState )
        {
            this.state = listenerState; 
            this.OnStateChanged( EventArgs.Empty );
        }
    }
}
