using System;
using System.IO;
using System.Threading;
using Gardatra.Collections;
using Gardatra.IO;
using File=Gardatra.IO.File;
using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Encapsulates the refresh logic, and also
	/// checks the date of the last change
	/// </summary>
	/// <include file='include.xml' path='//include[@name="refreshtreecontroller_synchronous"]/*' />
	public class GetThumbnailsController
	{
		#region Fields
		private IPhotoContainer photoContainer;
		private ThreadStart getThumbnailsDelegate;
		private delegate DateTime	GetThumbnailsDateDelegate(Submission submission, PhotoCollection photos);
		private delegate void		NotifySubmissionAvailableDelegate(SubmissionAvailableEventArgs e);
		private PhotoCollection modifiedThumbnails;
		#endregion
	
		#region Construction & destruction
		internal GetThumbnailsController(IPhotoContainer photoContainer)
		{
			this.photoContainer = photoContainer;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The photocontainer that has need to get updated thumbnails
		/// </summary>
		/// <include file='include.xml' path='//include[@name="refreshtreecontroller_targetnode"]/*' />
		public IPhotoContainer PhotoContainer
		{
			get
			{
				return photoContainer;
			}
		}

		/// <summary>
		/// A collection of the photos that where modified
		/// </summary>
		public PhotoCollection ModifiedThumbnails
		{
			get
			{
				// Returns a fresh empty collection rather than null before any run or when nothing
				// changed.
				if (modifiedThumbnails==null)
					return new PhotoCollection();
				else
					return modifiedThumbnails;
			}
		}

		#endregion
		#region Public methods
		/// <summary>
		/// Updates the thumbnails in a syncronous manner
		/// </summary>
		public PhotoCollection UpdateThumbnails()
		{
			GetContainerThumbnails();

			return ModifiedThumbnails;
		}

		/// <summary>
		/// Updates the thumbnails in an async manner
		/// This will use a singe thread to go through all photo containers.
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public IAsyncResult BeginUpdateThumbnails(AsyncCallback callback, object state)
		{
			// The delegate is kept because EndUpdateThumbnails must call EndInvoke on the same
			// instance, so only one async update per controller can be pending.
			getThumbnailsDelegate = new ThreadStart(GetContainerThumbnails);
			return getThumbnailsDelegate.BeginInvoke(callback, state);
		}

		/// <summary>
		/// Call to finish the async updateing of the thumbnails
		/// </summary>
		/// <param name="result"></param>
		public PhotoCollection EndUpdateThumbnails(IAsyncResult result)
		{
			getThumbnailsDelegate.EndInvoke(result);
			getThumbnailsDelegate = null;

			return ModifiedThumbnails;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Does nothing unless the session is connected. For an Event every submission is refreshed
		/// in turn, and any other container is cast to Submission and throws if it is not one.
		/// </summary>
		private void GetContainerThumbnails()
		{
			if (Context.Current.SessionState!=SessionState.Connected)
				return;
			
			// clear the last thumbnails
			modifiedThumbnails = null;

			// if an event then loop through all submissions
			Event evt = photoContainer as Event;
			if (evt!=null)
			{
				foreach (Submission smission in evt.Submissions)
				{
					// needed to check again
					if (Context.Current.SessionState!=SessionState.Connected)
						return;
				
					GetSubmissionThumbnails(smission);
				}
			}
			else
				GetSubmissionThumbnails((Submission)photoContainer);
		}

		/// <summary>
		/// Compares the stored thumbnail date with submission.LastChange and downloads thumbnails
		/// only when they differ.
		/// </summary>
		private void GetSubmissionThumbnails(Submission submission)
		{
			// wait for any thread that is writing the thumbnails
			lock(submission.ThumbnailsLock)
			{
			}

			// get the photos
			PhotoCollection photos = new PhotoCollection();

			// get the date of lastchange
			DateTime lastChange = (DateTime)Context.Current.Invoke(new GetThumbnailsDateDelegate(GetSubmissionThumbnailsDate), new object[]{submission, photos});
			// A missing or unreadable file yields DateTime.MinValue, which forces a download
			// unless LastChange is also MinValue.
			if (lastChange!=submission.LastChange)
			{
				// lock the thumbnails path
				lock(submission.ThumbnailsLock)
				{
					// get the thumbnails from the server
					ThumbnailInfoCollection thumbnails = Context.Current.ServiceController.GetSubmissionThumbnails(submission.SubmissionId);

					// Streams are closed only after WriteThumbnails has copied them into storage.
					WriteThumbnails(submission, thumbnails, photos);

					// now close all the thumbnails
					foreach (ThumbnailInfo thumbnail in thumbnails)
						thumbnail.ThumbnailStream.Close();
				}
					
				// notify the thumbnail refresh
				Context.Current.BeginInvoke(new NotifySubmissionAvailableDelegate(Context.Current.NotifySubmissionAvailable), new object[]{new SubmissionAvailableEventArgs(submission, QualityLevel.Thumbnail)});
			}
		}

		/// <summary>
		/// Deletes the thumbnail file and rewrites it with only the thumbnails whose photo is in
		/// the list, stamped with LastChange so the next run can skip it.
		/// </summary>
		private void WriteThumbnails(Submission submission, ThumbnailInfoCollection thumbnails, PhotoCollection photos)
		{
			submission.NotifyInvalidateStorage(EventArgs.Empty);


			// fill the photos in the collection of modified
			ThumbnailInfoCollection modifiedStorage = new ThumbnailInfoCollection();
			if (modifiedThumbnails==null)
				modifiedThumbnails = new PhotoCollection();

			foreach (ThumbnailInfo info in thumbnails)
			{
				// Thumbnails for photos unknown locally are dropped from both the file and the
				// modified list.
				Photo photo = photos[info.PhotoId];
				if (photo!=null)
				{
					// set the thumbnail info list to write
					modifiedStorage.Add(info);

					// set the modified photo
					modifiedThumbnails.Add(photo);
				}
			}

			// write to disk
			string path = submission.ThumbnailsPath;

			File.Delete(path, true);

			// ensure the display folder
			string displayFolder = submission.DisplayFolderPath;
			if (!Folder.Exists(displayFolder))
				Directory.CreateDirectory(displayFolder);

			// write the thumbnails
			using (ThumbnailStorage storage = ThumbnailStorage.Create(path, submission.SubmissionId, modifiedStorage))
				storage.LastChange = submission.LastChange;
		}

		/// <summary>
		/// Fills photos only when a download will follow; when the dates match, the list stays
		/// empty.
		/// </summary>
		private DateTime GetSubmissionThumbnailsDate(Submission submission, PhotoCollection photos)
		{
			DateTime time = DateTime.MinValue;
			string path = submission.ThumbnailsPath;
			if (File.Exists(path))
			{
				try
				{
					// get tha datetime
					using (ThumbnailStorage storage = ThumbnailStorage.Open(path))
						time = storage.LastChange;
				}
				catch
				{
					// do nothing
				}
			}
			
			// Leaving the list empty when dates match keeps the collection small, since
			// WriteThumbnails is not reached in that case.
			if (time!=submission.LastChange)
				photos.AddRange(submission.GetPhotos());

			return time;
		}
		#endregion
	}
}
