using System;
using Gardatra.Collections;

using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// List of IncomingInvitation.
	/// </summary>
	public class IncomingInvitationCollection : IdedReadOnlyCollectionBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal IncomingInvitationCollection()
		{
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="collection">Collection to copy.</param>
		internal IncomingInvitationCollection(IncomingInvitationCollection collection)
		{
			// The copy is shallow: both collections share the same invitation objects.
			foreach(IncomingInvitation invitation in collection)
				base.InnerList.Add(invitation);
		}

		internal void Add(IncomingInvitation invitation)
		{
			base.InnerList.Add(invitation);
		}

		internal void Remove(IncomingInvitation invitation)
		{
			base.InnerList.Remove(invitation);
		}

		/// <summary>
		/// Removes by user id, which is the key from IIded.Id.
		/// </summary>
		internal void Remove(Guid id)
		{
			base.InnerList.Remove(id);
		}

		/// <summary>
		/// Gets the <see cref="AlmeLor.PhotoSharing.Data.IncomingInvitation">AlmeLor.PhotoSharing.Data.IncomingInvitation</see> instance corresponding to the specified id.
		/// </summary>
		/// <value>The <see cref="AlmeLor.PhotoSharing.Data.IncomingInvitation">AlmeLor.PhotoSharing.Data.IncomingInvitation</see> instance corresponding to the specified id.</value>
		public IncomingInvitation this[Guid id]
		{
			get
			{
				return (IncomingInvitation)base.InnerList[id];
			}
		}
	}
}
