/*
 * A read-only list of pending invitations keyed by user id, with internal add and remove methods
 * and a lookup by message id.
 */
using System;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class PendingInvitationCollection : IdedReadOnlyCollectionBase
	{
		internal PendingInvitationCollection()
		{}
		
		
		/// <summary>
		/// Copies the references from the given collection; the invitations themselves are shared.
		/// </summary>
		internal PendingInvitationCollection(PendingInvitationCollection collection)
		{
			foreach(PendingInvitation invitation in collection)
				InnerList.Add(invitation);
		}
		
		
		internal void Add(PendingInvitation invitation)
		{
			InnerList.Add(invitation);
		}
		
		
		internal void Remove(PendingInvitation invitation)
		{
			InnerList.Remove(invitation);
		}
		
		
		internal void Remove(Guid id)
		{
			InnerList.Remove(id);
		}
		
		
		public PendingInvitation this[Guid id]
		{
			get
			{
				return (PendingInvitation) InnerList[id];
			}
		}
		
		
		/// <summary>
		/// Linear scan that returns the first invitation with that message id, or null when none
		/// matches.
		/// </summary>
		public PendingInvitation GetByMessageId(Guid messageId)
		{
			foreach(PendingInvitation invitation in this)
			{
				if(invitation.MessageId == messageId)
					return invitation;
			}

			return null;
		}
	}
}
