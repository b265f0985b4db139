using System;
using Gardatra.Collections;
using System.Globalization;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// List of MailInvitation.
	/// </summary>
	public class MailInvitationCollection : IdedReadOnlyCollectionBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal MailInvitationCollection()
		{
		}
		
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="collection">Collection to copy.</param>
		internal MailInvitationCollection(MailInvitationCollection collection)
		{
			// The copy is shallow and shares the invitation instances.
			foreach(MailInvitation invitation in collection)
				base.InnerList.Add(invitation);
		}

		internal void Add(MailInvitation invitation)
		{
			base.InnerList.Add(invitation);
		}

		internal void Remove(MailInvitation invitation)
		{
			base.InnerList.Remove(invitation);
		}

		/// <summary>
		/// Removes by user id, the IIded key.
		/// </summary>
		internal void Remove(Guid userId)
		{
			base.InnerList.Remove(userId);
		}
				
		/// <summary>
		/// Gets the <see cref="AlmeLor.PhotoSharing.Data.MailInvitation">AlmeLor.PhotoSharing.Data.MailInvitation</see> instance corresponding to the specified id.
		/// </summary>
		/// <value>The <see cref="AlmeLor.PhotoSharing.Data.MailInvitation">AlmeLor.PhotoSharing.Data.MailInvitation</see> instance corresponding to the specified id.</value>
		public MailInvitation this[Guid id]
		{
			get
			{
				return (MailInvitation)base.InnerList[id];
			}
		}

		/// <summary>
		/// Gets the <see cref="AlmeLor.PhotoSharing.Data.MailInvitation">AlmeLor.PhotoSharing.Data.MailInvitation</see> instance for specific email.
		/// </summary>
		public MailInvitation this[string email]
		{
			get
			{
				// The email lookup is a case-insensitive, culture-invariant linear scan that
				// returns the first match. It returns null when nothing matches.
				foreach(MailInvitation mailInvitation in this)
				{
					if(String.Compare(mailInvitation.Email, email, true, CultureInfo.InvariantCulture) == 0)
						return mailInvitation;
				}
				return null;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="AlmeLor.PhotoSharing.Data.MailInvitationCollection"></see> contains a specific email.
		/// </summary>
		/// <param name="email">The email address.</param>
		/// <returns>True if the <see cref="AlmeLor.PhotoSharing.Data.MailInvitationCollection"></see> contains a specific email.</returns>
		public bool Contains(string email)
		{
			// The same case-insensitive invariant comparison as the email indexer is used, so the
			// two always agree.
			foreach(MailInvitation mailInvitation in this)
			{
				if(String.Compare(mailInvitation.Email, email, true, CultureInfo.InvariantCulture) == 0)
					return true;
			}
			return false;
		}
	}
}
