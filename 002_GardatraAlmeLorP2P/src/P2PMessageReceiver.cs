/*
 * Reads peer traffic from a socket as a chain of asynchronous receives through three stages. First
 * comes a fixed-size header, then either a binary message body or, when the header id names an
 * HTTP method, a raw HTTP request read until a terminating sequence. Each completion callback
 * starts the next receive and collects bytes in a shared buffer and MemoryStream, and finished
 * messages or requests go to the PeerConnection. Receive sizes are capped by the download
 * bandwidth history; when none is left, a timer resumes the stage 50 ms later.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;
	using System.IO;
	using System.Collections.Specialized;
	using System.Net.Sockets;
	using System.Threading;
	using System.Text.RegularExpressions;
	using Gardatra;

	internal class P2PMessageReceiver
	{
		public const int BufferSize = 512;

		private PeerConnection	peerConnection;
		/// <summary>
		/// This buffer is shared by all stages. In HTTP mode its first 3 bytes hold the tail of the
		/// previous data.
		/// </summary>
		private byte[]			buffer = new byte[BufferSize];
		private MessageIdentifier id;
		/// <summary>
		/// Body bytes still expected; this counts down as receives complete.
		/// </summary>
		private int				length;
		/// <summary>
		/// Header bytes received so far, which also tells timer_Elapsed whether to resume the
		/// header stage.
		/// </summary>
		private int				receivedHeader;
		/// <summary>
		/// Collects body or HTTP bytes until they are complete, and is emptied after each binary
		/// message is deserialized.
		/// </summary>
		private MemoryStream	stream = new MemoryStream();
		private Timer			timer;

		/// <summary>
		/// Guards creating, re-arming and disposing the timer across threads.
		/// </summary>
		private object			timerLock = new object();

		public P2PMessageReceiver(PeerConnection peerConnection)
		{
			this.peerConnection = peerConnection;
		}

		private Socket Socket
		{
			// Read through on every access, so the receiver always uses the connection's current
			// socket.
			get { return this.peerConnection.Socket; }
		}

		public void ReceiveMessages()
		{
			try
			{
				// Resetting the count makes the new header land at the start of buffer.
				this.receivedHeader = 0;
				this.DoReceiveHeader();
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception exception)
			{
				// HandleError decides whether the exception is consumed; if it is not, the
				// exception is rethrown to the caller.
				if (!this.peerConnection.HandleError(exception))
				{
					throw;
				}
			}
			catch
			{
				// Catches throws that do not derive from Exception and reports them as an error.
				this.peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
			}
		}

		public void Shutdown()
		{
			lock (this.timerLock)
			{
				if (this.timer != null)
				{
					this.timer.Dispose();
				}
				this.timer = null;
			}
		}

		private void DoReceiveHeader()
		{
			// Example: after an earlier receive brought 2 header bytes, the next request is for
			// HeaderSize - 2 bytes at offset 2, further capped by the bandwidth limit.
			int bufferLimit = this.GetBufferSizeLimit(P2PMessage.HeaderSize);
			if (bufferLimit == 0)
			{
				// Zero means DelayReceive has already scheduled a retry, so no receive starts now.
				return;
			}
			if (!this.Socket.Connected)
			{
				this.peerConnection.NotifyError(null);
				return;
			}

			this.Socket.BeginReceive(this.buffer, this.receivedHeader, Math.Min(P2PMessage.HeaderSize - this.receivedHeader, bufferLimit), SocketFlags.None, new AsyncCallback(this.Socket_ReceiveHeader), null);
		}

		private void DoReceiveMessage()
		{
			int bufferLimit = this.GetBufferSizeLimit(BufferSize);
			if (bufferLimit == 0)
			{
				return;
			}
			if (!this.Socket.Connected)
			{
				this.peerConnection.NotifyError(null);
				return;
			}

			// Example: a 1300-byte body with no bandwidth cap is read as 512, 512 and 276 bytes,
			// each receive starting at buffer offset 0.
			this.Socket.BeginReceive(this.buffer, 0, Math.Min(bufferLimit, this.length), SocketFlags.None, new AsyncCallback(this.Socket_ReceiveMessage), null);
		}

		private void DoReceiveHttp()
		{
			int bufferLimit = this.GetBufferSizeLimit(BufferSize - 3);
			if (bufferLimit == 0)
			{
				return;
			}
			if (!this.Socket.Connected)
			{
				this.peerConnection.NotifyError(null);
				return;
			}

			// Data goes after the 3 carried-over bytes, so at most BufferSize - 3 bytes are read.
			this.Socket.BeginReceive(this.buffer, 3, Math.Min(bufferLimit, BufferSize - 3), SocketFlags.None, new AsyncCallback(this.Socket_ReceiveHttpRequest), null);
		}

		private void Socket_ReceiveHeader(IAsyncResult result)
		{
			// The callback runs at the connection's priority, and normal priority is restored at
			// the end.
			Thread.CurrentThread.Priority = PeerConnection.Priority;
			try
			{
				if (this.Socket.Connected)
				{
					int n = this.Socket.EndReceive(result);
					// A zero-byte result means the peer closed the connection.
					if (n == 0)
					{
						this.peerConnection.NotifyConnectionClosed();
						return;
					}
					this.receivedHeader += n;

					BandwidthHistory history = PeerConnection.DownloadHistory;
					if (history != null)
					{
						history.AddData(n);
					}

					if (this.receivedHeader < P2PMessage.HeaderSize)
					{
						this.DoReceiveHeader();
					}
					else
					{
						// The id is the first two header bytes, read as an unsigned 16-bit value.
						this.id = (MessageIdentifier) BitConverter.ToUInt16(this.buffer, 0);
						if (this.id == MessageIdentifier.HttpGet || this.id == MessageIdentifier.HttpHead || this.id == MessageIdentifier.HttpPost)
						{
							this.peerConnection.SetClientMode(P2PClientMode.Http);

							// The header bytes belong to the HTTP request line, so they start the
							// stream. Their last 3 are copied to the front of buffer so that a
							// terminator split across receives is still found.
							this.stream.Write(this.buffer, 0, P2PMessage.HeaderSize);
							this.stream.Seek(-3, SeekOrigin.Current);
							this.stream.Read(this.buffer, 0, 3);

							this.DoReceiveHttp();
						}
						else
						{
							if (!P2PMessage.Exists(this.id))
							{
								// An unknown id throws, and HandleError then sees the exception.
								throw new InvalidOperationException(Messages.Message[Errors.UnknownMessage]);
							}

							// The body length follows the id in the header.
							this.length = BitConverter.ToInt32(this.buffer, P2PMessage.IdSize);

							if (this.length == 0)
							{
								// An empty body is completed directly with a null result instead
								// of a socket receive.
								this.Socket_ReceiveMessage(null);
							}
							else
							{
								this.DoReceiveMessage();
							}
						}
					}
				}
				else
				{
					this.peerConnection.NotifyError(null);
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception exception)
			{
				if (!this.peerConnection.HandleError(exception))
				{
					throw;
				}
			}
			catch
			{
				this.peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
			}
			Thread.CurrentThread.Priority = ThreadPriority.Normal;
		}

		private void Socket_ReceiveMessage(IAsyncResult result)
		{
			Thread.CurrentThread.Priority = PeerConnection.Priority;
			try
			{
				if (this.Socket.Connected)
				{
					// A null result stands for the zero-length body, so nothing is read and the
					// closed-connection check is skipped.
					int n = result == null ? 0 : this.Socket.EndReceive(result);
					if (n == 0 && result != null)
					{
						this.peerConnection.NotifyConnectionClosed();
						return;
					}
					this.stream.Write(this.buffer, 0, n);

					BandwidthHistory history = PeerConnection.DownloadHistory;
					if (history != null)
					{
						history.AddData(n);
					}

					this.length -= n;
					if (this.length > 0)
					{
						this.DoReceiveMessage();
					}
					else
					{
						// Rewinds so the message reads from its first byte, then empties the
						// stream for the next body.
						this.stream.Position = 0;
						P2PMessage message = P2PMessage.FromId(this.id);
						message.Deserialize(new MessageReader(this.stream), this.peerConnection.Version);
						this.stream.SetLength(0);

						P2PMessageEventArgs e = new P2PMessageEventArgs(message);
						// The return value tells whether the connection kept the message; if it
						// did, reading is not resumed here.
						bool saveMessage = this.peerConnection.NotifyMessageReceived(e);
						if (e.AutoDispose && message is IDisposable)
						{
							((IDisposable) message).Dispose();
						}

						// Reading restarts only while connected, when the message was not kept and
						// the handler left AutoReceiveMessages set.
						if (this.peerConnection.ConnectionState == P2PConnectionState.Connected && !saveMessage)
						{
							if (e.AutoReceiveMessages)
							{
								this.ReceiveMessages();
							}
						}
					}
				}
				else
				{
					this.peerConnection.NotifyError(null);
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception exception)
			{
				if (!this.peerConnection.HandleError(exception))
				{
					throw;
				}
			}
			catch
			{
				this.peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
			}
			Thread.CurrentThread.Priority = ThreadPriority.Normal;
		}

		private void Socket_ReceiveHttpRequest(IAsyncResult result)
		{
			Thread.CurrentThread.Priority = PeerConnection.Priority;
			try
			{
				if (this.Socket.Connected)
				{
					int n = this.Socket.EndReceive(result);
					if (n == 0)
					{
						this.peerConnection.NotifyConnectionClosed();
						return;
					}
					// New bytes start at offset 3, after the carried-over tail.
					this.stream.Write(this.buffer, 3, n);

					bool reached = false;
					// The request counts as complete when four bytes starting at a carriage return
					// equal the fixed constant. Starting at offset 0 covers the 3 carried-over
					// bytes, so a sequence split across two receives is still matched. Example:
					// with n = 10 the windows end at buffer index 12 at most, which is the last
					// new byte.
					for (int i = 0; i < n; i ++)
					{
						if (this.buffer[i] == '\r' && BitConverter.ToInt32(this.buffer, i) == 168626701)
						{
							reached = true;
							break;
						}
					}

					// Copies the last 3 stream bytes to the front of buffer for the next receive;
					// the read leaves the position at the end again.
					this.stream.Seek(-3, SeekOrigin.Current);
					this.stream.Read(this.buffer, 0, 3);

					BandwidthHistory history = PeerConnection.DownloadHistory;
					if (history != null)
					{
						history.AddData(n);
					}

					if (!reached)
					{
						this.DoReceiveHttp();
					}
					else
					{
						// Rewinds so ParseHttpRequest reads the whole request from its first byte.
						this.stream.Position = 0;
						this.ParseHttpRequest();
					}
				}
				else
				{
					this.peerConnection.NotifyError(null);
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception exception)
			{
				if (!this.peerConnection.HandleError(exception))
				{
					throw;
				}
			}
			catch
			{
				this.peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
			}
			Thread.CurrentThread.Priority = ThreadPriority.Normal;
		}

		private void DelayReceive()
		{
			lock (this.timerLock)
			{
				// No retry is scheduled once the connection has left the Connected state.
				if (this.peerConnection.ConnectionState != P2PConnectionState.Connected)
				{
					return;
				}
				if (this.timer == null)
				{
					// This is a one-shot 50 ms timer. Later delays re-arm the same timer with
					// Change instead of creating another.
					this.timer = new Timer(new TimerCallback(this.timer_Elapsed), null, 50, Timeout.Infinite);
				}
				else
				{
					this.timer.Change(50, Timeout.Infinite);
				}
			}
		}

		private void timer_Elapsed(object state)
		{
			if (this.peerConnection.ConnectionState != P2PConnectionState.Connected)
			{
				return;
			}

			Thread.CurrentThread.Priority = PeerConnection.Priority;
			try
			{
				// Resumes the interrupted stage. An incomplete header comes first; otherwise the
				// client mode chooses the HTTP or binary body stage.
				if (this.receivedHeader < P2PMessage.HeaderSize)
				{
					this.DoReceiveHeader();
				}
				else if (this.peerConnection.ClientMode == P2PClientMode.Http)
				{
					this.DoReceiveHttp();
				}
				else
				{
					this.DoReceiveMessage();
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception exception)
			{
				if (!this.peerConnection.HandleError(exception))
				{
					throw;
				}
			}
			catch
			{
				// Non-Exception throws are reported only while the connection is not already
				// Disconnected.
				if (this.peerConnection.ConnectionState != P2PConnectionState.Disconnected)
				{
					this.peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
				}
			}
			Thread.CurrentThread.Priority = ThreadPriority.Normal;
		}

		private void ParseHttpRequest()
		{
			NameValueCollection headers = new NameValueCollection();
			string absolutePath, method;
			int major, minor;
			using (StreamReader reader = new StreamReader(this.stream))
			{
				string line = reader.ReadLine();
				// The request line must be METHOD path HTTP/major.minor. If it does not match, the
				// groups are empty and Convert.ToInt32 throws a FormatException, which reaches
				// HandleError through the calling callback.
				Match m = Regex.Match(line, @"^(?<method>[A-Z]+) (?<abspath>[^ ]+) HTTP/(?<major>[0-9]+)\.(?<minor>[0-9]+)$");
				absolutePath = m.Groups["abspath"].Value;
				method = m.Groups["method"].Value;
				major = Convert.ToInt32(m.Groups["major"].Value);
				minor = Convert.ToInt32(m.Groups["minor"].Value);

				line = reader.ReadLine();
				// Header lines are read until a blank line or the end of the stream.
				while (line != null && line.Length != 0)
				{
					// Splits at the first colon only, so values such as host:port keep their
					// colon.
					string[] bits = line.Split(new char[] { ':' }, 2);
					if (headers[bits[0]] == null)
					{
						headers.Add(bits[0], bits[1].TrimStart());
					}
					else
					{
						// Repeated headers are joined with commas: Accept: a followed by Accept: b
						// gives a,b.
						headers[bits[0]] += ',' + bits[1].TrimStart();
					}
					line = reader.ReadLine();
				}
			}

			Uri url;
			// NameValueCollection compares keys case-insensitively by default, so this finds a
			// Host header in any casing.
			if (headers["host"] != null)
			{
				url = new Uri(new Uri("http://" + headers["host"]), absolutePath, false);
			}
			else	// fallback
			{
				url = new Uri(new Uri("http://localhost"), absolutePath, false);
			}
			this.peerConnection.NotifyHttpRequestReceived(new HttpRequestEventArgs(method, new Version(major, minor), url, headers));
		}

		private int GetBufferSizeLimit(int requestedSize)
		{
			BandwidthHistory history = PeerConnection.DownloadHistory;
			int bufferLimit;
			if (history != null)
			{
				// Example: with 100 bytes of bandwidth available and 512 requested, the receive is
				// capped at 100.
				bufferLimit = Math.Min(history.GetAvailableBandwidth(), requestedSize);
			}
			else
			{
				bufferLimit = requestedSize;
			}

			if (bufferLimit == 0)
			{
				// With no bandwidth left a retry is scheduled, and callers return when they see
				// the zero result.
				this.DelayReceive();
			}

			return bufferLimit;
		}
	}
}
