using System;
using System.Threading;
using System.IO;
using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
    /// <summary>
    /// Threaded message sender for a P2P connection.
    /// </summary>
    internal class P2PMessageSender
    {
        /// <summary>
        /// Associated <see cref="PeerConnection"/>.
        /// </summary>
        private PeerConnection peerConnection;

        /// <summary>
        /// Message currently being sent.
        /// </summary>
        private P2PMessage currentMessage;

        /// <summary>
        /// Buffer for the chunks being sent.
        /// </summary>
        private byte[] buffer = new byte[BufferSize];

        /// <summary>
        /// Stream for <see cref="currentMessage"/>.
        /// </summary>
        private MemoryStream messageStream;

        /// <summary>
        /// Lock for the timer and other internal resources in the class.
        /// </summary>
        private object sendLock = new object();

        /// <summary>
        /// Timer used to retry sending when no upload bandwidth is available.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Size of the byte buffer for sending data.
        /// </summary>
        public const int BufferSize = 512;

        /// <summary>
        /// Initializes a new instance of the <see cref="P2PMessageSender"/> class.
        /// </summary>
        /// <param name="peerConnection">The <see cref="PeerConnection"/> to use to send messages.</param>
        public P2PMessageSender(PeerConnection peerConnection)
        {
            // The sender never creates its own socket or queue; it reads both through the
            // connection, so it follows whatever socket the connection holds at the time of each
            // send.
            this.peerConnection = peerConnection;
            this.messageStream = new MemoryStream();
        }

        /// <summary>
        /// Start sending messages to the remote client.
        /// </summary>
        public void SendMessages()
        {
            bool doSend = false;
            lock (sendLock)
            {
                // A new message is only picked up when none is in flight, so two callers racing
                // here start at most one send chain per connection.
                if (peerConnection.ConnectionState == P2PConnectionState.Connected && Messages.Count > 0 && currentMessage == null)
                {
                    // The message is peeked, not dequeued, and stays at the head of the queue
                    // until its last byte has been handed to the socket or it is skipped.
                    currentMessage = Messages.Peek();
                    doSend = true;
                }
                else if (peerConnection.ConnectionState == P2PConnectionState.Error ||
                    peerConnection.ConnectionState == P2PConnectionState.Disconnected)
                {
                    // On a dead connection pending messages are dropped instead of waiting for a
                    // reconnect that this sender never triggers.
                    Messages.Clear();
                }
            }
            if (doSend)
            {
                // Serialization runs outside the lock so a slow message does not block callers
                // that only enqueue.
                this.PrepareStream();
            }
        }

        /// <summary>
        /// Stops sending and releases the timer.
        /// </summary>
        public void Shutdown()
        {
            lock (sendLock)
            {
                currentMessage = null;
                if (this.timer != null)
                {
                    this.timer.Dispose();
                    this.timer = null;
                }
            }
        }

        /// <summary>
        /// Gets the socket.
        /// </summary>
        /// <value>The socket.</value>
        private Socket Socket
        {
            get { return peerConnection.Socket; }
        }
        /// <summary>
        /// Gets the message queue.
        /// </summary>
        /// <value>The message queue.</value>
        private P2PMessageQueue Messages
        {
            get { return peerConnection.Messages; }
        }
        /// <summary>
        /// Prepares a Stream with the serialized message.
        /// </summary>
        private void PrepareStream()
        {
            P2PMessage message = currentMessage;
            if (message == null)
                return;

            // The stream is reused for every message, so the previous message's bytes must be
            // cleared before the next one is written.
            messageStream.SetLength(0);

            bool skipMessage = false;
            try
            {
                int size = message.GetMessageSize(peerConnection.Version);
                if (size >= 0)
                {
                    // size the buffer for the serialized message
                    messageStream.Capacity = size + P2PMessage.HeaderSize;
                }

                // Messages that hold resources are disposed right after serialization, since only
                // the serialized bytes are sent from here on.
                using (message as IDisposable)
                {
                    P2PMessage.SerializeMessage(message, new MessageWriter(messageStream), peerConnection.Version);
                }
            }
            catch (CancelMessageException)
            {
                // A message may cancel itself during serialization; it is then dropped and the
                // next queued message is tried.
                skipMessage = true;
            }

            if (!skipMessage)
            {
                messageStream.Seek(0, SeekOrigin.Begin);
                DoSend();
            }
            else
            {
                messageStream.SetLength(0);
                lock (sendLock)
                {
                    // Dequeue and clearing currentMessage happen together under the lock so
                    // SendMessages never sees a cleared slot with the stale message still at the
                    // head.
                    Messages.Dequeue();
                    currentMessage = null;
                }
                SendMessages();
            }
        }

        /// <summary>
        /// Sends the next chunk of the current message within the available upload bandwidth.
        /// </summary>
        private void DoSend()
        {
            int count;
            BandwidthHistory history = PeerConnection.UploadHistory;
            if (history == null)
            {
                // Without an upload history there is no limit and each chunk is a full buffer.
                count = BufferSize;
            }
            else
            {
                // Chunks are capped both by the bandwidth left in the current window and by the
                // buffer size; with 300 bytes available a 300-byte chunk is sent.
                count = Math.Min(history.GetAvailableBandwidth(), BufferSize);
            }

            if (count != 0)
            {
                // Reading zero bytes means the whole message has been sent.
                int bytesRead = messageStream.Read(this.buffer, 0, count);
                if (bytesRead > 0)
                {
                    try
                    {
                        if (this.Socket.Connected)
                        {
                            this.Socket.BeginSend(buffer, 0, bytesRead, SocketFlags.None,
                                    new AsyncCallback(this.doSend_Write), null);
                        }
                        else
                        {
                            peerConnection.NotifyError(null);
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    catch (Exception ex)
                    {
                        if (!peerConnection.HandleError(ex))
                            throw;
                    }
                    catch
                    {
                        peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
                    }
                }
                else
                {
                    lock (sendLock)
                    {
                        currentMessage = null;
                        // Only now is the message removed, which lets WaitEmpty on the queue
                        // report completion after the data has left.
                        Messages.Dequeue();
                    }
                    this.SendMessages();
                }
            }
            else
            {
                // No bandwidth left; retry later instead of spinning.
                this.DelayDoSend();
            }
        }
        /// <summary>
        /// Wait for more bandwidth before calling <see cref="DoSend"/> again.
        /// </summary>
        private void DelayDoSend()
        {
            lock (sendLock)
            {
                // Retries stop once the connection leaves the connected state, so a closed
                // connection does not keep rescheduling the timer.
                if (this.peerConnection.ConnectionState != P2PConnectionState.Connected)
                    return;

                if (this.timer == null)
                {
                    // One-shot timer with a 50 ms delay; it is reused and rearmed rather than
                    // recreated on each wait.
                    this.timer = new Timer(new TimerCallback(this.DelayDoSend_Callback),
                        null, 50, Timeout.Infinite);
                }
                else
                {
                    this.timer.Change(50, Timeout.Infinite);
                }
            }
        }
        private void DelayDoSend_Callback(object target)
        {
            // Runs on a timer thread, so the send may continue on a different thread than the one
            // that started it.
            this.DoSend();
        }

        /// <summary>
        /// Callback transfering a peace of messages  to the remote client.
        /// </summary>
        /// <param name="result"><see cref="IAsyncResult"/> for the transmission. Use <see cref="Socket.EndSend"/> to terminate the transfer.</param>
        private void doSend_Write(IAsyncResult result)
        {
            BandwidthHistory history = PeerConnection.UploadHistory;
            // The callback thread takes the configured P2P priority while it sends and is reset to
            // normal at the end.
            Thread.CurrentThread.Priority = PeerConnection.Priority;

            bool doContinue = false;
            try
            {
                if (this.Socket.Connected)
                {
                    int bytesSent = this.Socket.EndSend(result);
                    if (history != null)
                        history.AddData(bytesSent);
                    doContinue = true;
                }
                else
                {
                    peerConnection.NotifyError(null);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                if (!this.peerConnection.HandleError(ex))
                    throw;
            }
            catch
            {
                this.peerConnection.NotifyError(ExceptionUtility.GetUnmanagedException());
            }

            if (doContinue)
                this.DoSend();

            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        }
    }
}
