/*
 * Manages uploads from this peer to one servant. Requests for a submission's thumbnails and
 * display images, or for one photo's source file, are posted to the Context. There they become
 * UploadRequests holding Resource objects from the shared ResourceManager, and the UploadManager
 * is told this servant has propositions of those types. The UploadManager later pulls work through
 * GetProposable, which turns pending work into an UploadResponse keyed by servant cookie; accept
 * and update messages are routed to it by that cookie. Requests and responses leave through
 * EndRequest, EndResponse, RemoveData, AbortSubmissionUploads or ShutdownServantUploads. The bulk
 * paths collect items under the collection's SyncRoot, abort them outside it, gather every
 * exception and rethrow them together once the rest has run.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Messaging;

using Gardatra;
using Gardatra.Binary;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.AlmeLor;
using Gardatra.AlmeLor.P2P;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	//***************************************************************************
	// ServantUploadManager
	//***************************************************************************
	
	internal sealed class ServantUploadManager {

		//-----------------------------------------------------------------------
		// Members
		//-----------------------------------------------------------------------

		private Servant servant;
		/// <summary>
		/// Active uploads, looked up by servant cookie.
		/// </summary>
		private UploadResponseCollection responses = new UploadResponseCollection();
		/// <summary>
		/// Pending requests, looked up by client cookie; the Create methods ignore a message whose
		/// client cookie already has a request.
		/// </summary>
		private UploadRequestCollection requests = new UploadRequestCollection();

		//-----------------------------------------------------------------------
		// Construction
		//-----------------------------------------------------------------------

		public ServantUploadManager(Servant servant) {
			this.servant = servant;
		} 
	
		//-----------------------------------------------------------------------
		// Properties
		//-----------------------------------------------------------------------

		public Servant Servant {
			get {
				return this.servant;
			}
		}
	
		/// <summary>
		/// Fetched from the current P2PContext on each use instead of being stored.
		/// </summary>
		private UploadManager UploadManager {
			get {
				return P2PContext.Current.UploadManager;
			}
		}
	
		//-----------------------------------------------------------------------
		// Handlers
		//-----------------------------------------------------------------------

		internal void AddSubmissionRequest(MsgGetSubmissionData message) {
			// Handled later on the Context, so this returns before the request exists.
			Context.Current.BeginInvoke(new CreateRequestDelegate(this.CreateSubmissionRequest), new object[] { message });
		}
		
		internal void AddSourceRequest(MsgGetPhotoData message) {
			Context.Current.BeginInvoke(new CreateRequestDelegate(this.CreateSourceRequest), new object[] { message });
		}		

		internal void SetResponseAccepted(MsgAcceptData message) {
			UploadResponse response = this.responses[message.ServantCookie];
			
			// Replies for unknown or already removed cookies are ignored.
			if (response == null) {
				return;
			}
			
			if (message.Reason == AcceptReason.Accepted) {
				response.SetUploadAccepted(message.Blocks);
			}
			else {
				response.SetUploadRefused(message.Reason);
			}
		}

		internal void UpdateData(MsgUpdateData message) {
			UploadResponse response = this.responses[message.ServantCookie];
			if (response != null) {
				response.UpdateBlockState(message.Buffer, message.Action);
			}
		}

		internal void RemoveData(Guid clientCookie, Guid resourceId) {
			ExceptionCollection exceptions = new ExceptionCollection();
		
			try {
				UploadRequest request = this.requests[clientCookie];
				if (request != null) {
					// An empty resource id means drop everything for this client: the whole
					// request here and all of its responses below.
					if (resourceId == Guid.Empty) {
						this.AbortRequest(request);
					}
					else if (request.RemoveData(resourceId, out ResourceType type)) {
						this.requests.Remove(request, type);
					}
				}
			}
			catch (Exception exception) {
				// Recorded so the responses are still aborted; it is rethrown at the end with any
				// others.
				exceptions.Add(exception);
			}
			
			ArrayList	pendingResponses = new ArrayList();
			
			// Matches are gathered under the lock and aborted after it is released, so the
			// collection isn't changed while being enumerated.
			lock (this.responses.SyncRoot) {
				if (resourceId == Guid.Empty) {
					foreach(UploadResponse response in this.responses) {
						if (response.ClientCookie == clientCookie) {
							pendingResponses.Add(response);
						}
					}
				}
				else {
					foreach (UploadResponse response in this.responses) {
						if (response.ClientCookie == clientCookie && response.ResourceId == resourceId) {
							pendingResponses.Add(response);
						}
					}
				}
			}
			
			foreach (UploadResponse response in pendingResponses) {
				try {
					response.Abort();
				}
				catch (Exception exception) {
					exceptions.Add(exception);
				}
			}
			
			// Throws only if some step above failed.
			exceptions.ThrowIfNotEmpty();
		}
		
		internal void BoostData(MsgBoostData message) {
			this.requests.Boost(message.ClientCookie);
		}
	
		//-----------------------------------------------------------------------

		[ OneWay ]
		private void CreateSubmissionRequest(P2PMessage msg) {
			// Runs later on the Context; if the session has closed by then, the message is dropped
			// silently.
			if (Context.Current == null || Context.Current.Session == null) {
				return;
			}
		
			MsgGetSubmissionData message = (MsgGetSubmissionData)msg;
			
			Submission submission = Context.Current.Session.Submissions[message.SubmissionId];
			
			if (submission != null) {
				// A second request from the same client cookie is ignored, whatever list it asks
				// for.
				if (this.requests.Contains(message.ClientCookie)) {
					return;
				}
				
				PhotoCollection	photos = submission.GetPhotos();
				ArrayList		resources = new ArrayList();
				ResourceManager	resourceManager = P2PContext.Current.UploadManager.ResourceManager;
			
				switch (message.ListType) {
					case PhotoListType.EntireSubmission:
						// Thumbnail stores are offered only to servants speaking protocol version
						// 3 or newer.
						if (this.servant.ProtocolVersion >= ProtocolVersion.Version3) {
							resources.Add(resourceManager.CreateThumbnailResource(submission));
						}

						foreach (Photo photo in photos) {
							resources.Add(resourceManager.CreateDisplayResource(photo));
						}
						break;
					
					case PhotoListType.SpecificPhotos:
						foreach (Guid photoId in message.Photos) {
							// In a specific list the submission id itself stands for the thumbnail
							// store; other ids are photo ids, and ids with no matching photo are
							// skipped.
							if (Gardatra.GuidUtility.Equals(photoId, submission.SubmissionId)) {
								if (this.servant.ProtocolVersion >= ProtocolVersion.Version3) {
									resources.Add(resourceManager.CreateThumbnailResource(submission));
								}
							}
							else {
								Photo photo = photos[photoId];
								if (photo != null) {
									resources.Add(resourceManager.CreateDisplayResource(photo));
								}
							}
						}
						break;
						
					case PhotoListType.Exclude:
						// Listing the submission id suppresses the thumbnail store. Example: 5
						// photos with 2 photo ids listed gives 3 display resources, plus the
						// thumbnail store for version 3 or newer.
						if (!message.Photos.Contains(submission.SubmissionId) && this.servant.ProtocolVersion >= ProtocolVersion.Version3) {
							resources.Add(resourceManager.CreateThumbnailResource(submission));
						}
						
						foreach (Photo photo in photos) {
							if (!message.Photos.Contains(photo.PhotoId)) {
								resources.Add(resourceManager.CreateDisplayResource(photo));
							}
						}
						break;
				}
				
				// When nothing matched, for example every photo was excluded, no request is stored
				// and nothing is announced.
				if (resources.Count != 0) {
					UploadRequest request = new UploadRequest(this, message.ClientCookie, submission, resources);
					this.requests.Add(request);
			
					// Both types are announced whenever a request is added, even if it holds only
					// one of them, such as display images for an older servant.
					this.UploadManager.AddProposition(this, ResourceType.Thumbnails);
					this.UploadManager.AddProposition(this, ResourceType.Display);
				}
			}
		}
		
		//-----------------------------------------------------------------------
		
		[ OneWay ]
		private void CreateSourceRequest(P2PMessage msg) {		
			if (Context.Current == null || Context.Current.Session == null) {
				return;
			}
		
			MsgGetPhotoData message = (MsgGetPhotoData)msg;
			
			if (this.requests.Contains(message.ClientCookie)) {
				return;
			}
			
			Submission submission = Context.Current.Session.Submissions[message.SubmissionId];

			if (submission == null) {
				return;
			}
			
			if ((submission.Flags & SubmissionFlags.Encrypted) != 0) { // Cannot share encrypted submissions
				return;
			}

			Photo photo = submission.GetPhoto(message.PhotoId);

			if (photo == null) {
				return;
			}

			ArrayList resources = new ArrayList();
			// A source request always holds exactly one resource.
			resources.Add(P2PContext.Current.UploadManager.ResourceManager.CreateSourceResource(photo));

			UploadRequest request = new UploadRequest(this, message.ClientCookie, submission, resources);
			this.requests.Add(request);
		
			this.UploadManager.AddProposition(this, ResourceType.Source);
		}

		//-----------------------------------------------------------------------

		internal void ShutdownServantUploads() {
			ArrayList oldRequests = new ArrayList();
			UploadResponseCollection oldResponses;
			
			// Both collections are swapped for empty ones under requests.SyncRoot, so new work
			// lands in fresh collections while the old items are aborted outside the lock.
			lock (this.requests.SyncRoot) {
				foreach(var request in this.requests) {
					oldRequests.Add(request);
				}

				this.requests = new UploadRequestCollection();
				
				oldResponses = new UploadResponseCollection(this.responses);
				this.responses = new UploadResponseCollection();
			}
			
			ExceptionCollection exceptions = new ExceptionCollection();
			
			foreach (UploadRequest request in oldRequests) {
				try {
					this.AbortRequest(request);
				}
				catch (Exception exception) {
					exceptions.Add(exception);
				}
			}
			
			foreach (UploadResponse response in oldResponses) {
				try {
					response.Abort();
				}
				catch (Exception exception) {
					exceptions.Add(exception);
				}
			}
			
			try {
				// Lets the UploadManager drop whatever it still holds for this servant.
				this.UploadManager.AbortResponses(this.servant);
			}
			catch (Exception exception) {
				exceptions.Add(exception);
			}
			
			exceptions.ThrowIfNotEmpty();
		}
		
		internal UploadResponse GetProposable(ResourceType type) {
			// The request collection picks the work; null means nothing of this type is ready.
			UploadResponse response = this.requests.GetProposable(type);
			if (response != null) {
				this.responses.Add(response);
				// The activity entry is added later on the Context, which first checks that the
				// session and submission still exist.
				Context.Current.BeginInvoke(new SyncResponseDelegate(this.SyncAddResponse), new object[] { response });
			}
			return response;
		}
		
		internal void AbortSubmissionUploads(Submission submission) {
			ArrayList requestsToAbort = new ArrayList();
			
			lock(this.requests.SyncRoot) {
				foreach (UploadRequest request in this.requests) {
					// Compared by reference, so only requests built from this same Submission
					// object match; responses below are matched by submission id instead.
					if (object.ReferenceEquals(request.Submission, submission)) {
						requestsToAbort.Add(request);
					}
				}
			}
			
			ExceptionCollection exceptions = new ExceptionCollection();

			foreach(UploadRequest request in requestsToAbort) {
				try {
					this.AbortRequest(request);
				}
				catch (Exception exception) {
					exceptions.Add(exception);
				}
			}
			
			ArrayList	pendingResponses = new ArrayList();
			
			lock(this.responses.SyncRoot) {
				foreach (UploadResponse response in this.responses) {
					if (response.SubmissionId == submission.SubmissionId) {
						pendingResponses.Add(response);
					}
				}
			}
			
			foreach (UploadResponse response in pendingResponses) {
				try {
					response.Abort();
				}
				catch (Exception exception) {
					exceptions.Add(exception);
				}
			}
			
			exceptions.ThrowIfNotEmpty();
		}
		
		internal void EndRequest(UploadRequest request, ResourceType type) {
			bool		removeProposition;
			
			lock(this.requests.SyncRoot) {
				this.requests.Remove(request, type);
				// The type's proposition is withdrawn only when no remaining request still has
				// resources of that type.
				removeProposition = !this.requests.HasResources(type);
			}
			
			if (removeProposition) {
				// Called after the requests lock is released.
				this.UploadManager.RemoveProposition(this, type);
			}
		}

		internal void EndResponse(UploadResponse response) {
			this.responses.Remove(response);
			// The activity entry is removed later on the Context.
			Context.Current.BeginInvoke(new SyncResponseDelegate(this.SyncEndResponse), new object[] { response });
		}
	
		//-----------------------------------------------------------------------

		private void AbortRequest(UploadRequest request) {
			// Removes the whole request, then withdraws each of the three types for which no
			// request has resources left.
			this.requests.Remove(request);
			
			for(int i = 0; i < 3; i++) {
				if (!this.requests.HasResources((ResourceType)i)) {
					this.UploadManager.RemoveProposition(this, (ResourceType)i);
				}
			}
		}

		//-----------------------------------------------------------------------

		private delegate void SyncResponseDelegate(UploadResponse response);

		[ OneWay ]
		private void SyncAddResponse(UploadResponse response) {
			Context context = Context.Current;
			
			if (context == null) {
				return;
			}
			
			Session session = context.Session;
			
			if (session == null) {
				return;
			}
			
			Submission submission = session.Submissions[response.SubmissionId];

			if (submission == null) {
				return;
			}
			
			// If the request ended meanwhile, no activity entry is added; otherwise the entry gets
			// the request's resource count for this type.
			UploadRequest request = this.requests[response.ClientCookie];
			if (request != null) {
				session.NetworkActivityInfo.AddUploadInfo(response.ServantCookie, submission, response.ResourceId, response.Type, request.GetResourcesCount(response.Type), this.servant);	
			}
		}

		private delegate void CreateRequestDelegate(P2PMessage msg);
		
		[ OneWay ]
		private void SyncEndResponse(UploadResponse response) {
			if (Context.Current == null || Context.Current.Session == null) {
				return;
			}
			
			Context.Current.Session.NetworkActivityInfo.RemoveUploadInfo(response.ServantCookie);
		}
	}
}
