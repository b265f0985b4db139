namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// This class implements a proxy Socket.
	/// </summary>
	public class TcpProxySocket : Socket
	{


		#region Structure...

		/// <summary>
		/// The proxy settings.
		/// </summary>
		private TcpProxySettings proxySettings;

		/// <summary>
		/// The async connect callback delegate.
		/// </summary>
		private AsyncCallback callBack;

		/// <summary>
		/// The current created async result instance.
		/// </summary>
		private TcpProxyAsyncResult asyncResult;

		/// <summary>
		/// Throws an error in ending connect method if not null.
		/// </summary>
		private Exception throwError;

		#region Constructors...

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxySocket"/> class.
		/// </summary>
		/// <param name="addressFamily">
		/// The addres family (InterNetwork for Ipv4 for example).
		/// </param>
		/// <param name="socketType">
		/// The socket type (Raw for example).
		/// </param>
		/// <param name="protocolType">
		/// The protocol type (Tcp for example).
		/// </param>
		public TcpProxySocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType) : base(addressFamily, socketType, protocolType)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxySocket"/> class.
		/// </summary>
		/// <param name="addressFamily">
		/// The addres family (InterNetwork for Ipv4 for example).
		/// </param>
		/// <param name="socketType">
		/// The socket type (Raw for example).
		/// </param>
		/// <param name="protocolType">
		/// The protocol type (Tcp for example).
		/// </param>
		/// <param name="proxySettings">
		/// The proxy settings used to connect.
		/// </param>
		public TcpProxySocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, TcpProxySettings proxySettings) : base(addressFamily, socketType, protocolType)
		{
			// Settings may be null; every connect path then connects directly without a proxy.
			this.proxySettings = proxySettings;
		}

		#endregion

		#region Methods...

		/// <summary>
		///  Binds a socket of type 'Stream' to a specified local endpoint.
		/// This method is not supported by the internal proxy negotiator, using you socket---
		/// ---must be joined with the Shocks4 server.
		/// </summary>
		/// <param name="localEndPoint">
		/// The local endpoint to bind.
		/// </param>
		public void Bind(EndPoint localEndPoint)
		{
			// A null endpoint is rejected with TcpProxyException, not ArgumentNullException,
			// before any proxy check.
			if (localEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			// Binding is refused with NotSupportedException when an IP endpoint is given and a
			// proxy is set on a TCP socket. Other endpoint types, or sockets with no proxy, bind
			// directly.
			IPEndPoint endPoint = localEndPoint as IPEndPoint;

			// If use a custom proxy.
			if (this.ProtocolType == ProtocolType.Tcp
				&& this.proxySettings != null
				&& this.proxySettings.Type != TcpProxyType.None
				&&  endPoint != null)
			{
				// Not supported.
				throw new NotSupportedException();
			}
			else
			{
				// Call to base implementation.
				base.Bind(localEndPoint);
			}
		}

		/// <summary>
		/// Connects to a remote host.
		/// </summary>
		/// <param name="remoteEndPoint">
		/// The remote endpoint.
		/// </param>
		public void Connect(EndPoint remoteEndPoint)
		{
			if (remoteEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			// Only IPEndPoint targets are negotiated through the proxy. Any other EndPoint type
			// connects directly and bypasses the proxy.
			IPEndPoint endPoint = remoteEndPoint as IPEndPoint;

			// If use a custom proxy.
			if (this.ProtocolType == ProtocolType.Tcp
				&& this.proxySettings != null
				&& this.proxySettings.Type != TcpProxyType.None
				&&  endPoint != null)
			{
				// Settings with a proxy type but no server endpoint fail here, before any socket
				// connect.
				if (this.proxySettings.EndPoint == null)
					throw new TcpProxyException(TcpProxyExceptionType.ConnectionFailed);

				// Connect to the proxy server.
				base.Connect(this.proxySettings.EndPoint);
				
				// Negotiate with the server.
				TcpProxyHandler proxyHandler = this.proxySettings.CreateHandler(this);
				// The handler runs only after this socket is connected to the proxy server, so the
				// negotiation goes over that connection.
				proxyHandler.Negotiate(endPoint);
				
			}
			else
			{
				// Call to base implementation.
				base.Connect(remoteEndPoint);
			}
		}

		/// <summary>
		/// Connects to a remote host.
		/// </summary>
		/// <param name="host">
		/// The remote endpoint.
		/// </param>
		/// <param name="port">
		/// The remote endpoint.
		/// </param>
		public void Connect(string host, int port)
		{
			// A null or empty host is rejected before the port is checked.
			if (host == null || host.Length == 0)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			// Ports 1 through 65535 are accepted; 0 is rejected as well.
			if (port <= 0 | port > 65535)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);

			// If use a custom proxy.
			if (this.ProtocolType == ProtocolType.Tcp
				&& this.proxySettings != null
				&& this.proxySettings.Type != TcpProxyType.None)
			{
				if (this.proxySettings.EndPoint == null)
					throw new TcpProxyException(TcpProxyExceptionType.ConnectionFailed);

				// Connect to the proxy server.
				base.Connect(this.proxySettings.EndPoint);
				
				// Negotiate with the server.
				TcpProxyHandler proxyHandler = this.proxySettings.CreateHandler(this);
				// The host name is passed to the handler as a string. No local DNS lookup happens
				// on this path.
				proxyHandler.Negotiate(host, port);				
			}
			else
			{
				// Call to base implementation.
				base.Connect(new IPEndPoint(Dns.Resolve(host).AddressList[0], port));
			}
		}
		
		/// <summary>
		/// Begin an asynchronous request for a remote host connection. The connection is made using a remote host IP endpoint.
		/// </summary>
		/// <param name="remoteEndPoint">
		/// An EndPoint that represents the remote host.
		/// </param>
		/// <param name="callback">
		/// The AsyncCallback delegate.
		/// </param>
		/// <param name="state">
		/// An object containing state information for this request.
		/// </param>
		/// <returns>
		/// An IAsyncResult that references the asynchronous connection.
		/// </returns>
		public IAsyncResult BeginConnect(EndPoint remoteEndPoint, AsyncCallback callback, object state)
		{
			if (remoteEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			IPEndPoint endPoint = remoteEndPoint as IPEndPoint;

			// If use a custom proxy.
			if (this.ProtocolType == ProtocolType.Tcp
				&& this.proxySettings != null
				&& this.proxySettings.Type != TcpProxyType.None
				&& endPoint != null)
			{
				if (this.proxySettings.EndPoint == null)
					throw new TcpProxyException(TcpProxyExceptionType.ConnectionFailed);
			
				// The callback and result are held per socket, so only one asynchronous connect
				// can be in flight. A second BeginConnect replaces what OnHandshake uses.
				this.callBack = callback;
				TcpProxyHandler proxyHandler = this.proxySettings.CreateHandler(this);
				// BeginNegotiate also receives the proxy endpoint, so no base connect is made
				// here, unlike the synchronous path. The result is kept so OnHandshake can signal
				// it.
				this.asyncResult = proxyHandler.BeginNegotiate(
					endPoint,
					this.proxySettings.EndPoint,
					new TcpProxyHandshakeCallback(this.OnHandshake),
					state);

				// The handler's result is returned. It is signalled only through OnHandshake.
				return this.asyncResult;
			}
			else
			{
				// Call to base implementation.
				return base.BeginConnect(remoteEndPoint, callback, state);
			}
		}

		/// <summary>
		/// Begin an asynchronous request for a remote host connection. The connection is made using a remote host IP endpoint.
		/// </summary>
		/// <param name="host">
		/// The remote host.
		/// </param>
		/// <param name="port">
		/// The remote endpoint.
		/// </param>
		/// <param name="callback">
		/// The AsyncCallback delegate.
		/// </param>
		/// <param name="state">
		/// An object containing state information for this request.
		/// </param>
		/// <returns>
		/// An IAsyncResult that references the asynchronous connection.
		/// </returns>
		public IAsyncResult BeginConnect(string host, int port, AsyncCallback callback, object state)
		{
			if (host == null || host.Length == 0)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			if (port <= 0 | port > 65535)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);

			// Unlike the synchronous host overload, the name is resolved locally before the proxy
			// check. Even proxied connects then use only the first resolved address.
			IPEndPoint endPoint = new IPEndPoint(Dns.Resolve(host).AddressList[0], port);

			// If use a custom proxy.
			if (this.ProtocolType == ProtocolType.Tcp
				&& this.proxySettings != null
				&& this.proxySettings.Type != TcpProxyType.None)
			{
				if (this.proxySettings.EndPoint == null)
					throw new TcpProxyException(TcpProxyExceptionType.ConnectionFailed);
			
				this.callBack = callback;
				TcpProxyHandler proxyHandler = this.proxySettings.CreateHandler(this);
				// Same handshake flow as the endpoint overload, with the locally resolved address
				// as the target.
				this.asyncResult = proxyHandler.BeginNegotiate(
					endPoint,
					this.proxySettings.EndPoint,
					new TcpProxyHandshakeCallback(this.OnHandshake),
					state);

				return this.asyncResult;
			}
			else
			{
				// Call to base implementation.
				return base.BeginConnect(endPoint, callback, state);
			}
		}

/// <summary>
		/// Ends a pending asynchronous connection request.
		/// </summary>
		/// <param name="result">
		/// A Socks4TcpProxyAsyncResult that stores state information and any user defined data for this asynchronous operation.
		/// </param>
		public void EndConnect(IAsyncResult result)
		{
			// Check for null.
			if (result == null)
				throw new ArgumentNullException("asyncResult");

			// A direct connect is ended by the base implementation.
			if (!(result is TcpProxyAsyncResult))
			{
				base.EndConnect(result);
				return;
			}

			// Check if the result is completed.
			if (result.IsCompleted == false)
				throw new InvalidOperationException(Messages.Message[ResNet.IncompleteOperation]);

			// Check if no error was thrown.
			if (this.throwError != null)
				throw this.throwError;
		}
		
		/// <summary>
		/// Handshake callback.
		/// </summary>
		/// <param name="error">The handshake error, or null on success.</param>
		private void OnHandshake(Exception error)
		{	
			// On failure the socket is closed before the result is signalled, so a waiter that
			// wakes up finds it already closed.
			if (error != null)
				base.Close();

			// This is set before the result is signalled, so EndConnect sees the outcome of this
			// attempt. A null clears an error left from an earlier attempt.
			this.throwError = error;

			// Reset the result.
			this.asyncResult.Reset();

			// Execute user callback.
			if (this.callBack != null)
				this.callBack(this.asyncResult);
		}
		
		#endregion
	
		#endregion
		
	}
}
