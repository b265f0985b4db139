/*
 * A serializable, immutable snapshot of a photo container for other programs. EventInfo and
 * SubmissionInfo extend it with their links.
 */
using System;
using Gardatra;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// What other programs get to know about a photo container: a submission or an event.
	/// </summary>
	[Serializable]
	public abstract class ContainerInfo
	{
		public readonly Guid Id;
		public readonly string Name;
		public readonly TimeRange Date;
		public readonly int PhotoCount;
		public readonly DateTime LastAccess;
		public readonly DateTime LastChange;
		public readonly bool Visible;
		public readonly bool Seen;
		public readonly LoadState LoadState;
		/// <summary>
		/// Kept next to PhotoCount, but nothing here checks that this value stays at or below it.
		/// </summary>
		public readonly int DownloadedPhotoCount;

		/// <summary>
		/// The constructor stores the values as given and does not validate them.
		/// </summary>
		protected ContainerInfo(Guid id, string name, TimeRange date, int photoCount, DateTime lastAccess, DateTime lastChange, bool visible, bool seen, LoadState loadState, int downloadedPhotoCount)
		{
			this.Id = id;
			this.Name = name;
			this.Date = date;
			this.PhotoCount = photoCount;
			this.LastAccess = lastAccess;
			this.LastChange = lastChange;
			this.Visible = visible;
			this.Seen = seen;
			this.LoadState = loadState;
			this.DownloadedPhotoCount = downloadedPhotoCount;
		}
	}
}
