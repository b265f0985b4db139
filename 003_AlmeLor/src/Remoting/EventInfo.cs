/*
 * An event snapshot that extends ContainerInfo with the ids of its submissions.
 */
using System;
using Gardatra;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// An event, with the ids of its submissions.
	/// </summary>
	[Serializable]
	public class EventInfo : ContainerInfo
	{
		/// <summary>
		/// Holds ids rather than SubmissionInfo objects. Only the reference is read-only, and the
		/// collection itself can still change.
		/// </summary>
		public readonly GuidCollection SubmissionIds;

		public EventInfo(Guid eventId, string name, TimeRange date, int photoCount, DateTime lastAccess, DateTime lastChange, bool visible, bool seen, LoadState loadState, int downloadedPhotoCount, GuidCollection submissionIds)
			: base(eventId, name, date, photoCount, lastAccess, lastChange, visible, seen, loadState, downloadedPhotoCount)
		{
			this.SubmissionIds = submissionIds;
		}
	}
}
