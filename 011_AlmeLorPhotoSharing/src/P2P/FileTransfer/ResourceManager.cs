/*
 * Keeps one table of Resource objects for each ResourceType, picked by the type's integer value.
 * The three Create methods return the registered resource for an id and refresh its availability,
 * or build and register a new one from the submission or photo; every table access holds
 * resourceLock. UpdateResource installs a new hash on a registered resource and, if that makes it
 * available, asks the upload manager to upload resources of that type. RemoveSubmissionResources
 * drops the submission's thumbnail entry and, for each of its photos, the display and source
 * entries.
 */
using System;

using Gardatra.Binary;
using Gardatra.Collections;
using Gardatra.Drawing;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	//***************************************************************************
	// ResourceManager
	//***************************************************************************

	internal sealed class ResourceManager {
		
		//-----------------------------------------------------------------------
		// Members
		//-----------------------------------------------------------------------

		private IdedList[] resourceTables = new IdedList[3];
		/// <summary>
		/// Guards the three tables; Create and Update take this lock first and the resource's own
		/// lock second, inside CheckAvailability or SetHashCode.
		/// </summary>
		private object resourceLock = new object();
		
		//-----------------------------------------------------------------------
		// Construction
		//-----------------------------------------------------------------------
		
		public ResourceManager() {
			for (int i = 0; i < this.resourceTables.Length; i++) {
				this.resourceTables[i] = new IdedList();
			}
		}
	
		//-----------------------------------------------------------------------
		// Methods
		//-----------------------------------------------------------------------
		
		public Resource CreateThumbnailResource(Submission submission) {
			Resource resource;
			IdedList resources;
			
			lock (this.resourceLock) {
				resources = this.GetResourceList(ResourceType.Thumbnails);
				// Thumbnail resources are keyed by submission id, since a submission has a single
				// thumbnail store.
				resource = (Resource)resources[submission.SubmissionId];
				if (resource == null) {
					// Starts with an empty hash because thumbnail availability comes from the
					// storage's last-change stamp, not the hash.
					resource = new Resource(submission.SubmissionId, ResourceType.Thumbnails, submission, submission.ThumbnailsPath, HashCode.Empty, ImageFormat.Unknown.FormatId);
					resources.Add(resource);
				}
				else {
					// An existing entry is reused but rechecked, so a file that appeared or
					// changed since it was created is noticed.
					resource.CheckAvailability();
				}
			}
			return resource;
		}

		public Resource CreateDisplayResource(Photo photo) {
			Resource resource;
			IdedList resources;
			
			lock (this.resourceLock) {
				resources = this.GetResourceList(ResourceType.Display);
				resource = (Resource)resources[photo.PhotoId];
				if (resource == null) {
					// Display images are always registered with the JPEG format id.
					resource = new Resource(photo.PhotoId, ResourceType.Display, photo.Submission, photo.DisplayFilePath, photo.DisplayHash, ImageFormat.Jpeg.FormatId);
					resources.Add(resource);
				}
				else {
					resource.CheckAvailability();
				}
			}
			return resource;
		}
	
		public Resource CreateSourceResource(Photo photo) {
			Resource resource;
			IdedList resources;
			
			lock (this.resourceLock) {
				resources = this.GetResourceList(ResourceType.Source);
				resource = (Resource)resources[photo.PhotoId];
				if (resource == null) {
					// Source files keep the photo's own format id.
					resource = new Resource(photo.PhotoId, ResourceType.Source, photo.Submission, photo.SourceFilePath, photo.SourceHash, photo.SourceImageFormat.FormatId);
					resources.Add(resource);
				}
				else {
					resource.CheckAvailability();
				}
			}
			return resource;
		}

		internal void UpdateResource(Guid resourceId, ResourceType type, HashCode hashCode) {
			Resource resource;

			lock (this.resourceLock) {
				resource = (Resource)this.GetResourceList(type)[resourceId];
				if (resource != null) {					
					resource.SetHashCode(hashCode);
				}
			}
			
			// SetHashCode has just rechecked availability, so this read does not touch the file
			// again.
			if (resource != null && resource.Available) {
				// Moved out of the lock to avoid dead locks
				P2PContext.Current.UploadManager.UploadResource(type);
			}
		}
		
		internal void RemoveSubmissionResources(Submission submission) {
			// The photo list is fetched before taking the lock.
			PhotoCollection	photos = submission.GetPhotos();
			IdedList displays, sources, thumbnails;

			lock (this.resourceLock) {
				thumbnails = this.GetResourceList(ResourceType.Thumbnails);
				thumbnails.Remove(submission.SubmissionId);				
				
				displays = this.GetResourceList(ResourceType.Display);
				sources = this.GetResourceList(ResourceType.Source);
				
				foreach (Photo photo in photos) {
					displays.Remove(photo.PhotoId);
					sources.Remove(photo.PhotoId);
				}
			}
		}
		
		//-----------------------------------------------------------------------
		
		private IdedList GetResourceList(ResourceType type) {
			// Relies on ResourceType's values being 0, 1 and 2; any other value indexes outside
			// the three-entry array and throws.
			return this.resourceTables[(int)type];
		}
	}
}
