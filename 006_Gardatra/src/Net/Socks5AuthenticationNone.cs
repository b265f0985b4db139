/*
 * Authentication for proxies that need none: Authenticate does nothing, and BeginAuthenticate
 * reports success at once by calling the callback with null.
 */
namespace Gardatra.Net
{
	using System.Net.Sockets;

	
	internal sealed class Socks5AuthenticationNone : Socks5AuthenticationMethod
	{
						
		public Socks5AuthenticationNone(Socket server) : base(server)
		{
		}					
		
		public override void Authenticate()
		{
		}
		
		public override void BeginAuthenticate(TcpProxyHandshakeCallback handShakeCallback)
		{
			handShakeCallback(null);
		}
		
		
		
	}
}
