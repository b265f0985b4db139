/*
 * Immutable record of one session state change: the previous and new state, why it changed and any
 * server disconnect reason. Only code in this assembly can build one.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class SessionStateEventArgs : System.EventArgs
	{
		private SessionState previousState;
		private SessionState newState;

		private ChangeReason reason;
		private ServerDisconnectReason serverDisconnectReason;

		internal SessionStateEventArgs(SessionState previousState, SessionState newState, ChangeReason reason, ServerDisconnectReason serverDisconnectReason)
		{
			this.previousState = previousState;
			this.newState = newState;
			this.reason = reason;
			this.serverDisconnectReason = serverDisconnectReason;
		}

		public SessionState PreviousState
		{
			get
			{
				return this.previousState;
			}
		}

		public SessionState NewState
		{
			get
			{
				return this.newState;
			}
		}

		public ChangeReason Reason
		{
			get
			{
				return this.reason;
			}
		}

		/// <summary>
		/// Exposes the server disconnect reason given to the constructor, which is None for local
		/// changes.
		/// </summary>
		public ServerDisconnectReason ServiceDisconnectReason
		{
			get
			{
				return this.serverDisconnectReason;
			}
		}
	}
}
