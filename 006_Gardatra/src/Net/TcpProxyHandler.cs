namespace Gardatra.Net
{
	using System;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// Base of the proxy protocol handlers: each one negotiates, over the socket connected to the
	/// proxy, a connection to the remote host, synchronously or asynchronously.
	/// </summary>
	internal abstract class TcpProxyHandler
	{
		protected Socket server;
		protected TcpProxyHandshakeCallback handshakeCallback;
		protected TcpProxyAsyncResult asyncResult;

		protected TcpProxyHandler(Socket server)
		{
			this.server = server;
		}

		/// <summary>
		/// Asks the proxy, already connected, for a connection to the host.
		/// </summary>
		public abstract void Negotiate(string host, int port);

		public abstract void Negotiate(IPEndPoint remoteEndPoint);

		/// <summary>
		/// Connects to the proxy, then asks it for a connection to the host; the callback gets
		/// null on success or the error.
		/// </summary>
		public abstract TcpProxyAsyncResult BeginNegotiate(string host, int port, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state);

		public abstract TcpProxyAsyncResult BeginNegotiate(IPEndPoint remoteEndPoint, IPEndPoint proxyEndPoint, TcpProxyHandshakeCallback callback, object state);

		/// <summary>
		/// The port in network byte order.
		/// </summary>
		protected static byte[] GetPortBytes(int port)
		{
			return new byte[] { (byte)(port >> 8), (byte)port };
		}

		/// <summary>
		/// Receives exactly <paramref name="count"/> bytes; the socket is closed and ReceiveFailed
		/// thrown when the proxy closes first.
		/// </summary>
		protected byte[] Read(int count)
		{
			byte[] buffer = new byte[count];
			int received = 0;
			while (received < count)
			{
				int read = server.Receive(buffer, received, count - received, SocketFlags.None);
				if (read <= 0)
				{
					server.Close();
					throw new TcpProxyException(TcpProxyExceptionType.ReceiveFailed);
				}
				received += read;
			}
			return buffer;
		}

		/// <summary>
		/// A buffer and how far it is filled, carried through asynchronous calls.
		/// </summary>
		protected class BufferState
		{
			public byte[] Buffer;
			public int Position;

			public BufferState(byte[] buffer)
			{
				this.Buffer = buffer;
			}

			public BufferState(int size) : this(new byte[size])
			{
			}
		}
	}
}
