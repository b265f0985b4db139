/*
 * Holds Contact objects in an IdedCollectionBase; the typed members forward to InnerList, which
 * can be indexed by Guid, and OnValidate throws ArgumentException for a non-Contact value.
 */
using System;
using System.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	public class ContactIdedList : IdedCollectionBase
	{
		public ContactIdedList() {}
		public ContactIdedList( ICollection collection )
		{
			this.AddRange( collection );
		}

		public void Add( Contact contact )
		{
			InnerList.Add( contact );
		}
		
		/// <summary>
		/// A null collection throws NullReferenceException; an element that is not a Contact throws
		/// InvalidCastException once the elements before it are already added.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			foreach ( Contact contact in collection )
				InnerList.Add( contact );
		}

		public void Remove( Contact contact )
		{
			InnerList.Remove( contact );
		}

		public bool Contains( Contact contact )
		{
			return InnerList.Contains( contact );
		}

		public Contact this[ Guid id ]
		{
			get
			{
				return (Contact)InnerList[ id ];
			}
			set
			{
				InnerList[ id ] = value;
			}
		}

		protected override void OnValidate( IIded value )
		{
			if ( (value is Contact) == false )
				throw new ArgumentException();
		}
	}
}
