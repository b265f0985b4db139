/*
 * Works out how peer-to-peer TCP connections reach a destination host: directly, or through an
 * HTTP CONNECT, SOCKS5, SOCKS4A or SOCKS4 proxy. The two-argument GetP2PProxy reads the P2P proxy
 * settings from the current context and passes them to the full overload. It then test-connects
 * through any proxy it gets and stores the outcome per "host:port" in a static table shared by all
 * threads, until ResetP2PProxies empties it. Automatic mode defers to the web proxy chosen by
 * WebProxy.GetProxy and turns it into HTTP CONNECT. Failures inside the lookup and the test
 * connection fall back to TcpProxySettings.None rather than throwing.
 */
using System;
using System.Net;
using System.Collections;

using Gardatra.IO;
using Gardatra.Net;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Encapsulates the p2p socks proxy settings.
	/// </summary>
	public sealed class P2PProxy
	{
		public const int SocksDefaultPort = 1080;

		public const int HttpDefaultPort = 80;

		/// <summary>
		/// Cache from "host:port" (or the empty string when no host is given) to the
		/// TcpProxySettings chosen for that destination; additions and clearing happen under a lock
		/// on this table.
		/// </summary>
		private static Hashtable socksProxies = new Hashtable();

		private P2PProxy()
		{
		}

		/// <summary>
		/// After this, the next lookup for each destination reads the settings again and repeats
		/// the test connection.
		/// </summary>
		public static void ResetP2PProxies()
		{
			lock ( socksProxies )
			{
				socksProxies.Clear();
			}
		}

		/// <summary>
		/// Builds settings straight from the given mode and proxy values, with no cache and no test
		/// connection. Any exception thrown while building them is swallowed, and that result, like
		/// mode None, ends as TcpProxySettings.None.
		/// </summary>
		public static TcpProxySettings GetP2PProxy( string hostName, int port, P2PProxyMode mode, Uri proxyAddress, string userName, string password )
		{
			TcpProxySettings socksSettings = null;

			Uri socksUri;
			// The destination URI is only used by Automatic mode, which hands it to
			// WebProxy.GetProxy; with no host it stays null, and that method's system-proxy branch
			// then falls back to WebProxy.GetDefaultProxy.
			if ( (hostName != null) && (hostName.Length != 0) )
				socksUri = new Uri( string.Format( "socks://{0}:{1}", hostName, port ) );
			else
				socksUri = null;

			try
			{
				switch ( mode )
				{
					case P2PProxyMode.HttpConnect:
						// When the proxy address carries its scheme's default port, HTTP CONNECT
						// uses port 80 and the SOCKS modes below use 1080.
						socksSettings = TcpProxySettings.FromHttpConnect( GetProxyEndPoint( proxyAddress, HttpDefaultPort ), userName, password );
						break;

					case P2PProxyMode.Socks5:
						socksSettings = TcpProxySettings.FromSocks5( GetProxyEndPoint( proxyAddress, SocksDefaultPort ), userName, password );
						break;

					case P2PProxyMode.Socks4A:
						// SOCKS4A and SOCKS4 take only a user name; the password is not passed on.
						socksSettings = TcpProxySettings.FromSocks4A( GetProxyEndPoint( proxyAddress, SocksDefaultPort ), userName );
						break;

					case P2PProxyMode.Socks4:
						socksSettings = TcpProxySettings.FromSocks4( GetProxyEndPoint( proxyAddress, SocksDefaultPort ), userName );
						break;

					case P2PProxyMode.Automatic:
						// Automatic mode reads the web proxy settings, not the P2P proxy settings,
						// so P2P traffic follows the proxy chosen for HTTP.
						Settings context = Data.Context.Current.Settings;
						
						Uri webAddress = null;
						// A malformed web proxy address is ignored and treated as absent.
						try
						{
							string webAddressString = context.WebProxyAddress;
							if( (webAddressString != null) && (webAddressString.Length > 0) )
								webAddress = new Uri( webAddressString );
						}
						catch {}
						
						System.Net.WebProxy webProxy = WebProxy.GetProxy( socksUri, context.WebProxyMode, webAddress, context.WebProxyUserName, context.WebProxyPassword );
						// A null Address means direct access, which leaves socksSettings null and
						// so returns None; credentials are forwarded only when they are a
						// NetworkCredential.
						if ( webProxy.Address != null )
						{
							NetworkCredential webCredential = webProxy.Credentials as NetworkCredential;
							if ( null == webCredential )
								socksSettings = TcpProxySettings.FromHttpConnect( GetProxyEndPoint( webProxy.Address, HttpDefaultPort ) );
							else
								socksSettings = TcpProxySettings.FromHttpConnect( GetProxyEndPoint( webProxy.Address, HttpDefaultPort ), webCredential.UserName, webCredential.Password );
						}
						break;

					case P2PProxyMode.None:
						// Do nothing
						break;
				}
			}
			catch {}
				
			if ( socksSettings == null )
				socksSettings = TcpProxySettings.None;

			return socksSettings;
		}

		/// <summary>
		/// The first Contains runs without the lock and is repeated inside it, so only one thread
		/// computes and adds a given key. Example: host "peer.example" and port 4000 give the key
		/// "peer.example:4000".
		/// </summary>
		public static TcpProxySettings GetP2PProxy( string hostName, int port )
		{
			string hashKey;
			if ( (hostName != null) && (hostName.Length != 0) )
				hashKey = string.Format( "{0}:{1}", hostName, port );
			else
				hashKey = string.Empty;

			if ( socksProxies.Contains( hashKey ) == false )
			{
				lock ( socksProxies )
				{
					if ( socksProxies.Contains( hashKey ) == false )
					{
						// With no current context the result is not cached, so a later call made
						// once a context exists computes the real settings.
						if ( Data.Context.Current == null )
							return TcpProxySettings.None;

						Settings context = Data.Context.Current.Settings;
						
						Uri webAddress = null;
						try
						{
							string webAddressString = context.P2PProxyAddress;
							if( (webAddressString != null) && (webAddressString.Length > 0) )
								webAddress = new Uri( webAddressString );
						}
						catch {}

						TcpProxySettings proxySettings =
							GetP2PProxy( hostName, port, context.P2PProxyMode, webAddress, context.P2PProxyUserName, context.P2PProxyPassword );

						// Only a real proxy with a known destination is tested: a socket connects
						// through it to the host and port, waiting at most 10000 ms. A timeout or
						// any connection error turns the result into None, and that fallback is
						// what gets cached.
						if ( (proxySettings.Type != TcpProxyType.None) && (hashKey.Length != 0) )
						{
							try 
							{
								using ( TcpProxySocket testSocket = new TcpProxySocket( System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp, proxySettings ) )
								{
									IAsyncResult r = testSocket.BeginConnect( hostName, port, null, null );
									if ( r.AsyncWaitHandle.WaitOne( 10000, false ) == true )
										testSocket.EndConnect( r );
									else
										proxySettings = TcpProxySettings.None;
								}
							}
							catch
							{
								proxySettings = TcpProxySettings.None;
							}
						}

						socksProxies.Add( hashKey, proxySettings );
					}
				}
			}

			return (TcpProxySettings)socksProxies[ hashKey ];
		}

		static IPEndPoint GetProxyEndPoint( Uri socksUri, int defaultPort )
		{
			IPEndPoint socksEP = null;

			try 
			{
				int socksPort = defaultPort;
				if ( socksUri.IsDefaultPort == false )
					socksPort = socksUri.Port;

				socksEP = new IPEndPoint( Gardatra.Net.Dns.Resolve( socksUri.Host, (Data.Context.Current.Settings.Flags & SettingsFlags.AutoFlushDnsCache) == SettingsFlags.AutoFlushDnsCache ), socksPort );
			}
			catch {}

			return socksEP;
		}
	}
}
