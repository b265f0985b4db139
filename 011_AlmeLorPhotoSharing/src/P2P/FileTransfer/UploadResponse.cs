/*
 * Carries one resource upload to the servant that asked for it, under a fresh servant cookie that
 * identifies it in messages and collections. SendProposeMessage proposes the resource and starts a
 * 20-second timeout. An acceptance opens an UploadFile over the accepted blocks and reports to the
 * UploadManager, whose thread then calls Send to push one buffer per call. Completion, refusal,
 * timeout and Abort each end the response with the request, the servant upload manager and the
 * upload manager. The StopLock both guards uploadFile and, once stopped, makes Send and
 * UpdateBlockState do nothing.
 */
using System;
using Gardatra.Collections;
using Gardatra.AlmeLor.P2P;
using Gardatra.Threading;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
    /// <summary>
    /// The upload of a single resource to the servant that requested it.
    /// </summary>
    internal sealed class UploadResponse : IIded
    {
        #region Construction
        public UploadResponse(UploadRequest request, Resource resource, UploadManager uploadManager, ServantUploadManager servantUploadManager)
        {
            this.resource = resource;
            this.request = request;
            this.uploadManager = uploadManager;
            this.servantUploadManager = servantUploadManager;
        }
        #endregion
        #region Public Members
        #region IIded Members
        public Guid ServantCookie
        {
            get {return servantCookie;}
        }

        Guid Gardatra.Collections.IIded.Id
        {
            get {return ServantCookie;}
        }
        #endregion
        
        public Guid ClientCookie
        {
            get {return request.ClientCookie;}
        }

        public Guid ResourceId
        {
            get {return resource.ResourceId;}
        }

        public ResourceType Type
        {
            get {return resource.Type;}
        }

        public Guid SubmissionId
        {
            get {return resource.SubmissionId;}
        }

        public Servant Servant
        {
            get {return request.Servant;}
        }

        public void SendProposeMessage()
        {
            MsgProposeData msg = new MsgProposeData(request.ClientCookie, resource.ResourceId, servantCookie);
            Servant.SendMessage(msg);
            // timeout is created only here, so Abort, SetUploadAccepted and SetUploadRefused
            // expect SendProposeMessage to have run first.
            timeout = new TimeoutEvent(TimeSpan.FromSeconds(20), new EventHandler(TimeoutCallback));
            timeout.Start();
        }

        /// <summary>
        /// Abort a response due to the remote servant disconnect.
        /// </summary>
        public void Abort()
        {
            timeout.Stop();
            lock (stopLock)  
            {
                stopLock.Stop();
                if (uploadFile != null)
                {
                    uploadFile.Close();
                    uploadFile = null;
                }
            }
            
            uploadManager.AbortResponse(this);
            servantUploadManager.EndResponse(this);
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// Returns true while more remains to send. It returns false when the response is stopped,
        /// not yet accepted or already closed, and also when this call finished the file, after
        /// SetCompleted has run.
        /// </summary>
        internal bool Send()
        {
            lock(stopLock)
            {
                if (stopLock.IsStopped || uploadFile == null)
                    return false;
                    
                // The first Send after acceptance announces the size, hash and image format before
                // any data block.
                if (!queued)
                    SendQueuedMessage();
                int bytesRead, position;
                DataBuffer dataBuffer = uploadFile.Read(out bytesRead, out position);
                if (dataBuffer != null)
                {
                    MsgSendData outMsgData = new MsgSendData(servantCookie, bytesRead, position, dataBuffer);
                    Servant.SendMessage(outMsgData);
                    PhotoSharing.Data.Context.Current.Session.NetworkActivityInfo.UpdateUploadProgress(servantCookie, uploadFile.Progress);
                }
                if (uploadFile.Completed)
                {
                    SetCompleted();
                    return false;
                }
                return true;
            }
            
        }

        internal void UpdateBlockState(int blockIndex, UpdateAction action)
        {
            lock(stopLock)
            {
                if (stopLock.IsStopped)
                    return;
                    
                if (uploadFile != null && uploadFile.UpdateBlockState(blockIndex, action))
                    SetCompleted();
            }
        }
        
        /// <summary>
        /// Returns without effect when the timeout's Stop reports false or when the response was
        /// stopped in the meantime; otherwise the file is opened and the manager told.
        /// </summary>
        internal void SetUploadAccepted(int[] acceptedBlocks)
        {
            if (!timeout.Stop())
                return;
                
            lock (stopLock)
            {
                if (stopLock.IsStopped)
                    return;
                uploadFile = new UploadFile(resource.Filename, acceptedBlocks);
            }
            
            uploadManager.SetAccepted(this);
        }
        
        internal void SetUploadRefused(AcceptReason reason)
        {
            if (!timeout.Stop())
                return;

            // The refusal is passed to the request first, so the entry is unmarked or dropped
            // before the managers let go of this response.
            request.SetUploadRefused(this, reason);
            uploadManager.AbortResponse(this);
            servantUploadManager.EndResponse(this);
        }
        #endregion
        #region Private Members
        /// <summary>
        /// Send and UpdateBlockState call this while holding stopLock. The lock is re-entered, so
        /// the three notifications run with it still held.
        /// </summary>
        private void SetCompleted()
        {
            lock(stopLock)
            {
                uploadFile.Close();
                uploadFile = null;
            }
            
            request.SetResponseCompleted(this);
            servantUploadManager.EndResponse(this);
            uploadManager.SetResponseCompleted(this);
        }

        private void SendQueuedMessage()
        {
            queued = true;
        	MsgDataQueued msg = new MsgDataQueued(ServantCookie, uploadFile.Size, resource.HashCode, resource.ImageFormat);
        	Servant.SendMessage(msg);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// An unanswered proposal is treated as a Busy refusal, so the resource stays in the
        /// request for a later proposal, and the servant is sent an abort for this cookie.
        /// </summary>
        private void TimeoutCallback(Object sender, EventArgs e)
        {
            lock (this.stopLock)
            {
                stopLock.Stop();
                if (uploadFile != null)
                    uploadFile.Close();
            }

            request.SetUploadRefused(this, AcceptReason.Busy);
            uploadManager.AbortResponse(this);
            servantUploadManager.EndResponse(this);
            MsgAbortData outMsg = new MsgAbortData(servantCookie);
            Servant.SendMessage(outMsg);
        }
        #endregion
        
        #region Private Fields
        private Resource resource;
        private UploadRequest request;
        private UploadManager uploadManager;
        private ServantUploadManager servantUploadManager;
        /// <summary>
        /// A new cookie is made for each response, so two uploads of the same resource to the same
        /// servant keep distinct ids.
        /// </summary>
        private Guid servantCookie = Guid.NewGuid();
        private UploadFile uploadFile;
        private TimeoutEvent timeout;
        private bool queued = false;
        private StopLock stopLock = new StopLock();
        #endregion
    }
}
