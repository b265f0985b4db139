/*
 * Holds any ITrustedIdentity implementation in an IdedCollectionBase, so items of different
 * concrete classes can be mixed. The typed members forward to InnerList, which can be indexed by
 * Guid, and OnValidate throws ArgumentException for a value that does not implement the interface.
 */
using System;
using System.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	public class TrustedIdentityIdedList : IdedCollectionBase
	{
		public TrustedIdentityIdedList() {}
		public TrustedIdentityIdedList( ICollection collection )
		{
			this.AddRange( collection );
		}

		public void Add( ITrustedIdentity trustedIdentity )
		{
			InnerList.Add( trustedIdentity );
		}

		/// <summary>
		/// An element not implementing ITrustedIdentity throws InvalidCastException after the
		/// earlier ones were added.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			foreach ( ITrustedIdentity trustedIdentity in collection )
				InnerList.Add( trustedIdentity );
		}

		public void Remove( ITrustedIdentity trustedIdentity )
		{
			InnerList.Remove( trustedIdentity );
		}

		public bool Contains( ITrustedIdentity trustedIdentity )
		{
			return InnerList.Contains( trustedIdentity );
		}

		public ITrustedIdentity this[ Guid id ]
		{
			get
			{
				return (ITrustedIdentity)InnerList[ id ];
			}
			set
			{
				InnerList[ id ] = value;
			}
		}

		protected override void OnValidate( IIded value )
		{
			if ( (value is ITrustedIdentity) == false )
				throw new ArgumentException();
		}
	}
}
