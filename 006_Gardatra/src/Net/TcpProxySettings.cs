namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// Represents the proxy settings for the created <see cref="TcpProxySocket"/>.
	/// </summary>
	public class TcpProxySettings
	{

		/// <summary>
		/// Proxy type.
		/// </summary>
		private TcpProxyType type;

		/// <summary>
		/// Proxy server end point address.
		/// </summary>
		private IPEndPoint serverEndPoint;

		/// <summary>
		/// Proxy user name. Required for Socks and HTTP.
		/// </summary>
		private string userName;

		/// <summary>
		/// Proxy password. Required for Socks5 and HTTP.
		/// </summary>
		private string password;

		#region Factories...

		/// <summary>
		/// Constructs a new Socks4 <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks4 server endpoint.
		/// </param>
		/// <param name="userName">
		/// The Socks user name.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks4(IPEndPoint endPoint, string userName)
		{
			// Socks4 carries only a user id, so the password is always stored as empty.
			return new TcpProxySettings(TcpProxyType.Socks4, endPoint, userName, String.Empty);
		}

		/// <summary>
		/// Constructs a new Socks4 <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks4 server endpoint.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks4(IPEndPoint endPoint)
		{
			// The missing user name is stored as an empty string, never null.
			return new TcpProxySettings(TcpProxyType.Socks4, endPoint, String.Empty, String.Empty);
		}

		/// <summary>
		/// Constructs a new Socks4A <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks4A server endpoint.
		/// </param>
		/// <param name="userName">
		/// The Socks user name.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks4A(IPEndPoint endPoint, string userName)
		{
			return new TcpProxySettings(TcpProxyType.Socks4A, endPoint, userName, String.Empty);
		}

		/// <summary>
		/// Constructs a new Socks4A <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks4A server endpoint.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks4A(IPEndPoint endPoint)
		{
			return new TcpProxySettings(TcpProxyType.Socks4A, endPoint, String.Empty, String.Empty);
		}

		/// <summary>
		/// Constructs a new Socks5 <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks5 server endpoint.
		/// </param>
		/// <param name="userName">
		/// The Socks user name.
		/// </param>
		/// <param name="password">
		/// The Socks password.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks5(IPEndPoint endPoint, string userName, string password)
		{
			// Both credentials are passed on to the Socks5 handler by CreateHandler.
			return new TcpProxySettings(TcpProxyType.Socks5, endPoint, userName, password);
		}

		/// <summary>
		/// Constructs a new Socks5 <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks5 server endpoint.
		/// </param>
		/// <param name="userName">
		/// The Socks user name.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks5(IPEndPoint endPoint, string userName)
		{
			// The password is stored as empty, so the Socks5 handler gets an empty string rather
			// than null.
			return new TcpProxySettings(TcpProxyType.Socks5, endPoint, userName, String.Empty);
		}

		/// <summary>
		/// Constructs a new HttpConnect <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The HTTP server endpoint.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromHttpConnect(IPEndPoint endPoint)
		{
			// Without credentials, both user name and password are stored as empty strings.
			return new TcpProxySettings(TcpProxyType.HttpConnect, endPoint, String.Empty, String.Empty);
		}

		/// <summary>
		/// Constructs a new HttpConnect <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The HTTP server endpoint.
		/// </param>
		/// <param name="userName">
		/// The HTTP user name.
		/// </param>
		/// <param name="password">
		/// The HTTP password.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromHttpConnect(IPEndPoint endPoint, string userName, string password)
		{
			return new TcpProxySettings(TcpProxyType.HttpConnect, endPoint, userName, password);
		}

		/// <summary>
		/// Constructs a new HttpConnect <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The HTTP server endpoint.
		/// </param>
		/// <param name="userName">
		/// The HTTP user name.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromHttpConnect(IPEndPoint endPoint, string userName)
		{
			return new TcpProxySettings(TcpProxyType.HttpConnect, endPoint, userName, String.Empty);
		}

		/// <summary>
		/// Constructs a new Socks5 <see cref="TcpProxySettings"/> instance.
		/// </summary>
		/// <param name="endPoint">
		/// The Socks5 server endpoint.
		/// </param>
		/// <returns>
		/// A new <see cref="TcpProxySettings"/> instance.
		/// </returns>
		public static TcpProxySettings FromSocks5(IPEndPoint endPoint)
		{
			// Socks5 without credentials: both values are empty strings.
			return new TcpProxySettings(TcpProxyType.Socks5, endPoint, String.Empty, String.Empty);
		}

		#endregion

		#region Imports...

		/// <summary>
		/// Gets the proxy type.
		/// </summary>
		public TcpProxyType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Gets the proxy server endpoint.
		/// </summary>
		public IPEndPoint EndPoint
		{
			get { return this.serverEndPoint; }
		}

		/// <summary>
		/// Gets the user name.
		/// </summary>
		public string UserName
		{
			get { return this.userName; }
		}

		/// <summary>
		/// Gets the password.
		/// </summary>
		public string Password
		{
			get { return this.password; }
		}

		#endregion

		#region Constructors...

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxySettings"/> class.
		/// </summary>
		/// <param name="type">
		/// The proxy <see cref="TcpProxyType"/> type.
		/// </param>
		/// <param name="endPoint">
		/// The proxy server endpoint.
		/// </param>
		/// <param name="userName">
		/// The user name required by Socks and HTTP:CONNECT proxies..
		/// </param>
		/// <param name="password">
		/// The user name required by Socks5 and HTTP:CONNECT proxies..
		/// </param>
		private TcpProxySettings(TcpProxyType type, IPEndPoint endPoint, string userName, string password)
		{
			this.type = type;
			// The endpoint is not checked here. A null endpoint is only rejected when a socket
			// connects through these settings, with ConnectionFailed.
			this.serverEndPoint = endPoint;

			// Null credentials become empty strings, so UserName and Password never return null.
			if (userName == null)
				this.userName = String.Empty;
			else
				this.userName = userName;

			if (password == null)
				this.password = String.Empty;
			else
				this.password = password;
		}

		#endregion

		#region Methods...

		/// <summary>
		/// Creates a new <see cref="TcpProxyHandler"/> instance for the current proxy settings.
		/// </summary>
		/// <param name="server">
		/// The proxy socket server used by the <see cref="TcpProxyHandler"/>.
		/// </param>
		/// <returns>
		/// A <see cref="TcpProxyHandler"/> instance.
		/// </returns>
		internal TcpProxyHandler CreateHandler(Socket server)
		{
			// Each call builds a new handler bound to the given socket. Handlers are not cached or
			// shared between connections.
			switch (this.type)
			{
				// Socks4 and Socks4A handlers get only the user name; any stored password is not
				// passed on.
				case TcpProxyType.Socks4:
				{
					return new Socks4TcpProxyHandler(server, this.userName);
				}
				case TcpProxyType.Socks4A:
				{
					return new Socks4ATcpProxyHandler(server, this.userName);
				}
				case TcpProxyType.Socks5:
				{
					return new Socks5TcpProxyHandler(server, this.userName, this.password);
				}
				case TcpProxyType.HttpConnect:
				{
					return new HttpConnectTcpProxyHandler(server, this.userName, this.password);
				}
				default:
				{
					// Reached for TcpProxyType.None, which the None instance uses, or any unlisted
					// value. The socket checks Type != None before asking for a handler.
					throw new InvalidOperationException();
				}
			}
		}

		#endregion
		
		#region StaticGetters...

		/// <summary>
		/// A null instance means that not settings was applied.
		/// </summary>
		public static readonly TcpProxySettings None = new TcpProxySettings(TcpProxyType.None, null, String.Empty, String.Empty);

		#endregion
	}
}
