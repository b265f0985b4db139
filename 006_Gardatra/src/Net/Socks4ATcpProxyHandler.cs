namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;

	
	/// <summary>
	/// SOCKS4A sends the host name to the proxy, which resolves it, so no local DNS lookup is
	/// needed.
	/// </summary>
	internal sealed class Socks4ATcpProxyHandler : Socks4TcpProxyHandler
	{
		
		public Socks4ATcpProxyHandler(Socket server, string userName) : base(server, userName)
		{
		}
		
	
		protected override byte[] GetConnectBuffer(string host, int port)
		{		
			if (host == null || host.Length == 0)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);

			if (port < 0x1 || port > 0xffff) 
				throw new TcpProxyException(TcpProxyExceptionType.InvalidPort);

			// The SOCKS4 layout plus the host name and its own zero terminator, hence 10 plus both
			// lengths.
			byte[] buffer = new byte[10 + userName.Length + host.Length];

			// version number (4)
			buffer[0] = 0x04;
			
			// command code (connect = 1) or (bind = 2)
			buffer[1] = 0x01;
			
			// port number: network byte order
			Array.Copy(GetPortBytes(port), 0, buffer, 2, 2);
			
			// destination address: network byte order
			buffer[4] = 0x00;
			// An address of 0.0.0.x with x nonzero tells the proxy a host name follows the user
			// ID.
			buffer[5] = 0x00;
			buffer[6] = 0x00;
			buffer[7] = 0x01;
			
			// optional identification number
			Array.Copy(Encoding.ASCII.GetBytes(userName), 0, buffer, 8, userName.Length);
			
			// null
			buffer[8 + userName.Length] = 0x00;
			
			// hostname
			Array.Copy(Encoding.ASCII.GetBytes(host), 0, buffer, 9 + userName.Length, host.Length);
			
			// null
			buffer[9 + userName.Length + host.Length] = 0x00;
			
			return buffer;
		}
        
		/// <summary>
		/// An explicit endpoint needs no name lookup, so this builds the plain SOCKS4 request.
		/// </summary>
		protected override byte[] GetConnectBuffer(IPEndPoint remoteEndPoint)
		{		
			if (remoteEndPoint == null)
				throw new TcpProxyException(TcpProxyExceptionType.InvalidHost);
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
		
	
	}
}
