/*
 * Holds Group objects in an IdedCollectionBase; the typed members forward to InnerList, which can
 * be indexed by Guid, and OnValidate throws ArgumentException for a non-Group value.
 */
using System;
using System.Collections;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	public class GroupIdedList : IdedCollectionBase
	{
		public GroupIdedList() {}
		public GroupIdedList( ICollection collection )
		{
			this.AddRange( collection );
		}

		public void Add( Group group )
		{
			InnerList.Add( group );
		}

		/// <summary>
		/// An element that is not a Group throws InvalidCastException, leaving the earlier elements
		/// added.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			foreach ( Group group in collection )
				InnerList.Add( group );
		}

		public void Remove( Group group )
		{
			InnerList.Remove( group );
		}

		public bool Contains( Group group )
		{
			return InnerList.Contains( group );
		}

		public Group this[ Guid id ]
		{
			get
			{
				return (Group)InnerList[ id ];
			}
			set
			{
				InnerList[ id ] = value;
			}
		}

		protected override void OnValidate( IIded value )
		{
			if ( (value is Group) == false )
				throw new ArgumentException();
		}
	}
}
