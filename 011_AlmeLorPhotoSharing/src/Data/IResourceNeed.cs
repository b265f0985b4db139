namespace AlmeLor.PhotoSharing.Data {
    using System;

    using AlmeLor.PhotoSharing.P2P.FileTransfer;

    using Gardatra;
    using Gardatra.Binary;
    using Gardatra.Collections;
    using Gardatra.AlmeLor.P2P;

    /// <summary>
    /// This interface defines the most common functionality for classes
    /// that keep track on all the resources of all types
    /// </summary>
    internal interface IResourceNeed: IIded {
        /// <summary>
        ///   Gets the message that was sent by the client to request resources.
        /// </summary>
        P2PMessage RequestMessage { get; }

        /// <summary>
        ///   Gets the cookie that the client used to identify this request.
        /// </summary>
        Guid ClientCookie { get; }

        /// <summary>
        ///   Gets the submission that this need object is needed for.
        /// </summary>
        Submission Submission { get; }

        /// <summary>
        ///   Gets resource unique identifier.
        /// </summary>
        Guid ResourceId { get; }

        /// <summary>
        ///   Gets the property determining whether the resources from the list
        ///   are all already loaded.
        /// </summary>
        bool IsNeeded { get; }

        /// <summary>
        /// Gets the count of resources of specified type that are already
        /// downloaded.
        /// </summary>
        /// <param name="type">The resource type.</param>
        /// <returns>The count.</returns>
        int GetDownloadedResourceCount(ResourceType type);

        /// <summary>
        /// Queries whether a resource with requested identifier should be
        /// accepted and returns a download state object for it, if allowed.
        /// </summary>
        /// <param name="resourceId">The resource unique identifier.</param>
        /// <param name="downloadState">The associated <code>ResourceDownloadState</code> object.</param>
        /// <returns>A <code>AcceptReason</code> indicating whether we want this resource - if not the reason why we do not want it.</returns>
        AcceptReason QueryAccept(Guid resourceId, out IResourceDownloadState downloadState);

        /// <summary>
        /// Sets the file format of a resource being sent and this way allows
        /// us to store the resource in the correct file.
        /// </summary>
        /// <param name="downloadState">The associated response state object.</param>
        /// <param name="fileFormat">The file format.</param>
        void SetResourceFileFormat(IResourceDownloadState downloadState,
            int fileFormat);

        /// <summary>
        /// Used when the response ended and we can start file post-processing.
        /// </summary>
        /// <param name="downloadState">The download state object.</param>
        /// <param name="hash">The hash of resource data received.</param>
        /// <param name="lastWriteTime">The last known modification time of the
        /// stream the content was received to.</param>
        void SetResponseTerminated(IResourceDownloadState downloadState,
            HashCode hash, DateTime lastWriteTime);

        /// <summary>
        /// Aborts all transfers of resources in this need object. This causes
        /// termination of all resources. If any had already ended, that change
        /// is reverted.
        /// </summary>
        void Abort();
    } // internal interface IResourceNeed
} // AlmeLor.PhotoSharing.Data
