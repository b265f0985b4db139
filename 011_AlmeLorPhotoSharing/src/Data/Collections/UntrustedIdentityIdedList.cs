using System;
using System.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	/// <summary>
	/// Represents a typed collection of UntrustedIdentity items indexed by a ided key.
	/// </summary>
	public class UntrustedIdentityIdedList : Gardatra.Collections.IdedCollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the UntrustedIdentityIdedList class.
		/// </summary>
		public UntrustedIdentityIdedList()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UntrustedIdentityIdedList class.
		/// </summary>
		/// <param name="collection">
		/// The collection whose elements are copied to the new list.
		/// </param>
		public UntrustedIdentityIdedList(ICollection collection)
		{
			AddRange(collection);
		}

		/// <summary>
		/// Adds an UntrustedIdentity instance to the IdedList collection.
		/// </summary>
		/// <param name="untrustedIdentity">
		/// The UntrustedIdentity instance to add.
		/// </param>
		public void Add(UntrustedIdentity untrustedIdentity)
		{
			// Appends straight to the inner list; no duplicate check is made here, so the same
			// identity can be added twice.
			InnerList.Add(untrustedIdentity);
		}

		/// <summary>
		/// Adds the elements of a collection to the IdedList collection.
		/// </summary>
		/// <param name="collection">
		/// The elements of a collection to add.
		/// </param>
		public void AddRange(ICollection collection)
		{
			// Elements are added directly to the inner list, one by one; an element that is not an
			// UntrustedIdentity throws an InvalidCastException from the foreach cast partway
			// through, leaving the earlier elements added.
			foreach (UntrustedIdentity untrustedIdentity in collection)
			{
				InnerList.Add(untrustedIdentity);
			}
		}

		/// <summary>
		/// Removes a specific UntrustedIdentity instance from the collection.
		/// </summary>
		/// <param name="untrustedIdentity">
		/// The UntrustedIdentity instance to remove.
		/// </param>
		public void Remove(UntrustedIdentity untrustedIdentity)
		{
			InnerList.Remove(untrustedIdentity);
		}

		/// <summary>
		/// Returns a value indicating whether a collection contains a given value.
		/// </summary>
		/// <param name="untrustedIdentity">
		/// The UntrustedIdentity instance to search for.
		/// </param>
		public bool Contains(UntrustedIdentity untrustedIdentity)
		{
			return InnerList.Contains(untrustedIdentity);
		}

		/// <summary>
		/// Gets a particular UntrustedIdentity in this instance's underlying collection.
		/// </summary>
		public UntrustedIdentity this[Guid id]
		{
			get
			{
				// The indexer looks items up by Guid id rather than by position; the cast assumes
				// every stored item is an UntrustedIdentity.
				return (UntrustedIdentity)InnerList[id];
			}
			set
			{
				InnerList[id] = value;
			}
		}

		/// <summary>
		/// Tests whether an item is the proper type before insertion into the underlying list.
		/// </summary>
		/// <param name="value">
		/// The new item to validate.
		/// </param>
		/// <remarks>
		/// This method will be called by the framework before the item is actually inserted
		/// in the list.  Developers should override this method if they need to perform some
		/// additional validation before inserting the new item.
		/// </remarks>
		protected override void OnValidate(Gardatra.Collections.IIded value)
		{
			// Rejects any IIded that is not an UntrustedIdentity, so the Guid indexer's cast to
			// UntrustedIdentity holds for items that pass this check.
			if (!(value is UntrustedIdentity))
			{
				throw new ArgumentException();
			}
		}
	}
}
