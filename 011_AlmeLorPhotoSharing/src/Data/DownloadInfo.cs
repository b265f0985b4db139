/*
 * Describes one pending or running download of a photo from a servant, keyed through IIded by the
 * servant cookie it was created with. The constructor maps the P2P resource type onto a
 * TransferType and starts the entry as Pending. SetProgress stores each progress report and moves
 * the status to InProgress. PhotoIndex sorts the photo's submission once and caches the photo's
 * position.
 */
using System;
using Gardatra.Collections;

using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.Data.Helpers;

using PhotoResourceType = AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType;

namespace AlmeLor.PhotoSharing.Data
{
	public class DownloadInfo : IIded
	{
		private Guid servantCookie;
		private Servant servant = null;
		private IResourceNeed need;
		private Photo photo;

		private TransferType type;
		private Gardatra.Progress progress = Gardatra.Progress.Empty;
		/// <summary>
		/// Minus one means the index has not been computed yet.
		/// </summary>
		private int photoIndex = -1;
		private int completedCount;

		private TransferStatus status;

		internal DownloadInfo(Guid servantCookie, Servant servant, IResourceNeed need, Photo photo, PhotoResourceType resourceType, int completedCount)
		{
			this.servantCookie = servantCookie;
			this.servant = servant;
			this.need = need;
			this.photo = photo;
			this.completedCount = completedCount;

			status = TransferStatus.Pending;

			// A resource type other than these three leaves type at its default value.
			switch (resourceType)
			{
				case PhotoResourceType.Thumbnails:
					type = TransferType.Thumbnails;
					break;

				case PhotoResourceType.Display:
					type = TransferType.Display;
					break;

				case PhotoResourceType.Source:
					type = TransferType.Source;
					break;
			}
		}

		/// <summary>
		/// Keyed by servant cookie, so collections of these entries look them up by cookie, not by
		/// photo.
		/// </summary>
		Guid IIded.Id
		{
			get { return servantCookie; }
		}

		public string ServantName
		{
			get { return servant.FriendlyName; }
		}

		public Guid ServantId
		{
			get { return servant.UserId; }
		}

		public Submission Submission
		{
			get { return need.Submission; }
		}

		public Photo Photo
		{
			get { return photo; }
		}

		public TransferType Type
		{
			get { return type; }
		}

		public TransferStatus Status
		{
			get { return status; }
		}

		public int CompletedCount
		{
			get { return completedCount; }
		}

		public Gardatra.Progress Progress
		{
			get { return progress; }
		}

		/// <summary>
		/// The index of this <see cref="Photo"/> in a sorted photo collection.
		/// This index is used for displaying sequence numbers.
		/// </summary>
		public int PhotoIndex
		{
			get
			{
				// The result is cached only when IndexOf returns zero or more; a negative result
				// leaves the field negative, so the next read sorts again.
				if (photoIndex < 0)
				{
					Collections.SortedPhotoCollection photos = photo.Submission.GetSortedPhotos(true);
					photoIndex = photos.IndexOf(photo);
				}

				return photoIndex;
			}
		}

		internal void SetProgress(Gardatra.Progress value)
		{
			progress = value;
			// Every progress report marks the transfer InProgress, and nothing here moves the
			// status anywhere else afterwards.
			status = TransferStatus.InProgress;
		}
	}
}
