using System;
using Gardatra;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// A collection of identities that can be granted access to private submissions.
	/// </summary>
	public class TrustedIdentityCollection : IdedReadOnlyCollectionBase
    {
		internal TrustedIdentityCollection()
		{
		}

		/// <summary>
		/// Makes a shallow copy of the identity references.
		/// </summary>
		internal TrustedIdentityCollection(TrustedIdentityCollection collection)
		{
			foreach (ITrustedIdentity identity in collection)
			{
				this.InnerList.Add(identity);
			}
		}

		internal void Clear()
		{
			this.InnerList.Clear();
		}

		internal void Add(ITrustedIdentity identity)
		{
			this.InnerList.Add(identity);
		}

		internal void Remove(ITrustedIdentity identity)
		{
			this.InnerList.Remove(identity);
		}

		/// <summary>
		/// Virtual so that derived views can override removal.
		/// </summary>
		internal virtual void Remove(Guid id)
		{
			this.InnerList.Remove(id);
		}

		/// <summary>
		/// The indexer property.
		/// </summary>
		/// <param name="id">The unique id of the identity.</param>
		/// <returns>The identity with the specified unique id.</returns>
		public new virtual ITrustedIdentity this[Guid id]
		{
			// Virtual so that derived views can override lookup; the base version reads only
			// InnerList.
			get { return (ITrustedIdentity) this.InnerList[id]; }
		}
    }
}
