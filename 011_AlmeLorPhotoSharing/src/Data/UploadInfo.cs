/*
 * Describes one upload to a servant: the submission and photo being sent, the kind of transfer,
 * its progress and its status. It is keyed by the servant cookie, starts Pending with empty
 * progress, and SetProgress moves it to InProgress.
 */
using System;

using Gardatra;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.Data
{
	public class UploadInfo : IIded
	{
		internal UploadInfo(
			Guid			servantCookie, 
			Servant			servant,
			Submission		submission, 
			Photo			photo, 
			ResourceType	resourceType,
			int				remainingCount)
		{
			this.servantCookie = servantCookie;
			this.servant = servant;
			this.submission = submission;
			this.photo = photo;
			this.remainingCount = remainingCount;

			// Maps each ResourceType to the TransferType of the same name; any other value leaves
			// type at its default.
			switch (resourceType)
			{
				case ResourceType.Thumbnails:
				{
					this.type = TransferType.Thumbnails;
					break;
				}
				case ResourceType.Display:
				{
					this.type = TransferType.Display;
					break;
				}
				case ResourceType.Source:
				{
					this.type = TransferType.Source;
					break;
				}
			}
		}

		Guid IIded.Id
		{
			get { return this.servantCookie; }
		}

		public string ServantName
		{
			get { return this.servant.FriendlyName; }
		}

		public Submission Submission
		{
			get { return this.submission; }
		}

		public Photo Photo
		{
			get { return this.photo; }
		}

		public TransferType Type
		{
			get { return this.type; }
		}

		public int RemainingCount
		{
			get { return this.remainingCount; }
		}

		public Guid ServantId
		{
			get { return this.servant.UserId; }
		}

		public int PhotoIndex
		{
			get
			{
				// -1 marks the index as not yet computed. The first read looks the photo up in its
				// submission's GetSortedPhotos(true) list, and the stored value is reused
				// afterwards.
				if (this.photoIndex < 0)
				{
					this.photoIndex = this.photo.Submission.GetSortedPhotos(true).IndexOf(this.photo);
				}

				return this.photoIndex;
			}
		}

		public Progress Progress
		{
			get { return this.progress; }
		}

		public TransferStatus Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Every progress report also sets status to InProgress; nothing in this class sets it
		/// back.
		/// </summary>
		internal void SetProgress(Progress value)
		{
			this.progress = value;
			this.status = TransferStatus.InProgress;
		}

		private Guid servantCookie;
		private Servant servant;
		private Submission submission;
		private Photo photo;
		private TransferType type;
		private int remainingCount;
		private int photoIndex = -1;
		private Progress progress = Progress.Empty;
		private TransferStatus status = TransferStatus.Pending;
	}
}
