using System;
using Gardatra;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// A collection of contacts.
	/// </summary>
	public class ContactCollection : IdedReadOnlyCollectionBase
	{
		internal ContactCollection()
		{
		}

		/// <summary>
		/// Makes a shallow copy; the same Contact objects are shared with the source.
		/// </summary>
		internal ContactCollection(ContactCollection collection)
		{
			foreach (Contact contact in collection)
			{
				this.InnerList.Add(contact);
			}
		}

		internal void Add(Contact contact)
		{
			this.InnerList.Add(contact);
		}

		internal void Remove(Guid id)
		{
			this.InnerList.Remove(id);
		}

		internal void Remove(Contact contact)
		{
			this.InnerList.Remove(contact);
		}

		/// <summary>
		/// The indexer.
		/// </summary>
		/// <param name="id">The unique id of the contact.</param>
		/// <returns>The contact with the specified unique id.</returns>
		public new Contact this[Guid id]
		{
			// Casts whatever the inner list holds for this id, which must be a Contact.
			get { return (Contact) this.InnerList[id]; }
		}
	}
}
