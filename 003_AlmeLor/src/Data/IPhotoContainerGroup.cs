/*
 * Describes an enumerable group of photo containers, with its date range, owner, authors, state
 * flags, counts, summaries and sorted access. A separate internal interface accepts an ArrayList
 * of authors.
 */
using System.Collections;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data
{
	/// <summary>
	/// A group of photo containers, such as a month or a year.
	/// </summary>
	public interface IPhotoContainerGroup : ICollection, IEnumerable
	{
		Gardatra.TimeRange Date { get; }
		IAuthor Owner { get; }
		IAuthor[] Authors { get; }
		bool Visible { get; }
		bool Seen { get; }
		bool MarkableAsSeen { get; }
		bool Loaded { get; }
		int PhotoCount { get; }
		int EventCount { get; }

		VisibilitySummary GetPhotoContainerSummary();
		VisibilitySummary GetPhotoSummary();
		SortedPhotoContainerCollection GetSortedPhotoContainers(bool sortAscending);
		bool Contains(IPhotoContainer container);
		/// <summary>
		/// Overloaded so that membership can be checked for a whole container or for a single
		/// photo.
		/// </summary>
		bool Contains(Photo photo);
	}

	internal interface IInternalPhotoContainerGroup
	{
		void AddAuthors(ArrayList authorList);
	}
}
