/*
 * A submission snapshot that extends ContainerInfo with its event, its author and its display
 * folder.
 */
using System;
using Gardatra;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// A submission, with its event, its author and its folder.
	/// </summary>
	[Serializable]
	public class SubmissionInfo : ContainerInfo
	{
		/// <summary>
		/// The event and the author are held as Guids, not objects, so the serialized copy does not
		/// carry them. A reader has to look them up separately.
		/// </summary>
		public readonly Guid EventId;
		public readonly Guid AuthorId;
		public readonly string DisplayFolderPath;

		public SubmissionInfo(Guid submissionId, string name, TimeRange date, int photoCount, DateTime lastAccess, DateTime lastChange, bool visible, bool seen, LoadState loadState, int downloadedPhotoCount, Guid eventId, Guid authorId, string displayFolderPath)
			: base(submissionId, name, date, photoCount, lastAccess, lastChange, visible, seen, loadState, downloadedPhotoCount)
		{
			this.EventId = eventId;
			this.AuthorId = authorId;
			this.DisplayFolderPath = displayFolderPath;
		}
	}
}
