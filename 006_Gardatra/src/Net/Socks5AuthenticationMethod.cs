/*
 * Base for SOCKS5 authentication steps: holds the proxy socket and declares blocking and
 * callback-based authentication for subclasses.
 */
namespace Gardatra.Net
{
	using System.Net.Sockets;

	
	internal abstract class Socks5AuthenticationMethod
	{
		
		protected Socket server;
		
		
		public abstract void Authenticate();
		public abstract void BeginAuthenticate(TcpProxyHandshakeCallback handShakeCallback); 
        

		public Socks5AuthenticationMethod(Socket server)
		{
			this.server = server;
		}		
		
		
	}
}
