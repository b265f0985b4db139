using System;

using Gardatra.IO;
using Gardatra.Drawing;
using Gardatra.AlmeLor.P2P;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Summary description for SourceNeed.
	/// </summary>
	internal class SourceNeed: IResourceNeed, Gardatra.Collections.IIded
	{
		#region Construction.

		/// <summary>
		/// Constructor.
		/// </summary>
		public SourceNeed(Photo photo)
		{
			// Space for the original is allocated before the download state and message exist, so
			// PrepareMessage below already sees the photo with its source slot in place.
			PhotoHelper.AllocateSource(photo);

			submission = photo.Submission;
			// The download state is created with the photo ID, so ResourceId and the IDs checked
			// in QueryAccept and Abort are always that photo's ID, not the submission's.
			state = new SourceDownloadState(this, photo.PhotoId);

			// Runs last because it reads state.Id and submission. If the photo is unknown or its
			// original is present with a non-empty hash, IsNeeded stays false and RequestMessage
			// stays null.
			PrepareMessage();
		}

		#endregion

		/// <summary>
		/// Holds value of <see cref="ClientCookie"/> property.
		/// </summary>
		private Guid clientCookie = Guid.NewGuid();

		/// <summary>
		/// Returns the client cookie of the request.
		/// </summary>
		public Guid ClientCookie
		{
			get
			{
				return clientCookie;
			}
		}

		Guid Gardatra.Collections.IIded.Id
		{
			get
			{
				return ClientCookie;
			}
		}

		#region IResourceNeed Members

		/// <summary>
		/// Holds value of <see cref="Submission"/> property.
		/// </summary>
		private Submission submission;

		/// <summary>
		/// Returns the corresponding submission object.
		/// </summary>
		public Submission Submission
		{
			get
			{
				return submission;
			}
		}

		/// <summary>
		/// Holds value of <see cref="IResourceNeed.ResourceId"/> property.
		/// </summary>
		private IResourceDownloadState state;

		/// <summary>
		/// Returns the ID of the needed resource.
		/// </summary>
		public Guid ResourceId
		{
			get
			{
				return state.Id;
			}
		}

		/// <summary>
		/// Holds value of <see cref="IResourceNeed.RequestMessage"/> property.
		/// </summary>
		private MsgGetPhotoData message;

		/// <summary>
		/// Returns the the message being used for the request of the
		/// resource.
		/// </summary>
		public P2PMessage RequestMessage
		{
			get
			{
				return message;
			}
		}

		/// <summary>
		/// Holds value of <see cref="IResourceNeed.IsNeeded"/> property.
		/// </summary>
		private bool needed;

		/// <summary>
		/// Returns info about whether the resource is still needed or
		/// not.
		/// </summary>
		public bool IsNeeded
		{
			get
			{
				return needed;
			}
		}

		/// <summary>
		/// Returns the number of already downloaded resources of the passed
		/// type.
		/// </summary>
		/// <param name="type">The type of resources to consider.</param>
		public int GetDownloadedResourceCount(ResourceType type)
		{
			return 0;
		}

		/// <summary>
		/// Returns the reason of the accepting or declining the resource.
		/// </summary>
		/// <param name="resourceId">The ID of the resource in question.</param>
		/// <param name="downloadState">Returns the download state of the
		/// resource.</param>
		/// <returns>The reason of the accepting or declining the resource.
		/// </returns>
		public AcceptReason QueryAccept(Guid resourceId, out IResourceDownloadState downloadState)
		{
			downloadState = state;

			// This need tracks exactly one resource, so any other ID is rejected and the caller
			// still receives the single state through the out parameter.
			if (resourceId != downloadState.Id)
			{
				return AcceptReason.UnknownResource;
			}
			// Unlike SubmissionNeed, this method never sets Proposed itself. It only reports a
			// flag that is set elsewhere.
			if (downloadState.Proposed)
			{
				return AcceptReason.AlreadyRequested;
			}
			return AcceptReason.Accepted;
		}

		/// <summary>
		/// Sets the file format for the resource.
		/// </summary>
		/// <param name="downloadState">The download state of the resource.
		/// </param>
		/// <param name="fileFormat">The file format ident.</param>
		public void SetResourceFileFormat(IResourceDownloadState downloadState, int fileFormat)
		{
			PhotoHelper.UpdateSourceFormatId(downloadState.Id, fileFormat);
		}

		/// <summary>
		/// Sets the response of the resource as terminated.
		/// </summary>
		/// <param name="downloadState">The download state of the resource.
		/// </param>
		/// <param name="hash">The hash of the resulting file.</param>
		/// <param name="lastWriteTime">The last write time of the resulting
		/// file.</param>
		public void SetResponseTerminated(IResourceDownloadState downloadState, Gardatra.Binary.HashCode hash, DateTime lastWriteTime)
		{
			// The format and hash are stored before the need is ended, so listeners of the photo
			// available event see the final file path and hash.
			SetFileExtensionAndHash(downloadState, hash, lastWriteTime);

			Session session = Context.Current.Session;
			session.Needs.EndNeed(this);

			Photo photo = session.GetPhoto(downloadState.Id);
			Context.Current.NotifyPhotoAvailable(new PhotoAvailableEventArgs(photo, QualityLevel.Source));
		}

		/// <summary>
		/// Terminates the needed resource.
		/// </summary>
		public void Abort()
		{
			PeerManager peerManager = P2PContext.Current.PeerManager;
			foreach (Guid servantId in Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(submission.SubmissionId))
			{
				Servant servant = peerManager.GetServant(servantId);
				if (servant != null)
				{
					// One removal message goes to every known servant of the submission, because
					// the code does not record which peer is serving the download.
					MsgRemoveData msg = new MsgRemoveData(clientCookie, state.Id);
					servant.SendMessage(msg);
				}
			}
		}

		#endregion

		/// <summary>
		/// Prepares the download message needed to request the resource.
		/// </summary>
		private void PrepareMessage()
		{
			needed = false;

			Session session = Context.Current.Session;
			Photo photo = session.GetPhoto(state.Id);
			if (photo == null)
			{
				return;
			}

			// An original that is present but has an empty hash is fetched again, because its
			// contents cannot be verified.
			if (!photo.IsSourceAvailable || photo.SourceHash == Gardatra.Binary.HashCode.Empty)
			{
				needed = true;
				message = new MsgGetPhotoData(clientCookie, state.Id, submission.SubmissionId, PhotoType.Source);
			}
		}

		/// <summary>
		/// Sets the filename extension of the fienale file and the hash code of the photo.
		/// </summary>
		/// <param name="state">Download state of the resource.</param>
		/// <param name="hash">The hash code of the file.</param>
		/// <param name="lastWriteTime">The last write time of the file.</param>
		private static void SetFileExtensionAndHash(IResourceDownloadState state, Gardatra.Binary.HashCode hash, DateTime lastWriteTime)
		{
			string filePath = state.FilePath;
			string newFilePath = null;

			// A value of -1 means no format was recorded during the transfer, so the format is
			// detected from the downloaded file's content.
			int formatId = PhotoHelper.GetSourceImageFormat(state.Id);
			if (formatId == -1)
			{
				ImageFormat format = ImageFormat.FromFile(filePath);
				PhotoHelper.UpdateSourceFormatId(state.Id, format.FormatId);

				// FilePath is read again after the format update because the expected path depends
				// on the format's extension. If the path changes, the file is moved to match.
				newFilePath = state.FilePath;
				if (filePath != newFilePath)
				{
					System.IO.File.Move(filePath, newFilePath);
				}
			}
			// After a move the caller's write time no longer applies, so the time is read from the
			// file at its new location.
			if (newFilePath != null)
			{
				lastWriteTime = new System.IO.FileInfo(newFilePath).LastWriteTimeUtc;
			}

			PhotoHelper.UpdateSourceHashCode(state.Id, hash, lastWriteTime);
		}
	}
}
