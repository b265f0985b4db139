using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

using Gardatra.Net;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Class providing Pictures on Wings Peer to Peer functionality.
	/// </summary>
	/// <include file='include/p2p.doc.xml' path='xx/class[@name="PeerConnection"]/overview/*'/>
	public class PeerConnection : IDisposable
	{
		#region Static bandwidth control

		private static BandwidthHistory downloadHistory;
        private static BandwidthHistory uploadHistory;

		public static int DownloadLimit
		{
			get
			{
				// The static field is copied to a local first because another thread may set it to
				// null between the check and the use.
				BandwidthHistory history = downloadHistory;
				return (history == null ? 0 : history.Limit);
			}
			set
			{
				BandwidthHistory history = downloadHistory;
				// Setting a limit creates the history on first use; until then, and after
				// StopDownloadHistory, downloads are not limited and both getters report 0.
				if (history == null)
					downloadHistory = new BandwidthHistory(value);
				else
					history.Limit = value;
			}
		}

		public static void StopDownloadHistory()
		{
			// Dropping the history removes the limit for all connections at once, since the
			// history is static.
			downloadHistory = null;
		}

		public static int DownloadBandwidth
		{
			get
			{
				BandwidthHistory history = downloadHistory;
				return (history == null ? 0 : history.GetBandwidth());
			}
		}

		public static int UploadLimit
		{
			get
			{
				BandwidthHistory history = uploadHistory;
				return (history == null ? 0 : history.Limit);
			}
			set
			{
				BandwidthHistory history = uploadHistory;
				if (history == null)
					uploadHistory = new BandwidthHistory(value);
				else
					history.Limit = value;
			}
		}

		public static void StopUploadHistory()
		{
			// With no upload history the sender falls back to full-buffer chunks with no pacing.
			uploadHistory = null;
		}

		public static int UploadBandwidth
		{
			get
			{
				BandwidthHistory history = uploadHistory;
				return (history == null ? 0 : history.GetBandwidth());
			}
		}

		#endregion
		#region Basic fields and defaults

		/// <summary>
		/// Network socket to the remote peer/seed.
		/// </summary>
		private Socket socket;

		/// <summary>
		/// Remote endpoint the socket is trying to connect to. Used for delayed
		/// connection to peer/seed.
		/// </summary>		
		private EndPoint endPoint;

		/// <summary>
		/// Thread based message sender for P2P conversation.
		/// </summary>		
		private P2PMessageSender sender;

		/// <summary>
		/// Thread based message receiver manager for P2P conversation.
		/// </summary>		
		private P2PMessageReceiver receiver;

		/// <summary>
		/// Queue holding the messages to be sent.
		/// </summary>		
		private P2PMessageQueue messages;

		/// <summary>
		/// Initiator of the connection, either local or remote.
		/// </summary>
		private ConnectionInitiator initiator;

		#endregion

		/// <summary>
		/// Default constructor for use with a direct connection to a peer/seed.
		/// </summary>
		public PeerConnection() : this(10)
		{}

		/// <summary>
		/// Set once a disconnect message other than Useless has been sent or received; after that
		/// further sends are ignored and errors are not reported.
		/// </summary>
		private bool disconnected;

		/// <summary>
		/// Constructor for use with a direct connection to a peer/seed and
		/// a specific number of maximum messages to be queued.
		/// </summary>
		/// <param name="messageCapacity">The number of messages to be queued.</param>
		public PeerConnection(int messageCapacity)
		{
			// The queue and both workers are created up front for outgoing connections, while
			// state stays NotConnected until Connect succeeds.
			messages = new P2PMessageQueue(messageCapacity);

			sender = new P2PMessageSender(this);
			receiver = new P2PMessageReceiver(this);
			initiator = ConnectionInitiator.Local;
		}

		#region IDisposable Members

		/// <summary>
		/// Closes the connection to a peer/seed.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.Close();
		}

		/// <summary>
		/// Closes the connection to a peer/seed.
		/// </summary>
		public void Close()
		{
			this.Shutdown();
		}

		#endregion

		/// <summary>
		/// Gets the ConnectionInitiator property of a connection.
		/// </summary>
		/// <value>The local initiated connections default to ConnectionInitiator.Local, when connecting
		/// via a remote TcpClient ConnectionInitiator.Remote is used.</value>
		public ConnectionInitiator Initiator
		{
			get { return this.initiator; }
		}
		/// <summary>
		/// Gets the local endpoint of the <see cref="PeerConnection"/>.
		/// </summary>
		/// <value>EndPoint representing the local IP address and port number.</value>
		public EndPoint LocalEndPoint
		{
			get { return socket.LocalEndPoint; }
		}
		/// <summary>
		/// Gets the remote endpoint of the <see cref="PeerConnection"/>.
		/// </summary>
		/// <value>EndPoint representing the IP address and port number of the remote peer/seed.</value>
		public EndPoint RemoteEndPoint
		{
			get { return socket.RemoteEndPoint; }
		}

		/// <summary>
		/// Gets the message queue.
		/// </summary>
		/// <value>The message queue.</value>
		internal P2PMessageQueue Messages
		{
			get { return messages; }
		}
		/// <summary>
		/// Gets the current number of the queued, not yet sent, messages.
		/// </summary>
		/// <value>The number of the queued, not yet sent, messages.</value>
		public int MessageCount
		{
			get { return messages.Count; }
		}

		/// <summary>
		/// Defines the internal state of the <see cref="PeerConnection"/>.
		/// </summary>
		private P2PConnectionState state = P2PConnectionState.NotConnected;

		/// <summary>
		/// P2P Client mode
		/// </summary>
		private P2PClientMode clientMode = P2PClientMode.AlmeLorP2P;

		/// <summary>
		/// Gets the current state of connection.
		/// </summary>
		/// <value>Current state of connection.</value>
		public P2PConnectionState ConnectionState
		{
			get { return state; }
		}

		/// <summary>
		/// Defines the protocol version used by the peer.
		/// </summary>
		private ProtocolVersion version = ProtocolVersion.NotAvailable;

		/// <summary>
		/// Gets or sets the version of the P2P protocol to be used.
		/// </summary>
		/// <include file='include/p2p.doc.xml' path='xx/property[@name="PeerConnection.Version"]/value/*'/>
		public ProtocolVersion Version
		{
			get { return this.version; }
			set { this.version = value; }
		}

		private static ThreadPriority priority = ThreadPriority.Normal;

		/// <summary>
		/// Gets or sets the thread priority of all P2P threads. Default is <see cref="ThreadPriority.Normal"/>.
		/// </summary>
		public static ThreadPriority Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public P2PClientMode ClientMode
		{
			get { return this.clientMode; }
		}

		/// <summary>
		/// Connect to a host or a peer.
		/// </summary>
		/// <param name="hostName">IP-Address of remote endpoint.</param>
		/// <param name="port">Port number of remote endpoint.</param>
		/// <param name="socksConfig">Settings, whether to use the Tcp proxy or not.</param>
		/// <exception cref="ArgumentException">The <paramref name="hostName"/> is null 
		/// or a zero-length string.</exception>
		/// <exception cref="ArgumentOutOfRangeException">The port number is not between
		/// <see cref="IPEndPoint.MinPort"/> and <see cref="IPEndPoint.MaxPort"/>.</exception>
		/// <exception cref="ArgumentNullException">The <paramref name="hostName"/> is a null reference.</exception>
		/// <exception cref="SocketException">Thrown if unable to connect to the given host.</exception>
		public void Connect(string hostName, int port, TcpProxySettings socksConfig)
		{
			this.Connect(hostName, port, socksConfig, false);
		}
		/// <summary>
		/// Connect to a host or a peer.
		/// </summary>
		/// <param name="hostName">IP-Address of remote endpoint.</param>
		/// <param name="port">Port number of remote endpoint.</param>
		/// <param name="socksConfig">Settings, whether to use the Tcp proxy or not.</param>
		/// <param name="synchronous">True to connect synchronously or False to connect asynchronously.</param>
		/// <exception cref="ArgumentException">The <paramref name="hostName"/> is null 
		/// or a zero-length string.</exception>
		/// <exception cref="ArgumentOutOfRangeException">The port number is not between
		/// <see cref="IPEndPoint.MinPort"/> and <see cref="IPEndPoint.MaxPort"/>.</exception>
		/// <exception cref="ArgumentNullException">The <paramref name="hostName"/> is a null reference.</exception>
		/// <exception cref="SocketException">Thrown if unable to connect to the given host.</exception>
		public void Connect(string hostName, int port, TcpProxySettings socksConfig, bool synchronous)
		{
			IPHostEntry hostEntry = Dns.GetHostByName(hostName);
			// Only the first address that the host name resolves to is tried.
			Connect(hostEntry.AddressList[0], port, socksConfig, synchronous);
		}
		/// <summary>
		/// Connect to a host or a peer.
		/// </summary>
		/// <param name="address">The IP host address of remote endpoint.</param>
		/// <param name="port">Port number of remote endpoint.</param>
		/// <param name="socksConfig">Settings, whether to use the Tcp proxy or not.</param>
		/// <exception cref="ArgumentNullException"><paramref name="address"/> is a null reference.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="port"/> is less than <see cref="IPEndPoint.MinPort"/> or
		/// greater than <see cref="IPEndPoint.MaxPort"/></exception>
		/// <exception cref="SocketException">Thrown if unable to connect to the given host.</exception>
		public void Connect(IPAddress address, int port, TcpProxySettings socksConfig)
		{
			this.Connect(address, port, socksConfig, false);
		}
		/// <summary>
		/// Connect to a host or a peer.
		/// </summary>
		/// <param name="address">The IP host address of remote endpoint.</param>
		/// <param name="port">Port number of remote endpoint.</param>
		/// <param name="socksConfig">Settings, whether to use the Tcp proxy or not.</param>
		/// <param name="synchronous">True to connect synchronously or False to connect asynchronously.</param>
		/// <exception cref="ArgumentNullException"><paramref name="address"/> is a null reference.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="port"/> is less than <see cref="IPEndPoint.MinPort"/> or
		/// greater than <see cref="IPEndPoint.MaxPort"/></exception>
		/// <exception cref="SocketException">Thrown if unable to connect to the given host.</exception>
		public void Connect(IPAddress address, int port, TcpProxySettings socksConfig, bool synchronous)
		{
			Connect(new IPEndPoint(address, port), socksConfig, synchronous);
		}
		/// <summary>
		/// Connect to a host or a peer.
		/// </summary>
		/// <param name="remoteEndPoint">The IPEndPoint of remote endpoint.</param>
		/// <param name="socksConfig">Settings, whether to use the Tcp proxy or not.</param>
		/// <exception cref="ArgumentNullException"><paramref name="remoteEndPoint"/> is a null reference.</exception>
		/// <exception cref="SocketException">Thrown if unable to connect to the given host.</exception>
		public void Connect(IPEndPoint remoteEndPoint, TcpProxySettings socksConfig)
		{
			Connect(remoteEndPoint, socksConfig, false);
		}
		/// <summary>
		/// Connect to a host or a peer.
		/// </summary>
		/// <param name="remoteEndPoint">The IPEndPoint of remote endpoint.</param>
		/// <param name="socksConfig">Settings, whether to use the Tcp proxy or not.</param>
		/// <param name="synchronous">True to connect synchronously or False to connect asynchronously.</param>
		/// <exception cref="ArgumentNullException"><paramref name="remoteEndPoint"/> is a null reference.</exception>
		/// <exception cref="SocketException">Thrown if unable to connect to the given host.</exception>
		public void Connect(IPEndPoint remoteEndPoint, TcpProxySettings socksConfig, bool synchronous)
		{
			if (synchronous)
				SynchronousConnect(remoteEndPoint, socksConfig);
			else
				AsynchronousConnect(remoteEndPoint, socksConfig);
		}

		/// <summary>
		/// Asynchonously receive messages from the remote client.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This method does not wait until the operation completes,
		/// and the method could return before any bits have been read from the socket. To be notified when
		/// the receive operation completes, add an event handler to the <see cref="PeerConnection.MessageReceived"/>
		/// event.
		/// </para>
		/// Only starts the receiver when the connection is in connected state.
		/// </remarks>
		public void ReceiveMessages()
		{
			if (state == P2PConnectionState.Connected)
				receiver.ReceiveMessages();
		}

		public void SendMessage(P2PMessage message)
		{
			// Once a disconnecting message has gone through, everything queued afterwards is
			// silently dropped.
			if (disconnected)
				return;

			if (state == P2PConnectionState.Disconnected || state == P2PConnectionState.Error)
			{
				// On a dead connection the message is not queued; handlers are told the state
				// again so they can react.
				OnConnectionStateChanged(EventArgs.Empty);
			}
			else
			{
				P2PMessageSender msgSender = this.sender;
				P2PMessageQueue queue = this.messages;
				if (queue != null && msgSender != null)
				{
					MsgDisconnect msgDisc = (message as MsgDisconnect);
					// A Useless disconnect does not mark the connection as closing, so it can
					// still be used afterwards.
					if (msgDisc != null && msgDisc.Reason != DisconnectReason.Useless)
						disconnected = true;

					queue.Enqueue(message);

					// In the Connecting state messages only pile up; the connect code starts
					// sending once it succeeds.
					if (state == P2PConnectionState.Connected)
						msgSender.SendMessages();

					if (disconnected)
					{
						if (socket.Connected)
							this.WaitEmpty(TimeSpan.FromSeconds(1));
						Shutdown();
					}
				}
			}
		}
		public bool WaitEmpty(TimeSpan timeout)
		{
			return messages.WaitEmpty(timeout);
		}

		#region HTTP Response

		public void SendHttpResponse(Version protocolVersion, HttpStatusCode statusCode, Stream responseStream, NameValueCollection headers)
		{
			using (MemoryStream ms = new MemoryStream())
			using (StreamWriter writer = new StreamWriter(ms, System.Text.Encoding.ASCII))
			{
				// The status code is written with at least three digits, so 200 becomes "HTTP/1.1
				// 200 OK" for protocol version 1.1.
				writer.Write("HTTP/{0} {1:d3} {2}\r\n", protocolVersion.ToString(2), (int)statusCode, HttpUtility.GetStatusCodeName(statusCode));
				// Content-Length is taken from the stream length, so the stream must be seekable
				// and its position at the start.
				writer.Write("Content-Length: {0}\r\n", Convert.ToString(responseStream.Length, 10));
				foreach (string name in headers.AllKeys)
				{
					writer.Write(name);
					writer.Write(": ");
					writer.Write(headers[name]);
					writer.Write("\r\n");
				}
				writer.Write("\r\n");
				writer.Flush();

				// GetBuffer returns the whole internal array, so only the first Position bytes are
				// sent.
				byte[] head = ms.GetBuffer();
				// The HTTP response goes straight to the socket, bypassing the message queue and
				// the upload limit.
				socket.Send(head, (int)ms.Position, SocketFlags.None);
			}

			if (responseStream.Length > 0)
			{
				// The whole body is loaded into memory at once, so the response size is bounded by
				// available memory and by int array length.
				byte[] body = new byte[responseStream.Length];
				responseStream.Read(body, 0, body.Length);
				socket.Send(body);
			}
		}

		#endregion

		#region ConnectionStateChanged event

		/// <summary>
		/// Occurs every time the connection state changes.
		/// </summary>
		public event EventHandler ConnectionStateChanged;
		/// <summary>
		/// Raises the <see cref="ConnectionStateChanged"/> event.
		/// </summary>
		/// <param name="e">A System.EventArgs that contains the event data.</param>
		/// <remarks>Raises the <see cref="ConnectionStateChanged"/> event.</remarks>
		protected virtual void OnConnectionStateChanged(EventArgs e) 
		{
			EventHandler handler = this.ConnectionStateChanged;
			if (handler != null)
				handler(this, e);
		}

		#endregion  

		#region MessageReceived event

		public event P2PMessageEventHandler MessageReceived;
		protected virtual void OnMessageReceived(P2PMessageEventArgs e) 
		{
			P2PMessageEventHandler handler = this.MessageReceived;
			if (handler != null)
				handler(this, e);
		}

		#endregion

		#region HttpRequestReceived event

		public event HttpRequestEventHandler HttpRequestReceived;
		protected virtual void OnHttpRequestReceived(HttpRequestEventArgs e) 
		{
			HttpRequestEventHandler handler = this.HttpRequestReceived;
			if (handler != null)
				handler(this, e);
		}

		#endregion      

		internal static BandwidthHistory DownloadHistory
		{
			get { return downloadHistory; }
		}

		internal static BandwidthHistory UploadHistory
		{
			get { return uploadHistory; }
		}

		/// <summary>
		/// Used for connections accepted by a listener; the queue and the workers are only created
		/// when the socket is already connected.
		/// </summary>
		internal PeerConnection(Socket socket)
		{
			this.socket = socket;
			this.initiator = ConnectionInitiator.Remote;
			ConfigureSocket();
			if (socket.Connected)
			{
				this.state = P2PConnectionState.Connected;
				this.messages = new P2PMessageQueue(10);
				this.sender = new P2PMessageSender(this);
				this.receiver = new P2PMessageReceiver(this);
			}
			else
			{
				// An unconnected socket leaves the connection in Error with no queue or workers,
				// so SendMessage then returns without queueing.
				this.state = P2PConnectionState.Error;
			}
		}

		/// <summary>
		/// Gets the peers socket.
		/// </summary>
		/// <value>The socket.</value>
		internal Socket Socket
		{
			get { return socket; }
		}

		internal void SetClientMode(P2PClientMode value)
		{
			clientMode = value;
		}

		internal void StartReceive()
		{
			this.receiver.ReceiveMessages();
		}

		internal void NotifyHttpRequestReceived(HttpRequestEventArgs e)
		{
			this.OnHttpRequestReceived(e);
		}
		internal bool NotifyMessageReceived(P2PMessageEventArgs e)
		{
			MsgDisconnect msgDisc = (e.Message as MsgDisconnect);
			// A received disconnect other than Useless marks the connection as closing; the return
			// value tells the receiver to stop.
			if (msgDisc != null && msgDisc.Reason != DisconnectReason.Useless)
				disconnected = true;

			this.OnMessageReceived(e);
			return disconnected;
		}

		internal void NotifyConnectionClosed()
		{
			// The state event is raised before Shutdown, which then sees Disconnected already set
			// and skips the sender, receiver and socket shutdown; Close is still called
			// afterwards.
			this.UpdateConnectionState(P2PConnectionState.Disconnected);
			Shutdown();
			try { socket.Close(); }
			catch { }
		}

		/// <summary>
		/// Used to keep track of, if the <see cref="P2PMessageReceiver">receiver</see>
		/// or the <see cref="P2PMessageSender">sender</see> have already signaled an error.
		/// </summary>
		private object errorLock = new object();

		/// <summary>
		/// Internal notification of a <see cref="P2PConnectionState.Error"/> occurring.
		/// </summary>
		/// <remarks>
		/// Notifies the internal state of the object that an error has occurred.
		/// Since this method was designed to be used synchronously, and it is only called
		/// in the case of a failure, considerations for performance are not a high priority.
		/// </remarks>
		internal void NotifyError(Exception ex)
		{
			// Errors that follow a deliberate close are not reported as errors.
			if (state == P2PConnectionState.Disconnected || this.disconnected)
				return;

			// If another thread is already reporting an error this one returns at once instead of
			// waiting, so the event is raised only once.
			if (!Monitor.TryEnter(errorLock))
				return;
			try
			{
				this.UpdateConnectionState(P2PConnectionState.Error);
			}
			finally
			{
				Monitor.Exit(errorLock);
			}
		}
		/// <summary>
		/// Prepares the connection for disposal, shutting down the sender,
		/// the receiver and the socket.
		/// </summary>
		private void Shutdown()
		{
			// Shutdown runs at most once per connection, because the state is set to Disconnected
			// before anything else is done.
			if (state != P2PConnectionState.Disconnected)
			{
				// The state is changed directly, so no ConnectionStateChanged event is raised for
				// this change.
				state = P2PConnectionState.Disconnected;
				sender.Shutdown();
				receiver.Shutdown();
				try
				{
					if (socket != null && socket.Connected)
					{
						socket.Shutdown(SocketShutdown.Both);
					}
				}
				catch
				{
				}
				try
				{
					if (socket != null)
						socket.Close();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Changes the <see cref="state"/> to the given value.
		/// </summary>
		/// <param name="value">The value to be set.</param>
		private void UpdateConnectionState(P2PConnectionState value)
		{
			// The event fires only on an actual change, so repeated updates to the same state are
			// not reported.
			if (state != value)
			{
				state = value;
				this.OnConnectionStateChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Connection procedure for synchonous connections. Blocks the calling thread.
		/// </summary>
		/// <param name="remoteEndPoint">The endpoint to connect to.</param>
		private void SynchronousConnect(IPEndPoint remoteEndPoint, TcpProxySettings socksConfig)
		{
			try
			{
				UpdateConnectionState(P2PConnectionState.Connecting);

				// The proxy is tried first; if anything fails there, it falls back to a direct
				// connection.
				if (socksConfig != null && socksConfig != TcpProxySettings.None)
				{
					try
					{
						TcpProxySocket tcpProxySocket = new TcpProxySocket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp, socksConfig);
						tcpProxySocket.Connect(remoteEndPoint);
						this.socket = tcpProxySocket;
					}
					catch
					{
						// don't care, if we fail we will use our standard connect
					}
				}

				if (socket == null)
				{
					socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					socket.Connect(remoteEndPoint);
				}

				this.ConfigureSocket();
				// The receiver and sender are started only after the state has been set to
				// Connected, because both check for that state.
				if (!socket.Connected)
					throw new SocketException();

				UpdateConnectionState(P2PConnectionState.Connected);
			}
			catch
			{
				UpdateConnectionState(P2PConnectionState.Error);
				if (socket != null)
				{
					socket.Close();
					socket = null;
				}
				// The exception is rethrown after the state is set to Error, so the caller sees
				// the failure as well as the event.
				throw;
			}
			receiver.ReceiveMessages();
			sender.SendMessages();
		}
		/// <summary>
		/// Connection procedure for asynchonous connections.
		/// </summary>
		/// <param name="remoteEndPoint">The endpoint to connect to.</param>
		private void AsynchronousConnect(IPEndPoint remoteEndPoint, TcpProxySettings socksConfig)
		{
			try
			{
				UpdateConnectionState(P2PConnectionState.Connecting);
				// Clearing socket makes the fallback below create a plain socket when the proxy
				// attempt throws.
				socket = null;
				// The endpoint is kept so the callback can retry directly if the proxy connect
				// fails later.
				endPoint = remoteEndPoint;
				if (socksConfig != null && socksConfig != TcpProxySettings.None)
				{
					try
					{
						TcpProxySocket tcpProxySocket = new TcpProxySocket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp, socksConfig);
						tcpProxySocket.BeginConnect(remoteEndPoint, new AsyncCallback(socket_Connect), tcpProxySocket);
						this.socket = tcpProxySocket;
					}
					catch
					{
						// don't care, if we fail we will use our standard connect
					}
				}

				if (socket == null)
				{
					socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					socket.BeginConnect(remoteEndPoint, new AsyncCallback(socket_Connect), socket);
				}
			}
			catch
			{
				UpdateConnectionState(P2PConnectionState.Error);
				throw;
			}
		}
		/// <summary>
		/// Callback for asynchronous connect operations.
		/// </summary>
		/// <param name="result">Result of the connect operation.</param>
		private void socket_Connect(IAsyncResult result)
		{
			try
			{
				// The current field, not the state of the result, decides which path is taken;
				// after a proxy failure the field holds the new plain socket.
				TcpProxySocket tcpProxySocket = (socket as TcpProxySocket);
				if (tcpProxySocket != null)
				{
					try
					{
						tcpProxySocket.EndConnect(result);
					}
					catch
					{
						// create a standard socket endpoint and connect to it instead
						socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
						socket.BeginConnect(endPoint, new AsyncCallback(socket_Connect), socket);
						return;
					}
				}
				else
				{
					socket.EndConnect(result);
				}
				ConfigureSocket();
				if(socket.Connected)
				{
					UpdateConnectionState(P2PConnectionState.Connected);
					receiver.ReceiveMessages();
					sender.SendMessages();
				}
				else
					throw new SocketException();
			}
			catch
			{
				UpdateConnectionState(P2PConnectionState.Error);
				if(socket != null)
				{
					socket.Close();
					socket = null;
				}
			}
		}

		private void ConfigureSocket()
		{
			try
			{
				Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, 1);
			}
			catch
			{
			}
			try
			{
				// On Close, pending data may take up to 10 seconds to go out before the socket is
				// released.
				Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 10));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns false for canceled operations so the caller rethrows them; any other error is
		/// reported once and then swallowed.
		/// </summary>
		internal bool HandleError(Exception ex)
		{
			if (this.state != P2PConnectionState.Disconnected)
			{
				if (ExceptionUtility.IsCanceled(ex))
				{
					return false;
				}
				else
				{
					this.NotifyError(ex);
				}
			}
			return true;
		}
	}
}
