/*
 * Read-only collection of trusted entities, both identities and groups, indexed by Guid and
 * changed only through its internal members. The copy constructor and AddRange add the same object
 * references, not copies.
 */
using System;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class TrustedEntityCollection : IdedReadOnlyCollectionBase
	{
		internal TrustedEntityCollection()
		{
		}

		internal TrustedEntityCollection(TrustedEntityCollection collection) : base()
		{
			foreach (ITrustedEntity entity in collection)
			{
				this.InnerList.Add(entity);
			}
		}

		internal void AddRange(TrustedIdentityCollection collection)
		{
			foreach (ITrustedIdentity identity in collection)
			{
				this.InnerList.Add(identity);
			}
		}

		internal void AddRange(GroupCollection collection)
		{
			foreach (Group group in collection)
			{
				this.InnerList.Add(group);
			}
		}

		internal void Add(ITrustedEntity entity)
		{
			this.InnerList.Add(entity);
		}
		
		internal void Remove(ITrustedEntity entity)
		{
			this.InnerList.Remove(entity);
		}

		public ITrustedEntity this[Guid id]
		{
			get { return (ITrustedEntity)this.InnerList[id]; }
		}
	}
}
