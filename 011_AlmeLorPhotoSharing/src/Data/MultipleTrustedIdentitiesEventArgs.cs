/*
 * Carries the data of an event about several trusted identities at once: the affected collection,
 * the action taken on them and the reason, all fixed at construction.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class MultipleTrustedIdentitiesEventArgs
	{
		internal MultipleTrustedIdentitiesEventArgs(TrustedIdentityCollection identities, ItemAction action, ChangeReason reason)
		{
			this.identities = identities;
			this.action = action;
			this.reason = reason;
		}

		public TrustedIdentityCollection Identities
		{
			get { return this.identities; }
		}

		public ItemAction Action
		{
			get { return this.action; }
		}

		public ChangeReason Reason
		{
			get { return this.reason; }
		}

		private TrustedIdentityCollection identities;
		private ItemAction action;
		private ChangeReason reason;
	}
}
