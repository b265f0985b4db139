/*
 * Holds IncomingInvitation objects in an IdedCollectionBase. Add, Remove, Contains and the Guid
 * indexer forward to InnerList, and OnValidate throws ArgumentException for any value that is not
 * an IncomingInvitation.
 */
using System;
using System.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	public class IncomingInvitationIdedList : IdedCollectionBase
	{
		public IncomingInvitationIdedList() {}
		public IncomingInvitationIdedList( ICollection collection )
		{
			this.AddRange( collection );
		}

		public void Add( IncomingInvitation incomingInviation )
		{
			InnerList.Add( incomingInviation );
		}

		/// <summary>
		/// Elements are cast one by one, so a null collection throws NullReferenceException, and an
		/// element of another type throws InvalidCastException after the earlier ones were added.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			foreach ( IncomingInvitation incomingInvitation in collection )
				InnerList.Add( incomingInvitation );
		}

		public void Remove( IncomingInvitation incomingInviation )
		{
			InnerList.Remove( incomingInviation );
		}

		public bool Contains( IncomingInvitation incomingInviation )
		{
			return InnerList.Contains( incomingInviation );
		}

		public IncomingInvitation this[ Guid id ]
		{
			get
			{
				return (IncomingInvitation)InnerList[ id ];
			}
			set
			{
				InnerList[ id ] = value;
			}
		}

		protected override void OnValidate( IIded value )
		{
			if ( (value is IncomingInvitation) == false )
				throw new ArgumentException();
		}
	}
}
