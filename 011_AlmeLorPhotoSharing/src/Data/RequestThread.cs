/*
 * Runs a single named background thread that takes queued RequestInfo items one by one and calls
 * Request on each, ignoring any exception. Push adds work, and the queue's ManualResetEvent wakes
 * the thread when the queue goes from empty to non-empty. Stop disposes the queue and clears the
 * field, which sets the event so a waiting Pop returns. The loop then ends and later pushes are
 * dropped.
 */
using System.Collections;
using System.Threading;

using Gardatra.AlmeLor.P2P;

namespace AlmeLor.PhotoSharing.Data
{
	internal abstract class RequestInfo
	{
		public abstract void Request();
	}

	internal class RequestThread
	{
		public void Start()
		{
			this.pendingRequestQueue = new RequestQueue();

			this.requestThread = new Thread(new ThreadStart(this.Run));
			this.requestThread.Name = "SendRequests";
			this.requestThread.Start();
		}

		public void Stop()
		{
			if (pendingRequestQueue != null)
			{
				pendingRequestQueue.Dispose();

				this.requestThread = null;
				this.pendingRequestQueue = null;
			}
		}

		public void Push(RequestInfo info)
		{
			// Copying the field first means a concurrent Stop cannot null it between the check and
			// the call.
			RequestQueue savedRequestQueue = this.pendingRequestQueue;

			if(savedRequestQueue != null)
			{
				savedRequestQueue.Push(info);
			}
		}

		private void Run()
		{
			// Runs at PeerConnection.Priority and restores Normal priority when the loop ends.
			Thread.CurrentThread.Priority = PeerConnection.Priority;

			while (true)
			{
				// Re-read on each pass, so the loop ends once Stop has cleared the field.
				RequestQueue savedRequestQueue = this.pendingRequestQueue;
				if (savedRequestQueue == null)
				{
					break;
				}

				// Wait until we got something to do.
				RequestInfo info = savedRequestQueue.Pop();
				if (info == null)
				{
					break;
				}

				try
				{
					info.Request();
				}
				catch
				{
				}
			}

			Thread.CurrentThread.Priority = ThreadPriority.Normal;
		}

		private class RequestQueue
		{
			public void Push(RequestInfo info)
			{
				lock (this.queue.SyncRoot)
				{
					// The event is set only on the empty-to-non-empty change; Pop resets it when
					// it takes the last item.
					bool wasEmpty = (this.queue.Count == 0);
					this.queue.Enqueue(info);
					if (wasEmpty)
					{
						this.notEmptyEvent.Set();
					}
				}
			}

			public RequestInfo Pop()
			{
				RequestInfo info = null;

				// A queue that Stop has disposed meanwhile has nothing more to give.
				ManualResetEvent notEmptyEvent = this.notEmptyEvent;
				if (notEmptyEvent == null)
				{
					return null;
				}

				// Wait for a packet.
				notEmptyEvent.WaitOne();

				lock (this.queue.SyncRoot)
				{
					// After Dispose sets the event, the queue may be empty; info then stays null,
					// which tells Run to stop.
					if (this.queue.Count != 0)
					{
						info = (RequestInfo) this.queue.Dequeue();
						if (this.queue.Count == 0)
						{
							this.notEmptyEvent.Reset();
						}
					}
				}

				return info;
			}

			/// <summary>
			/// Setting the event before closing it releases a thread blocked in Pop.
			/// </summary>
			public void Dispose()
			{
				if (this.notEmptyEvent != null)
				{
					notEmptyEvent.Set();
					notEmptyEvent.Close();
					this.notEmptyEvent = null;
				}
			}

			private Queue queue = new Queue();
			private ManualResetEvent notEmptyEvent = new ManualResetEvent(false);
		}

		private Thread requestThread;
		private RequestQueue pendingRequestQueue;
	}
}
