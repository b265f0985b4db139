/*
 * Runs one background thread that streams the data of accepted uploads to servants, and a
 * one-minute timer that keeps idle servants connected. The proposer for each resource type reports
 * accepted, completed and aborted responses. Each accept raises a shared count of active uploads,
 * each completion or abort lowers it, and the manual-reset event is set while that count is above
 * zero. The thread waits on that event, then on each pass drains thumbnails, gives displays a few
 * sends and sources one send, pausing whenever a servant's outgoing queue stays full. Start
 * creates the thread and the timer; Stop ends both under the same lock.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
    /// <summary>
    /// Schedules the uploading of resources to the servants.
    /// </summary>
    internal sealed class UploadManager
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public UploadManager()
        {
        }
        #endregion
        #region Public Members
        /// <summary>
        /// Starts the upload manager.
        /// </summary>
        public void Start()
        {
            // Holding threadLock orders Start against Stop and against the timer re-arm in
            // TimerCallback.
            Monitor.Enter(threadLock);
            try
            {
                quitThread = false;
                thread = new Thread(new ThreadStart(SendThread));
                thread.Name = "UploadThread";
                thread.Start();
                
                // This is a one-shot timer: it first fires after one minute and has no period.
                // TimerCallback re-arms it after each run, so a slow callback never overlaps the
                // next one.
                timer = new Timer(new TimerCallback(TimerCallback), null, (int)TimeSpan.FromMinutes(1).TotalMilliseconds, Timeout.Infinite);
            }
            finally
            {
                Monitor.Exit(threadLock);
            }
        }

        /// <summary>
        /// Callback of the timer. Send keep connected messages to
        /// clients that have no other messages to send.
        /// </summary>
        /// <param name="state">ignored.</param>
        private void TimerCallback(Object state)
        {
            // Get the P2P context.
            P2PContext context = P2PContext.Current;
            // Returning here, before the try, skips the re-arm in finally, so the timer stops
            // firing.
            if (context == null)
                return;
            
            try
            {
                // Send keep connected messages to all clients with empty message queues.
                Gardatra.AlmeLor.P2P.MsgKeepConnected outMsgKeepConnected = new Gardatra.AlmeLor.P2P.MsgKeepConnected(Gardatra.AlmeLor.P2P.KeepConnectedReason.IdleTimeout);
                // Only servants with an empty outgoing queue get a keep-connected message, and
                // each gets the same message object. A failure on one servant is swallowed so the
                // rest are still reached.
                foreach (Servant servant in context.PeerManager.GetServants())
                {
                    try
                    {
                        if (servant.MessageCount == 0)
                            servant.SendMessage(outMsgKeepConnected, false);
                    }
                    catch {}
                }
            }
            finally
            {
                // The timer is re-armed under threadLock and only while it is non-null, so once
                // Stop has disposed and cleared it, the callback ends the cycle.
                lock (threadLock)
                {
                    if (timer != null)
                        timer.Change((int)TimeSpan.FromMinutes(1).TotalMilliseconds, Timeout.Infinite);
                }
            }
        }
        
        /// <summary>
        /// Stops the upload manager.
        /// </summary>
        public void Stop()
        {
            // Any exception, including one from Join, is swallowed, so Stop never throws.
            try
            {
                Monitor.Enter(threadLock);
                try
                {
                    quitThread = true;
                    // Setting the event wakes the thread if it is blocked in WaitOne, so it sees
                    // quitThread and leaves its loop.
                    uploadsAvailableEvent.Set();
                    // The thread ends before Stop returns, so a Start that follows never finds it
                    // still running; the event is then left as the pending uploads say, or the
                    // next thread would find it set with nothing to send and never block.
                    if (thread != null)
                    {
                        thread.Join();
                        thread = null;
                    }
                    if (uploadCount == 0)
                        uploadsAvailableEvent.Reset();
                    if  (timer != null)
                    {
                        timer.Dispose();
                        timer = null;
                    }
                }
                finally
                {
                    Monitor.Exit(threadLock);
                }
            }
            catch {}
        }
        #endregion
        #region Internal Members
        /// <summary>
        /// Resource manager.
        /// </summary>
        internal ResourceManager ResourceManager
        {
            get {return resourceManager;}
        }
        
        /// <summary>
        /// Starts the process to upload a resource to this user.
        /// </summary>
        /// <param name="resourceType">Resource type.</param>
        internal void UploadResource(ResourceType resourceType)
        {
            // The check runs only in debug builds; in other builds a Source type goes straight to
            // its proposer.
            Debug.Assert(resourceType != ResourceType.Source, "Sources can not the singly uploaded. it must be uploaded with the all thumbnails (user request).");
            proposers[resourceType].Propose();
        }
        
        internal void AddProposition(ServantUploadManager uploadManager, ResourceType type)
        {
            proposers[type].AddProposition(uploadManager);
        }
        
        internal void RemoveProposition(ServantUploadManager uploadManager, ResourceType type)
        {
            proposers[type].RemoveProposition(uploadManager);
        }
        
        /// <summary>
        /// When the proposer's SetCompleted returns true, StopUpload lowers the active-upload count
        /// once, the same count that SetAccepted raises.
        /// </summary>
        internal void SetResponseCompleted(UploadResponse response)
        {
            if (proposers[response.Type].SetCompleted(response))
                StopUpload();
        }
        
        internal void SetAccepted(UploadResponse response)
        {
            // A true result raises the active-upload count; on the step from 0 to 1 the event is
            // set and the send thread starts working.
            if (proposers[response.Type].SetAccepted(response))
                StartUpload();
        }
        
        internal void SetRefused(UploadResponse response)
        {
            // Refusals leave the active-upload count unchanged.
            proposers[response.Type].SetRefused(response);
        }

        /// <summary>
        /// Each of the three proposers is checked on its own, so one servant can lower the count up
        /// to three times, once for each type whose proposer reports an abort.
        /// </summary>
        internal void AbortResponses(Servant servant)
        {
            if (proposers[ResourceType.Thumbnails].Abort(servant))
                StopUpload();
            if (proposers[ResourceType.Display].Abort(servant))
                StopUpload();
            if (proposers[ResourceType.Source].Abort(servant))
                StopUpload();
        }

        internal void AbortResponse(UploadResponse response)
        {
            if (proposers[response.Type].Abort(response))
                StopUpload();
        }
        #endregion
        #region Private Members
        /// <summary>
        /// This is the longest wait, per step, for a servant's outgoing queue to empty before the
        /// upload thread moves on, so one busy servant holds the thread for only 20 ms at a time.
        /// </summary>
        private static readonly TimeSpan UploadTimeout = TimeSpan.FromMilliseconds(20);
        
        /// <summary>
        /// Sends a resource.
        /// </summary>
        private void SendThread()
        {
            // Because the event is manual-reset, it stays signalled while uploadCount is above
            // zero. The loop therefore keeps passing through WaitOne without blocking until
            // StopUpload resets it.
            while (!quitThread)
            {
                uploadsAvailableEvent.WaitOne();
                if (quitThread)
                    break;
                // Exceptions from a pass are swallowed, so the thread survives and tries again on
                // the next pass.
                try
                {
                    UploadThumbnails();
                    if (quitThread)
                        break;
                    
                    UploadDisplays();
                    if (quitThread)
                        break;
                    
                    UploadSources();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Keeps sending thumbnails, response after response, while the proposer has one and its
        /// servant's queue drains within UploadTimeout. A full queue, whether before the first send
        /// or mid-transfer, ends the method.
        /// </summary>
        private void UploadThumbnails()
        {
            UploadResponse response = proposers[ResourceType.Thumbnails].Response;
            while (!quitThread && response != null)
            {
                Servant servant = response.Servant;
                if (!servant.WaitEmpty(UploadTimeout))
                    break;

                // Send returns false when the response is finished or stopped; the outer loop then
                // asks the proposer for its current thumbnails response.
                while (!quitThread && response.Send())
                {
                    if (quitThread)
                        return;
                    if (!servant.WaitEmpty(UploadTimeout))
                        return;
                }
                response = proposers[ResourceType.Thumbnails].Response;
            }
        }

        private void UploadDisplays()
        {
            // This allows at most five Send calls for displays per pass, so thumbnails, checked
            // first on the next pass, wait for at most five display blocks.
            int loops = 5;
                
            UploadResponse response = proposers[ResourceType.Display].Response;
            if (response != null)
            {
                Servant servant = response.Servant;
                if (servant.WaitEmpty(UploadTimeout))
                {
                    while ((!quitThread) && (response != null) && (loops != 0))
                    {
                        if (quitThread)
                            return;
                        if (!response.Send())
                            response = proposers[ResourceType.Display].Response;
                        if (!servant.WaitEmpty(UploadTimeout))
                            break;
                        loops--;
                    }
                }
            }
        }

        private void UploadSources()
        {
            UploadResponse response = proposers[ResourceType.Source].Response;
            // Sources get a single Send per pass, and only if the servant's queue empties within
            // UploadTimeout.
            if (response != null && response.Servant.WaitEmpty(UploadTimeout))
                response.Send();
        }
        
        private void StartUpload()
        {
            // The lock on the event keeps each counter step together with its Set or Reset.
            // Example: two accepts take the count from 0 to 1 (set) and from 1 to 2; two
            // completions take it to 1 and then to 0 (reset).
            lock (uploadsAvailableEvent)
            {
                if (Interlocked.Increment(ref uploadCount) == 1)
                    uploadsAvailableEvent.Set();
            }
        }
        
        private void StopUpload()
        {
            lock (uploadsAvailableEvent)
            {
                if (Interlocked.Decrement(ref uploadCount) == 0)
                    uploadsAvailableEvent.Reset();
            }
                
        }
        #endregion
        #region Private Fields
        private Thread thread;
        /// <summary>
        /// The upload thread reads this between steps; Stop sets it before it wakes and joins the
        /// thread.
        /// </summary>
        private bool quitThread;
        private Timer timer;
        private ResourceManager resourceManager = new ResourceManager();
        private Object threadLock = new Object();
        private ManualResetEvent uploadsAvailableEvent = new ManualResetEvent(false);
        /// <summary>
        /// This is the number of accepts not yet matched by a completion or abort, as the proposers
        /// report them; only StartUpload and StopUpload change it.
        /// </summary>
        private int uploadCount = 0;
        private Proposers proposers = new Proposers();
        #endregion
    
    }
}
