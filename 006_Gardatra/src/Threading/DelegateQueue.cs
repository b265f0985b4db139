using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using Gardatra;

namespace Gardatra.Threading
{
	/// <summary>Runs delegates synchronized.</summary>
	public class DelegateQueue
	{
		/// <summary>
		/// Queued delegates are started asynchronously through this context, usually the interface
		/// thread.
		/// </summary>
		private ISynchronizeInvoke runContext;
		private Queue queue = new Queue();
		/// <summary>
		/// Lock count; the queue only flushes while it is zero. Nested locks are allowed.
		/// </summary>
		private int lockCount = 0;
		/// <summary>
		/// Delegates currently running under a lock; Enqueue with avoidDuplicates skips these too.
		/// </summary>
		private ArrayList currentMethods = new ArrayList();

		/// <summary>Initializes a new instance of the <see cref="DelegateQueue" /> class.</summary>
		/// <param name="runContext">The run context.</param>
		public DelegateQueue(ISynchronizeInvoke runContext)
		{
			this.runContext = runContext;
		}

		/// <summary>Whether the delegate queue is locked.</summary>
		public bool IsLocked
		{
			get
			{
				return lockCount > 0;
			}
		}

		/// <summary>
		/// Gets the size of the flush queue.
		/// </summary>
		/// <value>The size of the flush queue.</value>
		public int Size
		{
			get
			{
				return queue.Count;
			}
		}

		/// <summary>Locks the delegate queue.</summary>
		/// <param name="currentMethod">The current method (if executed by the flush).</param>
		public void Lock(Delegate currentMethod)
		{
			if (currentMethod != null && !currentMethods.Contains(currentMethod))
			{
				currentMethods.Add(currentMethod);
			}
			// Interlocked guards the counter only; the queue and the list itself are not
			// synchronized.
			Interlocked.Increment(ref lockCount);
		}

		/// <summary>Unlocks the delegate queue.</summary>
		/// <param name="currentMethod">The current method (if executed by the flush).</param>
		public void Unlock(Delegate currentMethod)
		{
			if (currentMethod != null && currentMethods.Contains(currentMethod))
			{
				currentMethods.Remove(currentMethod);
			}
			// The last unlock flushes anything queued while the queue was locked.
			if (Interlocked.Decrement(ref lockCount) == 0)
			{
				Flush();
			}
		}

		/// <summary>Enqueues the specified delegate.</summary>
		/// <param name="runDelegate">The delegate.</param>
		/// <param name="avoidDuplicates">Whether to avoid duplicates.</param>
		/// <param name="arguments">The arguments.</param>
		public void Enqueue(Delegate runDelegate, bool avoidDuplicates, params object[] arguments)
		{
			DelegateStorage storage = new DelegateStorage(runDelegate, arguments);
			bool addToQueue = true;
			if (avoidDuplicates)
			{
				// A delegate is a duplicate if it is now running or already queued; arguments are
				// not compared.
				foreach (Delegate currentMethod in currentMethods)
				{
					if (storage.Delegate.Equals(currentMethod))
					{
						addToQueue = false;
						break;
					}
				}
				if (addToQueue == true)
				{
					foreach (DelegateStorage queuedStorage in queue)
					{
						if (storage.Delegate.Equals(queuedStorage.Delegate))
						{
							addToQueue = false;
							break;
						}
					}
				}
			}
			if (addToQueue)
			{
				queue.Enqueue(storage);
			}
		}

		/// <summary>Flushes the queued delegates.</summary>
		public void Flush()
		{
			// Stops as soon as a delegate locks the queue again; the rest stays queued until the
			// next unlock.
			while (this.Size != 0 && this.lockCount == 0)
			{
				DelegateStorage storage = (DelegateStorage) queue.Dequeue();
				// BeginInvoke does not wait, so delegates run later, in queue order, on the
				// context's thread.
				runContext.BeginInvoke(storage.Delegate, storage.Arguments);
			}
		}

		/// <summary>Stores a delegate and its arguments.</summary>
		private class DelegateStorage
		{
			/// <summary>Delegate</summary>
			public Delegate Delegate;
			/// <summary>Arguments.</summary>
			public object[] Arguments;

			/// <summary>Initializes a new instance of the <see cref="DelegateStorage"/> class.</summary>
			/// <param name="delegate">Delegate.</param>
			/// <param name="arguments">Arguments.</param>
			public DelegateStorage(Delegate @delegate, object[] arguments)
			{
				this.Delegate = @delegate;
				this.Arguments = arguments;
			}
		}
	}
}
