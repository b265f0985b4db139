using System;
using System.Collections;
using System.IO;
using System.Text;

using Gardatra;
using Gardatra.IO;
using Gardatra.AlmeLor.P2P;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SubmissionNeed.
/// </summary>
internal class SubmissionNeed: IResourceNeed, Gardatra.Collections.IIded
{
	/// <summary>
	/// Constructor.
	/// </summary>
	internal SubmissionNeed(Submission submission)
	{
		// Nothing is computed here. The message and the needs are built lazily on first access.
		this.submission = submission;
	}

	/// <summary>
	/// Holds value of <see cref="RequestMessage"/> property.
	/// </summary>
	private MsgGetSubmissionData message;

	/// <summary>
	/// Returns the current request message.
	/// </summary>
	public P2PMessage RequestMessage
	{
		get
		{
			// The message is rebuilt after each partial completion, when SetResponseTerminated
			// clears it, so the next request asks only for what is still missing.
			if (message == null)
			{
				PrepareMessage();
			}
			return message;
		}
	}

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
	/// Returns the ID of the needed resource.
	/// </summary>
	public Guid ResourceId
	{
		get
		{
			return submission.SubmissionId;
		}
	}

	/// <summary>
	/// Keeps track of the number of issued resource needs.
	/// </summary>
	private int resourceCount;

	/// <summary>
	/// Holds value of <see cref="IsNeeded"/> property.
	/// </summary>
	/// <remarks>Note: This field can't be read out directly, as it is
	/// lazy initialized by the corresponding property.</remarks>
	private Needs needs;

	/// <summary>
	/// Returns info about whether the resource is still needed or not.
	/// </summary>
	public bool IsNeeded
	{
		get
        {
			// When the message has been built, needs was already set by PrepareMessage, so the
			// cheaper PrepareIsNeeded check is skipped.
			if (message == null)
			{
				PrepareIsNeeded();
			}
			return needs != Needs.None;
		}
	}

	/// <summary>
	/// Returns the number of already downloaded resources of the passed
	/// type.
	/// </summary>
	/// <param name="type">The type of resources to consider.</param>
	public int GetDownloadedResourceCount(ResourceType type)
	{
		switch (type)
		{
			case ResourceType.Source:
				return 0;

			case ResourceType.Display:
				// resourceCount includes one entry for the thumbnail file when it is missing. That
				// entry is subtracted so only photos are counted, e.g. 10 photos, thumbnails
				// missing, resourceCount 4 gives 10 - 3 = 7 downloaded.
				if((needs & Needs.Thumbnails) == Needs.Thumbnails)
				{
					return submission.PhotoCount - (resourceCount - 1);
				}
				return submission.PhotoCount - resourceCount;

			default:
				// Thumbnails form a single resource per submission, so the count is either 0 or 1.
				if((needs & Needs.Thumbnails) == Needs.Thumbnails)
				{
					return 0;
				}
				return 1;
		}
	}

	/// <summary>
	/// Holds the state of each issued resource need..
	/// </summary>
	private ResourceCollection resources;

