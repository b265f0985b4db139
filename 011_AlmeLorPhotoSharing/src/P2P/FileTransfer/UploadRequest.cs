/*
 * Holds, for one remote servant's request identified by a client cookie, the resources still to
 * upload, kept in three per-type lists that each have their own lock. GetProposable picks the
 * available, not yet proposed resource with the lowest UploadCount, breaking ties with a random
 * hint fixed per entry; it marks that resource proposed and wraps it in a new UploadResponse. When
 * a response completes or is refused, the matching entry is removed or unmarked, and the
 * resource's UploadCount may rise. Once a type's list is empty, the owning ServantUploadManager is
 * told through EndRequest for that type.
 */
using System;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
    /// <summary>
    /// A request done by a servant (other than this user).
    /// The request consists of all resources this servant needs.
    /// The request object manages those resources.
    /// </summary>
    internal sealed class UploadRequest : IIded
    {
        #region Construction
        /// <summary>
        /// Resources are grouped by Type. A type's list is created only when a resource of that
        /// type appears, so types without resources keep a null list that HasResources and
        /// GetResourcesCount treat as empty.
        /// </summary>
        public UploadRequest(ServantUploadManager uploadManager, Guid clientCookie, Submission submission, System.Collections.ArrayList resources)
        {
            this.clientCookie = clientCookie;
            this.submission = submission;
            foreach (Resource resource in resources)
            {
                this.resources.EnsureAvailable(resource.Type);
                this.resources[resource.Type].Add(new ResourceUploadInfo(resource)); 
            }
            this.uploadManager = uploadManager;
        }
        #endregion
        #region Public Members
        /// <summary>
        /// The client cookie to sent to the client.
        /// </summary>
        public Guid ClientCookie
        {
            get {return clientCookie;}
        }

        #region IIded Members

        Guid Gardatra.Collections.IIded.Id
        {
            get {return ClientCookie;}
        }

        #endregion
        
        /// <summary>
        /// The submission this request is for.
        /// </summary>
        public Submission Submission
        {
            get {return submission;}
        }

        /// <summary>
        /// The servant making the request.
        /// </summary>
        public Servant Servant
        {
            // This delegates to the supervising ServantUploadManager, so every response for this
            // request goes to that manager's servant.
            get {return uploadManager.Servant;}
        }
        
        /// <summary>
        /// The upload manager supervicing this request.
        /// </summary>
        private ServantUploadManager UploadManager
        {
            get {return uploadManager;}
        }
        
        /// <summary>
        /// Determines wether this upload request has some resources pending for upload.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <returns>true if there are resources pending for upload.</returns>
        public bool HasResources(ResourceType type)
        {
            return resources.HasResources(type);
        }

        /// <summary>
        /// Determines wether this upload request has resources of any type pending for upload.
        /// </summary>
        public bool HasResources()
        {
            // Resource types are taken as the values 0, 1 and 2, matching the three per-type
            // lists.
            for (int i = 0; i < 3; i++)
                if (HasResources((ResourceType) i))
                    return true;
            return false;
        }

        /// <summary>
        /// Gets the count of resources of a given type.
        /// </summary>
        /// <param name="type">The resource type.</param>
        public int GetResourcesCount(ResourceType type)
        {
            return resources.GetResourcesCount(type);
        }

        /// <summary>
        /// Gets the resource count of all available types.
        /// </summary>
        public int GetResourcesCount()
        {
            int count = 0;
            for (int i = 0; i < 3; i++)
                count += resources.GetResourcesCount((ResourceType) i);
            return count;
        }
        
        /// <summary>
        /// Gets a proposable resource.
        /// </summary>
        /// <returns>A proposable resource, or null if there are no possible proposals.</returns>
        public UploadResponse GetProposable(ResourceType type)
        {
            ResourceUploadInfo info = FindProposableResource(type);
            if (info == null)
                return null;
            
            // The response is bound both to the process-wide upload manager from the current P2P
            // context and to this request's servant upload manager.
            return new UploadResponse(this, info.Resource, P2PContext.Current.UploadManager, uploadManager);
        }
        
        /// <summary>
        /// Returns true only when an entry with the id was removed and its type list is now empty;
        /// resourceType then names that type. Example: the id sits in the list of type 1 with one
        /// other entry; it is removed, UploadCount rises, and false comes back because one entry
        /// remains. When the id is not found, false comes back and resourceType is left at the last
        /// type tried.
        /// </summary>
        public bool RemoveData(Guid resourceId, out ResourceType resourceType)
        {
            bool removed = false;
            resourceType = ResourceType.Thumbnails;
            bool empty = true;
            // The loop stops at the first type whose list held the id.
            for (int i = 0; (i < 3) && !removed; i++)
            {
                resourceType = (ResourceType) i;
                lock(resources.SyncRoot(resourceType))
                {
                    // Checking HasResources first avoids indexing a list that was never created.
                    if (resources.HasResources(resourceType))
                    {
                        ResourceUploadInfo resourceUploadInfo = resources[resourceType][resourceId];
                        if (resourceUploadInfo != null)
                        {
                            resources[resourceType].Remove(resourceId);
                            // A removal counts as an upload of the resource, which moves it later
                            // in the least-uploaded-first order.
                            resourceUploadInfo.Resource.UploadCount++;
                            if (resources.HasResources(resourceType))
                                empty = false;
                            removed = true;
                        }
                    }
                }
            }
            if (!removed)
                empty = false;
            return empty;
        }
        #endregion
        #region Internal Members
        /// <summary>
        /// EndRequest is called after the type's lock is released. It runs whenever the list is
        /// empty, even when the entry was already gone.
        /// </summary>
        internal void SetResponseCompleted(UploadResponse response)
        {
            ResourceType type = response.Type;
            bool uploadRequestCompleted = false;
            lock(resources.SyncRoot(type))
            {
                ResourceUploadInfo resourceUploadInfo = resources[type][response.ResourceId];
                if (resourceUploadInfo != null)
                {
                    // The uploading of the resource has completed.
                    resources[type].Remove(resourceUploadInfo);
                    resourceUploadInfo.Resource.UploadCount++;
                }
                
                if (!resources.HasResources(type))
                    uploadRequestCompleted = true;
            }
            
            if (uploadRequestCompleted)
                UploadManager.EndRequest(this, type);
        }

        /// <summary>
        /// Cancel is counted as an upload and the entry dropped. Busy is counted and the entry
        /// unmarked, so it can be proposed again but sorts behind less-uploaded resources.
        /// Duplicated is dropped without counting. Any other reason only unmarks the entry for a
        /// later proposal.
        /// </summary>
        internal void SetUploadRefused(UploadResponse response, Gardatra.AlmeLor.P2P.AcceptReason reason)
        {
            ResourceType type = response.Type;
            bool uploadRequestCompleted = false;
            lock(resources.SyncRoot(type))
            {
                ResourceUploadInfo resourceUploadInfo = resources[type][response.ResourceId];
                if (resourceUploadInfo != null)
                {
                    // The client refused the upload.
                    if (((reason == Gardatra.AlmeLor.P2P.AcceptReason.Cancel) || (reason == Gardatra.AlmeLor.P2P.AcceptReason.Busy)))
                        resourceUploadInfo.Resource.UploadCount++;
                    if ((reason == Gardatra.AlmeLor.P2P.AcceptReason.Cancel) || (reason == Gardatra.AlmeLor.P2P.AcceptReason.Duplicated))
                        resources[type].Remove(resourceUploadInfo);
                    else
                        resourceUploadInfo.Proposed = false;
                }
                
                // A refusal that drops the last entry of a type ends the request for that type,
                // just as a completion does.
                if (!resources.HasResources(type))
                    uploadRequestCompleted = true;
            }
            
            if (uploadRequestCompleted)
                UploadManager.EndRequest(this, type);
        }
        #endregion
        #region Private Members
        /// <summary>
        /// Finds the resource of a given type that should be proposed next,
        /// and marks it as proposed.
        /// </summary>
        /// <param name="type">The resource type.</param>
        /// <returns>The resource to propose, or null if none can be proposed.</returns>
        private ResourceUploadInfo FindProposableResource(ResourceType type)
        {
            ResourceUploadInfo proposable = null;
            System.Collections.ArrayList allResources;
            // The list is copied under the type's lock, so filtering and sorting run without
            // holding that lock while other threads change the list.
            lock(resources.SyncRoot(type))
                allResources = new System.Collections.ArrayList(resources[type]);

            // Keep the available resources that are not yet proposed, least uploaded first.
            System.Collections.ArrayList candidates = new System.Collections.ArrayList();
            foreach (ResourceUploadInfo info in allResources)
            {
                if (info.Resource.Available && !info.Proposed)
                    candidates.Add(info);
            }
            // Example: entries with UploadCount 2, 0 and 0 and hints 9, 7 and 4 sort as the 0/4
            // entry, then the 0/7 entry, then the 2/9 entry.
            candidates.Sort(resourceComparer);

            for (int i = 0; (i < candidates.Count) && (proposable == null); i++)
            {
                ResourceUploadInfo candidate = (ResourceUploadInfo) candidates[i];
                // The state may have changed since the copy; rechecking under the Resource's lock
                // lets only one caller mark a given entry as proposed.
                lock(candidate.Resource)
                {
                    if (candidate.Resource.Available && !candidate.Proposed)
                    {
                        proposable = candidate;
                        candidate.Proposed = true;
                    }
                }
            }
            return proposable;
        }
        #endregion
        #region Private Classes
        /// <summary>
        /// A per-request wrapper of a Resource that adds the proposed flag and a random tie-break
        /// hint; its Id is the resource id, which is the key the per-type lists are indexed by.
        /// </summary>
        private class ResourceUploadInfo : IIded
        {
            public ResourceUploadInfo(Resource resource)
            {
                this.resource = resource;
                // System.Random is not thread-safe, so the shared static instance is locked while
                // drawing.
                lock(randomizer)
                    shuffleHint = randomizer.Next();
            }
            
            public Guid Id
            {
                get {return resource.ResourceId;}
            }
            
            public Resource Resource
            {
                get {return resource;}
            }
            
            public int ShuffleHint
            {
                get {return shuffleHint;}
            }
            
            public bool Proposed
            {
                get {return proposed;}
                set {proposed = value;}
            }
            
            private Resource resource;
            private int shuffleHint;
            private static System.Random randomizer = new System.Random();
            private bool proposed;
        }
        
        /// <summary>
        /// Remove takes the entry object, while the indexer takes a resource id.
        /// </summary>
        private class ResourceUploadInfoCollection : IdedCollectionBase
        {
            public void Add(ResourceUploadInfo info)
            {
                InnerList.Add(info);
            }
            
            public void Remove(ResourceUploadInfo info)
            {
                InnerList.Remove(info);
            }

            public new ResourceUploadInfo this[Guid resourceId]
            {
                get{return (ResourceUploadInfo) InnerList[resourceId];}
            }
        }

        /// <summary>
        /// Holds three lists and three lock objects, indexed by the numeric ResourceType. SyncRoot
        /// returns a fixed object per type, so it can be locked before that type's list exists.
        /// </summary>
        private class Resources
        {
            public void EnsureAvailable(ResourceType type)
            {
                if (resources[(int) type] == null)
                    resources[(int) type] = new ResourceUploadInfoCollection();
            }

            public bool HasResources(ResourceType type)
            {
                return (resources[(int) type] != null && resources[(int) type].Count > 0);
            }
            
            public int GetResourcesCount(ResourceType type)
            {
                if (resources[(int) type] == null)
                    return 0;
                return resources[(int) type].Count;
            }
            
            public ResourceUploadInfoCollection this[ResourceType type]
            {
                get {return resources[(int) type];}
            }
            
            public object SyncRoot(ResourceType type)
            {
                return locks[(int) type];
            }
            
            private ResourceUploadInfoCollection[] resources = new ResourceUploadInfoCollection[3];
            private object[] locks = new object[] {new object(), new object(), new object()};
        }
        
        private class ResourceComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                ResourceUploadInfo a = (ResourceUploadInfo) x;
                ResourceUploadInfo b = (ResourceUploadInfo) y;
                // Entries are ordered by UploadCount ascending, then by ShuffleHint. Random.Next
                // gives non-negative hints, so their difference can't overflow.
                int diff = a.Resource.UploadCount - b.Resource.UploadCount;
                if (diff == 0)
                    diff = a.ShuffleHint - b.ShuffleHint;
                return diff;
            }
        }
        #endregion
        #region Private Fields
        /// <summary>
        /// A single comparer is shared by all requests; it holds no state.
        /// </summary>
        private static ResourceComparer resourceComparer = new ResourceComparer();
        private Guid clientCookie;
        private Submission submission;
        private Resources resources = new Resources();
        private ServantUploadManager uploadManager;
        #endregion
    }
}
