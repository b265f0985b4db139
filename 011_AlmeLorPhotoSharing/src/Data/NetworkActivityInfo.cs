using System;

using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Summary description for NetworkActivityInfo.
	/// </summary>
	internal class NetworkActivityInfo
	{
		/// <summary>
		/// Gets the downloads.
		/// </summary>
		/// <value>The downloads.</value>
		public DownloadInfoCollection Downloads
		{
			get
			{
				return this.downloads;
			}
		}

		/// <summary>
		/// Gets the uploads.
		/// </summary>
		/// <value>The uploads.</value>
		public UploadInfoCollection Uploads
		{
			get
			{
				return this.uploads;
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			this.downloads.Clear();
			this.uploads.Clear();
		}

		/// <summary>
		/// Adds the download info.
		/// </summary>
		/// <param name="servantCookie">The servant transfer id.</param>
		/// <param name="need">The need.</param>
		/// <param name="resourceId">The resource id.</param>
		/// <param name="type">The type.</param>
		/// <param name="downloadedResourcesCount">The downloaded resources count.</param>
		/// <param name="servant">The servant.</param>
		public void AddDownloadInfo(Guid servantCookie, IResourceNeed need, Guid resourceId, ResourceType type, int downloadedResourcesCount, Servant servant)
		{
			Photo photo = null;

			// Display and source transfers carry the photo's id; a thumbnails transfer carries the
			// submission's, so its photo stays null.
			if(type != ResourceType.Thumbnails)
				photo = Context.Current.Session.GetPhoto(resourceId);

			DownloadInfo downloadInfo = new DownloadInfo(servantCookie, servant, need, photo, type, downloadedResourcesCount);
			this.downloads.Add(downloadInfo);
			// Listeners are notified after the info is added, so they can find it in Downloads.
			Context.Current.NotifyDownloadInfoChanged(new DownloadInfoEventArgs(downloadInfo, ItemAction.Add));
		}

		/// <summary>
		/// Removes the download info.
		/// </summary>
		/// <param name="servantCookie">The servant transfer id.</param>
		public void RemoveDownloadInfo(Guid servantCookie)
		{
			// The info is fetched before removal so that the delete event can carry it. An unknown
			// cookie is removed silently, with no event.
			DownloadInfo downloadInfo = this.downloads[servantCookie];
			this.downloads.Remove(servantCookie);

			if(downloadInfo != null)
				Context.Current.NotifyDownloadInfoChanged(new DownloadInfoEventArgs(downloadInfo, ItemAction.Delete));
		}

		/// <summary>
		/// Updates the download progress.
		/// </summary>
		/// <param name="servantCookie">The servant transfer id.</param>
		/// <param name="progress">The progress.</param>
		public void UpdateDownloadProgress(Guid servantCookie, Gardatra.Progress progress)
		{
			DownloadInfo downloadInfo = this.downloads[servantCookie];

			// Progress for an unknown cookie is ignored.
			if(downloadInfo != null)
				downloadInfo.SetProgress(progress);
		}

		/// <summary>
		/// Adds the upload info.
		/// </summary>
		/// <param name="servantCookie">The servant transfer id.</param>
		/// <param name="submission">The submission.</param>
		/// <param name="resourceId">The resource id.</param>
		/// <param name="type">The type.</param>
		/// <param name="remainingResourcesCount">The remaining resources count.</param>
		/// <param name="servant">The servant.</param>
		public void AddUploadInfo(Guid servantCookie, Submission submission, Guid resourceId, ResourceType type, int remainingResourcesCount, 
			Servant servant)
		{
			Photo photo = null;

			// As for downloads, thumbnails uploads have a null photo.
			if(type != ResourceType.Thumbnails)
				photo = Context.Current.Session.GetPhoto(resourceId);

			UploadInfo uploadInfo = new UploadInfo(servantCookie, servant, submission, photo, type, remainingResourcesCount);
			this.uploads.Add(uploadInfo);
			Context.Current.NotifyUploadInfoChanged(new UploadInfoEventArgs(uploadInfo, ItemAction.Add));
		}

		/// <summary>
		/// Removes the upload info.
		/// </summary>
		/// <param name="servantCookie">The servant transfer id.</param>
		public void RemoveUploadInfo(Guid servantCookie)
		{
			// Unlike downloads, removal happens only when the info is found, so an unknown cookie
			// makes no change.
			UploadInfo uploadInfo = this.uploads[servantCookie];

			if(uploadInfo != null)
			{
				this.uploads.Remove(uploadInfo);
				Context.Current.NotifyUploadInfoChanged(new UploadInfoEventArgs(uploadInfo, ItemAction.Delete));
			}
		}

		/// <summary>
		/// Updates the upload progress.
		/// </summary>
		/// <param name="servantCookie">The servant transfer id.</param>
		/// <param name="progress">The progress.</param>
		public void UpdateUploadProgress(Guid servantCookie, Gardatra.Progress progress)
		{
			UploadInfo uploadInfo = this.uploads[servantCookie];

			// Progress for an unknown cookie is ignored.
			if(uploadInfo != null)
				uploadInfo.SetProgress(progress);
		}
		
		private DownloadInfoCollection downloads = new DownloadInfoCollection();
		private UploadInfoCollection uploads = new UploadInfoCollection();
	}
}
