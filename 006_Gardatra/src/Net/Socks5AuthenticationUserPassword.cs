/*
 * Runs the SOCKS5 user name and password sub-negotiation on the socket held by the base class.
 * Both paths send the request from GetAuthenticationBuffer and expect a 2-byte reply whose second
 * byte 0x00 means accepted. Authenticate blocks. BeginAuthenticate chains OnSent and OnReceive and
 * reports null or a TcpProxyException to the stored callback.
 */
namespace Gardatra.Net
{
	using System;
	using System.Net.Sockets;
	using System.Text;
	
	internal sealed class Socks5AuthenticationUserPassword : Socks5AuthenticationMethod
	{
		private byte[] buffer;
		/// <summary>
		/// Bytes of the asynchronous reply received so far; it starts at zero with the instance,
		/// and OnSent does not reset it.
		/// </summary>
		private int received;
		private TcpProxyHandshakeCallback callback;

		private string userName;
        private string password;
		
        
		public Socks5AuthenticationUserPassword(Socket server, string userName, string password) : base(server)
		{			
			this.userName = userName;
            this.password = password;
		}			
		
		
		
		public override void Authenticate()
		{
			server.Send(GetAuthenticationBuffer());
			byte[] buffer = new byte[2];
			int received = 0;			
			// Loops because Receive may return fewer bytes than asked; a zero return means the
			// proxy closed the connection.
			while (received != 2)
			{
				int count = server.Receive(buffer, received, 2 - received, SocketFlags.None);
				if (count == 0)
				{
					server.Close();
					throw new TcpProxyException(TcpProxyExceptionType.ReceiveFailed);
				}
				received += count;
			}
			
			if (buffer[1] != 0x00)
			{
				server.Close();
				throw new TcpProxyException(TcpProxyExceptionType.AuthenticationFailed);
			}
		}
		
		public override void BeginAuthenticate(TcpProxyHandshakeCallback handShakeCallback)
		{
			this.callback = handShakeCallback;
			// The length passed equals the buffer GetAuthenticationBuffer allocates: 3 plus both
			// string lengths.
			server.BeginSend(GetAuthenticationBuffer(), 0, 3 + userName.Length + password.Length, SocketFlags.None, new AsyncCallback(OnSent), server);
		}
		
		private byte[] GetAuthenticationBuffer()
		{
			int userNameLength = userName.Length;
            int passwordLength = password.Length;
			// Layout is 0x01, user name length, user name, password length, password, with each
			// length in one byte. User "ab" with password "xyz" gives 01 02 'a' 'b' 03 'x' 'y'
			// 'z', which is 8 bytes.
			byte[] buffer = new byte[3 + userNameLength + passwordLength];

            buffer[0] = 0x01;
			buffer[1] = (byte)userNameLength;
			Array.Copy(Encoding.ASCII.GetBytes(userName), 0, buffer, 2, userNameLength);
			buffer[userNameLength + 2] = (byte)passwordLength;
			Array.Copy(Encoding.ASCII.GetBytes(password), 0, buffer, userNameLength + 3, passwordLength);
			return buffer;						
		}		
		
		private void OnSent(IAsyncResult ar)
		{
			try 
			{
				server.EndSend(ar);		
				buffer = new byte[2];
				server.BeginReceive(buffer, 0, 2, SocketFlags.None, new AsyncCallback(OnReceive), server);
			}
			catch (TcpProxyException e)
			{
				server.Close();
				callback(e);
			}
			catch (Exception e)
			{
			    server.Close();
                callback(new TcpProxyException(TcpProxyExceptionType.SendFailed, e));
			}
			catch
			{
				callback(new TcpProxyException(TcpProxyExceptionType.SendFailed));
			}
		}
		
		private void OnReceive(IAsyncResult ar)
		{
			try
			{
				int count = server.EndReceive(ar);
				if (count == 0)
					throw new TcpProxyException(TcpProxyExceptionType.ReceiveFailed);
				received += count;
				if (received == buffer.Length)
				{
					if (buffer[1] != 0x00)
						throw new TcpProxyException(TcpProxyExceptionType.AuthenticationFailed);

					callback(null);
				}
				else
					server.BeginReceive(buffer, received, buffer.Length - received, SocketFlags.None, new AsyncCallback(OnReceive), server);
			}
			catch (TcpProxyException e)
			{
				server.Close();
				callback(e);
			}
			catch (Exception e)
			{
				server.Close();
				callback(new TcpProxyException(TcpProxyExceptionType.ReceiveFailed, e));
			}
			catch
			{
				callback(new TcpProxyException(TcpProxyExceptionType.ReceiveFailed));
			}
		}

        
	}
}
