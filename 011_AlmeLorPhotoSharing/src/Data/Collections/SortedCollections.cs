/*
 * Provides three read-only lists, of events, photos and submissions. Each is filled once by its
 * constructor in the order the given collection enumerates, without sorting it. Lookup by Guid,
 * Contains and IndexOf scan the whole list and match on the item's id, so a different instance
 * with the same id counts as present. An element of the wrong type makes the constructor throw
 * InvalidCastException.
 */
using System;
using System.Collections;

namespace AlmeLor.PhotoSharing.Data.Collections
{
	public class SortedEventCollection : ReadOnlyCollectionBase, IItemThumbnailProviderCollection
	{
		public SortedEventCollection( ICollection collection )
		{
			foreach ( Event evnt in collection )
				InnerList.Add( evnt );
		}

		public Event this[ int index ]
		{
			get
			{
				return (Event)InnerList[ index ];
			}
		}

		/// <summary>
		/// Returns the first event with that id, or null when none matches.
		/// </summary>
		public Event this[ Guid eventId ]
		{
			get
			{
				foreach ( Event evnt in InnerList )
				{
					if ( eventId == evnt.EventId )
						return evnt;
				}

				return null;
			}
		}

		public bool Contains( Event evnt )
		{
			foreach ( Event evntLookup in InnerList )
			{
				if ( evnt.EventId == evntLookup.EventId )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Position of the first event whose EventId matches, for example 2 when the match is
		/// third; -1 when absent. A null argument throws NullReferenceException.
		/// </summary>
		public int IndexOf( Event evnt )
		{
			int index = 0;
			foreach ( Event evntLookup in InnerList )
			{
				if ( evnt.EventId == evntLookup.EventId )
					return index;

				index++;
			}

			return -1;
		}
	}

	
	public class SortedPhotoCollection : ReadOnlyCollectionBase, IItemThumbnailProviderCollection
	{
		/// <summary>
		/// Internal, so only code in the same assembly can build a photo list.
		/// </summary>
		internal SortedPhotoCollection( ICollection collection )
		{
			foreach ( Photo photo in collection )
				InnerList.Add( photo );
		}

		public Photo this[ int index ]
		{
			get
			{
				return (Photo)InnerList[ index ];
			}
		}

		/// <summary>
		/// Linear scan returning the first photo with the given id, or null.
		/// </summary>
		public Photo this[ Guid photoId ]
		{
			get
			{
				foreach ( Photo photo in InnerList )
				{
					if ( photoId == photo.PhotoId )
						return photo;
				}

				return null;
			}
		}

		public bool Contains( Photo photo )
		{
			foreach ( Photo photoLookup in InnerList )
			{
				if ( photo.PhotoId == photoLookup.PhotoId )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Index of the first photo with an equal PhotoId, or -1.
		/// </summary>
		public int IndexOf( Photo photo )
		{
			int index = 0;
			foreach ( Photo photoLookup in InnerList )
			{
				if ( photo.PhotoId == photoLookup.PhotoId )
					return index;

				index++;
			}

			return -1;
		}
	}
	
	
	public class SortedSubmissionCollection : ReadOnlyCollectionBase, IItemThumbnailProviderCollection
	{
		public SortedSubmissionCollection( ICollection collection )
		{
			foreach ( Submission submission in collection )
				InnerList.Add( submission );
		}

		public Submission this[ int index ]
		{
			get
			{
				return (Submission)InnerList[ index ];
			}
		}

		/// <summary>
		/// Returns the first submission with that id, or null when none matches.
		/// </summary>
		public Submission this[ Guid submissionId ]
		{
			get
			{
				foreach ( Submission submission in InnerList )
				{
					if ( submissionId == submission.SubmissionId )
						return submission;
				}

				return null;
			}
		}

		public bool Contains( Submission submission )
		{
			foreach ( Submission submissionLookup in InnerList )
			{
				if ( submission.SubmissionId == submissionLookup.SubmissionId )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Index of the first submission with an equal SubmissionId, or -1; the comparison uses
		/// ids, not references.
		/// </summary>
		public int IndexOf( Submission submission )
		{
			int index = 0;
			foreach ( Submission submissionLookup in InnerList )
			{
				if ( submission.SubmissionId == submissionLookup.SubmissionId )
					return index;

				index++;
			}

			return -1;
		}
	}
}
