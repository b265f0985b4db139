using System;
using System.Reflection;
using System.Threading;
using Gardatra;
namespace AlmeLor.PhotoSharing.Data
{
	#region BaseAsyncResult
	/// <summary>
	/// A basic implementation of an async result.
	/// used for controllers implementing the async pattern
	/// </summary>
	internal class BaseAsyncResult: IAsyncResult
	{
		#region Fields
			// method that needs to be invoked
		private AsyncCallback			asyncMethod;
		private AsyncCallback			callback;
		/// <summary>
		/// Starts unsignalled and is set only in Complete, so EndInvoke blocks until both the
		/// background and the sync steps have finished.
		/// </summary>
		private ManualResetEvent		waitHandle = new ManualResetEvent(false);
		private object					state;
		private Exception				exception;
		private bool					completed = false;

		// method that will be invoked in the main thread
		private AsyncCallback			syncMethodCallback;

		#endregion

		#region Construction & destruction

		/// <summary>
		/// asyncMethod runs in the background, syncMethodCallback runs on the interface thread
		/// afterwards, and callback is the caller's completion callback, which may be null.
		/// </summary>
		public BaseAsyncResult(AsyncCallback asyncMethod, AsyncCallback syncMethodCallback, AsyncCallback callback, object state)
		{
			this.asyncMethod = asyncMethod;
			this.syncMethodCallback = syncMethodCallback;
			this.callback = callback;
			this.state = state;
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Marks the result done and releases EndInvoke waiters before the caller's callback runs,
		/// so a callback that calls EndInvoke does not block.
		/// </summary>
		private void Complete()
		{
			completed = true;
			waitHandle.Set();

			// invoke the callback
			if (callback!=null)
				callback(this);
		}
		#endregion

		#region Public properties

		public AsyncCallback AsyncMethod
		{
			get
			{
				return asyncMethod;
			}
		}

		public AsyncCallback SyncMethodCallback
		{
			get
			{
				return syncMethodCallback;
			}
		}
	
		public AsyncCallback Callback
		{
			get
			{
				return callback;
			}
		}

		#endregion

		#region IAsyncResult implementation

		public bool IsCompleted
		{
			get
			{
				return completed;
			}
		}

		public WaitHandle AsyncWaitHandle
		{
			get
			{
				return waitHandle;
			}
		}

		public object AsyncState
		{
			get  
			{
				return state;
			}
		}
		public bool CompletedSynchronously
		{
			get
			{
				return false;
			}
		}

		public Exception Exception
		{
			get
			{
				return exception;
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Runs AsyncMethod on a thread-pool thread; InvokeCallback then runs SyncMethodCallback
		/// and completes this result.
		/// </summary>
		public IAsyncResult BeginInvoke()
		{
			// invoke the asyncmethod on the async pattern
			AsyncMethod.BeginInvoke(this, new AsyncCallback(InvokeCallback), null);

			// return the result
			return (IAsyncResult)this;
		}

		/// <summary>
		/// Calls the EndInvoke method of the method. 
		/// This will block until the method finished and will rethrow 
		/// all exceptions. The exception will be wrapped inside a 
		/// targetinvocation exception which wont lose the original stack trace.
		/// </summary>
		public void EndInvoke()
		{
			// wait until complete
			AsyncWaitHandle.WaitOne();

			// if an exception then rethrow
			if (Exception!=null)
				throw new TargetInvocationException(Exception);
		}

		/// <summary>
		/// Runs once the background method ends. The first failure is stored, the sync step is
		/// skipped after a background failure, and completion always happens so EndInvoke never
		/// waits forever.
		/// </summary>
		private void InvokeCallback(IAsyncResult ar)
		{
			// invoke the real callback
			try
			{
				AsyncMethod.EndInvoke(ar);
			}
			catch(Exception error)
			{
				exception = error;
			}
			catch
			{
				// Catches non-CLS exceptions that the typed catch above does not receive.
				exception = ExceptionUtility.GetUnmanagedException();
			}

			// if no exception call the sync method callback
			if (Exception==null)
			{
				// SyncMethodCallback runs on the interface thread when a context requires
				// marshalling; otherwise it runs on this pool thread.
				try
				{
					// in case there is a context then invoke in the gui thread
					// otherwise invoke here
					if (Context.Current!=null && Context.Current.InvokeRequired)
						Context.Current.Invoke(SyncMethodCallback, new object[]{this});
					else
						SyncMethodCallback(this);
				}
				catch(Exception error)
				{
					exception = error;
				}
				catch
				{
					exception = ExceptionUtility.GetUnmanagedException();
				}
			}

			// complete
			// notify the original context that this is complete
			// in case it was called asyncronously
			if (Context.Current!=null && Context.Current.InvokeRequired)
				Context.Current.BeginInvoke(new ThreadStart(Complete), new object[0]);
			else
				Complete();
		}

		#endregion
	}
	#endregion
}
