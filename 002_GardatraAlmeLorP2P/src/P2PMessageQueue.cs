/*
 * A FIFO of messages whose operations lock the inner Queue's SyncRoot, paired with a
 * ManualResetEvent. Enqueue resets the event, and Dequeue sets it when it removes the last item.
 * This lets WaitEmpty block until the queue drains or the timeout passes.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;
	using System.Collections;
	using System.Threading;

	internal class P2PMessageQueue : ICollection
	{
		private Queue		queue;
		/// <summary>
		/// Starts signalled because a new queue is empty.
		/// </summary>
		private ManualResetEvent emptyEvent = new ManualResetEvent(true);

		public P2PMessageQueue(int capacity)
		{
			this.queue = new Queue(capacity);
		}

		public void Enqueue(P2PMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			lock (this.SyncRoot)
			{
				this.emptyEvent.Reset();
				this.queue.Enqueue(message);
			}
		}

		public P2PMessage Dequeue()
		{
			P2PMessage message;

			lock (this.SyncRoot)
			{
				// Queue throws InvalidOperationException here when nothing is queued.
				message = (P2PMessage) this.queue.Dequeue();
				if (this.queue.Count == 0)
				{
					this.emptyEvent.Set();
				}
			}

			return message;
		}

		public P2PMessage Peek()
		{
			P2PMessage message;

			lock (this.SyncRoot)
			{
				message = (P2PMessage) this.queue.Peek();
			}

			return message;
		}

		public void Clear()
		{
			this.queue.Clear();
		}

		public bool WaitEmpty(TimeSpan timeout)
		{
			// Returns at once when the queue is already empty; otherwise it waits on the event and
			// returns false if the timeout expires first.
			if (this.Count == 0)
			{
				return true;
			}

			return this.emptyEvent.WaitOne(timeout, false);
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return true;
			}
		}

		public int Count
		{
			get
			{
				int count;

				lock (this.SyncRoot)
				{
					count = this.queue.Count;
				}

				return count;
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
			lock (this.SyncRoot)
			{
				this.queue.CopyTo(array, index);
			}
		}

		public object SyncRoot
		{
			get
			{
				return this.queue.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.queue.GetEnumerator();
		}
	}
}
