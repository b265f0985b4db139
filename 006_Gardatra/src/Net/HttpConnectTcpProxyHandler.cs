/*
 * Opens a tunnel through an HTTP proxy by sending a CONNECT request on the inherited server
 * socket. The tunnel is accepted only when the reply's status line carries a 2xx code. Negotiate
 * does this synchronously: it builds the request, sends it, reads the reply up to the blank line
 * that ends the headers, and checks it. BeginNegotiate stores the callback and chains OnConnect,
 * OnSent and OnReceive to do the same steps asynchronously. Those steps report null on success, or
 * close the socket and pass a TcpProxyException.
 */
namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
    using System.Text.RegularExpressions;

	
	internal sealed class HttpConnectTcpProxyHandler : TcpProxyHandler
	{
		private string password;
		private string userName;

        /// <summary>
        /// Collects the reply across OnReceive calls on the asynchronous path; OnSent replaces it
        /// before the first receive.
        /// </summary>
        private StringBuilder responseBuilder;

		
		/// <summary>
		/// \A pins the match to the start of the reply, so the status line must come first, and
		/// group 1 is the three-digit code. For "HTTP/1.1 200 Connection established\r\n", group 1
		/// is "200". A status line with no reason text after the code, such as "HTTP/1.1 200\r\n",
		/// does not match.
		/// </summary>
		private static Regex responseValidation = new Regex(@"\AHTTP/[0-9]+\.[0-9]+ ([0-9]{3}) ([^\r\n]+)\r\n", RegexOptions.Multiline | RegexOptions.Compiled); 
		
		
		
		public HttpConnectTcpProxyHandler(Socket server, string userName, string password) : base(server)
		{
			if (userName == null)
				this.userName = "";
			else	
				this.userName = userName;
			
			if (password == null)
				this.password = "";
			else	
				this.password = password;
		}	
		

        
        public override void Negotiate(string host, int port)
		{
			Negotiate(GetConnectBuffer(host, port));
		}

        
		public override void Negotiate(IPEndPoint remoteEndPoint)
		{
			Negotiate(GetConnectBuffer(remoteEndPoint));
		}
		
		
		
		
		/// <summary>
		/// GetConnectBuffer runs while the arguments are evaluated, so a bad host or port throws
		/// here to the caller before any connection starts. The request bytes reach OnConnect as
		/// the connect call's state.
		/// </summary>
		public override TcpProxyAsyncResult BeginNegotiate(string host, int port, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			this.handshakeCallback = callback;
			server.BeginConnect(
				proxyEndPoint, 
				new AsyncCallback(OnConnect), 
				GetConnectBuffer(host, port)
				);
			asyncResult = new TcpProxyAsyncResult(state);
			return asyncResult;
		}
		
		
        public override TcpProxyAsyncResult BeginNegotiate(IPEndPoint remoteEP, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state)
		{
			this.handshakeCallback = callback;
			server.BeginConnect(
				proxyEndPoint, 
				new AsyncCallback(OnConnect), 
				GetConnectBuffer(remoteEP)
				);
			asyncResult = new TcpProxyAsyncResult(state);
			return asyncResult;
		}



		


		
		
		private byte[] GetConnectBuffer(IPEndPoint remoteEndPoint)
		{		
			if (remoteEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			return GetConnectBuffer(remoteEndPoint.Address.ToString(), remoteEndPoint.Port);
			
		}	
		
		
		private byte[] GetConnectBuffer(string host, int port)
		{
			if (host == null || host.Length == 0)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			// Ports 1 through 65535 are accepted; 0 and anything outside the 16-bit range give
			// InvalidPort.
			if (port < 0x1 || port > 0xffff) 
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);

			StringBuilder builder = new StringBuilder();
			builder.Append(string.Format("CONNECT {0}:{1} HTTP/1.0\r\n", host, port));
			
			// The header is added only when a user name is set, so a password alone is ignored.
			// User "u" with password "p" gives "u:p", which becomes "Proxy-Authorization: Basic
			// dTpw". An empty password still sends "u:".
			if (userName.Length != 0) 
			{
				string authorization = userName + ":";
				if (password.Length != 0) 
				{
					authorization += password;
				} 
				builder.Append(string.Format("Proxy-Authorization: Basic {0}\r\n", 
					Convert.ToBase64String(Encoding.ASCII.GetBytes(authorization))));
			} 
			
            builder.Append("\r\n");
            return Encoding.ASCII.GetBytes(builder.ToString());
		}	
		
		
		
		private void Negotiate(byte[] connectBuffer)
		{			
            server.Send(connectBuffer);					
			StringBuilder stb = new StringBuilder(100);
			// Reading stops right after the first blank line, so no byte past the proxy's headers
			// is taken from the socket. Data carried by the tunnel afterwards stays there for the
			// caller.
			while (stb.ToString().IndexOf("\r\n\r\n") < 0)
				stb.Append(Encoding.ASCII.GetString(Read(1)));
				
            CheckResponse(stb.ToString());
		}

		private static void CheckResponse(string response)
		{
			Match match = responseValidation.Match(response);
			if (!match.Success)
				throw new TcpProxyException(TcpProxyExceptionType.RequestRejected);

			int statusCode = int.Parse(match.Groups[1].Value);
				
			// Any 2xx code accepts the tunnel. The listed codes map to specific failure types,
			// with 407 giving AuthenticationFailed. Every other code, for example 403 or 502,
			// gives RequestRejected.
			if (statusCode >= 200 && statusCode < 300)
				return;
				
			switch (statusCode)
			{
				case 400:
				case 404:
				case 408:
				case 500:
					throw new TcpProxyException(TcpProxyExceptionType.RemoteConnectionFailed);
				case 407:
					throw new TcpProxyException(TcpProxyExceptionType.AuthenticationFailed);

				default:
					throw new TcpProxyException(TcpProxyExceptionType.RequestRejected);

			}
		}
		

		private void OnConnect(IAsyncResult ar)
		{
			try 
			{
				server.EndConnect(ar);
                byte[] buffer = (byte[])ar.AsyncState;
                server.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(OnSent), null);
            }
			catch (TcpProxyException e)
			{
				server.Close();
				// A TcpProxyException is passed on unchanged; any other exception is wrapped with
				// this stage's type, here ConnectionFailed.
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
                responseBuilder = new StringBuilder();
                // A one-byte buffer mirrors the synchronous loop, so the receive never reads past
                // the end of the proxy's headers.
                byte[] buffer = new byte[1];
                server.BeginReceive(buffer, 0, 1, SocketFlags.None, new AsyncCallback(OnReceive), buffer);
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
				// Zero bytes means the proxy closed the connection before finishing its headers,
				// which is reported as ReceiveFailed.
				int received = server.EndReceive(ar);
				if (received > 0)
				{
                    byte[] buffer = (byte[])ar.AsyncState;
                    responseBuilder.Append(Encoding.ASCII.GetString(buffer));
					string response = responseBuilder.ToString();
					// A failing CheckResponse throws into the catches below instead of reaching
					// the success call.
					if (response.IndexOf("\r\n\r\n") >= 0)
					{
						CheckResponse(response);
						handshakeCallback(null);
					}
					else
                        server.BeginReceive(buffer, 0, 1, SocketFlags.None, new AsyncCallback(OnReceive), buffer);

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