	/// <summary>
	/// Returns the reason of the accepting or declining the resource.
	/// </summary>
	/// <param name="resourceId">The ID of the resource in question.</param>
	/// <param name="downloadState">Returns the download state of the
	/// resource. Is null, if not accepted.</param>
	/// <returns>The reason of the accepting or declining the resource.
	/// </returns>
	public AcceptReason QueryAccept(Guid resourceId, out IResourceDownloadState downloadState)
	{
		if (resources != null)
		{
			downloadState = resources[resourceId];
		}
		else
		{
			downloadState = null;
		}
		AcceptReason reason;
		if (downloadState != null)
		{
			if (downloadState.Proposed)
			{
				reason = AcceptReason.AlreadyRequested;
			}
			else
			{
				reason = AcceptReason.Accepted;
				// Marked at once so that a second offer of the same resource is answered with
				// AlreadyRequested.
				downloadState.Proposed = true;
			}
		}
		else if (Gardatra.GuidUtility.Equals(resourceId, submission.SubmissionId))
		{
			// The submission ID stands for the thumbnail resource. It is accepted only if the
			// local thumbnails are missing or out of date.
			if (!GetThumbnailsAvailable())
			{
				downloadState = new ThumbnailDownloadState(this, submission);
				if (resources == null)
				{
					resources = new ResourceCollection();
				}
				resources.Add(downloadState);
				reason = AcceptReason.Accepted;
				downloadState.Proposed = true;
			}
			else
			{
				reason = AcceptReason.NotAccepted;
			}
		}
		else if (!GetPhotoAvailable(resourceId))
		{
			// Any other ID is treated as a photo. Unknown photos count as available, so they are
			// declined.
			downloadState = new DisplayDownloadState(this, resourceId);
			if (resources == null)
			{
				resources = new ResourceCollection();
			}
			resources.Add(downloadState);
			reason = AcceptReason.Accepted;
			downloadState.Proposed = true;
		}
		else
		{
			reason = AcceptReason.NotAccepted;
		}
		return reason;
	}

	/// <summary>
	/// Returns true, if the display version of the photo of the passed ID is
	/// available or the photo is unknown, otherwise false.
	/// </summary>
	private bool GetPhotoAvailable(Guid resourceId)
	{
		bool available = false;

		Photo photo = submission.GetPhoto(resourceId);
		if (photo == null)
		{
			return true;
		}

		string path = photo.DisplayFilePath;
		System.IO.FileInfo info = new System.IO.FileInfo(path);
		DateTime lastWriteTime = info.LastWriteTimeUtc;

		// Display copies are reused only if the file exists, its write time is valid and matches
		// the stored time, and its hash matches the stored hash.
		if (info.Exists && TimeUtility.IsValidFileTime(lastWriteTime) && lastWriteTime == photo.LastDisplayWriteTime && Gardatra.Binary.HashCode.FromFile(path) == photo.DisplayHash)
		{
			available = true;
		}

		return available;
	}

	/// <summary>
	/// Returns true, if up-to-date thumbnails are available, otherwise false.
	/// </summary>
	private bool GetThumbnailsAvailable()
	{
		bool available = false;

		string path = submission.ThumbnailsPath;
		if (Gardatra.IO.File.Exists(path))
		{
			// Verify that the file is not just some crap
			try
			{
				// An unreadable or corrupt storage file throws. The catch below turns that into
				// not available, so the thumbnails are downloaded again.
				using (ThumbnailStorage storage = ThumbnailStorage.Open(path))
				{
					// Verify that the last change time is correct
					if (storage.LastChange == submission.LastChange)
					{
						available = true;
					}
				}
			}
			catch
			{
			}
		}

		return available;
	}

	/// <summary>
	/// Sets the file format for the resource.
	/// </summary>
	/// <param name="downloadState">The download state of the resource.
	/// </param>
	/// <param name="fileFormat">The file format ident.</param>
	public void SetResourceFileFormat(IResourceDownloadState downloadState, int fileFormat)
	{
		// Ignore this here as only thumbnails and display versions are 
		// transmitted and we know the types of the fileformats at any time.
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
		// Don't handle anything, if the current session isn't running
		Context context = Context.Current;
		// With no current context, no state is changed at all. This includes the resource count.
		if (context == null)
		{
			return;
		}

		// Remove the resource from the collection of ongoing downloads
		if (resources != null)
		{
			resources.Remove(downloadState);
			if (resources.Count == 0)
			{
				resources = null;
			}
		}

		// Counts down the resources that PrepareMessage counted. The submission is marked loaded
		// when the count reaches zero.
		resourceCount--;
		bool noMoreResources = resourceCount == 0;
		if (noMoreResources)
		{
			// Clears the low 8 bits of the load state, then sets Loaded. Higher flag bits are
			// kept.
			submission.SetLoadState((submission.LoadState & ~(LoadState)0xFF) | LoadState.Loaded, true);
		}

		if (downloadState.Type == ResourceType.Thumbnails)
		{
			context.NotifySubmissionAvailable(new SubmissionAvailableEventArgs(submission, QualityLevel.Thumbnail));

			// If thumbnails are completed do not reproduce this message
			needs &= ~Needs.Thumbnails;
		}
		else
		{
			PhotoHelper.UpdateDisplayHashCode(downloadState.Id, hash, lastWriteTime);
			Photo photo = context.Session.GetPhoto(downloadState.Id);
			if (photo != null)
			{
				context.NotifyPhotoAvailable(new PhotoAvailableEventArgs(photo, QualityLevel.Display));
			}
		}

		if (noMoreResources)
		{
			context.Session.Needs.EndNeed(this);
			context.NotifySubmissionAvailable(new SubmissionAvailableEventArgs(submission, QualityLevel.Display));
		}
		else
		{
			// Clearing the message makes the next read of RequestMessage recompute what is still
			// missing.
			message = null;
		}
	}

