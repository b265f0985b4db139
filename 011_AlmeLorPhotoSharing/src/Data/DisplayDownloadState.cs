/*
 * Describes a pending download of one photo's display image for file transfer, identified by the
 * photo id, with a flag for whether it has been proposed.
 */
using System;

using AlmeLor.PhotoSharing.P2P.FileTransfer;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	internal class DisplayDownloadState: IResourceDownloadState, IIded
	{
		private IResourceNeed need;
		private Guid photoId;
		private bool proposed;

		public DisplayDownloadState(IResourceNeed need, Guid photoId)
		{
			this.need = need;
			this.photoId = photoId;
		}

		public IResourceNeed Need
		{
			get
			{
				return need;
			}
		}

		public ResourceType Type
		{
			get
			{
				return ResourceType.Display;
			}
		}

		/// <summary>
		/// Resolved on every read through the current session, so it needs an open session that
		/// still holds the photo.
		/// </summary>
		public string FilePath
		{
			get
			{
				Photo photo = Context.Current.Session.GetPhoto(photoId);
				return photo.DisplayFilePath;
			}
		}

		public bool Proposed
		{
			get
			{
				return proposed;
			}
			set
			{
				proposed = value;
			}
		}

		public Guid Id
		{
			get
			{
				return photoId;
			}
		}
	}
}
