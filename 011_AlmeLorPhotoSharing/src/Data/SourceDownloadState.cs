/*
 * Tracks a pending download of one photo's source file for a resource need, identified by the
 * photo's Guid.
 */
using System;

using Gardatra.Collections;

using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.Data
{
	internal class SourceDownloadState : IResourceDownloadState, IIded
	{
		public SourceDownloadState(IResourceNeed need, System.Guid photoId)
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
				return ResourceType.Source;
			}
		}

		public string FilePath
		{
			get
			{
				// The path is looked up from the current session on every read, so it follows the
				// photo's current SourceFilePath.
				Photo photo = Context.Current.Session.GetPhoto(this.photoId);
				return photo.SourceFilePath;
			}
		}

		/// <summary>
		/// Flag that callers set and read.
		/// </summary>
		public bool Proposed
		{
			get
			{
				return this.proposed;
			}
			set
			{
				this.proposed = value;
			}
		}

		public Guid Id
		{
			get
			{
				return photoId;
			}
		}

		private IResourceNeed need;
		private Guid photoId;
		private bool proposed;
	}
}
