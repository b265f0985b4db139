using System;
using System.Collections;

using Gardatra.Binary;
using Gardatra.Diagnostics;
using Gardatra.Collections;

using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

using Gardatra.AlmeLor;
using Gardatra.AlmeLor.P2P;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Summary description for NeedManager.
	/// </summary>
	internal class NeedManager
	{
		/// <summary>
		/// NeedList is used to store resource needs.
		/// </summary>
		class NeedList : IdedCollectionBase
		{
			/// <summary>
			/// The two side indexes must be cleared with the base list, or the lookups would still
			/// find cleared needs.
			/// </summary>
			public override void Clear()
			{
				base.Clear();
				submissions.Clear();
				resources.Clear();
			}
			
			/// <summary>
			/// Adds the specified need.
			/// </summary>
			/// <param name="need"></param>
			internal void Add(IResourceNeed need)
			{
				// Every need is indexed three ways: by client cookie in the base list, by resource
				// id, and grouped by submission id. Add and Remove must keep all three in step.
				base.InnerList.Add(need);
				// If a need with the same resource id is already present, the dictionary Add can
				// throw after the base list has been changed. Callers check ContainsResource
				// first.
				resources.Add(need.ResourceId, need);

				ArrayList submissionNeeds = (ArrayList)submissions[need.Submission.SubmissionId];

				if(submissionNeeds == null)
				{
					submissionNeeds = new ArrayList();
					submissions.Add(need.Submission.SubmissionId, submissionNeeds);
				}

				submissionNeeds.Add(need);
			}

			/// <summary>
			/// Removes the specified need.
			/// </summary>
			/// <param name="need"></param>
			internal void Remove(IResourceNeed need)
			{
				base.InnerList.Remove(need);
				resources.Remove(need.ResourceId);

				ArrayList submissionNeeds = (ArrayList)submissions[need.Submission.SubmissionId];
				
				if(submissionNeeds != null)
				{
					submissionNeeds.Remove(need);
					
					// An empty per-submission list is dropped, so GetSubmissionNeeds returns null
					// rather than an empty list.
					if(submissionNeeds.Count == 0)
						submissions.Remove(need.Submission.SubmissionId);
				}
			}

			/// <summary>
			/// Gets a <see cref="AlmeLor.PhotoSharing.Data.IResourceNeed"></see> the specified client cookie.
			/// </summary>
			/// <value>A <see cref="AlmeLor.PhotoSharing.Data.IResourceNeed"></see>.</value>
			public IResourceNeed this[Guid clientCookie]
			{
				get
				{
					return (IResourceNeed)base.InnerList[clientCookie];
				}
			}

			/// <summary>
			/// Gets the submission needs for the specified submission identifier.
			/// </summary>
			/// <param name="submissionId">The submission identifier.</param>
			/// <returns>The submission needs for the specified submission identifier.</returns>
			public ICollection GetSubmissionNeeds(Guid submissionId)
			{
				// Returns null when the submission has no needs. The list is live, not a copy.
				return (ICollection)submissions[submissionId];
			}

			/// <summary>
			/// Removes the submission needs for the specified submission identifier.
			/// </summary>
			/// <param name="submissionId">The submission identifier.</param>
			internal void RemoveSubmissionNeeds(Guid submissionId)
			{
				ArrayList list = (ArrayList)submissions[submissionId];

				if(list != null)
				{
					// Needs are removed from the other indexes before the submission entry is
					// dropped, which keeps the three indexes consistent.
					foreach(IResourceNeed need in list)
					{
						base.InnerList.Remove(need);
						resources.Remove(need.ResourceId);
					}
					submissions.Remove(submissionId);
				}
			}
			
			/// <summary>
			/// Determines whether the <see cref="AlmeLor.PhotoSharing.Data.NeedManager.NeedList"></see> contains a resource need with the specified resource identifier.
			/// </summary>
			/// <param name="resourceId">The resource identifier.</param>
			/// <returns></returns>
			public bool ContainsResource(Guid resourceId)
			{
				return resources.Contains(resourceId);
			}

			/// <summary>
			/// Gets the specified resource need.
			/// </summary>
			/// <param name="resourceId">The resource identifier.</param>
			/// <returns></returns>
			public IResourceNeed GetResourceNeed(Guid resourceId)
			{
				return (IResourceNeed)resources[resourceId];
			}

			#region Private Members
			private GuidDictionary submissions = new GuidDictionary();
			private GuidDictionary resources = new GuidDictionary();
			#endregion
		}
		
		/// <summary>
		/// Gets the SourceRequestList.
		/// </summary>
		public AlmeLor.PhotoSharing.Data.SourceRequestCollection SourceRequests
		{
			get
			{
				return this.sourceRequests;
			}
		}

		/// <summary>
		/// Used to start the NeedManager.
		/// </summary>
		internal void Start()
		{
			// The request thread starts before source requests are loaded, so requests pushed in
			// between see an empty list.
			requestThread.Start();
			sourceRequests = AlmeLor.PhotoSharing.Data.Helpers.PhotoHelper.GetSourceRequests(this);
		}

		/// <summary>
		/// Used to shutdown the NeedManager.
		/// </summary>
		internal void Shutdown()
		{
			// The thread is stopped before the needs are cleared, so no queued request runs
			// against cleared state.
			requestThread.Stop();
			this.needs.Clear();
			this.sourceRequests.Clear();
		}

		/// <summary>
		/// Creates a <see cref="AlmeLor.PhotoSharing.Data.SubmissionNeed">submission need</see> to receive all the photos of the
		/// specified submission.
		/// </summary>
		/// <param name="submission">The submission.</param>
		/// <param name="force">if set to <c>true</c> [force].</param>
		public void SetSubmissionNeeded(Submission submission, bool force)
		{
			// A submission that is already needed is only boosted. Force is ignored in that case.
			if(this.needs.ContainsResource(submission.SubmissionId))
			{
				BoostResource(submission.SubmissionId);
				return;
			}

			IResourceNeed need = new SubmissionNeed(submission);

			if(need.IsNeeded)
			{
				this.needs.Add(need);
				// With force, a submission already Loaded has its load-state bits cleared so that
				// it is fetched again. Other flags outside the mask are kept.
				if(force && (submission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded)
					submission.SetLoadState(submission.LoadState & ~LoadState.LoadStateMask, false);

				GuidCollection servants = Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(submission.SubmissionId);

				// With no known servants nothing is sent now. The need stays registered and
				// RequestUser picks it up when a servant appears.
				if(servants.Count > 0)
				{
					SubmissionRequestInfo requestInfo =
						new SubmissionRequestInfo(need.RequestMessage, (submission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded, servants);
					requestThread.Push(requestInfo);
				}
			}
			else
				submission.SetLoadState(LoadState.Loaded, false);
		}

		/// <summary>
		/// Creates a <see cref="AlmeLor.PhotoSharing.Data.SourceNeed">source need</see> to receive the source of the 
		/// specified photo.
		/// </summary>
		/// <param name="photo">The photo request.</param>
		/// <param name="print">if set to <c>true</c> [print].</param>
		public void SetSourceNeeded(Photo photo, bool print)
		{
			// Submissions flagged NoSourceTransfer never fetch originals.
			if((photo.Submission.Flags & SubmissionFlags.NoSourceTransfer) != 0)
				return;

			if(this.needs.ContainsResource(photo.PhotoId))
			{
				BoostResource(photo.PhotoId);
				return;
			}

			SourceNeed need = new SourceNeed(photo);
			
			UserStorage userStorage = Context.Current.Session.UserStorage;
			
			if(need.IsNeeded)
			{
				// An existing request is reused and only its state changes, so each photo keeps at
				// most one source request.
				SourceRequest request = sourceRequests[photo.PhotoId];

				if(request == null)
				{
					// Print takes the Printed state, otherwise Requested. The date set here is the
					// sort key used by RequestSources.
					request = new SourceRequest(this, photo.PhotoId, DateTime.Now, print ? SourceRequestState.Printed : SourceRequestState.Requested);
					userStorage.SourceRequestsTable.AddRequest(request);
					sourceRequests.Add(request);
				}
				else
				{
					request.SetState(print ? SourceRequestState.Printed : SourceRequestState.Requested);
					PhotoHelper.UpdateSourceRequestState(request);
				}

				// inform the source transfer manager that we dont have the brix already.

				PhotoHelper.UpdateSourceHashCode(photo.PhotoId, HashCode.Empty, DateTime.MinValue);

				this.needs.Add(need);

				// invoke source changed event

				Context.Current.NotifySourceRequestChanged(new SourceRequestEventArgs(request, ItemAction.Add));

				// find the servants holding the submission

				GuidCollection servants = Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(photo.Submission.SubmissionId);

				if(servants.Count > 0)
				{
					SubmissionRequestInfo requestInfo =
						new SubmissionRequestInfo(need.RequestMessage, false, servants);
					requestThread.Push(requestInfo);
				}
			}
		}

		/// <summary>
		/// Used to abort a source download.
		/// </summary>
		/// <param name="photoId">The photo identifier.</param>
		internal void AbortSourceDownload(Guid photoId)
		{
			SourceRequest request = sourceRequests[photoId];

			if(request == null)
				return;

			// The request is dropped even when no active need exists, for example after a restart
			// before RequestSources has run.
			IResourceNeed need = needs.GetResourceNeed(request.PhotoId);

			if(need != null)
			{
				need.Abort();
				needs.Remove(need);

				// Remote servants are told to stop so they no longer send data for this need's
				// cookie.
				SendAbortMessage(need.Submission.SubmissionId, new IResourceNeed[] {need});
			}

			sourceRequests.Remove(request);

			PhotoHelper.RemoveSourceRequest(request);
			Context.Current.NotifySourceRequestChanged(new SourceRequestEventArgs(request, ItemAction.Delete));
		}

		private static void SendAbortMessage(Guid submissionId, IEnumerable needList)
		{
			// Servants that are not connected are skipped, so they get no abort message.
			GuidCollection servants = Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(submissionId);

			foreach(Guid servantCookie in servants)
			{
				Servant servant = P2PContext.Current.PeerManager.GetServant(servantCookie);

				if(servant != null)
				{
					// Remove all the needs from the remote servant's download manager

					foreach(IResourceNeed need in needList)
						servant.DownloadManager.AbortNeed(need.ClientCookie);
				}
			}
		}

		/// <summary>
		/// Used to abort a submission download.
		/// </summary>
		/// <param name="submission">The submission.</param>
		internal void AbortSubmissionDownload(Submission submission)
		{
			ICollection needList = needs.GetSubmissionNeeds(submission.SubmissionId);

			if(needList != null)
			{
				// Local needs are aborted before the remote message is sent. The index entry is
				// removed last, because needList is the live list inside the index.
				foreach(IResourceNeed need in needList)
					need.Abort();

				SendAbortMessage(submission.SubmissionId, needList);
			}

			needs.RemoveSubmissionNeeds(submission.SubmissionId);
		}

		/// <summary>
		/// Only the download manager of the given servant is told to abort. The local needs stay
		/// registered.
		/// </summary>
		internal void AbortUserDownloads(Servant servant, Submission submission)
		{
			ICollection needList = needs.GetSubmissionNeeds(submission.SubmissionId);

			if(needList != null)
			{
				foreach(IResourceNeed need in needList)
					servant.DownloadManager.AbortNeed(need.ClientCookie);
			}
		}

		/// <summary>
		/// The request date is refreshed so the resource moves up when requests are sorted, and
		/// servants get a boost for its cookie.
		/// </summary>
		private void BoostResource(Guid resourceId)
		{
			SourceRequest request = this.sourceRequests[resourceId];

			if(request != null)
			{
				request.UpdateRequestDate();
				PhotoHelper.UpdateSourceRequestDate(request);
				Context.Current.NotifySourceRequestChanged(new SourceRequestEventArgs(request, ItemAction.Modify));
			}

	 		IResourceNeed need = needs.GetResourceNeed(resourceId);
			MsgBoostData message = new MsgBoostData(need.ClientCookie);

			GuidCollection servants = Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(need.Submission.SubmissionId);

			foreach(Guid servantCookie in servants)
			{
				Servant servant = P2PContext.Current.PeerManager.GetServant(servantCookie);

				if(servant != null)
					servant.SendMessage(message);
			}
		}

		internal void EndNeed(IResourceNeed need)
		{
			// Removing the need first means a repeat request for the resource creates a new need
			// rather than boosting this one.
			needs.Remove(need);

			SourceNeed sourceNeed = need as SourceNeed;

			if(sourceNeed != null)
			{
				SourceRequest request = sourceRequests[sourceNeed.ResourceId];
				request.SetDownloaded();

				PhotoHelper.UpdateSourceRequestState(request);
			}
			
			// Cache space is requested whatever the kind of need, after each completed need.
			Context.Current.Session.Quotas.RequestCacheSpace(need.Submission);
		}

		/// <summary>
		/// NotFound is returned and state is null when no need has this client cookie.
		/// </summary>
		internal AcceptReason QueryAcceptDownload(Guid clientCookie, Guid resourceId, out IResourceDownloadState state, out IResourceNeed need)
		{
			need = needs[clientCookie];

			AcceptReason acceptReason;

			if(need != null)
				acceptReason = need.QueryAccept(resourceId, out state);
			else
			{ 
				acceptReason = AcceptReason.NotFound;
				state = null;
			}
				
			return acceptReason;
		}

		internal void RequestSources()
		{
			// A sorted copy is walked because SetSourceNeeded can change sourceRequests while the
			// loop runs.
			ArrayList requests = new ArrayList(this.sourceRequests);
			requests.Sort();

			foreach(SourceRequest request in requests)
			{
				Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);

				// Requests for photos that are no longer in the session are skipped and kept.
				if(photo != null)
					this.SetSourceNeeded(photo, request.ForPrinting);
			}
		}

		internal int GetSubmissionDownloadedPhotoCount(Guid submissionId)
		{
			SubmissionNeed need = needs[submissionId] as SubmissionNeed;

			if(need != null)
				return need.GetDownloadedResourceCount(ResourceType.Display);

			return 0;
		}

		internal bool RequestUser(Servant servant, GuidCollection submissionIds)
		{
			// The return value is true as soon as any need exists for the given submissions, even
			// one that is not needed. Only needs that are still needed are sent.
			bool anonymous = false;
			UserRequestInfo requestInfo = new UserRequestInfo(servant);

			bool foundNeeds = false;

			foreach(Guid submissionId in submissionIds)
			{
	 			ICollection submissionNeeds = needs.GetSubmissionNeeds(submissionId);

				if(submissionNeeds != null)
				{
					foreach(IResourceNeed need in submissionNeeds)
					{
						anonymous = true;

						if(need.IsNeeded)
						{
							requestInfo.Add(need.RequestMessage, (need.Submission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded);
							foundNeeds = true;
						}
					}
				}
			}

			// Nothing is pushed when no need is outstanding.
			if(foundNeeds)
				requestThread.Push(requestInfo);

			return anonymous;
		}

		#region Private Members
		private NeedList needs = new NeedList();
		private SourceRequestCollection sourceRequests = new SourceRequestCollection();
		private RequestThread requestThread = new RequestThread();
		#endregion
	}
}
