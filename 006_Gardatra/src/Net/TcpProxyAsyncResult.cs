namespace Gardatra.Net
{
	using System;
	using System.Threading;

	/// <summary>
	/// IAsyncResult for use when implement a new <see cref="TcpProxyHandler"/>.
	/// </summary>
	internal class TcpProxyAsyncResult : IAsyncResult
	{


		#region Structure...

		/// <summary>
		/// The state.
		/// </summary>
		private object state;

		/// <summary>
		/// Is completed operation.
		/// </summary>
		private bool completed = false;

		/// <summary>
		/// A wait event.
		/// </summary>
		private ManualResetEvent waitHandle = new ManualResetEvent(false);

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpProxyAsyncResult"/> class.
		/// </summary>
		/// <param name="state">
		/// The state.
		/// </param>
		public TcpProxyAsyncResult(object state)
		{
			this.state = state;
		}

		/// <summary>
		/// Reset the wait handle if this result is completed.
		/// </summary>
		public void Reset()
		{
			// Setting the event releases any thread blocked on AsyncWaitHandle. Nothing in this
			// class clears it again, so once signalled every later wait returns at once.
			this.completed = true;
			this.waitHandle.Set();
		}
	
		#endregion
		
		
		#region Imports...

		/// <summary>
		/// Gets a value indicating whether is completed an operation.
		/// </summary>
		public bool IsCompleted
		{
			get { return this.completed; }
		}

		/// <summary>
		/// Gets a value used in the begin methods.
		/// </summary>
		public bool CompletedSynchronously
		{
			// Always false, so callers expect completion through the callback or the wait handle.
			get { return false; }
		}

		/// <summary>
		/// Gets the state.
		/// </summary>
		public object AsyncState
		{
			get { return this.state; }
		}

		/// <summary>
		/// Gets a event used in the begin methods.
		/// </summary>
		public WaitHandle AsyncWaitHandle
		{
			get { return this.waitHandle; }
		}

		#endregion
	}
}
