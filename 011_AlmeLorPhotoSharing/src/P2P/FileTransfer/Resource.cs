/*
 * Describes one uploadable file: a submission's thumbnail store, a photo's display image or a
 * photo's source file. It is keyed by a Guid, tied to its submission, and carries a cached
 * availability flag. Availability is worked out on the first read of Available, and again whenever
 * the hash is replaced or CheckAvailability is called, always under a lock on the instance. A
 * thumbnail store is available when its file exists and its last-change stamp matches the
 * submission's. Display and source files are available when the file exists and a non-empty hash
 * is known. When a source resource changes availability under a current Context, the submission's
 * source-files flag is refreshed later through that context.
 */
using System;
using System.Runtime.Remoting.Messaging;

using Gardatra.Collections;
using Gardatra.Binary;
using Gardatra.Drawing;
using Gardatra.IO;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	
	//***************************************************************************
	// Resource
	//***************************************************************************

	internal sealed class Resource : IIded {
		
		//-----------------------------------------------------------------------
		// Members
		//-----------------------------------------------------------------------
		
		private ResourceType resourceType;
		/// <summary>
		/// Also serves as the IIded key, so ResourceManager's tables look a resource up by this
		/// value.
		/// </summary>
		private Guid resourceId;
		private Submission submission;
		/// <summary>
		/// Only stored and returned through UploadCount; nothing in this class reads it.
		/// </summary>
		private int uploadCount;
		private string filename;
		private HashCode hashCode;
		private int imageFormat;
		
		private bool available = false;
		/// <summary>
		/// False until the first CheckAvailability; Available uses it to run the file check only
		/// once, unless SetHashCode or an explicit CheckAvailability refreshes it.
		/// </summary>
		private bool availabilityChecked = false;
		
		//-----------------------------------------------------------------------
		// Construction
		//-----------------------------------------------------------------------

		public Resource(Guid resourceId, ResourceType resourceType, Submission submission, string filename, HashCode hashCode, int imageFormat) {
			this.resourceId = resourceId;
			this.resourceType = resourceType;
			this.submission = submission;
			this.filename = filename;
			this.hashCode = hashCode;
			this.imageFormat = imageFormat;
		}
		
		//-----------------------------------------------------------------------
		// Properties
		//-----------------------------------------------------------------------

		public ResourceType Type {
			get { 
				return this.resourceType;
			}
		}	
		
		public Guid ResourceId {
			get { 
				return this.resourceId;
			}
		}	
		
		public Submission Submission {
			get { 
				return this.submission;
			}
		}

		public string Filename {
			get { 
				return this.filename;
			}
		}

		public int UploadCount {
			get { 
				return this.uploadCount;
			}
			set {
				this.uploadCount = value;
			}
		}
		
		public HashCode HashCode {
			get { 
				return this.hashCode;
			}
		}
		
		public bool Available {
			get {
				// Locking the instance makes check-and-read atomic with SetHashCode and
				// CheckAvailability, which lock the same object.
				lock (this) {
					if (!this.availabilityChecked) {
						this.CheckAvailability();
					}
					return this.available;
				}
			}
		}

		public Guid SubmissionId {
			get {
				return this.submission.SubmissionId;
			}
		}
		
		public int ImageFormat {
			get {
				return this.imageFormat;
			}
		}

		Guid IIded.Id {
			get {
				return this.resourceId;
			}
		}
		
		//-----------------------------------------------------------------------
		// Methods
		//-----------------------------------------------------------------------

		internal void SetHashCode(HashCode newHashCode) {
			lock (this) {
				this.hashCode = newHashCode;
				// Rechecked at once, because display and source availability depend on the hash
				// being non-empty.
				this.CheckAvailability();
			}
		}
		
		internal void CheckAvailability() {
			lock (this) {
				bool availableNow = false;

				if (File.Exists(this.filename)) {
					if(this.resourceType == ResourceType.Thumbnails) {
						try {
							// Any failure while opening or reading the storage falls into the
							// empty catch and leaves availableNow false.
							ThumbnailStorage storage = ThumbnailStorage.Open(this.filename);
							try {
								availableNow = (storage.LastChange == this.submission.LastChange);
							}
							finally {
								storage.Dispose();
							}
						}
						catch {}
					}
					else {
						// Only a known hash is needed here; the file's content is not compared
						// with it.
						availableNow = (hashCode != HashCode.Empty);
					}
				}
				
				Context context = Context.Current;

				// Only source resources post an update, and only when the value actually flips, so
				// repeated checks with the same outcome post nothing; available is set first so
				// UpdateSourceFilesAvailable compares against the new value.
				if (context != null && this.resourceType == ResourceType.Source && availableNow != this.available) {
					this.available = availableNow;
					// Posted through the context, so the update runs later and not inside this
					// lock.
					context.BeginInvoke(new UpdateSourceFilesAvailableDelegate(this.UpdateSourceFilesAvailable), new object[0]);
				}
				else {
					this.available = availableNow;
				}

				this.availabilityChecked = true;
			}
		}
		
		//-----------------------------------------------------------------------
		
		private delegate void UpdateSourceFilesAvailableDelegate();
		
		[ OneWay ]
		private void UpdateSourceFilesAvailable() {
			EditableSubmission submission = this.submission as EditableSubmission;

			// Acts only on editable submissions whose stored flag disagrees with this resource's
			// current availability.
			if (submission != null && submission.SourceFilesAvailable != this.available) {
				Data.Helpers.SubmissionHelper.UpdateSourceFilesAvailable(submission, false, true);
			}
		}		
	}	
}
