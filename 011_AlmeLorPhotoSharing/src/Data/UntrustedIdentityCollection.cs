/*
 * Read-only collection of untrusted identities indexed by user id, filled only through the
 * internal Add.
 */
using System;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class UntrustedIdentityCollection : IdedReadOnlyCollectionBase
	{
		internal UntrustedIdentityCollection()
		{
		}

		internal void Add(UntrustedIdentity untrustedIdentity)
		{
			this.InnerList.Add(untrustedIdentity);
		}

		public UntrustedIdentity this[Guid id]
		{
			get { return (UntrustedIdentity)this.InnerList[id]; }
		}
	}
}
