/*
 * Presents the contacts, pending invitations and mail invitations of one ContactList as a single
 * read-only collection of trusted identities, reading those three collections on each call instead
 * of holding copies. Count, lookup, containment, copying and enumeration all visit them in the
 * same fixed order: contacts, then pending invitations, then mail invitations. Ids offers the same
 * sequence as identifiers through a nested view that is built on first use. The mutating IIdedList
 * members throw NotSupportedException.
 */
using System;
using System.Collections;
using Gardatra;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// A collection of identities that can be granted access to private submissions.
	/// </summary>
	public class ContactListTrustedIdentityCollection : TrustedIdentityCollection, IIdedList
	{
		private ContactList contactList;
		/// <summary>
		/// Created on the first read of Ids and reused afterwards; it holds only the contact list,
		/// so later changes to the three collections show through it.
		/// </summary>
		private TrustedIdentityIdCollection ids;

		internal ContactListTrustedIdentityCollection(ContactList contactList)
		{
			this.contactList = contactList;
		}

		/// <summary>
		/// The three collections fill consecutive slots, and index moves forward by each count. For
		/// example, with 2 contacts, 1 pending invitation and index 0, the pending invitation lands
		/// at 2 and mail invitations start at 3. The array needs room for Count items from index.
		/// </summary>
		public override void CopyTo(Array array, int index)
		{
			contactList.Contacts.CopyTo(array, index);
			index += contactList.Contacts.Count;

			contactList.PendingInvitations.CopyTo(array, index);
			index += contactList.PendingInvitations.Count;

			contactList.MailInvitations.CopyTo(array, index);
		}

		public override int Count
		{
			get { return contactList.Contacts.Count + contactList.PendingInvitations.Count + contactList.MailInvitations.Count; }
		}

		public override object SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// The view is read-only, so the four IIdedList mutators refuse every call.
		/// </summary>
		void IIdedList.Clear()
		{
			throw new NotSupportedException();
		}

		void IIdedList.Add(IIded value)
		{
			throw new NotSupportedException();
		}

		void IIdedList.Remove(Guid id)
		{
			throw new NotSupportedException();
		}

		void IIdedList.Remove(IIded value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Checks in the same order as the indexer and stops at the first collection holding the
		/// id.
		/// </summary>
		public override bool Contains(Guid id)
		{
			if (contactList.Contacts.Contains(id))
				return true;

			if (contactList.PendingInvitations.Contains(id))
				return true;

			return contactList.MailInvitations.Contains(id);
		}

		public override bool Contains(IIded value)
		{
			return Contains(value.Id);
		}

		public bool Contains(ITrustedIdentity identity)
		{
			return Contains(identity.Id);
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override ICollection Ids
		{
			get
			{
				if (ids == null)
					ids = new TrustedIdentityIdCollection(contactList);

				return ids;
			}
		}

		/// <summary>
		/// Returns the first match, so a contact takes precedence over an invitation with the same
		/// id. When neither earlier lookup finds the id, the result is whatever the mail invitation
		/// lookup returns.
		/// </summary>
		public override ITrustedIdentity this[Guid id]
		{
			get
			{
				ITrustedIdentity identity = contactList.Contacts[id];

				if (identity != null)
					return identity;

				identity = contactList.PendingInvitations[id];

				if (identity != null)
					return identity;

				return contactList.MailInvitations[id];
			}
		}

		IIded IIdedList.this[Guid id]
		{
			get { return this[id]; }
		}

		public override bool IsSynchronized
		{
			get { return false; }
		}

		public override IEnumerator GetEnumerator()
		{
			return new TrustedIdentityEnumerator(contactList);
		}

		private class TrustedIdentityEnumerator : IEnumerator
		{
			ContactList contactList;
			bool contactsEnum;
			bool pendingsEnum;
			bool mailEnum;
			IEnumerator enumerator;

			public TrustedIdentityEnumerator(ContactList contactList)
			{
				this.contactList = contactList;
			}

			/// <summary>
			/// The three flags record which collections have been opened. When one enumerator runs
			/// out, the method falls through and opens the next one in the same call. For example,
			/// with no contacts and one pending invitation, the first call opens contacts, gets
			/// false, then opens the pending invitations and returns true. The second call skips
			/// the first block, exhausts the pending enumerator, and opens the mail invitations.
			/// </summary>
			public bool MoveNext()
			{
				if (!contactsEnum)
				{
					contactsEnum = true;
					enumerator = contactList.Contacts.GetEnumerator();

					if (enumerator.MoveNext())
						return true;
				}
				else if (!pendingsEnum)
				{
					if (enumerator.MoveNext())
						return true;
				}

				if (!pendingsEnum)
				{
					pendingsEnum = true;
					enumerator = contactList.PendingInvitations.GetEnumerator();

					if (enumerator.MoveNext())
						return true;
				}
				else if (!mailEnum)
				{
					if (enumerator.MoveNext())
						return true;
				}

				if (!mailEnum)
				{
					mailEnum = true;
					enumerator = contactList.MailInvitations.GetEnumerator();
					return enumerator.MoveNext();
				}

				// Once all three collections have been opened, only the mail invitation enumerator
				// is advanced.
				return enumerator.MoveNext();
			}

			/// <summary>
			/// Clearing the flags makes the next MoveNext start again from the contacts.
			/// </summary>
			public void Reset()
			{
				contactsEnum = false;
				pendingsEnum = false;
				mailEnum = false;
				enumerator = null;
			}

			public object Current
			{
				get { return enumerator.Current; }
			}
		}

		private class TrustedIdentityIdCollection : ICollection
		{
			ContactList contactList;

			public TrustedIdentityIdCollection(ContactList contactList)
			{
				this.contactList = contactList;
			}

			public void CopyTo(Array array, int index)
			{
				contactList.Contacts.Ids.CopyTo(array, index);
				index += contactList.Contacts.Count;

				contactList.PendingInvitations.Ids.CopyTo(array, index);
				index += contactList.PendingInvitations.Count;

				contactList.MailInvitations.Ids.CopyTo(array, index);
			}

			public int Count
			{
				get { return contactList.Contacts.Count + contactList.PendingInvitations.Count + contactList.MailInvitations.Count; }
			}

			public object SyncRoot
			{
				get { return this; }
			}

			public bool IsSynchronized
			{
				get { return false; }
			}

			public IEnumerator GetEnumerator()
			{
				return new TrustedIdentityIdEnumerator(contactList);
			}
		}

		private class TrustedIdentityIdEnumerator : IEnumerator
		{
			ContactList contactList;
			bool contactsEnum;
			bool pendingsEnum;
			bool mailEnums;
			IEnumerator enumerator;

			public TrustedIdentityIdEnumerator(ContactList contactList)
			{
				this.contactList = contactList;
			}

			/// <summary>
			/// Uses the same fall-through sequence as TrustedIdentityEnumerator, but walks each
			/// collection's Ids.
			/// </summary>
			public bool MoveNext()
			{
				if (!contactsEnum)
				{
					contactsEnum = true;
					enumerator = contactList.Contacts.Ids.GetEnumerator();

					if (enumerator.MoveNext())
						return true;
				}
				else if (!pendingsEnum)
				{
					if (enumerator.MoveNext())
						return true;
				}

				if (!pendingsEnum)
				{
					pendingsEnum = true;
					enumerator = contactList.PendingInvitations.Ids.GetEnumerator();

					if (enumerator.MoveNext())
						return true;
				}
				else if (!mailEnums)
				{
					if (enumerator.MoveNext())
						return true;
				}

				if (!mailEnums)
				{
					mailEnums = true;
					enumerator = contactList.MailInvitations.Ids.GetEnumerator();

					if (enumerator.MoveNext())
						return true;
				}

				return enumerator.MoveNext();
			}

			public void Reset()
			{
				contactsEnum = false;
				pendingsEnum = false;
				mailEnums = false;
				enumerator = null;
			}

			public object Current
			{
				get { return enumerator.Current; }
			}
		}
	}
}
