/*
 * Describes a thumbnail download for one submission: the resource type is always Thumbnails, the
 * target file is the submission's thumbnail path, and the Id is the submission id. Proposed is a
 * plain settable flag with no logic here.
 */
using System;

using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	internal class ThumbnailDownloadState : IResourceDownloadState, IIded
	{
		public ThumbnailDownloadState(IResourceNeed need, Submission submission)
		{
			this.need = need;
			this.submission = submission;
		}

		public IResourceNeed Need
		{
			get { return this.need; }
		}
		
		public ResourceType Type
		{
			get { return ResourceType.Thumbnails; }
		}

		public string FilePath
		{
			get { return this.submission.ThumbnailsPath; }
		}
		
		public bool Proposed
		{
			get { return this.proposed; }
			set { this.proposed = value; }
		}

		public Guid Id
		{
			get { return this.submission.SubmissionId; }
		}

		private IResourceNeed need;
		private Submission submission;
		private bool proposed;
	}
}
