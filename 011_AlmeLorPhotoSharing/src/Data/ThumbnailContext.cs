/*
 * Keeps one opened thumbnail storage per submission in a Hashtable and turns stored thumbnail
 * bytes into bitmaps. GetThumbnail gets the storage from GetStorage, which returns the cached one
 * or opens the submission's thumbnail file, dropping the file if its LastChange no longer matches
 * the submission. With forceReload, a missing or undecodable thumbnail makes GetThumbnail drop the
 * entry, delete the file, rebuild the thumbnails and try once more. Cached submissions are
 * subscribed to InvalidateStorage, so their entries get disposed and removed when a submission
 * raises it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

using Gardatra.Drawing;
using Gardatra.IO;

using File = Gardatra.IO.File;

namespace AlmeLor.PhotoSharing.Data
{
	public class ThumbnailContext : IDisposable
	{
		private delegate void UpdateLoadStateDelegate(bool notify);
		
		/// <summary>
		/// Unsubscribes each submission so it no longer calls back into this context; null values
		/// are skipped because GetStorage can cache a null storage.
		/// </summary>
		public void Dispose()
		{
			lock (this.thumbnailStorages.SyncRoot)
			{
				foreach (DictionaryEntry entry in this.thumbnailStorages)
				{
					Submission submission = (Submission)entry.Key;
					submission.InvalidateStorage -= new EventHandler(this.Submission_InvalidateStorage);
					
					ThumbnailStorage storage = (ThumbnailStorage)entry.Value;
					if (storage != null)
					{
						storage.Dispose();	
					}
				}
				
				this.thumbnailStorages.Clear();
			}
		}

		internal Image GetThumbnail(Submission submission, bool forceReload)
		{
			ThumbnailStorage storage = this.GetStorage(submission, forceReload);
			if (storage == null)
			{
				return null;
			}

			if (storage.HasThumbnails)
			{
				try
				{
					using (Stream readStream = storage.FirstThumbnailStream)
					using (ImageStorage imageStorage = ImageStorage.FromStream(readStream))
					{
						return new Bitmap(imageStorage.Image);
					}
				}
				catch
				{
				}
			}

			// The entry leaves the cache before the storage is disposed, so GetStorage cannot hand
			// out a disposed storage, and disposing unmaps the file before it is deleted and
			// rebuilt.
			if (forceReload)
			{
				lock (this.thumbnailStorages.SyncRoot)
				{
					this.thumbnailStorages.Remove(submission);
				}
				storage.Dispose();
				File.Delete(submission.ThumbnailsPath, true);

				submission.GetThumbnails().UpdateThumbnails();

				storage = this.GetStorage(submission, true);
				if (storage == null)
				{
					return null;
				}

				if (storage.HasThumbnails)
				{
					try
					{
						using (Stream readStream = storage.FirstThumbnailStream)
						using (Image image = Image.FromStream(readStream))
						{
							return new Bitmap(image);
						}
					}
					catch
					{
					}
				}
			}

			return null;
		}

		internal Image GetThumbnail(Submission submission, Photo photo, bool forceReload)
		{
			ThumbnailStorage storage = this.GetStorage(submission, forceReload);
			if (storage == null)
			{
				return null;
			}

			if (storage.Contains(photo.PhotoId))
			{
				try
				{
					// Copying into a new Bitmap lets the result outlive both the stream, which
					// Image.FromStream needs open for the image's lifetime, and the image disposed
					// here.
					using (Stream readStream = storage.GetThumbnailStream(photo.PhotoId))
					using (Image image = Image.FromStream(readStream))
					{
						return new Bitmap(image);
					}
				}
				catch
				{
				}
			}

			if (forceReload)
			{
				lock (this.thumbnailStorages.SyncRoot)
				{
					this.thumbnailStorages.Remove(submission);
				}
				storage.Dispose();
				File.Delete(submission.ThumbnailsPath, true);
				
				submission.GetThumbnails().UpdateThumbnails();

				storage = this.GetStorage(submission, true);
				if (storage == null)
				{
					return null;
				}

				if (storage.Contains(photo.PhotoId))
				{
					try
					{
						using (Stream readStream = storage.GetThumbnailStream(photo.PhotoId))
						using (Image image = Image.FromStream(readStream))
						{
							return new Bitmap(image);
						}
					}
					catch
					{
					}
				}
			}

			return null;
		}

		/// <summary>
		/// The cache is checked under the lock, but the file is opened outside it, with the
		/// submission's ThumbnailsLock held. A null result is cached as well, so later calls for
		/// this submission return null without touching the file until the entry is removed.
		/// </summary>
		private ThumbnailStorage GetStorage(Submission submission, bool forceReload)
		{
			lock (this.thumbnailStorages.SyncRoot)
			{
				if (this.thumbnailStorages.Contains(submission))
				{
					return (ThumbnailStorage)this.thumbnailStorages[submission];
				}
			}

			ThumbnailStorage storage = null;
			string thumbnailPath = submission.ThumbnailsPath;
			if (File.Exists(thumbnailPath))
			{
				try
				{
					lock (submission.ThumbnailsLock)
					{
						storage = ThumbnailStorage.Open(thumbnailPath);
						if (storage != null && storage.LastChange != submission.LastChange)
						{
							storage.Dispose();
							storage = null;
						}
					}
				}
				catch
				{
				}
			}

			if (forceReload && storage == null)
			{
				submission.GetThumbnails().UpdateThumbnails();
				thumbnailPath = submission.ThumbnailsPath;
				if (File.Exists(thumbnailPath))
				{
					try
					{
						lock (submission.ThumbnailsLock)
						{
							storage = ThumbnailStorage.Open(thumbnailPath);
						}
					}
					catch
					{
					}

					if (storage != null)
					{
						Context.Current.BeginInvoke(new UpdateLoadStateDelegate(submission.UpdateLoadState), new object[] { true });
					}
				}
			}

			// If another thread cached a storage while this one was opening the file, that storage
			// wins and the local one is disposed, which keeps one storage and one
			// InvalidateStorage subscription per submission.
			lock (this.thumbnailStorages.SyncRoot)
			{
				if (this.thumbnailStorages.Contains(submission))
				{
					if (storage != null)
					{
						storage.Dispose();
					}
					return (ThumbnailStorage)this.thumbnailStorages[submission];
				}
				submission.InvalidateStorage += new EventHandler(this.Submission_InvalidateStorage);
				this.thumbnailStorages.Add(submission, storage);
			}

			return storage;		
		}
		
		private void Submission_InvalidateStorage(object sender, EventArgs e)
		{
			Submission submission = sender as Submission;
			if (submission != null)
			{
				submission.InvalidateStorage -= new EventHandler(this.Submission_InvalidateStorage);
				lock (this.thumbnailStorages.SyncRoot)
				{
					ThumbnailStorage storage = (ThumbnailStorage)this.thumbnailStorages[submission];
					if (storage != null)
					{
						storage.Dispose();
					}
					this.thumbnailStorages.Remove(submission);
				}
			}
		}
	
		private Hashtable thumbnailStorages = new Hashtable();
	}
}
