using System;
using System.Collections;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
    /// <summary>
    /// Contains a list of upload requests for a given servant.
    /// </summary>
    internal sealed class UploadRequestCollection : IdedCollectionBase
    {
        #region Contruction
        public UploadRequestCollection()
        {
            for (int i = 0; i < 3; i++)
                lists[i] = new UploadRequestList((ResourceType) i);
        }
        #endregion
        #region Public Members
        /// <summary>
        /// Adds an upload requests to the collection.
        /// </summary>
        /// <param name="request">The request to be added.</param>
        public void Add(UploadRequest request)
        {
            lock(SyncRoot)
            {
                InnerList.Add(request);
                // The request goes into the per-type list only for the types it still needs, so
                // GetProposable never scans requests with nothing of that type.
                for (int i = 0; i < 3; i++)
                    if (request.HasResources((ResourceType) i))
                        lists[i].Insert(request);
            }
        }

        /// <summary>
        /// Removes all resources of an upload request from collection.
        /// </summary>
        /// <param name="request">Upload request object to remove.</param>
        /// <param name="type">Resource type.</param>
        public void Remove(UploadRequest request, ResourceType type)
        {
            lock(SyncRoot)
            {
                // If request has no more resources remove it.
                if (!request.HasResources())
                    InnerList.Remove(request);

                // Remove the request from the list for the given kind of resource.
                lists[(int) type].Remove(request);
            }
        }

        /// <summary>
        /// Removes all resources of an upload request from collection.
        /// </summary>
        /// <param name="request">Upload request object to remove.</param>
        public void Remove(UploadRequest request)
        {
            lock(SyncRoot)
            {
                InnerList.Remove(request);
                for (int i = 0; i < 3; i++)
                    lists[i].Remove(request);
            }
        }
        
        public UploadRequest this[Guid clientCookie]
        {
            get
            {
                UploadRequest uploadRequest;
                lock(SyncRoot)
                    uploadRequest = (UploadRequest) InnerList[clientCookie];
                return uploadRequest;
            }
        }
        #endregion
        #region Proposal Members
        public UploadResponse GetProposable(ResourceType type)
        {
            return lists[(int) type].GetProposable();
        }

        /// <summary>
        /// Boost moves the matching request to the end of each list, and GetProposable scans from
        /// the end, so a boosted request is offered first.
        /// </summary>
        public void Boost(Guid clientCookie)
        {
            for (int i = 0; i < lists.Length; i++)
                lists[i].Boost(clientCookie);
        }
        
        /// <summary>
        /// Determine wethers any of the upload requests have resources of the given type pending.
        /// </summary>
        /// <param name="type">The resource type.</param>
        /// <returns>true if any of the requests have resources of the given type pending.</returns>
        public bool HasResources(ResourceType type)
        {
            return !(lists[(int) type].Count == 0);
        }
        #endregion
        
        /// <summary>
        /// A list of requests, for a specified resource.
        /// </summary>
        private class UploadRequestList
        {
            public UploadRequestList(ResourceType type)
            {
                this.type = type;
            }
            
            /// <summary>
            /// Adds a request to the list.
            /// </summary>
            /// <param name="request">The request.</param>
            public void Insert(UploadRequest request)
            {
                lock(uploadRequestList.SyncRoot)
                    uploadRequestList.Add(request);
            }
            
            public void Remove(UploadRequest request)
            {
                lock(uploadRequestList.SyncRoot)
                    uploadRequestList.Remove(request);
            }
            
            public void Boost(Guid clientCookie)
            {
                lock(uploadRequestList.SyncRoot)
                {
                    for (int i = 0; i < uploadRequestList.Count; i++)
                    {
                        UploadRequest uploadRequest = (UploadRequest) uploadRequestList[i];
                        if (uploadRequest.ClientCookie == clientCookie)
                        {
                            uploadRequestList.RemoveAt(i);
                            uploadRequestList.Add(uploadRequest);
                            break;
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets the proposable resource.
            /// </summary>
            /// <returns>A proposable resource null if no proposable resource exist at the time.</returns>
            public UploadResponse GetProposable()
            {
                lock(uploadRequestList.SyncRoot)
                {
                    // Scanning from the end favours requests added or boosted most recently.
                    for (int i = uploadRequestList.Count - 1; i >= 0; i--)
                    {
                        UploadRequest uploadRequest = (UploadRequest) uploadRequestList[i];
                        // GetProposable is called while the list lock is held, and it takes the
                        // request's per-type lock inside. Keep this lock order to avoid deadlock.
                        UploadResponse proposable = uploadRequest.GetProposable(type);
                        if (proposable != null)
                            return proposable;
                    }
                }
                
                return null;
            }
            
            /// <summary>
            /// Gets the request count.
            /// </summary>
            /// <returns>The request count.</returns>
            public int Count
            {
                get
                {
                    int count;
                    lock(uploadRequestList.SyncRoot)
                        count = uploadRequestList.Count;
                    return count;
                }
            }
            
            private ResourceType type;
            private ArrayList uploadRequestList = new ArrayList();
        }
        #region Private Fields
        UploadRequestList[] lists = new UploadRequestList[3];
        #endregion
    }
}
