/*
 * Wraps a received message for handlers, with two flags that default to true and that
 * P2PMessageReceiver reads afterwards: AutoDispose to dispose an IDisposable message, and
 * AutoReceiveMessages to resume reading.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;

	public class P2PMessageEventArgs : EventArgs
	{
		private P2PMessage	message;
		private bool		autoDispose = true;
		private bool		autoReceiveMessages = true;

		internal P2PMessageEventArgs(P2PMessage message)
		{
			this.message = message;
		}

		public P2PMessage Message
		{
			get
			{
				return this.message;
			}
		}

		public bool AutoDispose
		{
			get { return this.autoDispose; }
			set { this.autoDispose = value; }
		}

		public bool AutoReceiveMessages
		{
			get { return this.autoReceiveMessages; }
			set { this.autoReceiveMessages = value; }
		}
	}
}
