/*
 * Performs the SOCKS4 connect handshake on the inherited server socket. The request holds version
 * 4, command 1, port, IPv4 address and a NUL-terminated user id, and is answered by an 8-byte
 * reply whose second byte 0x5A means granted. Host names are resolved locally to an IPv4 address
 * first, and GetConnectBuffer is virtual so a subclass can change the request layout. Negotiate
 * runs the exchange synchronously. BeginNegotiate chains OnConnect, OnSent and OnReceive, carrying
 * the request and then the reply in a BufferState. It reports null or a TcpProxyException to the
 * stored callback.
 */
namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;

	internal class Socks4TcpProxyHandler : TcpProxyHandler
	{
        /// <summary>
        /// Set to an empty string when null is passed to the constructor; it is protected so
        /// subclasses can place it in their own requests.
        /// </summary>
        protected string userName;
		
		public Socks4TcpProxyHandler(Socket server, string userName) : base(server)
		{
			if (userName == null)
				this.userName = "";
			else	
				this.userName = userName;
		}
		
		
		public override void Negotiate(string host, int port)
		{
			Negotiate(GetConnectBuffer(host, port));
		}
		
		public override void Negotiate(IPEndPoint remoteEndPoint)
		{
			Negotiate(GetConnectBuffer(remoteEndPoint));
		}
		
		public override TcpProxyAsyncResult BeginNegotiate(string host, int port, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			this.handshakeCallback = callback;
			// The request is built while the arguments are evaluated. A bad host or port, or a
			// failed lookup, therefore throws to the caller before the connection to the proxy
			// starts.
			server.BeginConnect(
				proxyEndPoint, 
				new AsyncCallback(OnConnect), 
                new BufferState(GetConnectBuffer(host, port))
				);
			asyncResult = new TcpProxyAsyncResult(state);
			return asyncResult;
		}
		
        public override TcpProxyAsyncResult BeginNegotiate(IPEndPoint remoteEndPoint, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			this.handshakeCallback = callback;
			server.BeginConnect(
				proxyEndPoint, 
				new AsyncCallback(OnConnect), 
                new BufferState(GetConnectBuffer(remoteEndPoint))
				);
			asyncResult = new TcpProxyAsyncResult(state);
			return asyncResult;
		}
		
		protected virtual byte[] GetConnectBuffer(string host, int port)
		{
			if (host == null || host.Length == 0)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			if (port < 0x1 || port > 0xffff) 
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);

			IPEndPoint remoteEndPoint;
			// Only the first address the lookup returns is used. A failed lookup is wrapped as
			// InvalidHost, and a first address that is not IPv4 gives InvalidAddressFamily below.
			try
			{
				// Resolve the remote host
				remoteEndPoint = new IPEndPoint(Dns.Resolve(host).AddressList[0], port);
			}
			catch (Exception e)
			{
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost, e); 
			}
			catch
			{
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost); 
			}
			
			// Ensure we found an IPV4 address
			if (remoteEndPoint.AddressFamily != AddressFamily.InterNetwork)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidAddressFamily);
			
			return GetConnectBuffer(remoteEndPoint);
		}
		
		protected virtual byte[] GetConnectBuffer(IPEndPoint remoteEndPoint)
		{		
			if (remoteEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);
			// The length is 1 version byte, 1 command byte, 2 port bytes, 4 address bytes, the
			// user id and 1 NUL, so user "bob" gives 12 bytes. userName.Length matches the encoded
			// length because ASCII uses one byte per character.
			byte[] buffer = new byte[9 + userName.Length];

            buffer[0] = 0x04;			                    // version number (4)
			buffer[1] = 0x01;	                           // command code (connect = 1, bind = 2)
			
			// port number: network byte order
			Array.Copy(GetPortBytes(remoteEndPoint.Port), 0, buffer, 2, 2);
			
			// destination address: network byte order
			Array.Copy(remoteEndPoint.Address.GetAddressBytes(), 0, buffer, 4, 4);			
			
			// optional identification number
			Array.Copy(Encoding.ASCII.GetBytes(userName), 0, buffer, 8, userName.Length);		
			
			// null
			buffer[8 + userName.Length] = 0x00;
			return buffer;
		}
		
		
				
		private void Negotiate(byte[] connectBuffer)
		{			
            server.Send(connectBuffer);
			// Read is given the full reply length of 8; only the status byte at index 1 is
			// examined.
			byte[] buffer = Read(8);
			
			// Every status other than 0x5A closes the socket before throwing. 0x5B gives
			// RequestRejected, 0x5C gives RemoteConnectionFailed, 0x5D gives AuthenticationFailed,
			// and anything else gives Unknown.
			switch (buffer[1])
			{
				case 0x5B: 
                    server.Close();
                    throw new TcpProxyException(TcpProxyExceptionType.RequestRejected);
				case 0x5C: 
                    server.Close();
                    throw new TcpProxyException(TcpProxyExceptionType.RemoteConnectionFailed);
                case 0x5D:
                    server.Close();
                    throw new TcpProxyException(TcpProxyExceptionType.AuthenticationFailed);
				default:
                    server.Close();                    
                    throw new TcpProxyException(TcpProxyExceptionType.Unknown);

				case 0x5A: 
                    return;
			}
		}
		

		
		private void OnConnect(IAsyncResult ar)
		{
            try
            {
                BufferState bufferState = (BufferState)ar.AsyncState; 

				server.EndConnect(ar);
                server.BeginSend(bufferState.Buffer, 0, bufferState.Buffer.Length, SocketFlags.None, new AsyncCallback(OnSent), null);
                
            }
			catch (TcpProxyException e)
			{
				server.Close();
				// A TcpProxyException passes through unchanged; other exceptions are wrapped with
				// this stage's type.
				handshakeCallback(e);
			}
			catch (Exception e)
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.ConnectionFailed, e));
			}
			catch
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.ConnectionFailed));
			}
		}
		
		private void OnSent(IAsyncResult ar)
		{
			try 
            {
                server.EndSend(ar);                
                // A fresh 8-byte BufferState holds the reply, and its Position tracks how much has
                // arrived.
                BufferState bufferState = new BufferState(8);
                server.BeginReceive(bufferState.Buffer, 0, bufferState.Buffer.Length, SocketFlags.None, new AsyncCallback(OnReceive), bufferState);
            }
			catch (TcpProxyException e)
			{
				server.Close();
				handshakeCallback(e);
			}
			catch (Exception e)
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.SendFailed, e));
			}
			catch
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.SendFailed));
			}
		}		

		private void OnReceive(IAsyncResult ar)
		{
			try
			{
                BufferState bufferState = (BufferState)ar.AsyncState;
                int count = server.EndReceive(ar);
                // Replies may arrive in pieces. If 3 bytes come first, Position becomes 3 and the
                // next receive asks for the remaining 5 at offset 3. When Position reaches 8, the
                // status byte is checked.
                bufferState.Position += count;
                if (bufferState.Position == bufferState.Buffer.Length)
                {
                    switch (bufferState.Buffer[1])
                    {
                        case 0x5A: 
                            handshakeCallback(null); 
                            break;
                        case 0x5B: 
                            // These throws land in the catches below, which close the socket and
                            // hand the exception to the callback.
                            throw new TcpProxyException(TcpProxyExceptionType.RequestRejected); 
                        case 0x5C: 
                            throw new TcpProxyException(TcpProxyExceptionType.RemoteConnectionFailed);
                        case 0x5D:
                            throw new TcpProxyException(TcpProxyExceptionType.AuthenticationFailed);
                        default:
                            throw new TcpProxyException(TcpProxyExceptionType.Unknown);
                    }
                }
                else if (count > 0)
                {
                    // Reading at Position for the remaining length keeps earlier bytes intact; a
                    // zero-byte read instead reaches the ReceiveFailed throw.
                    server.BeginReceive(bufferState.Buffer, bufferState.Position, bufferState.Buffer.Length - bufferState.Position, SocketFlags.None, new AsyncCallback(OnReceive), bufferState);
                }
                else
                    throw new TcpProxyException(TcpProxyExceptionType.ReceiveFailed);
            }
			catch (TcpProxyException e)
			{
				server.Close();
				handshakeCallback(e);
			}
			catch (Exception e)
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.ReceiveFailed, e));
			}
			catch
			{
				server.Close();
				handshakeCallback(new TcpProxyException(TcpProxyExceptionType.ReceiveFailed));
			}
		}
		
        
	}
}
