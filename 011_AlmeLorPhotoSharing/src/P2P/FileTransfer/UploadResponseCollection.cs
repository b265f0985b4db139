/*
 * A collection of upload responses looked up by servant cookie, with every add, remove and lookup
 * done under its SyncRoot.
 */
using System;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
    /// <summary>
    /// Collection of UploadResponse objects.
    /// </summary>
    internal sealed class UploadResponseCollection : IdedCollectionBase
    {
        public UploadResponseCollection()
        {}
        
        /// <summary>
        /// Copies the entries while holding the source's lock. This gives a snapshot that can be
        /// iterated without that lock while the source keeps changing.
        /// </summary>
        public UploadResponseCollection(UploadResponseCollection collection)
        {
            lock(collection.SyncRoot)
            {
                foreach(UploadResponse response in collection)
                    InnerList.Add(response);
            }
        }
        
        public void Add(UploadResponse response)
        {
            lock(SyncRoot)
                InnerList.Add(response);
        }
        
        public void Remove(UploadResponse response)
        {
            lock(SyncRoot)
                InnerList.Remove(response);
        }
        
        /// <summary>
        /// The servant cookie is each response's IIded Id, so this finds the response that messages
        /// carrying that cookie refer to.
        /// </summary>
        public UploadResponse this[Guid servantCookie]
        {
            get
            {
                UploadResponse response;
                lock(SyncRoot)
                    response = (UploadResponse) InnerList[servantCookie];
                return response;
            }
        }
    }
}
