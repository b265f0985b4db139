/*
 * Handles the receiving side of transfers from one servant. When the servant proposes data, the
 * session's need manager decides whether to accept it. On acceptance a DownloadResponse keyed by
 * the servant cookie is created and recorded in network activity. Every proposal gets a reply
 * carrying the reason and, if accepted, the block list. Later queued, data and abort messages are
 * routed to the matching response by servant cookie and ignored when none matches. RemoveResponse
 * drops a response together with its activity entry, while ShutdownDownloads and AbortNeed abort
 * responses in bulk.
 */
using System;

using Gardatra.Collections;
using Gardatra.AlmeLor.P2P;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.P2P.FileTransfer;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	//***************************************************************************
	// ServantDownloadManager
	//***************************************************************************
	
	internal sealed class ServantDownloadManager {
		
		//-----------------------------------------------------------------------
		// Members
		//-----------------------------------------------------------------------
		
		private Servant servant;
		/// <summary>
		/// Active downloads from this servant, looked up by servant cookie; a lookup returns null
		/// when nothing matches.
		/// </summary>
		private DownloadResponseCollection responses = new DownloadResponseCollection();
		
		//-----------------------------------------------------------------------
		// Construction
		//-----------------------------------------------------------------------

		public ServantDownloadManager(Servant servant) {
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
	
		//-----------------------------------------------------------------------
		// Methods
		//-----------------------------------------------------------------------
		
		public void ShutdownDownloads() {
			// An empty collection is swapped in first, so the loop walks its own copy and any
			// RemoveResponse made while aborting acts on the new collection.
			DownloadResponseCollection oldResponses = new DownloadResponseCollection(this.responses);
			this.responses = new DownloadResponseCollection();
		
			foreach (DownloadResponse response in oldResponses) {
				response.Abort(false, true);
			}
		}
	
		//-----------------------------------------------------------------------
		// Handlers
		//-----------------------------------------------------------------------

		internal void QueryAcceptDownload(MsgProposeData message) {
			int[] blocks = null;
			IResourceDownloadState info;
			IResourceNeed need;
			NeedManager needs = Context.Current.Session.Needs;
			NetworkActivityInfo networkActivityInfo = Context.Current.Session.NetworkActivityInfo;
			
			// info and need are used only when the reason is Accepted.
			AcceptReason reason = needs.QueryAcceptDownload(message.ClientCookie, message.PhotoId, out info, out need);
			if (reason == AcceptReason.Accepted) {
				try {
					DownloadResponse response = new DownloadResponse(this, message.ServantCookie, info);
					// The new response's block list is returned to the servant in the accept
					// message.
					blocks = response.GetBlocks();
					this.responses.Add(response);
					networkActivityInfo.AddDownloadInfo(response.ServantCookie, need, message.PhotoId, info.Type, need.GetDownloadedResourceCount(info.Type), this.servant);	
				}
				catch (Exception) {
					// The reply still goes out, now with InternalError; blocks is already filled
					// if the failure came after GetBlocks.
					reason = AcceptReason.InternalError;
				}
			}
			
			// Sent for every proposal, whatever the reason.
			MsgAcceptData response2 = new MsgAcceptData(message.ServantCookie, reason, blocks);
			this.servant.SendMessage(response2);
		}

		internal void SetDataQueued(MsgDataQueued message) {
			DownloadResponse response = this.responses[message.ServantCookie];
			if (response != null) {
				try {
					response.DataQueued(message);
				}
				catch (Exception) {
					// do nothing
				}
			}
		}
		
		internal void ProcessSendData(MsgSendData message) {
			DownloadResponse response = this.responses[message.ServantCookie];
			if (response != null) {
				// Unlike SetDataQueued, exceptions from ReceiveData reach the caller.
				response.ReceiveData(message);
			}
		}

		internal void AbortData(MsgAbortData message) {
			DownloadResponse response = this.responses[message.ServantCookie];
			if (response != null) {
				response.Abort(false, false);
			}
		}
		
		//-----------------------------------------------------------------------
		
		internal void RemoveResponse(DownloadResponse response) {
			this.responses.Remove(response);
			
			Context context = Context.Current;
			// Skipped when there is no current context or session; the response is still removed
			// above.
			if (context != null && context.Session != null) {
				context.Session.NetworkActivityInfo.RemoveDownloadInfo(response.ServantCookie);
			}
		}
		
		//-----------------------------------------------------------------------
		
		internal void AbortNeed(Guid clientCookie) {
			// The loop walks the returned array rather than the collection.
			DownloadResponse[] responses = this.responses.GetResponses(clientCookie);
			
			foreach(DownloadResponse response in responses) {
				response.Abort(true, false);
			}
		}
	}
}
