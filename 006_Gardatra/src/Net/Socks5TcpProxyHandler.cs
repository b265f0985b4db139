/*
 * Client side of a SOCKS 5 handshake over the inherited server socket. The synchronous overloads
 * expect a socket already connected to the proxy. BeginNegotiate first connects to the proxy, then
 * OnConnect runs the same synchronous handshake on the callback thread and reports the outcome
 * through handshakeCallback. Both public forms turn the target into an address type and bytes and
 * pass them to the private Negotiate. Any failure closes the socket and ends in a
 * TcpProxyException.
 */
namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;

	/// <summary>
	/// SOCKS 5 handshake (RFC 1928): method selection, then the authentication the proxy chose
	/// (none, or user name and password), then the connect request.
	/// </summary>
	internal sealed class Socks5TcpProxyHandler : TcpProxyHandler
	{
		private string userName;
		private string password;

		public Socks5TcpProxyHandler(Socket server, string userName, string password) : base(server)
		{
			// Null becomes empty so that the Length test in Negotiate works; an empty user name
			// offers only "no authentication".
			this.userName = userName == null ? "" : userName;
			this.password = password == null ? "" : password;
		}

		public override void Negotiate(string host, int port)
		{
			// The length must fit the single length byte of the domain form. Example:
			// "example.org" becomes 11 followed by its 11 bytes.
			if (host == null || host.Length == 0 || host.Length > 255)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);
			byte[] name = Encoding.ASCII.GetBytes(host);
			byte[] address = new byte[1 + name.Length];
			address[0] = (byte)name.Length;
			Array.Copy(name, 0, address, 1, name.Length);
			// Type 0x03 sends the name itself, and the proxy resolves it.
			Negotiate(0x03, address, port);
		}

		public override void Negotiate(IPEndPoint remoteEndPoint)
		{
			if (remoteEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);
			// IPv6 addresses go as type 0x04 with 16 bytes; anything else goes as 0x01, which
			// expects 4 bytes.
			byte type = remoteEndPoint.AddressFamily == AddressFamily.InterNetworkV6 ? (byte)0x04 : (byte)0x01;
			Negotiate(type, remoteEndPoint.Address.GetAddressBytes(), remoteEndPoint.Port);
		}

		public override TcpProxyAsyncResult BeginNegotiate(string host, int port, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			// Host and port travel as an object[] in AsyncState; GetPort and OnConnect tell it
			// from an IPEndPoint by a type test.
			return BeginNegotiate(new object[] { host, port }, proxyEndPoint, callback, state);
		}

		public override TcpProxyAsyncResult BeginNegotiate(IPEndPoint remoteEndPoint, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			return BeginNegotiate(remoteEndPoint, proxyEndPoint, callback, state);
		}

		private TcpProxyAsyncResult BeginNegotiate(object target, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			// The port is checked before any connection, so a bad port throws to the caller
			// instead of reaching the callback.
			if (GetPort(target) < 0x1 || GetPort(target) > 0xffff)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);
			// Set before BeginConnect so that OnConnect always finds it.
			this.handshakeCallback = callback;
			server.BeginConnect(proxyEndPoint, new AsyncCallback(OnConnect), target);
			asyncResult = new TcpProxyAsyncResult(state);
			return asyncResult;
		}

		private static int GetPort(object target)
		{
			IPEndPoint endPoint = target as IPEndPoint;
			return endPoint != null ? endPoint.Port : (int)((object[])target)[1];
		}

		/// <summary>
		/// Once connected to the proxy, the handshake runs on this thread and its result goes to
		/// the callback.
		/// </summary>
		private void OnConnect(IAsyncResult ar)
		{
			try
			{
				// Rethrows a failed connect, which the general handler reports as
				// ConnectionFailed.
				server.EndConnect(ar);
				IPEndPoint endPoint = ar.AsyncState as IPEndPoint;
				if (endPoint != null)
					Negotiate(endPoint);
				else
				{
					object[] target = (object[])ar.AsyncState;
					Negotiate((string)target[0], (int)target[1]);
				}
			}
			catch (TcpProxyException e)
			{
				server.Close();
				// Handshake errors reach the callback unchanged; any other exception is wrapped. A
				// null argument means success.
				handshakeCallback(e);
				return;
			}
			catch (Exception e)
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.ConnectionFailed, e));
				return;
			}
			handshakeCallback(null);
		}

		private void Negotiate(byte addressType, byte[] address, int port)
		{
			if (port < 0x1 || port > 0xffff)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);

			// Method selection: "no authentication", and "user name and password" when a user
			// name is set.
			if (userName.Length != 0)
				server.Send(new byte[] { 0x05, 0x02, 0x00, 0x02 });
			else
				server.Send(new byte[] { 0x05, 0x01, 0x00 });
			// The reply holds the version and the chosen method.
			byte[] reply = Read(2);
			Socks5AuthenticationMethod method;
			switch (reply[1])
			{
				case 0x00:
					method = new Socks5AuthenticationNone(server);
					break;
				case 0x02:
					method = new Socks5AuthenticationUserPassword(server, userName, password);
					break;
				// 0xFF means the proxy accepted none of the offered methods.
				case 0xFF:
					server.Close();
					throw new TcpProxyException(TcpProxyExceptionType.AuthenticationNotAccepted);
				// Any other method, including one not offered, counts as unsupported.
				default:
					server.Close();
					throw new TcpProxyException(TcpProxyExceptionType.AuthenticationNotSupported);
			}
			// Runs the sub-negotiation of the chosen method; with no authentication there may be
			// nothing to send.
			method.Authenticate();

			// Connect request: version, command, reserved, address type, address, port.
			byte[] request = new byte[6 + address.Length];
			request[0] = 0x05;
			// Command 0x01 is CONNECT; request[2], the reserved byte, stays 0. Example: an IPv4
			// target makes a 10-byte request.
			request[1] = 0x01;
			request[3] = addressType;
			Array.Copy(address, 0, request, 4, address.Length);
			// The two port bytes come from GetPortBytes and end the request.
			Array.Copy(GetPortBytes(port), 0, request, 4 + address.Length, 2);
			server.Send(request);

			// Header: version, reply code, reserved byte, type of the bound address.
			reply = Read(4);
			if (reply[1] != 0x00)
			{
				server.Close();
				// Codes 0x03 to 0x06 all mean the proxy could not reach the target; 0x07 and
				// unlisted codes fall to Unknown.
				switch (reply[1])
				{
					case 0x01: throw new TcpProxyException(TcpProxyExceptionType.ServerFailure);
					case 0x02: throw new TcpProxyException(TcpProxyExceptionType.RequestRejected);
					case 0x03:
					case 0x04:
					case 0x05:
					case 0x06: throw new TcpProxyException(TcpProxyExceptionType.RemoteConnectionFailed);
					case 0x08: throw new TcpProxyException(TcpProxyExceptionType.InvalidAddressFamily);
					default: throw new TcpProxyException(TcpProxyExceptionType.Unknown);
				}
			}
			// The bound address and port that follow are read and dropped.
			switch (reply[3])
			{
				// IPv4 is 4 address bytes plus 2 port bytes, and IPv6 is 16 plus 2. A domain comes
				// with its own length byte; for a 9-byte name, 11 more bytes are read.
				case 0x01: Read(4 + 2); break;
				case 0x04: Read(16 + 2); break;
				case 0x03: Read(Read(1)[0] + 2); break;
				default:
					server.Close();
					throw new TcpProxyException(TcpProxyExceptionType.InvalidAddressFamily);
			}
		}
	}
}