	/// <summary>
	/// Terminates the needed resource.
	/// </summary>
	public void Abort()
	{
		foreach (Guid servantId in Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(submission.SubmissionId))
		{
			Servant servant = P2PContext.Current.PeerManager.GetServant(servantId);
			if (servant != null)
			{
				// Peers at V3 or later accept one removal for the whole request, sent with an
				// empty resource ID. Older peers need one message for each ongoing resource.
				if (servant.ProtocolVersion >= ProtocolVersion.Version3)
				{
					MsgRemoveData msg = new MsgRemoveData(this.clientCookie, Guid.Empty);
					servant.SendMessage(msg);
				}
				else if (resources != null)
				{
					foreach (IResourceDownloadState state in resources)
					{
						MsgRemoveData msg = new MsgRemoveData(this.clientCookie, state.Id);
						servant.SendMessage(msg);
					}
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// Prepares the property <see cref="IsNeeded"/>.
	/// </summary>
	private void PrepareIsNeeded()
	{
		// By default, everything must be downloaded
		needs = Needs.Thumbnails | Needs.Display;

		// If the folder doesn't exist, there can't be any file
		string displayFolderPath = submission.DisplayFolderPath;
		if (!Folder.Exists(displayFolderPath))
		{
			return;
		}


		// Load all file names as this operation is much cheaper than 
		// querying each file individually
		Hashtable files = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);
		// The file name set ignores case, because the file system names it holds may differ in
		// case from the names built here.
		foreach (string path in Folder.GetFiles(displayFolderPath, ServiceConstants.SubmissionFilesExtensions))
		{
			string fileName = System.IO.Path.GetFileName(path);
			files.Add(fileName, null);
		}

		// If there are no files, everything has to be loaded 
		if (files.Count == 0)
		{
			return;
		}


		// Check the thumbnails
		StringBuilder sb = new StringBuilder(50);
		SubmissionHelper.BuildThumbnailFileName(sb, submission);
		string fileNameToCheck = sb.ToString();
		if (files.Contains(fileNameToCheck))
		{
			// Check if thumbnails are up-to-date
			try
			{
				using (ThumbnailStorage tstorage = ThumbnailStorage.Open(submission.ThumbnailsPath))
				{
					if (tstorage.LastChange != submission.LastChange)
					{
						// The file is outdated
						return;
					}
				}

				needs &= ~Needs.Thumbnails;

				// If the only file is the thumbnail file, no display copies exist, so Display
				// stays needed.
				if (files.Count == 1)
				{
					// There is nothing else to check
					return;
				}
			}
			catch
			{
				// Simply out of here, so the thumbnails are downloaded
				return;
			}
		}

		// Check the display photos
		PhotoCollection photos = submission.GetPhotos();
		foreach (Photo photo in photos)
		{
			// Build the photo's file name
			sb.Length = 0;
			PhotoHelper.BuildDisplayFileName(sb, photo);
			string fileName = sb.ToString();
			if (!files.Contains(fileName))
			{
				// If any photo is missing, no more checks are neccessary
				return;
			}
		}


		// Verify by using the last write time and hash code
		foreach (Photo photo in photos)
		{
			try
			{
				// Build the file's name
				sb.Length = 0;
				PhotoHelper.BuildDisplayFileName(sb, photo);
				string fileName = sb.ToString();
				// Contents are verified only for submissions that were never loaded. Otherwise the
				// presence of the file is enough.
				if (submission.LoadState == LoadState.NotLoaded)
				{
					// We have to check contents in this case
					string path = System.IO.Path.Combine(displayFolderPath, fileName);
					System.IO.FileInfo info = new System.IO.FileInfo(path);
					DateTime lastWriteTime = info.LastWriteTimeUtc;
					if ((TimeUtility.IsValidFileTime(lastWriteTime) && lastWriteTime != photo.LastDisplayWriteTime) ||
						Gardatra.Binary.HashCode.FromFile(path) != photo.DisplayHash)
					{
						// The file is outdated
						return;
					}
				}
			}
			catch
			{
				return;
			}
		}


		// Here all files are okay, so we have only to check for thumbnails
		needs &= ~Needs.Display;
	}

	/// <summary>
	/// Prepares the message requesting the missing resources of the submission.
	/// </summary>
	private void PrepareMessage()
	{
		// Resets the counters, because this method runs again after every partial completion.
		resourceCount = 0;
		needs = Needs.None;

		ArrayList missing = new ArrayList();
		ArrayList available = new ArrayList();

		// Load all file names of the display folder
		Hashtable files = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);
		string displayFolderPath = submission.DisplayFolderPath;
		if (Folder.Exists(displayFolderPath))
		{
			foreach (string path in System.IO.Directory.GetFiles(displayFolderPath))
			{
				files.Add(System.IO.Path.GetFileName(path), null);
			}
		}

		// Check the thumbnails
		bool thumbnailsAvailable = false;
		StringBuilder sb = new StringBuilder(50);
		SubmissionHelper.BuildThumbnailFileName(sb, submission);
		// Unlike PrepareIsNeeded, this scan lists all files without filtering by extension.
		if (files.Count != 0 && files.Contains(sb.ToString()))
		{
			try
			{
				using (ThumbnailStorage tstorage = ThumbnailStorage.Open(submission.ThumbnailsPath))
				{
					if (tstorage.LastChange == submission.LastChange)
					{
						thumbnailsAvailable = true;
					}
				}
			}
			catch
			{
			}
		}

		if (thumbnailsAvailable)
		{
			available.Add(submission);
		}
		else
		{
			needs |= Needs.Thumbnails;
			missing.Add(submission);
			resourceCount++;
		}

		// Check the display photos
		PhotoListType listType;
		// For an invisible submission only the thumbnails are requested. Include with just the
		// submission in the missing list names no photos.
		if (submission.Visible)
		{
			foreach (Photo photo in submission.GetPhotos())
			{
				bool photoMissing;
				try
				{
					if (files.Count == 0)
					{
						photoMissing = true;
					}
					else
					{
						sb.Length = 0;
						PhotoHelper.BuildDisplayFileName(sb, photo);
						string fileName = sb.ToString();
						photoMissing = !files.Contains(fileName);
						if (!photoMissing && submission.LoadState == LoadState.NotLoaded)
						{
							// We have to check contents in this case
							string path = System.IO.Path.Combine(displayFolderPath, fileName);
							System.IO.FileInfo info = new System.IO.FileInfo(path);
							DateTime lastWriteTime = info.LastWriteTimeUtc;
							if (!info.Exists ||
								(TimeUtility.IsValidFileTime(lastWriteTime) && lastWriteTime != photo.LastDisplayWriteTime) ||
								Gardatra.Binary.HashCode.FromFile(path) != photo.DisplayHash)
							{
								photoMissing = true;
							}
						}
					}
				}
				catch
				{
					photoMissing = true;
				}

				if (photoMissing)
				{
					needs |= Needs.Display;
					missing.Add(photo);
					resourceCount++;
				}
				else
				{
					available.Add(photo);
				}
			}

			// Picks the shorter list to send: All when nothing is local, Exclude when fewer photos
			// are present than missing, otherwise Include with the missing ones.
			if (available.Count == 0)
			{
				listType = PhotoListType.All;
			}
			else if (available.Count < missing.Count)
			{
				listType = PhotoListType.Exclude;
			}
			else
			{
				listType = PhotoListType.Include;
			}
		}
		else
		{
			listType = PhotoListType.Include;
		}

		// Build the request message
		if (needs != Needs.None)
		{
			message = new MsgGetSubmissionData(clientCookie, submission.SubmissionId, listType);
			if (listType == PhotoListType.Include)
			{
				// The missing list may contain the submission itself, for the thumbnails, so its
				// ID is sent alongside the photo IDs.
				foreach (Gardatra.Collections.IIded item in missing)
				{
					message.Photos.Add(item.Id);
				}
			}
			else if (listType == PhotoListType.Exclude)
			{
				foreach (Gardatra.Collections.IIded item in available)
				{
					message.Photos.Add(item.Id);
				}
			}
		}
	}


	/// <summary>
	/// Collection of download states, accessible by their resource ID.
	/// </summary>
	private class ResourceCollection: Gardatra.Collections.IdedCollectionBase
	{
		/// <summary>
		/// Adds another download state to the collection.
		/// </summary>
		/// <param name="state">The state to add.</param>
		public void Add(IResourceDownloadState state)
		{
			InnerList.Add(state);
		}

		/// <summary>
		/// Removes a download state from the collection.
		/// </summary>
		/// <param name="state">The state to remove.</param>
		public void Remove(IResourceDownloadState state)
		{
			InnerList.Remove(state);
		}

		/// <summary>
		/// Gets a element by its key
		/// </summary>
		public IResourceDownloadState this[Guid resourceId]
		{
			get
			{
				// The inner list is indexed by GUID, so this relies on the base collection
				// supporting lookup by ID.
				return (IResourceDownloadState)InnerList[resourceId];
			}
		}
	}

	/// <summary>
	/// Specifies resources needs for a submission.
	/// </summary>
	[Flags]
	private enum Needs
	{
		/// <summary>
		/// No resources needs.
		/// </summary>
		None,

		/// <summary>
		/// Thumbnail are needed.
		/// </summary>
		Thumbnails = 0x1,

		/// <summary>
		/// Display versions are needed.
		/// </summary>
		Display = 0x2,
	}
}

/// <summary>
/// Summary description for SubmissionRequestInfo.
/// </summary>
class SubmissionRequestInfo: RequestInfo
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public SubmissionRequestInfo(P2PMessage requestMessage, bool alreadyLoaded, Gardatra.Collections.GuidCollection servants)
	{
		this.requestMessage = requestMessage;
		this.alreadyLoaded = alreadyLoaded;
		this.servants = servants;
	}

	/// <summary>
	/// Holds value of <see cref="requestMessage"/> member variable.
	/// </summary>
	private P2PMessage requestMessage;

	/// <summary>
	/// Holds value of <see cref="alreadyLoaded"/> member variable.
	/// </summary>
	private bool alreadyLoaded;

	/// <summary>
	/// Holds value of <see cref="servants"/> member variable.
	/// </summary>
	private Gardatra.Collections.GuidCollection servants;

	/// <summary>
	/// Retry to request the submission (download).
	/// </summary>
	public override void Request()
	{
		try
		{
			Downloadability downloadability = Context.Current.Session.Quotas.RequestDownloadability();
			
			// See if quote limit has been exceeded
			if (downloadability == Downloadability.Forbidden)
			{
				return;
			}

			// If the quota check fails for an already loaded submission, the request is sent only
			// when a download is explicitly granted. A submission not yet loaded is requested
			// unless downloads are forbidden.
			if (!alreadyLoaded || downloadability == Downloadability.DownloadGranted)
			{
				foreach (Guid servantId in servants)
				{
					Servant servant = P2PContext.Current.PeerManager.GetServant(servantId);
					if (servant != null)
					{
						servant.SendMessage(requestMessage);
					}
				}
			}
		}
		catch
		{
		}
	}
}
}
