using System;
using Gardatra;

namespace Gardatra.Threading
{
	/// <summary>Locks a <see cref="DelegateQueue" /> temporally.</summary>
	public class DelegateQueueLock : IDisposable
	{
		/// <summary>
		/// Meant for a using block: the constructor locks and Dispose unlocks, which may flush the
		/// queue.
		/// </summary>
		private DelegateQueue queue;
		private Delegate currentMethod;

		/// <summary>Initializes a new instance of the <see cref="DelegateQueueLock"/> class.</summary>
		/// <param name="queue">The queue.</param>
		public DelegateQueueLock(DelegateQueue queue) : this(queue, null)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="DelegateQueueLock" /> class.</summary>
		/// <param name="queue">The queue.</param>
		/// <param name="currentMethod">The current method.</param>
		public DelegateQueueLock(DelegateQueue queue, Delegate currentMethod)
		{
			this.queue = queue;
			this.currentMethod = currentMethod;
			queue.Lock(currentMethod);
		}

		/// <summary>Resets the lock.</summary>
		public void Dispose()
		{
			// Dispose must run only once; a second call would unbalance the lock count.
			queue.Unlock(currentMethod);
		}
	}
}
