/*
 * Holds AccountInfo objects in an IdedCollectionBase whose inner list can be indexed by Guid. Each
 * typed member passes straight to InnerList, and OnValidate throws ArgumentException for a value
 * that is not an AccountInfo.
 */
using System;
using System.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	public class AccountInfoIdedList : IdedCollectionBase
	{
		public AccountInfoIdedList() {}
		public AccountInfoIdedList( ICollection collection )
		{
			this.AddRange( collection );
		}

		public void Add( AccountInfo accountInfo )
		{
			InnerList.Add( accountInfo );
		}

		/// <summary>
		/// Each element is cast as it is enumerated, so a foreign one throws InvalidCastException
		/// after the earlier ones were added.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			foreach ( AccountInfo accountInfo in collection )
				InnerList.Add( accountInfo );
		}

		public void Remove( AccountInfo accountInfo )
		{
			InnerList.Remove( accountInfo );
		}

		public bool Contains( AccountInfo accountInfo )
		{
			return InnerList.Contains( accountInfo );
		}

		public AccountInfo this[ Guid id ]
		{
			get
			{
				return (AccountInfo)InnerList[ id ];
			}
			set
			{
				InnerList[ id ] = value;
			}
		}

		protected override void OnValidate( IIded value )
		{
			if ( (value is AccountInfo) == false )
				throw new ArgumentException();
		}
	}
}
