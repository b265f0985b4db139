/*
 * Carries the data of an event about one trusted identity: the identity, the action taken on it
 * and the reason, all fixed at construction and read-only afterwards.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class TrustedIdentityEventArgs
	{
		internal TrustedIdentityEventArgs(ITrustedIdentity identity, ItemAction action, ChangeReason reason)
		{
			this.identity = identity;
			this.action = action;
			this.reason = reason;
		}

		public ITrustedIdentity Identity
		{
			get { return this.identity; }
		}

		public ItemAction Action
		{
			get { return this.action; }
		}

		public ChangeReason Reason
		{
			get { return this.reason; }
		}

		private ITrustedIdentity identity;
		private ItemAction action;
		private ChangeReason reason;
	}
}
