using System;
using System.Threading;
using Gardatra;

namespace Gardatra.Threading
{
	/// <summary>
	/// Encapsulates an event which is raised after a specific amount of
	/// time has passed.
	/// </summary>
	/// <example><para>Example usage:</para><code>
	/// TimeoutEvent timeoutEvent = new TimeoutEvent(TimeSpan.FromSeconds(2),
	///		this.Timeout);
	/// timeoutEvent.Start();
	///
	/// Thread.Sleep(TimeSpan.FromSeconds(5));
	///
	/// timeoutEvent.Stop();
	/// </code>
	/// </example>
	/// <remarks>See the example for some hints how to use the class.</remarks>
	public class TimeoutEvent
	{
		/// <summary>
		/// Null while not running; Stop and the callback set it back to null.
		/// </summary>
		private Timer timer;
		private TimeSpan period;
		private EventHandler timeoutCallback;

		/// <summary>Creates a new timeout event.</summary>
		/// <param name="period">Period that has to expire before the event is fired.</param>
		/// <param name="timeoutCallback">Callback to be called when the event is fired.</param>
		public TimeoutEvent(TimeSpan period, EventHandler timeoutCallback)
		{
			this.period = period;
			this.timeoutCallback = timeoutCallback;
		}

		/// <summary>Starts the timeout event.</summary>
		/// <remarks>If the timeout event was running before, it's stopped first.</remarks>
		public void Start()
		{
			// Start on a running event restarts the full period rather than adding a second timer.
			lock(this)
			{
				// Stop always the timeout event
				Stop();

				// Now create a new timer
				this.timer = new Timer(
					new TimerCallback(TimeoutCallback),
					null,
					period,
					TimeSpan.FromMilliseconds(-1));
			}
		}

		/// <summary>Stops the timeout event.</summary>
		/// <returns>Returns true if the timeout event was running.</returns>
		public bool Stop()
		{
			lock(this)
			{
				if (timer == null)
				{
					return false;
				}

				timer.Dispose();
				timer = null;
				return true;
			}
		}

		/// <summary>Resets the timeout event.</summary>
		/// <returns>Returns true if the timeout event was running.</returns>
		public bool Reset()
		{
			lock(this)
			{
				if (timer == null)
				{
					return false;
				}

				// Restarts the full period only while running; a stopped event stays stopped.
				timer.Change(period, TimeSpan.FromMilliseconds(-1));

				return true;
			}
		}

		private void TimeoutCallback(object state)
		{
			bool timeout;

			lock(this)
			{
				// Stop returns false when Stop or Reset already ended this run, so a late tick
				// does not fire the callback.
				timeout = Stop();
			}

			if (timeout)
			{
				// The callback runs outside the lock on a thread pool thread, so it may call Start
				// again.
				timeoutCallback(this, EventArgs.Empty);
			}
		}
	}
}
