using System;
using System.Collections;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// This is a strongly typed collection used to buffer SubmissionInfo instances internally.
	/// </summary>
	internal class SubmissionInfoCollection : CollectionBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SubmissionInfoCollection()
		{
		}

		/// <summary>
		/// This method will add the specified SubmissionInfo to the collection
		/// </summary>
		/// <param name="submissionInfo">The SubmissionInfo to add</param>
		public void Add(SubmissionInfo submissionInfo)
		{
			// Going through InnerList rather than List skips the CollectionBase OnInsert and
			// OnValidate hooks, so null and duplicate entries are stored as given.
			InnerList.Add(submissionInfo);
		}

		/// <summary>
		/// This method will remove the SubmissionInfo from the list
		/// </summary>
		/// <param name="submissionInfo">The SubmissionInfo to remove</param>
		public void Remove(SubmissionInfo submissionInfo)
		{
			// Only the first entry equal by Equals is removed; if none matches, nothing changes
			// and no exception is thrown.
			InnerList.Remove(submissionInfo);
		}

		/// <summary>
		/// This method will enable you to index into the collection to get a specific SubmissionInfo
		/// </summary>
		public SubmissionInfo this [int index]
		{
			get { return (SubmissionInfo) InnerList[index]; }
		}

		/// <summary>
		/// This method will return true if the collection contains the SubmissionInfo pass in, false otherwise
		/// </summary>
		/// <param name="submissionInfo">The SubmissionInfo to search for</param>
		/// <returns>True if the SubmissionInfo is contained in the collection, false otherwise</returns>
		public bool Contains(SubmissionInfo submissionInfo)
		{
			// This is a linear scan, costing time in proportion to the count.
			return InnerList.Contains(submissionInfo);
		}

		/// <summary>
		/// This method will return the index of the SubmissionInfo in the list, or -1 if not contained
		/// </summary>
		/// <param name="submissionInfo">The SubmissionInfo to search for</param> 
		/// <returns>The index of the SubmissionInfo in the list, -1 otherwise</returns>
		public int IndexOf(SubmissionInfo submissionInfo)
		{
			// The search is linear and matches by Equals, so with duplicates the first position is
			// returned.
			return InnerList.IndexOf(submissionInfo);
		}
	}
}
